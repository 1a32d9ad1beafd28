/*
 * Tests how UserMask turns rule text into MTIE and TDEV limit curves, how the None mask behaves,
 * and how SaveAnalysisData survives a binary round trip. Each UserMask test first calls
 * BuildUserMethod, and only then samples the mask. Sampling takes either a list of X values or a
 * start, stop and step. The tests check each point's Y and the min and max out values.
 */
using System;
using System.IO;
using System.Drawing;
using NUnit.Framework;
using WanderAnalysis.Analysis;
using WanderAnalysis.Analysis.Mask;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// User masks built from rule text, the None mask, and the saved analysis state.
    /// </summary>
    [TestFixture]
    public class MaskTests
    {
        /// <summary>
        /// A name line, then an MTIE block and a TDEV block, each closed by END. Each block line is
        /// "range,formula": the range bounds X with &lt; or &lt;=, and the formula uses X and ^.
        /// </summary>
        public const string Rule =
            "Test mask\r\n" +
            "MTIE\r\n" +
            "0.1<=X<=1,40\r\n" +
            "1<X<=100,40*X^0.1\r\n" +
            "END\r\n" +
            "TDEV\r\n" +
            "0.1<=X<=25,3.2\r\n" +
            "25<X<=100,0.64*X^0.5\r\n" +
            "END\r\n";

        [Test]
        public void UserMaskGivesLimitsAtGivenX()
        {
            UserMask mask = new UserMask(Rule);
            // BuildUserMethod must succeed before either Get method can give values.
            Assert.IsTrue(mask.BuildUserMethod());
            Assert.AreEqual("Test mask", mask.ToString());

            float min, max;
            PointF[] mtie = mask.GetMTIEData(new float[] { 0.05f, 0.5f, 10f, 100f, 200f }, out min, out max);
            Assert.AreEqual(new float[] { 0.05f, 0.5f, 10f, 100f, 200f }, Array.ConvertAll(mtie, p => p.X));
            Assert.AreEqual(-1f, mtie[0].Y);
            Assert.AreEqual(40f, mtie[1].Y);
            // 10 falls in 1<X<=100, so Y = 40*10^0.1, about 50.4.
            Assert.AreEqual(40 * Math.Pow(10, 0.1), mtie[2].Y, 1e-4);
            Assert.AreEqual(40 * Math.Pow(100, 0.1), mtie[3].Y, 1e-4);
            Assert.AreEqual(-1f, mtie[4].Y);
            // The -1 points are left out of the extremes: the minimum is 40 from X=0.5, and the
            // maximum is the value at X=100.
            Assert.AreEqual(40f, min);
            Assert.AreEqual(mtie[3].Y, max);

            PointF[] tdev = mask.GetTDEVData(new float[] { 1f, 64f }, out min, out max);
            Assert.AreEqual(3.2f, tdev[0].Y, 1e-6);
            // 64 is in 25<X<=100, so Y = 0.64*sqrt(64) = 5.12, which is also the maximum; X=1
            // falls in the first range and gives 3.2.
            Assert.AreEqual(0.64 * 8, tdev[1].Y, 1e-5);
            Assert.AreEqual(3.2f, min, 1e-6);
            Assert.AreEqual(5.12f, max, 1e-5);
        }

        [Test]
        public void UserMaskOverARangeAddsStop()
        {
            UserMask mask = new UserMask(Rule);
            Assert.IsTrue(mask.BuildUserMethod());

            float min, max;
            // The steps give 0.25, 0.55 and 0.85; the next step, 1.15, passes the stop, so the
            // stop 1 itself ends the list. All four points lie in 0.1..1, where Y is 40.
            PointF[] mtie = mask.GetMTIEData(0.25f, 1f, 0.3f, out min, out max);
            Assert.AreEqual(new float[] { 0.25f, 0.55f, 0.85f, 1f }, Array.ConvertAll(mtie, p => p.X));
            Assert.IsTrue(Array.TrueForAll(mtie, p => p.Y == 40f));

            // The steps give 25 and 75; 125 passes 100, so 100 is added with Y = 0.64*10 = 6.4.
            // The minimum 3.2 comes from X=25, which still falls in the first range.
            PointF[] tdev = mask.GetTDEVData(25f, 100f, 50f, out min, out max);
            Assert.AreEqual(new float[] { 25f, 75f, 100f }, Array.ConvertAll(tdev, p => p.X));
            Assert.AreEqual(6.4f, tdev[2].Y, 1e-5);
            Assert.AreEqual(3.2f, min, 1e-6);
            Assert.AreEqual(6.4f, max, 1e-5);

            // A start above the stop gives an empty array, not null.
            Assert.AreEqual(0, mask.GetMTIEData(5f, 1f, 1f, out min, out max).Length);
        }

        [Test]
        public void ImpliedProductsAndNegativeExponentsBuild()
        {
            // Lines end in \n alone; products are implied, as in 75.2X, and X^-0.48 carries a
            // negative exponent.
            UserMask mask = new UserMask("Implied\nMTIE\n0<X<=1,X^0.8+75.2X^0.45\n1<X<=10,2X^0.5\nEND\nTDEV\n0<X<=10,29X^0.48+2898X^-0.48\nEND\n");
            Assert.IsTrue(mask.BuildUserMethod());

            float min, max;
            PointF[] mtie = mask.GetMTIEData(new float[] { 0.5f, 4f }, out min, out max);
            Assert.AreEqual(Math.Pow(0.5, 0.8) + 75.2 * Math.Pow(0.5, 0.45), mtie[0].Y, 1e-4);
            // 4 falls in 1<X<=10, so Y = 2*4^0.5 = 4.
            Assert.AreEqual(4f, mtie[1].Y, 1e-5);
            PointF[] tdev = mask.GetTDEVData(new float[] { 2f }, out min, out max);
            Assert.AreEqual(29 * Math.Pow(2, 0.48) + 2898 * Math.Pow(2, -0.48), tdev[0].Y, 1e-2);
        }

        [Test]
        public void FallingMaskGivesItsMinimumAndMaximum()
        {
            // Both curves fall as X rises, so the smallest X gives the maximum.
            UserMask mask = new UserMask("Falling\nMTIE\n0<X<=10,100-X\nEND\nTDEV\n0<X<=10,50-X\nEND\n");
            Assert.IsTrue(mask.BuildUserMethod());

            float min, max;
            mask.GetMTIEData(new float[] { 1f, 2f, 3f }, out min, out max);
            // X = 1, 2, 3 give 99, 98, 97, so the extremes are 97 and 99 whichever end they sit
            // at.
            Assert.AreEqual(new float[] { 97f, 99f }, new float[] { min, max });
            mask.GetTDEVData(new float[] { 1f, 2f, 3f }, out min, out max);
            Assert.AreEqual(new float[] { 47f, 49f }, new float[] { min, max });
            mask.GetMTIEData(1f, 3f, 1f, out min, out max);
            Assert.AreEqual(new float[] { 97f, 99f }, new float[] { min, max });
            mask.GetTDEVData(1f, 3f, 1f, out min, out max);
            Assert.AreEqual(new float[] { 47f, 49f }, new float[] { min, max });
        }

        [Test]
        public void FormulaWithANameIsNeverCompiled()
        {
            // The build still reports success, yet the MTIE formula that contains a name gives -1
            // inside its own range, while the TDEV block computes as usual.
            UserMask mask = new UserMask("Named\nMTIE\n0.1<=X<=1,FOO(X)\nEND\nTDEV\n0.1<=X<=1,3\nEND\n");
            Assert.IsTrue(mask.BuildUserMethod());

            float min, max;
            Assert.AreEqual(-1f, mask.GetMTIEData(new float[] { 0.5f }, out min, out max)[0].Y);
            Assert.AreEqual(3f, mask.GetTDEVData(new float[] { 0.5f }, out min, out max)[0].Y);
        }

        [Test]
        public void NoneMaskGivesNoCurve()
        {
            float min, max;
            // None returns null arrays, not empty ones, for both the list and the range overloads.
            Assert.IsNull(None.Instance.GetMTIEData(new float[] { 1f }, out min, out max));
            Assert.IsNull(None.Instance.GetTDEVData(0, 10, 1, out min, out max));
            Assert.AreEqual("None", None.Instance.ToString());
        }

        [Test]
        public void SaveAnalysisDataRoundTripAndShortInput()
        {
            // The test reads this back as MTIEIndex 4, LastMinResult0 null, LastMinResult1 empty,
            // LastMaxResult0 {1.5, -2}, LastMaxResult1 null, and N0 3, N1 5.
            SaveAnalysisData data = new SaveAnalysisData(4, null, new float[0], new float[] { 1.5f, -2f }, null, 3, 5);
            SaveAnalysisData back = new SaveAnalysisData().DeSerialize(data.Serialize());

            Assert.AreEqual(4, back.MTIEIndex);
            Assert.AreEqual(3, back.LastResultN0);
            Assert.AreEqual(5, back.LastResultN1);
            Assert.IsNull(back.LastMinResult0);
            // Null and an empty array stay apart after the round trip.
            Assert.IsNotNull(back.LastMinResult1);
            Assert.AreEqual(0, back.LastMinResult1.Length);
            Assert.AreEqual(new float[] { 1.5f, -2f }, back.LastMaxResult0);
            Assert.IsNull(back.LastMaxResult1);

            byte[] bytes = data.Serialize();
            // With the last three bytes cut off, DeSerialize throws EndOfStreamException instead
            // of returning a partly filled object.
            Array.Resize(ref bytes, bytes.Length - 3);
            Assert.Throws<EndOfStreamException>(() => new SaveAnalysisData().DeSerialize(bytes));
        }
    }
}
