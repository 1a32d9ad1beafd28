using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using NUnit.Framework;
using WanderAnalysis.Analysis;

namespace WanderAnalysis.Tests
{
    /// <summary>
    /// The analysis algorithms, driven as the MTIE/TDEV page drives them.
    /// </summary>
    [TestFixture]
    public class AnalysisTests
    {
        /// <summary>
        /// Collects what an Analysis run hands out through ReceiveData until ReceiveEnd.
        /// </summary>
        private class Run
        {
            public readonly List<PointF> PrimaryMTIE = new List<PointF>();
            public readonly List<PointF> PrimaryTDEV = new List<PointF>();
            public readonly List<PointF> SecondaryMTIE = new List<PointF>();
            public readonly List<PointF> SecondaryTDEV = new List<PointF>();
            public int Batches;
            public readonly ManualResetEvent Ended = new ManualResetEvent(false);
            public readonly global::WanderAnalysis.Analysis.Analysis Analysis;

            public Run() : this(new global::WanderAnalysis.Analysis.Analysis())
            {
            }

            public Run(global::WanderAnalysis.Analysis.Analysis analysis)
            {
                Analysis = analysis;
                Analysis.ReceiveData += delegate(PointF[] pm, PointF[] pt, PointF[] sm, PointF[] st)
                {
                    lock (this)
                    {
                        Batches++;
                        PrimaryMTIE.AddRange(pm);
                        PrimaryTDEV.AddRange(pt);
                        SecondaryMTIE.AddRange(sm);
                        SecondaryTDEV.AddRange(st);
                    }
                };
                Analysis.ReceiveEnd += delegate { Ended.Set(); };
            }

            public int MTIECount
            {
                get { lock (this) { return PrimaryMTIE.Count; } }
            }

            /// <summary>
            /// Waits until the run has ended and its analysis takes a new start: the receive loop
            /// raises ReceiveEnd before it lets go of the run.
            /// </summary>
            public void WaitEnd()
            {
                Assert.IsTrue(Ended.WaitOne(120000), "the run did not end");
                Assert.IsTrue(SpinWait.SpinUntil(() => Field("_threadReceive") == null, 10000), "the run was not let go");
            }

            public object Field(string name)
            {
                return typeof(global::WanderAnalysis.Analysis.Analysis).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Analysis);
            }
        }

        /// <summary>
        /// The observation windows the MTIE/TDEV page builds: 1, then 2, 3, 5, 8, 10 times each decade below count.
        /// </summary>
        private static int[] Windows(int count)
        {
            List<int> list = new List<int> { 1 };
            for (int decade = 1; ; decade *= 10)
            {
                foreach (int f in new[] { 2, 3, 5, 8, 10 })
                {
                    if (f * decade >= count)
                    {
                        return list.ToArray();
                    }
                    list.Add(f * decade);
                }
            }
        }

        /// <summary>
        /// The MTIE curve a fast run gives for count samples: a point at each window, then the
        /// closing one at count - 2.
        /// </summary>
        private static List<PointF> FastMTIE(int[] windows, int count, Func<int, float> mtie)
        {
            List<PointF> curve = new List<PointF>();
            foreach (int k in windows)
            {
                curve.Add(new PointF(k, mtie(k)));
            }
            curve.Add(new PointF(count - 2, mtie(count - 2)));
            return curve;
        }

        private static float[] Ramp(int count)
        {
            float[] data = new float[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = i;
            }
            return data;
        }

        private static float[] Noise(int count)
        {
            float[] data = new float[count];
            uint seed = 12345;
            for (int i = 0; i < count; i++)
            {
                seed = seed * 1103515245 + 12345;
                data[i] = (int)((seed >> 16) % 200) - 100;
            }
            return data;
        }

        [TearDown]
        public void TearDown()
        {
            Results.Clear();
        }

        [Test]
        public void DriftOfAParabolaAndOffsetOfARamp()
        {
            // TIE = 500 t^2 ns: a drift of 1000 ns/s^2, which is 1 ppm/s.
            float[] parabola = new float[200];
            for (int j = 0; j < parabola.Length; j++)
            {
                float t = (j + 1) / 10f;
                parabola[j] = 500 * t * t;
            }
            Assert.AreEqual(1.0, global::WanderAnalysis.Analysis.Analysis.GetDriftRate(parabola, "10"), 1e-3);
            Assert.AreEqual(0.0, global::WanderAnalysis.Analysis.Analysis.GetDriftRate(Ramp(200), "10"), 1e-6);

            // A ramp of 3 ns/s on a level of 1000 ns, sampled once a second over 1000 s: the level
            // does not count.
            float[] ramp = new float[1001];
            for (int j = 0; j < ramp.Length; j++)
            {
                ramp[j] = 1000 + 3 * (j + 1);
            }
            Assert.AreEqual(3.0, global::WanderAnalysis.Analysis.Analysis.GetFrequencyOffset(ramp, "1", 0, 1000), 1e-6);
            Assert.AreEqual(3.0, global::WanderAnalysis.Analysis.Analysis.GetFrequencyOffset(ramp, "1", 200, -1), 1e-6);
            Assert.AreEqual(0f, global::WanderAnalysis.Analysis.Analysis.GetFrequencyOffset(ramp, "x", 0, 1000));
            Assert.AreEqual(0f, global::WanderAnalysis.Analysis.Analysis.GetFrequencyOffset(ramp, "1", 500, 400));
            Assert.AreEqual(0f, global::WanderAnalysis.Analysis.Analysis.GetDriftRate(ramp, "-1"));
        }

        [Test]
        public void StartFastGivesPrimaryAndSecondaryCurves()
        {
            // Primary: a ramp of one ns per sample, so MTIE(k) = k and TDEV = 0.
            // Secondary: a 10 ns step after sample 50, so MTIE = 10 for every window.
            float[] step = new float[100];
            for (int i = 50; i < step.Length; i++)
            {
                step[i] = 10;
            }
            Results.Set("HasSecondary", "1");
            Run run = new Run();
            int[] windows = Windows(100);

            Assert.IsTrue(run.Analysis.StartFast(true, true, windows, windows, 0, 100, 1, 1, 0, Ramp(100), step, null, null));
            run.WaitEnd();

            List<PointF> expectedMTIE = FastMTIE(windows, 100, k => k);
            List<PointF> expectedStep = FastMTIE(windows, 100, k => 10);
            CollectionAssert.AreEqual(expectedMTIE, run.PrimaryMTIE);
            CollectionAssert.AreEqual(expectedStep, run.SecondaryMTIE);

            // TDEV stops at n/3 = 33 samples; the ramp has no second difference.
            CollectionAssert.AreEqual(new float[] { 1, 2, 3, 5, 8, 10, 20, 30, 33 }, run.PrimaryTDEV.ConvertAll(p => p.X));
            Assert.IsTrue(run.PrimaryTDEV.TrueForAll(p => p.Y == 0));
            // Step TDEV at tau = 1: second differences +10 and -10 over n - 3 + 1 = 97 positions.
            Assert.AreEqual(Math.Sqrt(200.0 / (6 * 97)), run.SecondaryTDEV[0].Y, 1e-5);
            Assert.AreEqual(1f, run.SecondaryTDEV[0].X);

            Assert.IsTrue(run.Analysis.IsPrimaryAnalysisFinish);
            Assert.IsTrue(run.Analysis.IsSecondaryAnalysisFinish);
            Assert.Greater(run.Batches, 0);

            // A regular start of the same object computes the primary alone, and ends.
            Run regular = new Run(run.Analysis);
            bool started = false;
            Thread starting = new Thread(() => started = regular.Analysis.Start(true, false, windows, null, 0, 0, 100, 1, Ramp(100)));
            starting.IsBackground = true;
            starting.Start();
            Assert.IsTrue(starting.Join(10000), "the start waits for a worker that has ended");
            Assert.IsTrue(started);
            regular.WaitEnd();
            CollectionAssert.AreEqual(expectedMTIE, regular.PrimaryMTIE);

            // A later run of the same object, without a secondary: the secondary data is ignored,
            // and the extremes are those of this run.
            Results.Set("HasSecondary", "0");
            Run again = new Run(run.Analysis);
            Assert.IsTrue(again.Analysis.StartFast(true, true, windows, windows, 0, 100, 1, 1, 0, Ramp(100), step, null, null));
            again.WaitEnd();
            Assert.AreEqual(0, again.SecondaryMTIE.Count);
            StrMTIE_TDEV_Num num = again.Analysis.GetStructOfMTIE_TDEV_Num();
            Assert.AreEqual(1.0, num.DMtieMinNum);
            Assert.AreEqual(98.0, num.DMtieMaxNum);
            Assert.AreEqual(0.0, num.DTdevMinNum);
            Assert.AreEqual(0.0, num.DTdevMaxNum);
            Assert.AreEqual(-1, again.Analysis.GetPrimaryStructData().MTIEIndex);

            // Resumed from states saved once MTIE was done, on both channels: MTIE is left as it
            // is, TDEV runs, and a later save still says that MTIE is done.
            Results.Set("HasSecondary", "1");
            SaveAnalysisData done = new SaveAnalysisData(-1, null, null, null, null, -1, -1);
            Run resumed = new Run();
            Assert.IsTrue(resumed.Analysis.StartFast(true, true, windows, windows, 0, 100, 1, 1, 0, Ramp(100), step, done, done));
            resumed.WaitEnd();
            Assert.AreEqual(0, resumed.PrimaryMTIE.Count + resumed.SecondaryMTIE.Count);
            Assert.AreEqual(9, resumed.SecondaryTDEV.Count);
            Assert.AreEqual(-1, resumed.Analysis.GetSecondaryStructData().MTIEIndex);
        }

        /// <summary>
        /// Starts MTIE alone on the whole capture, from the saved state if one is given.
        /// </summary>
        private static bool StartFast(Run run, float[] data, SaveAnalysisData saved = null)
        {
            return run.Analysis.StartFast(true, false, Windows(data.Length), null, 0, data.Length, 1, 1, 0, data, null, saved, null);
        }

        /// <summary>
        /// Starts the run and leaves it suspended after the given number of MTIE windows, whatever
        /// the machine's speed: after each window the worker waits for the lock it hands windows on
        /// under, which is held until Suspend is pressed.
        /// </summary>
        private static void SuspendAfter(Run run, int windows, float[] data)
        {
            object mtieLock = run.Field("_objMTIE");
            for (int window = 1; window <= windows; window++)
            {
                double before = (double)run.Field("_dMtieMaxNum");
                Monitor.Enter(mtieLock);
                if (window == 1)
                {
                    Assert.IsTrue(StartFast(run, data));
                }
                else
                {
                    run.Analysis.Continue();
                }
                bool computed = SpinWait.SpinUntil(() => (double)run.Field("_dMtieMaxNum") != before, 60000);
                run.Analysis.Suspend();
                Monitor.Exit(mtieLock);
                Assert.IsTrue(computed, "window " + window + " was not computed");
                Assert.IsTrue(SpinWait.SpinUntil(() => run.Analysis.GetPrimaryStructData().MTIEIndex == window, 60000));
            }
        }

        [Test]
        public void SuspendHoldsAndContinueResumes()
        {
            Results.Set("HasSecondary", "0");
            float[] data = Ramp(4000000);
            Run unbroken = new Run();
            Assert.IsTrue(StartFast(unbroken, data));
            unbroken.WaitEnd();

            // Suspended after two windows: both are handed on, then nothing while suspended.
            Run run = new Run();
            SuspendAfter(run, 2, data);
            Assert.IsTrue(SpinWait.SpinUntil(() => run.MTIECount == 2, 60000), "the windows computed were not handed on");
            Thread.Sleep(2500);
            Assert.AreEqual(2, run.MTIECount, "points arrived while suspended");
            Assert.Less(run.MTIECount, unbroken.PrimaryMTIE.Count);

            run.Analysis.Continue();
            run.WaitEnd();
            CollectionAssert.AreEqual(unbroken.PrimaryMTIE, run.PrimaryMTIE);

            // Stopped while suspended after the third window, the first composed one, which the
            // last pass hands on if it has not gone yet. The saved state, handed to a new start,
            // makes the rest: the two parts make the whole curve.
            Run first = new Run();
            SuspendAfter(first, 3, data);
            first.Analysis.Stop();
            first.WaitEnd();
            Assert.IsFalse(first.Analysis.IsPrimaryAnalysisFinish);
            StructForSave state = first.Analysis.GetPrimaryStructData();
            SaveAnalysisData saved = new SaveAnalysisData(state.MTIEIndex, state.LastMinResult0, state.LastMinResult1,
                state.LastMaxResult0, state.LastMaxResult1, state.LastResultN0, state.LastResultN1);
            saved = saved.DeSerialize(saved.Serialize());
            Assert.AreEqual(3, saved.MTIEIndex);
            Assert.AreEqual(3, first.PrimaryMTIE.Count);

            Run second = new Run();
            Assert.IsTrue(StartFast(second, data, saved));
            second.WaitEnd();
            List<PointF> joined = new List<PointF>(first.PrimaryMTIE);
            joined.AddRange(second.PrimaryMTIE);
            CollectionAssert.AreEqual(unbroken.PrimaryMTIE, joined);
        }

        [Test]
        public void StopHandsOnTheWindowItsWorkerIsStillHandingOn()
        {
            Results.Set("HasSecondary", "0");
            Run run = new Run();
            SuspendAfter(run, 3, Ramp(4000000));

            // The stop comes while the receive loop sleeps after a pass, and the next window has
            // been computed and waits for the lock it is handed on under.
            object mtieLock = run.Field("_objMTIE");
            IList buffer = (IList)run.Field("_primaryMTIEData");
            bool armed = false;
            AutoResetEvent passed = new AutoResetEvent(false);
            ManualResetEvent held = new ManualResetEvent(false);
            run.Analysis.ReceiveData += delegate
            {
                if (armed)
                {
                    armed = false;
                    passed.Set();
                    held.WaitOne();
                }
            };
            while (true)
            {
                // Once all is handed on, the receive loop sleeps a second, then waits while the
                // run is suspended.
                Assert.IsTrue(SpinWait.SpinUntil(() => run.MTIECount == run.Analysis.GetPrimaryStructData().MTIEIndex, 60000));
                Thread.Sleep(1500);
                armed = true;
                held.Reset();
                run.Analysis.Continue();
                Assert.IsTrue(passed.WaitOne(60000));
                Monitor.Enter(mtieLock);
                double before = (double)run.Field("_dMtieMaxNum");
                if (buffer.Count == 0)
                {
                    Assert.IsTrue(SpinWait.SpinUntil(() => (double)run.Field("_dMtieMaxNum") != before, 60000));
                    break;
                }
                // A window came between the pass and the lock: suspended after the next, again.
                run.Analysis.Suspend();
                held.Set();
                Monitor.Exit(mtieLock);
            }
            held.Set();
            run.Analysis.Stop();
            Thread.Sleep(1500);
            Monitor.Exit(mtieLock);
            run.WaitEnd();
            Assert.IsTrue(SpinWait.SpinUntil(() => run.Field("_threadPrimaryMTIE") == null, 60000));
            Assert.AreEqual(run.Analysis.GetPrimaryStructData().MTIEIndex, run.MTIECount);
        }

        [Test]
        public void AStartDuringARunIsRefusedAndLeavesTheRunAlone()
        {
            Results.Set("HasSecondary", "0");
            int[] windows = Windows(100);
            Run run = new Run();
            object mtieLock = run.Field("_objMTIE");
            Monitor.Enter(mtieLock);
            try
            {
                Assert.IsTrue(run.Analysis.StartFast(true, false, windows, null, 0, 100, 1, 1, 0, Ramp(100), null, null, null));
                Assert.IsTrue(SpinWait.SpinUntil(() => (double)run.Field("_dMtieMaxNum") != double.MinValue, 60000));
                Assert.IsFalse(run.Analysis.StartFast(true, false, windows, null, 0, 100, 1, 1, 0, new float[100], null, null, null));
                Assert.IsFalse(run.Analysis.Start(true, false, windows, null, 0, 0, 100, 1, new float[100]));
            }
            finally
            {
                Monitor.Exit(mtieLock);
            }
            run.WaitEnd();
            CollectionAssert.AreEqual(FastMTIE(windows, 100, k => k), run.PrimaryMTIE);
        }

        [Test]
        public void StartFastFromAStateSavedBeforeItsSecondWindowComputesTheWholeCurve()
        {
            Results.Set("HasSecondary", "0");
            float[] data = Noise(300);
            int[] windows = Windows(300);
            Run unbroken = new Run();
            Assert.IsTrue(unbroken.Analysis.StartFast(true, false, windows, null, 0, 300, 1, 1, 0, data, null, null, null));
            unbroken.WaitEnd();

            // The state of a run suspended before any window: what a new Analysis hands out.
            StructForSave state = new global::WanderAnalysis.Analysis.Analysis().GetPrimaryStructData();
            SaveAnalysisData saved = new SaveAnalysisData(state.MTIEIndex, state.LastMinResult0, state.LastMinResult1,
                state.LastMaxResult0, state.LastMaxResult1, state.LastResultN0, state.LastResultN1);
            Run resumed = new Run();
            Assert.IsTrue(resumed.Analysis.StartFast(true, false, windows, null, 0, 300, 1, 1, 0, data, null, saved, null));
            resumed.WaitEnd();
            CollectionAssert.AreEqual(unbroken.PrimaryMTIE, resumed.PrimaryMTIE);
        }

        [Test]
        public void RegularStartAgreesWithStartFast()
        {
            Results.Set("HasSecondary", "0");
            float[] data = Noise(300);
            int[] windows = Windows(300);
            Run fast = new Run();
            Assert.IsTrue(fast.Analysis.StartFast(true, true, windows, windows, 0, 300, 1, 1, 0, data, null, null, null));
            fast.WaitEnd();

            Run listed = new Run();
            Assert.IsTrue(listed.Analysis.Start(true, true, windows, windows, 0, 0, 300, 1, data));
            listed.WaitEnd();
            CollectionAssert.AreEqual(fast.PrimaryMTIE, listed.PrimaryMTIE);
            Assert.AreEqual(fast.PrimaryTDEV.Count, listed.PrimaryTDEV.Count);

            Run every = new Run();
            Assert.IsTrue(every.Analysis.Start(true, true, null, null, 0, 0, 300, 1, data));
            every.WaitEnd();
            CollectionAssert.AllItemsAreUnique(every.PrimaryMTIE.ConvertAll(p => p.X));
            for (int i = 0; i < fast.PrimaryTDEV.Count; i++)
            {
                PointF p = fast.PrimaryTDEV[i];
                Assert.AreEqual(p.Y, listed.PrimaryTDEV[i].Y, 1e-3 * p.Y);
                Assert.AreEqual(p.Y, every.PrimaryTDEV.Find(q => q.X == p.X).Y, 1e-3 * p.Y);
            }
            foreach (PointF p in fast.PrimaryMTIE)
            {
                PointF q = every.PrimaryMTIE.Find(r => r.X == p.X);
                if (p.X < 297)
                {
                    Assert.AreEqual(p.Y, q.Y, "MTIE at " + p.X);
                }
            }
        }
    }
}
