using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrasaTor.WanderAnalysis;
using BrasaTor.WanderAnalysis.CustomControls.Graph;
using NUnit.Framework;
using WanderAnalysis.Analysis;
using WanderAnalysis.Analysis.Mask;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// The MTIE/TDEV page's jobs, through the main window.
    /// </summary>
    [TestFixture]
    public class MtiePageTests : Gui
    {
        /// <summary>
        /// A capture of 2000 samples at 10/s: slope counts per sample plus a sine of amplitude
        /// counts and a period of 20 samples, at 0.5 ns per count.
        /// </summary>
        protected string WriteSine(string name, double amplitude, double slope)
        {
            string path = Path.Combine(Dir, name);
            long[] counts = new long[2000];
            for (int i = 0; i < counts.Length; i++)
            {
                counts[i] = (long)Math.Round(slope * i + amplitude * Math.Sin(2 * Math.PI * i / 20));
            }
            ResultsTests.WriteCapture(path, 1700000000, 10, 0.5f, counts);
            return path;
        }

        protected MTIETDEVPage Page
        {
            get { return Find<MTIETDEVPage>("mtiePage"); }
        }

        protected void ShowMtiePage()
        {
            TabControl tabs = Find<TabControl>("tabControl_Pages");
            tabs.SelectedTab = Find<TabPage>("tabPage_MTIETDEV");
            Application.DoEvents();
        }

        protected void Pump(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.Less(watch.ElapsedMilliseconds, milliseconds, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Waits until the page shows the run's end and the analysis takes a new start: the
        /// receive loop raises ReceiveEnd before it lets go of the run.
        /// </summary>
        protected void WaitForEnd()
        {
            Pump(() => Find<Control>("imgBtn_Analyze").Visible && !Find<Control>("imgBtn_Stop").Visible
                && AnalysisField("_threadReceive") == null, 60000);
        }

        /// <summary>
        /// The curve of a series of the MTIE/TDEV graph, back in seconds and ns.
        /// </summary>
        protected List<PointF> Curve(int index)
        {
            List<PointF> points = new List<PointF>();
            foreach (PointF p in MtieGraph.Data[index].Data)
            {
                points.Add(new PointF((float)Math.Pow(10, p.X), (float)Math.Pow(10, p.Y)));
            }
            return points;
        }

        protected bool MenuEnabled(string name)
        {
            MenuStrip menu = Find<MenuStrip>("menuStrip_Main");
            foreach (ToolStripItem item in ((ToolStripMenuItem)menu.Items[0]).DropDownItems)
            {
                if (item.Name == name)
                {
                    return item.Enabled;
                }
            }
            throw new ArgumentException(name);
        }

        [Test]
        public void AnalyzeDrawsCurvesOfTheRangeOnDecadeAxes()
        {
            Assert.IsTrue(Form.OpenPrimary(WriteSine("primary", 2, 0)));
            Assert.IsTrue(Form.OpenSecondary(WriteSine("secondary", 8, 0)));
            SetRange(20, 120);
            ShowMtiePage();

            Click("imgBtn_Analyze");
            Assert.IsTrue(Find<Control>("progressBar_Analyze").Visible);
            Assert.IsFalse(MenuEnabled("menuItem_OpenPrimary"));
            WaitForEnd();
            Assert.IsTrue(MenuEnabled("menuItem_OpenPrimary"));

            // Secondary line and markers, then the primary's, for MTIE and then TDEV.
            Assert.AreEqual(8, MtieGraph.Data.Length);
            Assert.AreEqual(SpectrumStyles.Curve, MtieGraph.Data[3].Style);
            Assert.AreEqual(SpectrumStyles.Rectangle, MtieGraph.Data[7].Style);
            // Windows of 1, 2, 3, 5, 8 and 10 times each decade below the 1000 samples analysed.
            List<PointF> mtie = Curve(3);
            CollectionAssert.AreEqual(new float[] { 0.1f, 0.2f, 0.3f, 0.5f, 0.8f, 1f, 2f, 3f, 5f, 8f, 10f, 20f, 30f, 50f, 80f, 99.8f },
                mtie.ConvertAll(p => (float)Math.Round(p.X, 3)));
            // A sine of 1 ns: 2 ns peak to peak once the window spans half its 2 s period.
            foreach (PointF p in mtie.FindAll(q => q.X >= 1))
            {
                Assert.AreEqual(2.0, p.Y, 1e-3);
            }
            foreach (PointF p in Curve(1).FindAll(q => q.X >= 1))
            {
                Assert.AreEqual(8.0, p.Y, 1e-3);
            }
            CollectionAssert.AreEqual(new float[] { 0.1f, 0.2f, 0.3f, 0.5f, 0.8f, 1f, 2f, 3f, 5f, 8f, 10f, 20f, 30f, 33.3f },
                Curve(7).ConvertAll(p => (float)Math.Round(p.X, 3)));

            Assert.AreEqual(-2f, MtieGraph.MinX);
            Assert.AreEqual(2f, MtieGraph.MaxX);
            Assert.AreEqual(Math.Floor(MtieGraph.MinY), MtieGraph.MinY);
            Assert.AreEqual(Math.Ceiling(MtieGraph.MaxY), MtieGraph.MaxY);
            Assert.AreEqual(2f, MtieGraph.MaxY);
            Assert.AreEqual("Start Time: 2023/11/14 22:13:40", Text("label_StartTime_MT"));
            Assert.AreEqual("Total: 100 s", Text("label_Total_MT"));
            Assert.AreEqual("Sampling: 10/s", Text("label_Sampling_MT"));
        }

        private object AnalysisField(string name)
        {
            return AnalysisField(Page, name);
        }

        private static object AnalysisField(MTIETDEVPage page, string name)
        {
            object analysis = typeof(MTIETDEVPage).GetField("_analysis", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            return analysis.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(analysis);
        }

        /// <summary>
        /// The index of the primary MTIE state that a save hands on: -1 once MTIE is done.
        /// </summary>
        private int MtieState()
        {
            return ((StructForSave)AnalysisField("_primaryDataStuct")).MTIEIndex;
        }

        [Test]
        public void SuspendContinueAndStop()
        {
            Assert.IsTrue(Form.OpenPrimary(WriteSine("primary", 2, 0)));
            ShowMtiePage();

            Click("imgBtn_Analyze");
            Click("imgBtn_Suspend");
            Assert.AreEqual("Continue", Text("imgBtn_Suspend"));
            Assert.AreEqual(true, AnalysisField("_bIsSuspend"));
            Assert.IsTrue(MenuEnabled("menuItem_OpenPrimary"));

            Click("imgBtn_Suspend");
            Assert.AreEqual("Suspend", Text("imgBtn_Suspend"));
            Assert.AreEqual(false, AnalysisField("_bIsSuspend"));
            Assert.IsFalse(MenuEnabled("menuItem_OpenPrimary"));
            // The run ends by itself and takes the Stop path.
            WaitForEnd();
            Assert.IsTrue(MenuEnabled("menuItem_OpenPrimary"));
            Assert.IsTrue(Page.DataInfo.IsValid);
            List<PointF[]> unbroken = Curves();

            // A run stopped after its second MTIE window: each time the worker computes a window,
            // then waits for the lock it hands the window on under while Suspend is pressed. The
            // start sets the extremes afresh, to double.MinValue, before the first window.
            object mtieLock = AnalysisField("_objMTIE");
            for (int window = 1; window <= 2; window++)
            {
                double before = (double)AnalysisField("_dMtieMaxNum");
                Monitor.Enter(mtieLock);
                Click(window == 1 ? "imgBtn_Analyze" : "imgBtn_Suspend");
                Pump(() => (double)AnalysisField("_dMtieMaxNum") != before && (double)AnalysisField("_dMtieMaxNum") != double.MinValue, 5000);
                Click("imgBtn_Suspend");
                Monitor.Exit(mtieLock);
                Pump(() => MtieState() == window, 5000);
            }
            Assert.AreEqual(false, AnalysisField("_bIsStop"));
            Click("imgBtn_Stop");
            Assert.AreEqual(true, AnalysisField("_bIsStop"));
            Assert.IsTrue(Find<Control>("imgBtn_Analyze").Visible);
            Assert.IsTrue(MenuEnabled("menuItem_OpenPrimary"));
            Pump(() => AnalysisField("_threadReceive") == null, 10000);
            // Saved, then analysed anew: the new run starts from the first window.
            Form.SaveAnalysisFile(Path.Combine(Dir, "stopped.wan"));
            Click("imgBtn_Analyze");
            WaitForEnd();
            Assert.AreEqual(unbroken, Curves());

            // Closing the window stops a live run.
            MTIETDEVPage page = Page;
            Click("imgBtn_Analyze");
            Assert.AreEqual(false, AnalysisField(page, "_bIsStop"));
            Form.Close();
            Assert.AreEqual(true, AnalysisField(page, "_bIsStop"));
        }

        [Test]
        public void OffsetRemovalIsHandedOverWhenThePageIsShown()
        {
            // A ramp of 5 ns/s with a sine of 2 ns: with the ramp removed, MTIE stays at 4 ns.
            Assert.IsTrue(Form.OpenPrimary(WriteSine("primary", 4, 1)));
            Find<TextBox>("textBox_Offset").Text = "5";
            Find<CheckBox>("checkBox_RemoveOffset").Checked = true;
            ShowMtiePage();

            Click("imgBtn_Analyze");
            WaitForEnd();
            foreach (PointF p in Curve(1).FindAll(q => q.X >= 1))
            {
                Assert.AreEqual(4.0, p.Y, 0.01);
            }
        }

        [Test]
        public void UserMaskGivesPassOrFail()
        {
            UserMask[] masks = FrmMain.LoadMasks(Path.Combine(ProgramFolder, "Mask"));
            Assert.AreEqual(1, masks.Length);
            Page.SetUserDefindMask(masks);
            ComboBox mask = Find<ComboBox>("comboBox_Mask");

            Assert.IsTrue(Form.OpenPrimary(WriteSine("inside", 2, 0)));
            ShowMtiePage();
            Click("imgBtn_Analyze");
            WaitForEnd();
            mask.SelectedIndex = 1;
            Application.DoEvents();
            Assert.AreEqual("PASS", Text("lbResult"));
            Assert.IsTrue(Find<Control>("lbResult").Visible);
            // The MTIE and TDEV mask curves follow the curves.
            Assert.AreEqual(6, MtieGraph.Data.Length);
            Assert.AreEqual(40.0, Curve(4)[0].Y, 1e-3);
            mask.SelectedIndex = 0;
            Application.DoEvents();
            Assert.IsFalse(Find<Control>("lbResult").Visible);

            Assert.IsTrue(Form.OpenPrimary(WriteSine("outside", 200, 0)));
            ShowMtiePage();
            mask.SelectedIndex = 1;
            Click("imgBtn_Analyze");
            WaitForEnd();
            Assert.AreEqual("FAIL", Text("lbResult"));
        }

        [Test]
        public void MaskFilesThatDoNotBuildAreLeftOut()
        {
            string folder = Path.Combine(Dir, "Mask");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a"), MaskTests.Rule);
            File.WriteAllText(Path.Combine(folder, "b"), "Broken\nMTIE\n0.1<=X<=1,(40\nEND\n");
            File.WriteAllText(Path.Combine(folder, "c"), "");

            UserMask[] masks = FrmMain.LoadMasks(folder);
            Assert.AreEqual(1, masks.Length);
            Assert.AreEqual("Test mask", masks[0].ToString());
            Assert.AreEqual(0, FrmMain.LoadMasks(Path.Combine(Dir, "none")).Length);
        }

        private List<PointF[]> Curves()
        {
            List<PointF[]> curves = new List<PointF[]>();
            foreach (SpectrumData series in MtieGraph.Data)
            {
                curves.Add(series.Data);
            }
            return curves;
        }

        [Test]
        public void FinishedAnalysisSavedAndReopened()
        {
            Page.SetUserDefindMask(FrmMain.LoadMasks(Path.Combine(ProgramFolder, "Mask")));
            string capture = WriteSine("primary", 2, 0);
            Assert.IsTrue(Form.OpenPrimary(capture));
            Assert.IsTrue(Form.OpenSecondary(WriteSine("secondary", 200, 0)));
            SetRange(20, 120);
            ShowMtiePage();
            Find<ComboBox>("comboBox_Mask").SelectedIndex = 1;
            Click("imgBtn_Analyze");
            WaitForEnd();
            Assert.IsTrue(MenuEnabled("menuItem_SaveAnalysis"));
            List<PointF[]> curves = Curves();
            float[] axes = { MtieGraph.MinX, MtieGraph.MaxX, MtieGraph.MinY, MtieGraph.MaxY };
            string file = Path.Combine(Dir, "saved.wan");
            Form.SaveAnalysisFile(file);

            Assert.IsTrue(Form.OpenPrimary(WriteSine("other", 50, 0)));
            Assert.IsFalse(MenuEnabled("menuItem_SaveAnalysis"));
            Assert.IsTrue(Form.OpenAnalysisFile(file));

            // The eight curves; ReconvertSecondary rebuilds them after ReconvertPrimary drew the masks.
            Assert.AreEqual(10, curves.Count);
            Assert.AreEqual(8, MtieGraph.Data.Length);
            for (int i = 0; i < 8; i++)
            {
                CollectionAssert.AreEqual(curves[i], MtieGraph.Data[i].Data, "series " + i);
            }
            CollectionAssert.AreEqual(axes, new float[] { MtieGraph.MinX, MtieGraph.MaxX, MtieGraph.MinY, MtieGraph.MaxY });
            Assert.AreEqual(1, Find<ComboBox>("comboBox_Mask").SelectedIndex);
            Assert.AreEqual("PASS", Text("lbResult"));
            Assert.AreEqual(2, TieGraph.Data.Length);
            Assert.IsTrue(Find<Control>("imgBtn_Analyze").Visible);
            // The facts and the TIE view are those of the range analysed.
            Assert.AreEqual("Start Time: 2023/11/14 22:13:40", Text("label_StartTime_MT"));
            Assert.AreEqual("Total: 100 s", Text("label_Total_MT"));
            Assert.AreEqual(20f, TieGraph.MinX);

            // A truncated file or one that is not a saved analysis is refused; the window stays usable.
            byte[] bytes = File.ReadAllBytes(file);
            File.WriteAllBytes(file, new List<byte>(bytes).GetRange(0, bytes.Length - 20).ToArray());
            Assert.IsFalse(Form.OpenAnalysisFile(file));
            using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
            {
                byte[] path = System.Text.Encoding.UTF8.GetBytes(capture);
                writer.Write(path.Length);
                writer.Write(path);
                writer.Write(-1);
                writer.Write(3);
                writer.Write(new byte[] { 1, 2, 3 });
                writer.Write(-1);
                writer.Write(-1);
                writer.Write(-1);
            }
            Assert.IsFalse(Form.OpenAnalysisFile(file));
            Assert.IsTrue(Form.OpenPrimary(capture));
        }

        /// <summary>
        /// Analyses the capture unbroken. Then, in a new window, the worker that hands its windows
        /// on under the analysis lock named waits for it until ready() holds, which must include
        /// that worker's first window computed, and Suspend is pressed; once shown() holds, the
        /// analysis is saved, and continued in a third window.
        /// The curves must equal the unbroken ones, each window once.
        /// </summary>
        private void SuspendedSavedReopenedAndContinued(string capture, string heldLock, Func<bool> ready, Func<bool> shown)
        {
            Assert.IsTrue(Form.OpenPrimary(capture));
            ShowMtiePage();
            Click("imgBtn_Analyze");
            WaitForEnd();
            List<PointF[]> unbroken = Curves();
            Form.Close();

            Form = new FrmMain();
            Form.Show();
            Assert.IsTrue(Form.OpenPrimary(capture));
            ShowMtiePage();
            object held = AnalysisField(heldLock);
            Monitor.Enter(held);
            Click("imgBtn_Analyze");
            Pump(ready, 5000);
            Click("imgBtn_Suspend");
            Monitor.Exit(held);
            Pump(() => shown() && MenuEnabled("menuItem_SaveAnalysis"), 5000);
            string file = Path.Combine(Dir, "suspended.wan");
            Form.SaveAnalysisFile(file);
            Form.Close();

            Form = new FrmMain();
            Form.Show();
            Assert.IsTrue(Form.OpenAnalysisFile(file));
            ShowMtiePage();
            Assert.AreEqual("Continue", Text("imgBtn_Suspend"));
            Assert.IsTrue(Find<Control>("imgBtn_Stop").Visible);
            Click("imgBtn_Suspend");
            WaitForEnd();
            Assert.AreEqual(unbroken, Curves());
        }

        [Test]
        public void RunSuspendedAfterMtieFinishedSavedReopenedAndContinued()
        {
            // Noise of one count and a step of 1002 counts between samples 999 and 1000, the whole
            // spread: MTIE is done at its first window, and TDEV is held after its first.
            long[] counts = new long[2000];
            for (int i = 0; i < counts.Length; i++)
            {
                counts[i] = i % 3 - 1 + (i < 1000 ? 0 : 1000);
            }
            counts[1000] = 1001;
            string capture = Path.Combine(Dir, "step");
            ResultsTests.WriteCapture(capture, 1700000000, 10, 0.5f, counts);
            SuspendedSavedReopenedAndContinued(capture, "_objTDEV",
                () => MtieState() == -1 && (double)AnalysisField("_dTdevMaxNum") != double.MinValue,
                () => Page.fMTIE_n == 1998 && Page.fTDEV_n == 1);
        }

        [Test]
        public void RunSuspendedAfterTdevFinishedSavedReopenedAndContinued()
        {
            // Of 3001 samples, TDEV closes at a third of 3000, the window of 1000 in the list; MTIE
            // is held after its first window.
            SuspendedSavedReopenedAndContinued(WriteCapture("ramp", 3001, 1), "_objMTIE",
                () => (bool)AnalysisField("_bIsPrimaryTDEVStop") && (double)AnalysisField("_dMtieMaxNum") != double.MinValue,
                () => Page.fMTIE_n == 1 && Page.fTDEV_n == 1000);
        }

        [Test]
        public void ReportOfACaptureAndOfItsAnalysis()
        {
            Page.SetUserDefindMask(FrmMain.LoadMasks(Path.Combine(ProgramFolder, "Mask")));
            Assert.IsTrue(Form.OpenPrimary(WriteSine("primary", 2, 0)));
            string report = Path.Combine(Dir, "report.html");
            Form.ExportReport(report);
            string html = File.ReadAllText(report);
            StringAssert.Contains("<tr><th>Start Time</th><td>2023/11/14 22:13:20</td></tr>", html);
            StringAssert.Contains("<tr><th>Total</th><td>200 s</td></tr>", html);
            StringAssert.Contains("<tr><th>Frequency Offset Removed</th><td>No</td></tr>", html);
            Assert.IsTrue(File.Exists(Path.Combine(Dir, "report_tie.png")));
            Assert.IsTrue(File.Exists(Path.Combine(Dir, "report_tie_legend.png")));
            StringAssert.DoesNotContain("MTIE/TDEV", html);

            // With a secondary of 100 ns, the table still holds the primary's 2 ns.
            Assert.IsTrue(Form.OpenSecondary(WriteSine("secondary", 200, 0)));
            ShowMtiePage();
            Find<ComboBox>("comboBox_Mask").SelectedIndex = 1;
            Click("imgBtn_Analyze");
            WaitForEnd();
            Form.ExportReport(report);
            html = File.ReadAllText(report);
            StringAssert.Contains("<h2>MTIE/TDEV</h2>", html);
            StringAssert.Contains("<tr><th>Mask</th><td>ITU-T G.8262 EEC option 1 wander generation", html);
            StringAssert.Contains(" Pass</td></tr>", html);
            StringAssert.Contains("<tr><td>1</td><td>2</td><td>40</td></tr>", html);
            StringAssert.Contains("<tr><td>10</td><td>2</td><td>50.357</td></tr>", html);
            StringAssert.Contains("<tr><td>1</td><td>", html.Substring(html.IndexOf("<h3>TDEV</h3>")));
            StringAssert.DoesNotContain("<td>200</td>", html);
            Assert.IsTrue(File.Exists(Path.Combine(Dir, "report_mtie_tdev.png")));
            Assert.IsTrue(File.Exists(Path.Combine(Dir, "report_mtie_tdev_legend.png")));
        }
    }
}
