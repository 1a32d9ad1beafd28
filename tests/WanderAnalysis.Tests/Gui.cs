using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrasaTor.WanderAnalysis;
using BrasaTor.WanderAnalysis.CustomControls.Graph;
using NUnit.Framework;
using WanderAnalysis.Analysis;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// Runs the main window under the test's display and reaches its controls as a user would.
    /// </summary>
    public abstract class Gui
    {
        protected FrmMain Form;
        protected string Dir;

        /// <summary>
        /// The folder of the test assembly, where the build copies the program and its files.
        /// </summary>
        public static string ProgramFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        [SetUp]
        public void OpenWindow()
        {
            Dir = Path.Combine(Path.GetTempPath(), "wa-gui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            FrmMain.MeasTypePath = Path.Combine(ProgramFolder, "MeasType");
            Form = new FrmMain();
            Form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void CloseWindow()
        {
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
            Results.Clear();
            Directory.Delete(Dir, true);
        }

        protected T Find<T>(string name) where T : Control
        {
            Control[] found = Form.Controls.Find(name, true);
            Assert.AreEqual(1, found.Length, name);
            return (T)found[0];
        }

        protected string Text(string name)
        {
            return Find<Control>(name).Text;
        }

        protected SpectrumGraph TieGraph
        {
            get { return Find<SpectrumGraph>("spectrumGraph_BaseTIE"); }
        }

        protected SpectrumGraph MtieGraph
        {
            get { return Find<SpectrumGraph>("spectrumGraph_MTIETDEV"); }
        }

        /// <summary>
        /// Raises a protected On... event method of a control, as the input system would.
        /// </summary>
        protected static void Raise(Control control, string method, EventArgs e)
        {
            MethodInfo info = typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null);
            info.Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        protected void Mouse(string method, MouseButtons button, PointF dataPoint)
        {
            PointF pixel = TieGraph.Data2Point(dataPoint);
            Raise(TieGraph, method, new MouseEventArgs(button, 1, (int)Math.Round(pixel.X), (int)Math.Round(pixel.Y), 0));
        }

        protected void Click(string name)
        {
            Find<Button>(name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Types the analysis range into the TIE page's boxes and presses Start and End.
        /// </summary>
        protected void SetRange(decimal start, decimal end)
        {
            Find<NumericUpDown>("numericUpDown_ResetStart").Value = start;
            Click("imgBtn_ResetStart");
            Find<NumericUpDown>("numericUpDown_ResetEnd").Value = end;
            Click("imgBtn_ResetEnd");
        }

        /// <summary>
        /// A binary capture of count samples at rate per second: a ramp of one count per sample
        /// and a sine of 40 counts, with a scale of 0.5 ns per count.
        /// </summary>
        protected string WriteCapture(string name, int count, uint rate)
        {
            string folder = Path.Combine(Dir, name);
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "data");
            long[] counts = new long[count];
            for (int i = 0; i < count; i++)
            {
                counts[i] = (long)Math.Round(i + 40 * Math.Sin(i / 30.0));
            }
            ResultsTests.WriteCapture(path, 1700000000, rate, 0.5f, counts);
            return path;
        }

        protected string WriteFile(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
