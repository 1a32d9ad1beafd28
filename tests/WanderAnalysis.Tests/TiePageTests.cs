/*
 * Drives the main window's TIE page through the members this fixture inherits from Gui: Form,
 * TieGraph, Text, Find, Click, Mouse, Raise, SetRange, WriteCapture, WriteFile and Dir. Most tests
 * start with OpenRamp, which loads a 1000-sample capture at 10 samples/s, 100 s in all. They then
 * check the graph's series, the marker and range controls, and the label texts on the TIE and MTIE
 * pages. The Results store is read directly where the page keeps its state there.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BrasaTor.WanderAnalysis;
using NUnit.Framework;
using WanderAnalysis.Analysis;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// The TIE page's jobs, through the main window.
    /// </summary>
    [TestFixture]
    public class TiePageTests : Gui
    {
        /// <summary>
        /// Takes the text between "Marker: " and "s (" and parses it as a float under the current
        /// culture.
        /// </summary>
        private static float MarkerSeconds(string label)
        {
            // "Marker: 30.1s (2023-11-14 22:13:50)"
            string value = label.Substring("Marker: ".Length, label.IndexOf("s (") - "Marker: ".Length);
            return float.Parse(value, NumberStyles.Float | NumberStyles.AllowThousands);
        }

        /// <summary>
        /// Writes the primary capture with a "report" file beside it, opens it, and returns the
        /// capture's path so a test can reopen it.
        /// </summary>
        private string OpenRamp()
        {
            string path = WriteCapture("primary", 1000, 10);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(path), "report"),
                "Test Rate:2Mbps\nTest Port:Balanced\nReference Rate:10MHz\nReference Port:SMA\n");
            Assert.IsTrue(Form.OpenPrimary(path));
            return path;
        }

        [Test]
        public void OpenPrimaryBinaryCaptureShowsCurveAndFacts()
        {
            string path = OpenRamp();

            Assert.AreEqual(1, TieGraph.Data.Length);
            Assert.AreEqual(1000, TieGraph.Data[0].Data.Length);
            // The first point's X is 0.1 s, one sample period, not 0.
            Assert.AreEqual(new PointF(0.1f, 0), TieGraph.Data[0].Data[0]);
            Assert.AreEqual("Start Time: 2023/11/14 22:13:20", Text("label_TIEOne_StartTime"));
            Assert.AreEqual("End Time: 2023/11/14 22:15:00", Text("label_TIEOne_EndTime"));
            // 1000 samples at 10 per second make 100 s, which matches the gap between the start
            // and end labels.
            Assert.AreEqual("Total: 100 s", Text("label_TIEOne_Total"));
            Assert.AreEqual("Sampling: 10/s", Text("label_TIEOne_Sampling"));
            Assert.AreEqual("Test Signal: 2Mbps Balanced", Text("lbPrimaryTS"));
            Assert.AreEqual("Reference Clock: 10MHz SMA", Text("lbPrimaryPC"));
            StringAssert.EndsWith(" ppm/s", Text("label_TIEOne_Drift"));
            // One count of 0.5 ns per sample at 10 samples/s: about 5 ns/s.
            Assert.AreEqual(5.0, double.Parse(Text("textBox_Offset")), 0.3);
            // The state is pushed into the MTIE/TDEV page.
            Assert.AreEqual("Sampling: 10/s", Text("label_Sampling_MT"));
            Assert.AreEqual("Total: 100 s", Text("label_Total_MT"));

            // A second primary replaces the first.
            Assert.IsTrue(Form.OpenPrimary(WriteCapture("other", 500, 5)));
            Assert.AreEqual(500, TieGraph.Data[0].Data.Length);
            Assert.AreEqual("Sampling: 5/s", Text("label_TIEOne_Sampling"));
            Assert.AreEqual("Test Signal: ", Text("lbPrimaryTS"));

            // A file that cannot be read is refused, and the window stays usable.
            Assert.IsFalse(Form.OpenPrimary(WriteFile("broken", "x")));
            Assert.IsNull(TieGraph.Data);
            // The length equals a 12-byte header plus fifty 9-byte records, yet the text content
            // is still refused.
            Assert.IsFalse(Form.OpenPrimary(WriteFile("text", new string('x', 12 + 9 * 50))));
            Assert.IsNull(TieGraph.Data);
            Assert.AreEqual("Start Time: ", Text("label_TIEOne_StartTime"));
            // Reopening the good file restores the full 1000-point curve.
            Assert.IsTrue(Form.OpenPrimary(path));
            Assert.AreEqual(1000, TieGraph.Data[0].Data.Length);
        }

        [Test]
        public void OpenPrimaryCommaAndSemicolonCsv()
        {
            // The comma file gives a Duration instead of an End Time; the semicolon file gives a
            // Period of 0.1 s.
            StringBuilder comma = new StringBuilder("Start Time,2024/01/02 03:04:05\r\nDuration,20\r\nTest Signal,E1 Port 1\r\nReference Clock,10MHz\r\nTime,TIE\r\n");
            StringBuilder semicolon = new StringBuilder("VER:1.0;\r\nStart:;15/03/2024 10:20:30;\r\nPeriod:;0.1;\r\nMeasType:;E1 TIE;\r\nPort:;A;\r\nValue;\r\n");
            for (int i = 0; i < 200; i++)
            {
                // Invariant culture keeps a point as the decimal separator, and decimal division
                // keeps the times at exact 0.1 s steps.
                comma.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}\r\n", (i + 1) / 10m, i % 7);
                semicolon.AppendFormat(CultureInfo.InvariantCulture, "{0};\r\n", i % 5);
            }
            semicolon.Append("End;\r\n");

            Assert.IsTrue(Form.OpenPrimary(WriteFile("comma.csv", comma.ToString())));
            Assert.AreEqual(200, TieGraph.Data[0].Data.Length);
            // Row 9 has time (9+1)/10 = 1 s and value 9 % 7 = 2.
            Assert.AreEqual(new PointF(1f, 9 % 7), TieGraph.Data[0].Data[9]);
            Assert.AreEqual("Start Time: 2024/01/02 03:04:05", Text("label_TIEOne_StartTime"));
            // The total comes from Duration 20.
            Assert.AreEqual("Total: 20 s", Text("label_TIEOne_Total"));
            Assert.AreEqual("Sampling: 10/s", Text("label_TIEOne_Sampling"));
            Assert.AreEqual("Test Signal: E1 Port 1", Text("lbPrimaryTS"));
            Assert.AreEqual("Reference Clock: 10MHz", Text("lbPrimaryPC"));

            Assert.IsTrue(Form.OpenPrimary(WriteFile("semicolon.csv", semicolon.ToString())));
            Assert.AreEqual(200, TieGraph.Data[0].Data.Length);
            // With Period 0.1, point 2 sits at X = (2+1)*0.1 = 0.3, and its Y is 2 % 5 = 2.
            Assert.AreEqual(new PointF(0.3f, 2), TieGraph.Data[0].Data[2]);
            // The start is day first, whatever the culture.
            Assert.AreEqual("Start Time: 15/03/2024 10:20:30", Text("label_TIEOne_StartTime"));
            // The end is the start plus 200 * 0.1 = 20 s, formatted with DateTime.ToString under
            // the current culture.
            Assert.AreEqual("End Time: " + new DateTime(2024, 3, 15, 10, 20, 50), Text("label_TIEOne_EndTime"));
            Assert.AreEqual("Total: 20 s", Text("label_TIEOne_Total"));
            // The MTIE page shows the same start, reformatted as yyyy/MM/dd.
            Assert.AreEqual("Start Time: 2024/03/15 10:20:30", Text("label_StartTime_MT"));
            Assert.AreEqual("Sampling: 10/s", Text("label_TIEOne_Sampling"));
            // The measurement type is turned into the program's name through the MeasType file.
            Assert.AreEqual("Test Signal: E1 A", Text("lbPrimaryTS"));
        }

        [Test]
        public void OpenSecondaryIsDrawnWithThePrimary()
        {
            OpenRamp();
            // A refused secondary leaves the primary alone, as it was.
            Assert.IsFalse(Form.OpenSecondary(WriteFile("short", "12345")));
            Assert.AreEqual("0", Results.Get("HasSecondary"));
            // Two series appear when the offset is removed, which shows the primary is still
            // loaded.
            Find<CheckBox>("checkBox_RemoveOffset").Checked = true;
            Assert.AreEqual(2, TieGraph.Data.Length);
            Find<CheckBox>("checkBox_RemoveOffset").Checked = false;

            // An 800-sample secondary, with "type" and "setup" files beside it that supply its
            // labels.
            string path = WriteCapture("secondary", 800, 10);
            string folder = Path.GetDirectoryName(path);
            File.WriteAllText(Path.Combine(folder, "type"), "E1 WANDER");
            File.WriteAllText(Path.Combine(folder, "setup"), "RX:PORT:TYPE 1\nTX:WAN:CLK:PORT 0\nTX:WAN:CLK:EXT 4\n");

            Assert.IsTrue(Form.OpenSecondary(path));

            // The secondary is series 0 (800 points) and the primary is series 1 (1000 points).
            Assert.AreEqual(2, TieGraph.Data.Length);
            Assert.AreEqual(800, TieGraph.Data[0].Data.Length);
            Assert.AreEqual(1000, TieGraph.Data[1].Data.Length);
            Assert.AreEqual("Test Signal: E1 Balanced", Text("lbSecondTS"));
            Assert.AreEqual("Reference Clock: 10MHz UnBalanced", Text("lbSecondPC"));
            // The secondary's legend box becomes visible.
            Assert.IsTrue(Find<Control>("pb_Second").Visible);
            // One refused after it, with a rate of 0 that is read before the refusal, leaves it loaded.
            string zeroRate = Path.Combine(Dir, "zero");
            ResultsTests.WriteCapture(zeroRate, 1700000000, 0, 0.5f, new long[] { 1, 2, 3 });
            Assert.IsFalse(Form.OpenSecondary(zeroRate));
            Assert.AreEqual("1", Results.Get("HasSecondary"));
            // The rate is still 10 from the secondary loaded earlier; the zero-rate read did not
            // overwrite it.
            Assert.AreEqual("10", Results.Get("Secondary-Samples per sec"));
            Assert.AreEqual(2, TieGraph.Data.Length);
        }

        [Test]
        public void MarkerFollowsClickDragButtonsAndArrowKeys()
        {
            OpenRamp();
            // Sample spacing is 0.1 s: a click at 30.02 snaps to 30.0, one right step gives 30.1,
            // and two left steps give 29.9.
            float[] expected = { 30f, 30.1f, 29.9f };

            Mouse("OnMouseDown", MouseButtons.Left, new PointF(30.02f, 0));
            Assert.AreEqual(expected[0], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);
            StringAssert.StartsWith("TIE: ", Text("label_TIEOne_TIE"));
            // Moving with the left button held drags the marker to about 45 s.
            Mouse("OnMouseMove", MouseButtons.Left, new PointF(45f, 0));
            Assert.AreEqual(45f, MarkerSeconds(Text("label_TIEOne_Marker")), 0.1);
            // Clicking again puts the marker back at 30 before the arrow buttons are tried.
            Mouse("OnMouseDown", MouseButtons.Left, new PointF(30.02f, 0));

            Click("imgBtn_RightArrow");
            Assert.AreEqual(expected[1], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);
            Click("imgBtn_LiftArrow");
            Click("imgBtn_LiftArrow");
            Assert.AreEqual(expected[2], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);

            // The arrow keys act only while the graph has focus.
            Raise(Find<Control>("numericUpDown_ResetStart"), "OnGotFocus", EventArgs.Empty);
            // The graph loses focus, so the key press after it must leave the marker at 29.9.
            Raise(TieGraph, "OnLostFocus", EventArgs.Empty);
            Raise(Form, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Assert.AreEqual(expected[2], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);
            Raise(TieGraph, "OnGotFocus", EventArgs.Empty);
            // With focus back, two right presses from 29.9 give 30.1, and one left press gives
            // 30.0.
            Raise(Form, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Raise(Form, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Assert.AreEqual(expected[1], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);
            Raise(Form, "OnKeyDown", new KeyEventArgs(Keys.Left));
            Assert.AreEqual(expected[0], MarkerSeconds(Text("label_TIEOne_Marker")), 1e-4);
        }

        [Test]
        public void ZoomRangeAndRecalculate()
        {
            OpenRamp();
            // The marker at 50 s is the centre the zoom buttons work around.
            Mouse("OnMouseDown", MouseButtons.Left, new PointF(50f, 0));

            // Zooming in halves the 0..100 span around the marker, giving 25..75.
            Click("imgBtn_PlusSign");
            Assert.AreEqual(25f, TieGraph.MinX, 0.2);
            Assert.AreEqual(75f, TieGraph.MaxX, 0.2);
            // Zooming out from 25..75 returns the full 0..100.
            Click("imgBtn_MinusSign");
            Assert.AreEqual(0f, TieGraph.MinX);
            Assert.AreEqual(100f, TieGraph.MaxX);

            string fullOffset = Text("textBox_Offset");
            // Narrowing the range to 20..60 recomputes the offset over that window, so its text
            // changes.
            SetRange(20, 60);
            Assert.AreEqual(20f, TieGraph.MinX);
            Assert.AreEqual(60f, TieGraph.MaxX);
            Assert.AreNotEqual(fullOffset, Text("textBox_Offset"));
            Find<TextBox>("textBox_Offset").Text = "0";
            // Refresh recomputes the offset over the current range and overwrites the typed 0.
            Click("ibtRefresh");
            Assert.AreNotEqual("0", Text("textBox_Offset"));

            // Reset restores the full range on the graph and in both numeric boxes.
            Click("imgBtn_Reset");
            Assert.AreEqual(0f, TieGraph.MinX);
            Assert.AreEqual(100f, TieGraph.MaxX);
            Assert.AreEqual(0m, Find<NumericUpDown>("numericUpDown_ResetStart").Value);
            Assert.AreEqual(100m, Find<NumericUpDown>("numericUpDown_ResetEnd").Value);

            // A right-drag selects the range.
            Mouse("OnMouseDown", MouseButtons.Right, new PointF(40f, 0));
            // The drag runs from 40 down to 10, yet the start is 10 and the end 40: the ends are
            // put in order.
            Mouse("OnMouseUp", MouseButtons.Right, new PointF(10f, 0));
            Assert.AreEqual(10.0, (double)Find<NumericUpDown>("numericUpDown_ResetStart").Value, 0.2);
            Assert.AreEqual(40.0, (double)Find<NumericUpDown>("numericUpDown_ResetEnd").Value, 0.2);
            Assert.AreEqual(10f, TieGraph.MinX, 0.2);
            Assert.AreEqual(40f, TieGraph.MaxX, 0.2);

            // A range narrower than the sample spacing holds no sample: zooming leaves Y as it is.
            SetRange(20.02m, 20.05m);
            // The Y limits are saved before zooming out over an empty window, so they can be
            // compared after it.
            float minY = TieGraph.MinY;
            float maxY = TieGraph.MaxY;
            Click("imgBtn_MinusSign");
            Assert.AreEqual(minY, TieGraph.MinY);
            Assert.AreEqual(maxY, TieGraph.MaxY);
        }

        [Test]
        public void RemoveOffsetAddsTheRelativeSeries()
        {
            OpenRamp();
            Find<TextBox>("textBox_Offset").Text = "2";
            Find<CheckBox>("checkBox_RemoveOffset").Checked = true;
            // Pending window messages are processed before the series are read.
            Application.DoEvents();

            // The relative series is index 0 and the source series index 1.
            Assert.AreEqual(2, TieGraph.Data.Length);
            PointF source = TieGraph.Data[1].Data[500];
            PointF relative = TieGraph.Data[0].Data[500];
            Assert.AreEqual(source.X, relative.X);
            Assert.AreEqual(source.Y - 2 * source.X, relative.Y, 1e-3);
            Assert.IsTrue(Find<Control>("pb_Relative").Visible);

            Find<CheckBox>("checkBox_RemoveOffset").Checked = false;
            Application.DoEvents();
            // Unchecking drops the relative series and hides its legend.
            Assert.AreEqual(1, TieGraph.Data.Length);
            Assert.IsFalse(Find<Control>("pb_Relative").Visible);
        }

        [Test]
        public void ColourChangeRedrawsAndIsSavedForTheNextStart()
        {
            OpenRamp();
            // SaveColor is a static shared with other tests, so the original colour is put back in
            // finally.
            Color before = FrmMain.SaveColor.PrimaryTIEColor;
            try
            {
                // What the legend click does once the colour dialog has answered.
                FrmMain.SaveColor.PrimaryTIEColor = Color.FromArgb(255, 1, 200, 3);
                // SetColor redraws the graph in the colour just set.
                Find<TIEPage>("tiePage").SetColor();
                Bitmap image = (Bitmap)TieGraph.Image;
                bool found = false;
                // Scans pixels until one exactly matches the new colour's ARGB value.
                for (int x = 0; x < image.Width && !found; x++)
                {
                    for (int y = 0; y < image.Height && !found; y++)
                    {
                        found = image.GetPixel(x, y).ToArgb() == FrmMain.SaveColor.PrimaryTIEColor.ToArgb();
                    }
                }
                Assert.IsTrue(found, "the curve is not drawn in the new colour");

                string file = Path.Combine(Dir, "ColorSetup");
                // Serializing to a file and reading it back through SaveColor.DeSerialize must
                // keep the new colour for the next start.
                FrmMain.SaveColor.Serialize(file);
                Assert.AreEqual(Color.FromArgb(255, 1, 200, 3).ToArgb(), SaveColor.DeSerialize(file).PrimaryTIEColor.ToArgb());
            }
            finally
            {
                FrmMain.SaveColor.PrimaryTIEColor = before;
            }
        }
    }
}
