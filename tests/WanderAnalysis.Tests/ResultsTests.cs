/*
 * Tests Results.ReadFile on three capture forms, each written by the test into its own temporary
 * folder: the binary instrument format, a comma CSV and a semicolon CSV. Results is a static store
 * read back by string keys such as "Primary-Data", so SetUp and TearDown clear it and no test sees
 * another's keys. With the primary flag set to true the reader fills the "Primary-" keys. With it
 * set to false it fills the "Secondary-" keys and sets HasSecondary to "1".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using NUnit.Framework;
using WanderAnalysis.Analysis;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// Results.ReadFile on the three capture kinds, each written by the test itself.
    /// </summary>
    [TestFixture]
    public class ResultsTests
    {
        /// <summary>
        /// A per-test folder, made unique by a GUID and deleted recursively in TearDown.
        /// </summary>
        private string _dir;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "wa-results-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            Results.Clear();
        }

        [TearDown]
        public void TearDown()
        {
            Results.Clear();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes the instrument's binary capture: start, rate, scale, then 9-byte two's-complement counts.
        /// </summary>
        public static void WriteCapture(string path, int startTime, uint samplesPerSec, float nsPerCount, IEnumerable<long> counts)
        {
            // The header is 12 bytes: an Int32 start in seconds, a UInt32 rate and a float scale,
            // each written little-endian by BinaryWriter.
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(startTime);
                writer.Write(samplesPerSec);
                writer.Write(nsPerCount);
                foreach (long count in counts)
                {
                    // Each count is the 8-byte long plus a ninth sign-extension byte, 0xFF for
                    // negatives and 0x00 otherwise, which makes a 9-byte two's-complement value.
                    writer.Write(count);
                    writer.Write(count < 0 ? (byte)0xFF : (byte)0x00);
                }
            }
        }

        [Test]
        public void BinaryCaptureReadsCountsTimesScaleAndItsTimes()
        {
            string path = Path.Combine(_dir, "capture");
            // The start is 86400 s, the rate 2 samples/s and the scale 0.5 ns per count, with five
            // counts that include negatives.
            WriteCapture(path, 86400, 2, 0.5f, new long[] { 0, 10, -2, 250, -1 });

            Assert.IsTrue(Results.ReadFile(path, true, ResultsType.TIE));

            // Each count is multiplied by 0.5: 10 gives 5, 250 gives 125, -2 gives -1 and -1 gives
            // -0.5, so the sign byte is honoured.
            Assert.AreEqual(new float[] { 0, 5, -1, 125, -0.5f }, (float[])Results.GetObject("Primary-Data"));
            Assert.AreEqual("2", Results.Get("Primary-Samples per sec"));
            Assert.AreEqual("5", Results.Get("Primary-Data-Count"));
            // 86400 s is one day after the Unix epoch, written as yyyy/MM/dd HH:mm:ss; the end
            // time is the start plus the 2 total seconds.
            Assert.AreEqual("1970/01/02 00:00:00", Results.Get("Primary-Start Time"));
            Assert.AreEqual("2", Results.Get("Primary-Total Second"));
            Assert.AreEqual("1970/01/02 00:00:02", Results.Get("Primary-End Time"));
            Assert.AreEqual("0", Results.Get("HasSecondary"));
        }

        [Test]
        public void BinaryCaptureWithShortHeaderIsRefused()
        {
            string path = Path.Combine(_dir, "short");
            // Six bytes cannot hold the 12-byte header, so the read returns false without
            // throwing; a missing file also gives false.
            File.WriteAllBytes(path, new byte[] { 1, 0, 0, 0, 2, 0 });

            Assert.IsFalse(Results.ReadFile(path, true, ResultsType.TIE));
            Assert.IsFalse(Results.ReadFile(Path.Combine(_dir, "missing"), true, ResultsType.TIE));
        }

        [Test]
        public void CommaCsvReadsRowsRateAndHeaderFields()
        {
            string path = Path.Combine(_dir, "capture.csv");
            // Key,value header lines, then a "Time,TIE" column line, then one time,value row per
            // sample.
            File.WriteAllText(path,
                "Start Time,2024/01/02 03:04:05\r\n" +
                "End Time,2024/01/02 03:04:06\r\n" +
                "Test Signal, E1 Port1\r\n" +
                "Reference Clock, 10MHz \r\n" +
                "Time,TIE\r\n" +
                "0.5,1.5\r\n" +
                "1,2.5\r\n" +
                "1.5,3.5\r\n");

            Assert.IsTrue(Results.ReadFile(path, true, ResultsType.TIE));

            // Y values come from the second column and X values from the first.
            Assert.AreEqual(new float[] { 1.5f, 2.5f, 3.5f }, (float[])Results.GetObject("Primary-Data"));
            Assert.AreEqual(new float[] { 0.5f, 1f, 1.5f }, (float[])Results.GetObject("Primary-Data-X"));
            // The rows are 0.5 s apart, which makes 2 samples per second.
            Assert.AreEqual("2", Results.Get("Primary-Samples per sec"));
            Assert.AreEqual("3", Results.Get("Primary-Data-Count"));
            Assert.AreEqual("2024/01/02 03:04:05", Results.Get("Primary-Start Time"));
            Assert.AreEqual("2024/01/02 03:04:06", Results.Get("Primary-End Time"));
            // Test Signal keeps its leading space, while Reference Clock comes back without its
            // trailing space.
            Assert.AreEqual(" E1 Port1", Results.Get("Primary-Test Signal"));
            Assert.AreEqual("10MHz", Results.Get("Primary-Reference Clock"));
            // The comma form leaves IsCalnex empty, whereas the semicolon form sets it to "1".
            Assert.AreEqual(string.Empty, Results.Get("IsCalnex"));
        }

        [Test]
        public void SemicolonCsvReadsPeriodAndMeasTypeAndMarksSecondary()
        {
            // The upper-case extension is still taken as CSV.
            string path = Path.Combine(_dir, "capture.CSV");
            File.WriteAllText(path,
                "VER:1.2;\r\n" +
                "Start:;02/01/2024 03:04:05;\r\n" +
                "Period:;0.25;\r\n" +
                "MeasType:;TIE SyncE;\r\n" +
                "Port:;B;\r\n" +
                "Value;\r\n" +
                "1.5;\r\n" +
                "-2;\r\n" +
                "oops;\r\n" +
                "4;\r\n" +
                "End;\r\n");

            // false sends the data into the secondary keys.
            Assert.IsTrue(Results.ReadFile(path, false, ResultsType.TIE));

            Assert.AreEqual("1", Results.Get("HasSecondary"));
            Assert.AreEqual("1", Results.Get("IsCalnex"));
            // The non-numeric "oops" row is skipped rather than stored as zero, and "End;" closes
            // the data.
            Assert.AreEqual(new float[] { 1.5f, -2f, 4f }, (float[])Results.GetObject("Secondary-Data"));
            // A period of 0.25 s gives 1/0.25 = 4 samples per second.
            Assert.AreEqual("4", Results.Get("Secondary-Samples per sec"));
            Assert.AreEqual("0.25", Results.Get("calnex-period"));
            // Test Signal joins the MeasType value and the Port value with a space.
            Assert.AreEqual("TIE SyncE B", Results.Get("Secondary-Test Signal"));
            Assert.AreEqual("02/01/2024 03:04:05", Results.Get("Secondary-Start Time"));

            // The period reads the same where the decimal separator is a comma.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator; the rate must still come out as 4. The
            // culture is restored in finally so later tests run under the original one.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The store is cleared so that the second read must fill every key again.
                Results.Clear();
                Assert.IsTrue(Results.ReadFile(path, false, ResultsType.TIE));
                Assert.AreEqual("4", Results.Get("Secondary-Samples per sec"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
