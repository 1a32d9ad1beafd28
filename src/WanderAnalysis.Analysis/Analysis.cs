/*
 * Computes MTIE and TDEV curves of a sampled time error series on background threads, for one
 * channel or for a primary and a secondary channel, and hands the points to listeners in batches.
 * Start (primary only) and StartFast (primary plus an optional secondary, able to resume MTIE from
 * a saved state) copy the chosen window of the input into _fPrimaryData and _fSecondaryData with
 * the offset term removed and slot 0 left at zero. They then start one worker per requested curve
 * and a receive thread. Each worker appends (index, value) points to a shared list under _objMTIE
 * or _objTDEV and widens the shared MTIE and TDEV extremes. About once a second the receive thread
 * drains the lists into ReceiveData, and it raises ReceiveEnd once the stop flag of each curve is
 * set and the lists are empty. Suspend, Continue and Stop only set flags that the workers poll
 * between steps, while GetFrequencyOffset and GetDriftRate are independent static least-squares
 * estimates over a raw series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;

namespace WanderAnalysis.Analysis
{
    /// <summary>
    /// One instance runs one analysis at a time: Start and StartFast both refuse to begin while the
    /// receive thread of the previous run is still alive, so a caller must wait for ReceiveEnd
    /// before starting again.
    /// </summary>
    public class Analysis
    {
        /// <summary>
        /// 开始接收数据事件
        /// </summary>
        public event ReceiveDataEventHandler ReceiveData;
        /// <summary>
        /// 接收数据结束时触发该事件
        /// </summary>
        public event EventHandler ReceiveEnd;

        /// <summary>
        /// 最大最小MTIE值
        /// </summary>
        private double _dMtieMinNum = double.MaxValue;
        /// <summary>
        /// The minimum starts at double.MaxValue and the maximum at double.MinValue, so the first
        /// value a worker reports replaces both. Only StartFast without a primary save object, and
        /// for MTIE the sampled branch of GetMTIE_DoWork, set them back; every other path widens
        /// whatever an earlier run left.
        /// </summary>
        private double _dMtieMaxNum = double.MinValue;
        /// <summary>
        /// 最大最小TDEV值
        /// </summary>
        private double _dTdevMinNum = double.MaxValue;
        /// <summary>
        /// The TDEV pair follows the same scheme; in fast mode the primary and secondary TDEV
        /// workers both write it, so it spans both channels.
        /// </summary>
        private double _dTdevMaxNum = double.MinValue;

        /// <summary>
        /// 是否停止计算
        /// </summary>
        private bool _bIsStop = true;
        /// <summary>
        /// 是否停止计算MTIE
        /// </summary>
        private bool _bIsPrimaryMTIEStop = true;
        /// <summary>
        /// 是否停止计算TDEV
        /// </summary>
        private bool _bIsPrimaryTDEVStop = true;
        /// <summary>
        /// 是否停止计算MTIE
        /// </summary>
        private bool _bIsSecondaryMTIEStop = true;
        /// <summary>
        /// 是否停止计算TDEV
        /// </summary>
        private bool _bIsSecondaryTDEVStop = true;
        /// <summary>
        /// A worker field is set when its thread is created and cleared by that worker's own
        /// finally block. Start polls for null to learn that an old worker has ended, and the
        /// receive thread joins the ones still set when it sees a stop.
        /// </summary>
        private Thread _threadPrimaryMTIE = null;
        private Thread _threadPrimaryTDEV = null;
        private Thread _threadSecondaryMTIE = null;
        private Thread _threadSecondaryTDEV = null;
        /// <summary>
        /// Besides holding the receive thread, a non-null value marks the instance busy: it is set
        /// at the end of Start or StartFast and cleared at the very end of ReceiveData_DoWork's
        /// finally block, and both entry points return false while it is set.
        /// </summary>
        private Thread _threadReceive = null;//用以接收结果
        /// <summary>
        /// 计算TDEV所要的数
        /// </summary>
        private float[] _fPrimaryData = null;
        /// <summary>
        /// Primary数据最大小值
        /// </summary>
        private float _primaryMinData;
        /// <summary>
        /// Both are seeded with the raw first sample of the window, before the offset term is
        /// removed, and then updated from each copied value. GetMaxMTIE turns the pair into the
        /// ceiling for every MTIE value of the primary.
        /// </summary>
        private float _primaryMaxData;
        /// <summary>
        /// 计算TDEV所要的数
        /// </summary>
        private float[] _fSecondaryData = null;
        /// <summary>
        /// Secondary数据最大小值
        /// </summary>
        private float _secondaryMinData;
        /// <summary>
        /// Filled the same way from the secondary input, and only by StartFast when a secondary
        /// exists; GetMaxMTIE(false) reads them for the secondary ceiling.
        /// </summary>
        private float _secondaryMaxData;

        /// <summary>
        /// 采样点
        /// </summary>
        private List<PointF> _primaryMTIEData = new List<PointF>();
        /// <summary>
        /// Each list is filled by exactly one worker and drained by ReceiveData_DoWork. The MTIE
        /// lists are guarded by _objMTIE and the TDEV lists by _objTDEV. X is the window index and
        /// Y the curve value at that index.
        /// </summary>
        private List<PointF> _primaryTDEVData = new List<PointF>();
        private List<PointF> _secondaryMTIEData = new List<PointF>();
        private List<PointF> _secondaryTDEVData = new List<PointF>();

        /// <summary>
        /// Window indices at which the curves are evaluated, shared by the primary and secondary
        /// workers. In regular mode null means every index from 1, while the fast workers add no
        /// points when the matching array is null. The MTIE workers reuse the results of earlier
        /// indices, so they rely on the indices rising.
        /// </summary>
        int[] _sampleMTIEIndex = null;
        int[] _sampleTDEVIndex = null;


        /// <summary>
        /// _objMTIE guards both MTIE lists and _objTDEV both TDEV lists. A worker's add therefore
        /// never interleaves with the receive thread's copy-and-clear, and no point is sent twice
        /// or lost.
        /// </summary>
        private object _objMTIE = new object();
        private object _objTDEV = new object();
        /// <summary>
        /// 是否暂停计算
        /// </summary>
        private bool _bIsSuspend = false;
        /// <summary>
        /// 快速模式数据存储对象
        /// </summary>
        private SaveAnalysisData _saveDataObjOfPrimary = null;
        /// <summary>
        /// Saved MTIE state handed to StartFast for each channel. It is null when none was given or
        /// when its MTIEIndex is -1, and the fast MTIE workers take their seed arrays, window
        /// indices and resume position from it.
        /// </summary>
        private SaveAnalysisData _saveDataObjOfSecondary = null;
        /// <summary>
        /// 快速模式参数存储对象
        /// </summary>
        private StructForSave _primaryDataStuct;
        /// <summary>
        /// Latest MTIE state of each channel. It is replaced after each finished window index with
        /// the next index to compute and the two current window arrays, and it is set to index -1
        /// when the worker runs to its end. GetPrimaryStructData and GetSecondaryStructData read it
        /// back.
        /// </summary>
        private StructForSave _secondaryDataStuct;

        /// <summary>
        /// Primary与Secondary数据是否能正常分析完成
        /// </summary>
        private bool _bIsPrimaryAnalysisFinish = true;
        /// <summary>
        /// The receive thread sets both to false when it starts and sets a channel to true once
        /// that channel's stop flags are set and its lists are drained. A Stop that comes before a
        /// channel is done leaves its flag false.
        /// </summary>
        private bool _bIsSecondaryAnalysisFinish = true;
        /// <summary>
        /// 分析结果中是否有Secondary
        /// </summary>
        private bool _bHasSecondary = false;

        /// <summary>
        /// 分析算法构造函数
        /// </summary>
        public Analysis()
        {
            // Restates the field initial values, so a new instance reports no run in progress and
            // every curve as stopped.
            _bIsStop = true;
            _bIsPrimaryMTIEStop = true;
            _bIsPrimaryTDEVStop = true;
            _bIsSecondaryMTIEStop = true;
            _bIsSecondaryTDEVStop = true;
            _fPrimaryData = null;
            _fSecondaryData = null;
        }


        /// <summary>
        /// True between Suspend and Continue, or until Stop. While it is set, workers spin in 30 ms
        /// sleeps, and the receive thread waits only after the lists are empty.
        /// </summary>
        public bool BIsSuspend
        {
            get { return _bIsSuspend; }
        }
        /// <summary>
        /// Read together with the ReceiveEnd event: the flag stays false for a channel whose run
        /// Stop cut short, and it becomes true for a channel that finished normally.
        /// </summary>
        public bool IsPrimaryAnalysisFinish
        {
            get { return _bIsPrimaryAnalysisFinish; }
        }
        /// <summary>
        /// Only StartFast with a secondary channel can set this to true, because ReceiveData_DoWork
        /// touches it only when _bHasSecondary is set.
        /// </summary>
        public bool IsSecondaryAnalysisFinish
        {
            get { return _bIsSecondaryAnalysisFinish; }
        }
        /// <summary>
        /// 开始分析
        /// </summary>
        /// <param name="bIsComputeMTIE">是否计算MTIE</param>
        /// <param name="bIsComputeTDEV">是否计算TDEV</param>
        /// <returns>算法开启是否成功</returns>
        public bool Start(bool bIsComputeMTIE, bool bIsComputeTDEV,
            int[] sampleMTIEIndex, int[] sampleTDEVIndex, float removeOffseet,
            float startTime, float endTime, int sampling, float[] fAllData)
        {
            // Any exception during setup ends in the catch and returns false. For example, a start
            // time at or beyond the end of the input makes the array size negative or the first
            // index invalid.
            try
            {
                // A non-null receive thread means the previous run is still reporting, so a second
                // run is refused before anything of the first is replaced.
                if (_threadReceive != null)
                {
                    return false;
                }
                // The primary lists are emptied before the checks below, so a call that then
                // returns false has still cleared them.
                lock (_objMTIE)
                {
                    _primaryMTIEData.Clear();
                }
                lock (_objTDEV)
                {
                    _primaryTDEVData.Clear();
                }
                // Both workers read these arrays through fields, so they must stay unchanged while
                // a run is going on.
                _sampleMTIEIndex = sampleMTIEIndex;
                _sampleTDEVIndex = sampleTDEVIndex;
               
                if (fAllData.Length <= 0)
                {
                    return false;
                }

                // startTime is converted to a sample offset by truncation: 2.5 s at 10 samples/s
                // gives sample 25, and 2.55 s gives 25 as well.
                int iStartAddress = (int)(startTime * sampling);
                // The output length is the time span times the rate, clipped to the input from the
                // start on. For example, 2 s to 12 s at 10 samples/s gives 100 slots.
                _fPrimaryData = new float[(int)((float)(endTime - startTime) * sampling)];
                if (_fPrimaryData.Length > fAllData.Length - iStartAddress)
                {
                    _fPrimaryData = new float[fAllData.Length - iStartAddress];
                }
                // The extremes are seeded from the raw first sample of the window, before the
                // offset term is subtracted.
                float minData = fAllData[iStartAddress];
                float maxData = fAllData[iStartAddress];
                //初始值为0
                for (int i = 0; i < _fPrimaryData.Length - 1; i++)
                {
                    // Slot i+1 takes input sample iStartAddress+i minus removeOffseet times its
                    // absolute sample number divided by the rate, which is the offset times
                    // elapsed time. With removeOffseet 0.5, rate 10 and iStartAddress 20, slot 1
                    // gets fAllData[20] - 0.5·21/10 = fAllData[20] - 1.05. L slots hold L-1 input
                    // samples after the leading zero.
                    _fPrimaryData[i + 1] = fAllData[iStartAddress + i] - removeOffseet * (i + iStartAddress + 1) / sampling;
                    // A value below the current minimum cannot also lie above the maximum, so
                    // else-if is enough to track both.
                    if (_fPrimaryData[i + 1] - minData < 0)
                    {
                        minData = _fPrimaryData[i + 1];
                    }
                    else if (_fPrimaryData[i + 1] - maxData > 0)
                    {
                        maxData = _fPrimaryData[i + 1];
                    }
                }
                _primaryMinData = minData;
                _primaryMaxData = maxData;
                // If endTime equals startTime the array has length 0: the loop does not run, and
                // the call returns false here.
                if (_fPrimaryData.Length <= 0)
                {
                    return false;
                }

                // Before new workers are created, the method waits, polling every 10 ms, until
                // each earlier MTIE worker has cleared its field in its finally block. The stop
                // flags set here are overwritten just below from the arguments.
                if (_threadPrimaryMTIE != null || _threadSecondaryMTIE != null)
                {
                    _bIsPrimaryMTIEStop = true;
                    _bIsSecondaryMTIEStop = true;
                    while (_threadPrimaryMTIE != null || _threadSecondaryMTIE != null)
                    {
                        Thread.Sleep(10);
                    }
                }
                // The same wait, for the TDEV workers of an earlier run.
                if (_threadPrimaryTDEV != null || _threadSecondaryTDEV != null)
                {
                    _bIsPrimaryTDEVStop = true;
                    _bIsSecondaryTDEVStop = true;
                    while (_threadPrimaryTDEV != null || _threadSecondaryTDEV != null)
                    {
                        Thread.Sleep(10);
                    }
                }
                // A curve that was not requested is marked stopped from the outset, which is what
                // lets the receive thread's end test pass without it.
                _bIsPrimaryMTIEStop = _bIsSecondaryMTIEStop = !bIsComputeMTIE;
                _bIsPrimaryTDEVStop = _bIsSecondaryTDEVStop = !bIsComputeTDEV;
                _bIsStop = false;
                // A regular run computes the primary alone, whatever an earlier fast run had.
                _bHasSecondary = false;
                // Only primary workers are started here. The receive thread ignores the secondary
                // flags because _bHasSecondary was just cleared.
                if (!_bIsPrimaryMTIEStop)
                {
                    _threadPrimaryMTIE = new Thread(GetMTIE_DoWork);//启线程一 方法GetMTIE_DoWork
                    _threadPrimaryMTIE.IsBackground = true;
                    _threadPrimaryMTIE.Start();
                }
                if (!_bIsPrimaryTDEVStop)
                {
                    _threadPrimaryTDEV = new Thread(GetTDEV_DoWork);//启线程二方法GetTDEV_DoWork
                    _threadPrimaryTDEV.IsBackground = true;
                    _threadPrimaryTDEV.Start();
                }

                // The receive thread, whose field marks the instance busy, starts last, 100 ms
                // after the workers. Until this assignment a second call would not see the run as
                // busy.
                Thread.Sleep(100);
                _threadReceive = new Thread(ReceiveData_DoWork);
                _threadReceive.IsBackground = true;
                _threadReceive.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 快速分析模式入口函数
        /// </summary>
        /// <param name="bIsComputeMTIE">主流程（主输入）：Primary对应结果MTIE_M，Secondary对应结果MTIE_MS</param>
        /// <param name="bIsComputeTDEV"></param>
        /// <param name="sampleMTIEIndex"></param>
        /// <param name="sampleTDEVIndex"></param>
        /// <param name="removeOffseet"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sampling"></param>
        /// <param name="primaryAllData"></param>
        /// <param name="secondaryAllData"></param>
        /// <param name="primarySavaData">仅在重复分析、result、time的情况下，primarySaveData代表的是MTIE_MM，对应result2及time2</param>
        /// <param name="secondarySavaData"></param>
        /// <returns></returns>
        public bool StartFast(bool bIsComputeMTIE, bool bIsComputeTDEV,
            int[] sampleMTIEIndex, int[] sampleTDEVIndex,
            float startTime, float endTime,
            float primarySampling, float secondarySampling, float removeOffseet,
            float[] primaryAllData, float[] secondaryAllData,
            SaveAnalysisData primarySavaData,SaveAnalysisData secondarySavaData)
        {
            try
            {
                if (_threadReceive != null)
                {
                    return false;
                }
                // Whether a secondary channel is analysed depends on Results, not on
                // secondaryAllData. Unless "HasSecondary" is "1", the secondary input is ignored
                // entirely and no secondary worker starts.
                if (Results.Get("HasSecondary") == "1")
                {
                    _bHasSecondary = true;
                }
                else
                {
                    _bHasSecondary = false;
                }
                // A save object marked -1 is of a channel whose MTIE had finished: it is dropped
                // here, and that channel's MTIE is not computed again below.
                _saveDataObjOfPrimary = (primarySavaData != null && primarySavaData.MTIEIndex == -1) ? null : primarySavaData;
                _saveDataObjOfSecondary = (secondarySavaData != null && secondarySavaData.MTIEIndex == -1) ? null : secondarySavaData;
                // Until a channel's next window, a save hands on the state this run starts from:
                // the one given, or none for a new run.
                _primaryDataStuct = ToStruct(primarySavaData);
                _secondaryDataStuct = ToStruct(secondarySavaData);

                // Both channels' lists are emptied here, while the regular Start clears only the
                // primary ones.
                lock (_objMTIE)
                {
                    _primaryMTIEData.Clear();
                    _secondaryMTIEData.Clear();
                }
                lock (_objTDEV)
                {
                    _primaryTDEVData.Clear();
                    _secondaryTDEVData.Clear();
                }
                _sampleMTIEIndex = sampleMTIEIndex;
                _sampleTDEVIndex = sampleTDEVIndex;

                // Both series are dropped first, so a setup that returns early leaves null rather
                // than the previous run's data.
                _fPrimaryData = null;
                _fSecondaryData = null;

                // An empty primary input is refused. A null one gets past this test, but the
                // Length read below throws, and the catch then returns false.
                if ((primaryAllData != null && primaryAllData.Length <= 0))
                {
                    return false;
                }

                //初始化_fPrimaryData
                _fPrimaryData = new float[(int)((float)(endTime - startTime) * primarySampling)];
                if (_fPrimaryData.Length > primaryAllData.Length)
                {
                    _fPrimaryData = new float[primaryAllData.Length];
                }
                // A start at or beyond the input leaves _fPrimaryData null instead of returning
                // false, and the primary workers then add no points.
                int iStartAddress = (int)(startTime * primarySampling);
                if (iStartAddress < primaryAllData.Length)
                {
                    float minData = primaryAllData[iStartAddress];
                    float maxData = primaryAllData[iStartAddress];
                    for (int i = 0; i < _fPrimaryData.Length - 1; i++)
                    {
                        if (iStartAddress + i >= primaryAllData.Length)
                        {
                            break;
                        }
                        // The same offset removal as in Start, with the primary rate: the offset
                        // times the elapsed time of each sample is subtracted.
                        _fPrimaryData[i + 1] = primaryAllData[iStartAddress + i] - removeOffseet * (i + iStartAddress + 1) / primarySampling;//抖动扣除，一天一次，十二小时两次 都扣除
                        if (_fPrimaryData[i + 1] < minData)
                        {
                            minData = _fPrimaryData[i + 1];
                        }
                        else if (_fPrimaryData[i + 1] > maxData)
                        {
                            maxData = _fPrimaryData[i + 1];
                        }
                    }
                    _primaryMinData = minData;
                    _primaryMaxData = maxData;

                    // Reached only after the loop, so a zero-length window returns false after the
                    // extremes were seeded.
                    if (_fPrimaryData.Length <= 0)
                    {
                        return false;
                    }
                }
                else
                {
                    _fPrimaryData = null;
                }

                //初始化_fSecondaryData
                if (_bHasSecondary)
                {
                    // Same rules as for the primary: an empty secondary input is refused, and a
                    // start beyond it leaves _fSecondaryData null.
                    if (secondaryAllData != null && secondaryAllData.Length <= 0)
                    {
                        return false;
                    }

                    // The secondary uses its own rate, so both series span the same time but may
                    // differ in length: 10 s at 20 and 5 samples/s gives 200 and 50 slots.
                    _fSecondaryData = new float[(int)((float)(endTime - startTime) * secondarySampling)];
                    if (_fSecondaryData.Length > secondaryAllData.Length)
                    {
                        _fSecondaryData = new float[secondaryAllData.Length];
                    }
                    iStartAddress = (int)(startTime * secondarySampling);
                    if (iStartAddress < secondaryAllData.Length)
                    {
                        float minData = secondaryAllData[iStartAddress];
                        float maxData = secondaryAllData[iStartAddress];
                        for (int i = 0; i < _fSecondaryData.Length - 1; i++)
                        {
                            if (iStartAddress + i >= secondaryAllData.Length)
                            {
                                break;
                            }
                            _fSecondaryData[i + 1] = secondaryAllData[iStartAddress + i] - removeOffseet * (i + iStartAddress + 1) / secondarySampling;
                            if (_fSecondaryData[i + 1] < minData)
                            {
                                minData = _fSecondaryData[i + 1];
                            }
                            else if (_fSecondaryData[i + 1] > maxData)
                            {
                                maxData = _fSecondaryData[i + 1];
                            }
                        }
                        _secondaryMinData = minData;
                        _secondaryMaxData = maxData;

                        if (_fSecondaryData.Length <= 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        _fSecondaryData = null;
                    }
                }

                // Workers of an earlier run are aborted and their fields cleared at once, so the
                // wait loops that follow find nothing to wait for.
                if (_threadPrimaryMTIE != null || _threadSecondaryMTIE != null)
                {
                    _bIsPrimaryMTIEStop = true;
                    _bIsSecondaryMTIEStop = true;
                    if (_threadPrimaryMTIE != null)
                    {
                        _threadPrimaryMTIE.Abort();
                        _threadPrimaryMTIE = null;
                    }
                    if (_threadSecondaryMTIE != null)
                    {
                        _threadSecondaryMTIE.Abort();
                        _threadSecondaryMTIE = null;
                    }

                    while (_threadPrimaryMTIE != null || _threadSecondaryMTIE != null)
                    {
                        Thread.Sleep(10);
                    }
                }
                if (_threadPrimaryTDEV != null || _threadSecondaryTDEV != null)
                {
                    _bIsPrimaryTDEVStop = true;
                    _bIsSecondaryTDEVStop = true;
                    if (_threadPrimaryTDEV != null)
                    {
                        _threadPrimaryTDEV.Abort();
                        _threadPrimaryTDEV = null;
                    }
                    if (_threadSecondaryTDEV != null)
                    {
                        _threadSecondaryTDEV.Abort();
                        _threadSecondaryTDEV = null;
                    }
                    while (_threadPrimaryTDEV != null || _threadSecondaryTDEV != null)
                    {
                        Thread.Sleep(10);
                    }
                }
                // A run that starts from the first window starts its MTIE and TDEV extremes
                // afresh; a run resumed from a saved state keeps them.
                if (primarySavaData == null)
                {
                    _dMtieMinNum = _dTdevMinNum = double.MaxValue;
                    _dMtieMaxNum = _dTdevMaxNum = double.MinValue;
                }
                // A channel whose saved state has MTIEIndex -1 gets no MTIE worker, since its MTIE
                // counts as complete. TDEV has no saved state and is recomputed from its first
                // index whenever it is requested.
                _bIsPrimaryMTIEStop = !bIsComputeMTIE || _primaryDataStuct.MTIEIndex == -1;
                _bIsSecondaryMTIEStop = !bIsComputeMTIE || _secondaryDataStuct.MTIEIndex == -1;
                _bIsPrimaryTDEVStop = _bIsSecondaryTDEVStop = !bIsComputeTDEV;
                _bIsStop = false;

                //开启多线程，分别计算Primary和Secondary的MTIE、TDEV
                if (!_bIsPrimaryMTIEStop)
                {
                    _threadPrimaryMTIE = new Thread(GetPrimaryMTIE_Fast_DoWork);
                    _threadPrimaryMTIE.IsBackground = true;
                    _threadPrimaryMTIE.Start();
                }
                if (!_bIsPrimaryTDEVStop)
                {
                    _threadPrimaryTDEV = new Thread(GetPrimaryTDEV_Fast_DoWork);
                    _threadPrimaryTDEV.IsBackground = true;
                    _threadPrimaryTDEV.Start();
                }
                //如果有Secondary
                if (_bHasSecondary)
                {
                    if (!_bIsSecondaryMTIEStop)
                    {
                        _threadSecondaryMTIE = new Thread(GetSecondaryMTIE_Fast_DoWork);
                        _threadSecondaryMTIE.IsBackground = true;
                        _threadSecondaryMTIE.Name = "Secondary MTIE";
                        _threadSecondaryMTIE.Start();
                    }
                    if (!_bIsSecondaryTDEVStop)
                    {
                        _threadSecondaryTDEV = new Thread(GetSecondaryTDEV_Fast_DoWork);
                        _threadSecondaryTDEV.IsBackground = true;
                        _threadSecondaryTDEV.Start();
                    }
                }

                // As in Start, the receive thread starts last and its field is what marks this
                // instance busy for the next call.
                Thread.Sleep(100);
                _threadReceive = new Thread(ReceiveData_DoWork);
                _threadReceive.IsBackground = true;
                _threadReceive.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置内部暂停为True，用于暂停线程计算
        /// </summary>
        public void Suspend()
        {
            // Takes effect at each worker's next poll, so a step already under way is finished
            // first. The receive thread keeps delivering points that are already in the lists.
            _bIsSuspend = true;
        }
        /// <summary>
        /// 设置内部暂停标志为False，继续线程计算
        /// </summary>
        public void Continue()
        {
            // Only clears the flag; each worker resumes from the poll at which it was waiting.
            _bIsSuspend = false;
        }
        /// <summary>
        /// 停止分析
        /// </summary>

        public void Stop()
        {
            // The workers poll the shared _bIsStop, and the secondary workers end on it as well.
            // The receive thread then joins them, delivers their last points and raises
            // ReceiveEnd. Clearing _bIsSuspend lets a paused worker leave its sleep loop and reach
            // its stop check.
            _bIsPrimaryMTIEStop = true;
            _bIsPrimaryTDEVStop = true;
            _bIsStop = true;
            _bIsSuspend = false;
        }
        /// <summary>
        /// 获取Primary结果存储对象
        /// </summary>
        /// <returns></returns>
        public StructForSave GetPrimaryStructData()
        {
            // A worker may replace this while it runs. After ReceiveEnd it holds the next index to
            // resume from, or -1 once that channel's MTIE curve has been completed.
            return _primaryDataStuct;
        }
        /// <summary>
        /// 获取Secondary结果存储对象
        /// </summary>
        /// <returns></returns>
        public StructForSave GetSecondaryStructData()
        {
            return _secondaryDataStuct;
        }
        /// <summary>
        /// The snapshot of a save object; none gives the state of a run before its first window.
        /// </summary>
        private static StructForSave ToStruct(SaveAnalysisData data)
        {
            if (data == null)
            {
                return new StructForSave();
            }
            return new StructForSave(data.MTIEIndex, data.LastMinResult0, data.LastMinResult1,
                data.LastMaxResult0, data.LastMaxResult1, data.LastResultN0, data.LastResultN1);
        }
        /// <summary>
        /// 获取MTIE、TDEV最大小值
        /// </summary>
        /// <returns></returns>
        public StrMTIE_TDEV_Num GetStructOfMTIE_TDEV_Num()
        {

            // Returns the values as they are at the moment of the call, so they may still change
            // while workers run. Before any value has been reported, the minimums are
            // double.MaxValue and the maximums double.MinValue.
            return new StrMTIE_TDEV_Num(_dMtieMinNum, _dMtieMaxNum, _dTdevMinNum, _dTdevMaxNum);
        }
        /// <summary>
        /// Least-squares slope of the samples between startTime and endTime, in data units per
        /// second, summed in decimal. A negative start means the first sample, a negative end means
        /// the last, and an end past the data is clipped. An empty array, an unparsable rate, an
        /// end not after the start or a single interval all give 0.
        /// </summary>
        public static float GetFrequencyOffset(float[] fAllData, string strSamplesPerSec, decimal startTime, decimal endTime)
        {
            if (fAllData.Length <= 0)
            {
                return 0;
            }
            try
            {
                uint uint32SampleRate = uint.Parse(strSamplesPerSec);
                // Positions are truncated sample numbers: 1.25 s at 8 samples/s is position 10.
                int iFrenBeginPosition = startTime >= 0 ? (int)(uint32SampleRate * startTime) : 0;
                int iFrenEndPosition = endTime >= 0 ? (int)(uint32SampleRate * endTime) : (fAllData.Length - 1);
                if (iFrenEndPosition > (fAllData.Length - 1))
                {
                    iFrenEndPosition = fAllData.Length - 1;
                }
                if (iFrenEndPosition <= iFrenBeginPosition)
                {
                    return 0;
                }
                // M is the number of intervals between the chosen positions. Each sample i from 1
                // to M is weighted by 2i/(M² - 1) - 1/(M - 1), weights that sum to zero, and the
                // sum is then scaled by 6/(τ·M), with τ = 1/rate: the least-squares slope.
                decimal decimalM = (decimal)(iFrenEndPosition - iFrenBeginPosition + 1) - 1;
                decimal how_long = (new decimal(1)) / (decimal)(uint32SampleRate);

                decimal decimalsum = new decimal(0);
                decimal decimalM1 = decimalM * decimalM;
                decimal tempInv = (new decimal(1)) / (decimalM - 1);
                // The loop reads positions begin to end-1, M samples in all. With rate 1, start 0
                // and end 3, M is 3, the weights for i = 1, 2, 3 are -0.25, 0 and 0.25, and the
                // scale is 6/(1·3) = 2. The samples 0, 1, 2 then give 0.5·2 = 1, the slope of that
                // line. With M = 1 the division by M - 1 throws, and the catch returns 0.
                for (int i = 1; i <= decimalM; i++)
                {
                    // Weights and products are computed in decimal, so the small differences
                    // between weights keep about 28 significant digits rather than float
                    // precision; only the final result is rounded to float.
                    decimalsum += (decimal)(fAllData[iFrenBeginPosition + i - 1]) * ((((decimal)2) * i) / (decimalM1 - 1) - tempInv);
                }
                decimalsum = decimalsum * ((decimal)6) / (how_long * decimalM);
                return (float)decimalsum;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Gets the drift rate.
        /// </summary>
        /// <returns>The drift rate.</returns>
        /// <param name = "fAllData"></param>
        /// <param name = "strSamplesPerSec"></param>
        public static float GetDriftRate(float[] fAllData, string strSamplesPerSec)
        {
            if (fAllData.Length <= 0)
            {
                return 0;
            }
            try
            {
                int iTotalSamples = fAllData.Length;
                uint uint32SampleRate = uint.Parse(strSamplesPerSec);

                double dTau = 1 / (uint32SampleRate * 1.0);
                double dSum = 0;
                // The three denominators factor as (N²-1)(N²-4), (N-1)(N-2)(N+2) and (N-1)(N-2).
                // For N = 3 they are 40, 10 and 2, so the weights for j = 1, 2, 3 are 0.05, -0.1
                // and 0.05, a scaled second difference.
                double powFourM = Math.Pow(iTotalSamples, 4);
                double powThreeM = Math.Pow(iTotalSamples, 3);
                double powTwo = Math.Pow(iTotalSamples, 2);
                for (int j = 1; j <= iTotalSamples; j++)
                {
                    // With one or two samples some denominators are zero. Double division then
                    // yields infinity or NaN instead of throwing, so the catch below is not
                    // reached for those sizes and that value is returned.
                    dSum += fAllData[j - 1] * (((6.0 * j * j) / (powFourM - 5 * powTwo + 4)) - ((6.0 * j) / (powThreeM - powTwo - 4 * iTotalSamples + 4)) + (1.0 / (powTwo - 3 * iTotalSamples + 2)));
                }

                dSum = dSum * 0.06 / (dTau * dTau * iTotalSamples);
                return (float)dSum;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 开线程工作函数
        /// </summary>
        /// <param name="MTIEData"></param>
        /// <param name="iMTIESize"></param>
        /// <param name="TDEVData"></param>
        /// <param name="iTDEVSize"></param>
        private void ReceiveData_DLL(IntPtr MTIEData, int iMTIESize, IntPtr TDEVData, int iTDEVSize)
        {
            //先执行程序的启动事件
            //捕捉异常 解决收不到数据然后窗口关不了的问题
            if (ReceiveData != null)
            {
                try
                {
                    List<PointF> listMTIEPoints = new List<PointF>();
                    if (iMTIESize > 0)
                    {
                        float[] fsMTIEData = new float[iMTIESize];
                        Marshal.Copy(MTIEData, fsMTIEData, 0, iMTIESize);
                        for (int i = 0; i < iMTIESize; i += 2)
                        {
                            listMTIEPoints.Add(new PointF(fsMTIEData[i], fsMTIEData[i + 1]));
                        }
                    }
                    List<PointF> listTDEVPoints = new List<PointF>();
                    if (iTDEVSize > 0)
                    {
                        float[] fsTDEVData = new float[iTDEVSize];
                        Marshal.Copy(TDEVData, fsTDEVData, 0, iTDEVSize);
                        for (int i = 0; i < iTDEVSize; i += 2)
                        {
                            listTDEVPoints.Add(new PointF(fsTDEVData[i], fsTDEVData[i + 1]));
                        }
                    }
                    // Listeners are called only when at least one buffer held data. GC.Collect
                    // then runs on each call that gets this far without an exception.
                    if (iMTIESize > 0 || iTDEVSize > 0)
                    {
                        ReceiveData(listMTIEPoints.ToArray(), listTDEVPoints.ToArray(), null, null);
                    }
                    GC.Collect();
                }
                catch (Exception e)
                {
                    // Errors from the copy or from a listener are written to the console and not
                    // rethrown, so the caller of this method never sees them.
                    Console.WriteLine("Exception: " + e.Message);
                }
            }
        }
        /// <summary>
        /// 接收数据结束时调用
        /// </summary>
        private void ReceiveEnd_DLL()
        {
            //后执行程序的结束事件
            if (ReceiveEnd != null)
            {
                // Raised on whatever thread calls this method, with this instance as sender and no
                // event data.
                ReceiveEnd(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// 获取MTIE的最大值
        /// </summary>
        /// <param name="primary">primary为True时返回primary数据的最大MTIE，否则，返回secondary数据的最大MTIE</param>
        /// <returns></returns>
        private float GetMaxMTIE(bool primary)
        {
            if (primary)
            {
                return _primaryMaxData - _primaryMinData;
            }
            else
            {
                return _secondaryMaxData - _secondaryMinData;
            }
        }
        /// <summary>
        /// Receive loop of one run. Every second it moves all computed points out of the four lists
        /// and raises ReceiveData with them, even when the arrays are empty. It ends once the
        /// requested curves are done and drained, or after one last pass following a stop. Its
        /// finally block raises ReceiveEnd, marks every curve stopped and clears _threadReceive,
        /// which lets the next Start or StartFast run.
        /// </summary>
        private void ReceiveData_DoWork()
        {
            try
            {
                // Both channels start as unfinished even when there is no secondary, in which case
                // the secondary flag simply stays false.
                _bIsPrimaryAnalysisFinish = false;
                _bIsSecondaryAnalysisFinish = false;
                while (true)
                {
                    // While paused, the loop still delivers points that are already in the lists,
                    // and it waits only once they are all empty.
                    while (_bIsSuspend && (_primaryMTIEData.Count == 0 && _primaryTDEVData.Count == 0 && _secondaryMTIEData.Count == 0 && _secondaryTDEVData.Count == 0))
                    {
                        System.Threading.Thread.Sleep(30);
                    }
                    // After Stop the workers end their current step first, and this last pass hands
                    // on what they computed since the previous one, so the points shown match the
                    // saved state.
                    bool bIsStop = _bIsStop;
                    if (bIsStop)
                    {
                        // The fields are read once into this array, so a worker that has already
                        // cleared its field is skipped. Join on a thread that ends meanwhile
                        // returns as soon as it has ended.
                        foreach (Thread worker in new Thread[] { _threadPrimaryMTIE, _threadPrimaryTDEV, _threadSecondaryMTIE, _threadSecondaryTDEV })
                        {
                            if (worker != null)
                            {
                                worker.Join();
                            }
                        }
                    }
                    PointF[] primaryMTIE = null;
                    PointF[] primaryTDEV = null;
                    PointF[] secondaryMTIE = null;
                    PointF[] secondaryTDEV = null;
                    // The copy and the clear happen under the same lock a worker adds under, so no
                    // point can arrive between the two steps and be lost.
                    lock (_objMTIE)
                    {
                        primaryMTIE = _primaryMTIEData.ToArray();
                        secondaryMTIE = _secondaryMTIEData.ToArray();
                        _primaryMTIEData.Clear();
                        _secondaryMTIEData.Clear();
                    }
                    lock (_objTDEV)
                    {
                        primaryTDEV = _primaryTDEVData.ToArray();
                        secondaryTDEV = _secondaryTDEVData.ToArray();
                        _primaryTDEVData.Clear();
                        _secondaryTDEVData.Clear();
                    }
                    // Listeners get the four arrays on this background thread, and any of them may
                    // be empty. In regular mode no worker fills the secondary ones.
                    if (ReceiveData != null)
                    {
                        ReceiveData(primaryMTIE, primaryTDEV, secondaryMTIE, secondaryTDEV);
                    }
                    if (bIsStop)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                    // A stop that came during the sleep ends the run through the last pass above,
                    // which waits for the window a worker is still handing on.
                    if (_bIsStop)
                    {
                        continue;
                    }
                    // The run is over only when every flag is set and every list is empty. Points
                    // a worker added just before its finally set its flag are therefore delivered
                    // on the next pass, before ReceiveEnd.
                    if (_bHasSecondary)//存在Secondary
                    {
                        if (_bIsPrimaryMTIEStop && _bIsPrimaryTDEVStop && _primaryMTIEData.Count == 0 && _primaryTDEVData.Count == 0
                            && _bIsSecondaryMTIEStop && _bIsSecondaryTDEVStop && _secondaryTDEVData.Count == 0 && _secondaryMTIEData.Count == 0)
                        {
                            break;
                        }
                        else
                        {
                            // A channel that is done while the other is still running is marked
                            // finished at once, so callers can read its flag before ReceiveEnd.
                            if (_bIsPrimaryMTIEStop && _bIsPrimaryTDEVStop && _primaryMTIEData.Count == 0 && _primaryTDEVData.Count == 0)
                            {
                                _bIsPrimaryAnalysisFinish = true;
                            }
                            if (_bIsSecondaryMTIEStop && _bIsSecondaryTDEVStop && _secondaryMTIEData.Count == 0 && _secondaryTDEVData.Count == 0)
                            {
                                _bIsSecondaryAnalysisFinish = true;
                            }
                        }
                    }
                    else//不存在Secondary
                    {
                        if (_bIsPrimaryMTIEStop && _bIsPrimaryTDEVStop && _primaryMTIEData.Count == 0 && _primaryTDEVData.Count == 0)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // After a normal end, a channel whose flags are set counts as finished. After
                // Stop, _bIsStop keeps these tests false.
                if (!_bIsStop && _bIsPrimaryMTIEStop && _bIsPrimaryTDEVStop)
                {
                    _bIsPrimaryAnalysisFinish = true;
                }
                if (_bHasSecondary && !_bIsStop && _bIsSecondaryMTIEStop && _bIsSecondaryTDEVStop)
                {
                    _bIsSecondaryAnalysisFinish = true;
                }
                // ReceiveEnd is raised while _threadReceive is still set, so a handler that calls
                // Start or StartFast from inside the event is still refused.
                if (ReceiveEnd != null)
                {
                    ReceiveEnd(this, EventArgs.Empty);
                }
                // Every flag is forced to stopped, even after an exception, so the instance is
                // left idle for the next run.
                _bIsPrimaryTDEVStop = true;
                _bIsPrimaryMTIEStop = true;
                _bIsSecondaryTDEVStop = true;
                _bIsSecondaryMTIEStop = true;
                // Clearing this last is what makes the instance accept the next Start or
                // StartFast.
                _threadReceive = null;
            }
        }

        /// <summary>
        /// Regular-mode MTIE of the primary series. For each window index k, the value is the
        /// largest max-minus-min over all windows of k+1 consecutive samples, reported as point (k,
        /// value). For each start position it keeps, in two dictionaries, the extremes found for
        /// the previous index, so a larger index scans only the samples the window gained.
        /// </summary>
        private void GetMTIE_DoWork()
        {
            try
            {
                float minData = 0;
                float maxData = 0;
                float fMTie = 0;

                if (_fPrimaryData.Length <= 0)
                {
                    _bIsPrimaryMTIEStop = true;
                    return;
                }
                // With Length 6 the series holds samples 1 to 5, so iClusterSize is 5 and the full
                // branch runs k from 1 to 3. The farthest sample read, i + k = n + k, is 5, the
                // last one.
                int iClusterSize = (_fPrimaryData.Length - 1);//记录X轴长度 
                int offsetClusterSize = iClusterSize - 1;
                float yMaxData = GetMaxMTIE(true);//获取MIIE最大值

                if (_sampleMTIEIndex == null)
                {
                    // iPreIndex is the previous index, so for start i the dictionaries already
                    // cover samples i to i + iPreIndex.
                    int iPreIndex = 0;
                    Dictionary<int, float> dicPrimaryMinData = new Dictionary<int, float>();
                    Dictionary<int, float> dicPrimaryMaxData = new Dictionary<int, float>();
                    int k = 1;
                    for (; k < offsetClusterSize; k++)
                    {
                        fMTie = 0;
                        int n = iClusterSize - k;
                        // Starts run from 1, which skips slot 0, up to the last start whose window
                        // still ends within the series.
                        for (int i = 1; i <= n; i++)
                        {
                            // A start seen for the first time begins from the float sentinels, so
                            // the scan below sets both extremes from real samples.
                            if (dicPrimaryMinData.ContainsKey(i))
                            {
                                minData = dicPrimaryMinData[i];
                            }
                            else
                            {
                                minData = float.MaxValue;
                            }
                            if (dicPrimaryMaxData.ContainsKey(i))
                            {
                                maxData = dicPrimaryMaxData[i];
                            }
                            else
                            {
                                maxData = float.MinValue;
                            }
                            // The scan starts at i + iPreIndex, the last sample already covered,
                            // and goes up to i + k. For example, with k = 3 after k = 2 and start
                            // 2, it reads samples 4 and 5.
                            for (int j = i + iPreIndex; j <= (i + k); j++)
                            {
                                if (_fPrimaryData[j] < minData)
                                {
                                    minData = _fPrimaryData[j];
                                }
                                if (_fPrimaryData[j] > maxData)
                                {
                                    maxData = _fPrimaryData[j];
                                }
                            }
                            dicPrimaryMinData[i] = minData;
                            dicPrimaryMaxData[i] = maxData;
                            float fMTieTemp = maxData - minData;
                            if (fMTieTemp > fMTie)
                            {
                                fMTie = fMTieTemp;
                            }
                        }
                        iPreIndex = k;
                        if (_dMtieMinNum > fMTie)
                        {
                            _dMtieMinNum = fMTie;
                        }
                        if (_dMtieMaxNum < fMTie)
                        {
                            _dMtieMaxNum = fMTie;
                        }

                        // Each point is added under _objMTIE right after it is computed, so the
                        // receive thread can show the curve as it grows.
                        lock (_objMTIE)
                        {
                            _primaryMTIEData.Add(new PointF(k, fMTie));
                        }

                        // Pause and stop are polled once per index, after its point is added. A
                        // stop returns before the fill below, so a stopped curve ends at the last
                        // computed index.
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsPrimaryMTIEStop = true;
                            return;
                        }
                        // Further lengths cannot exceed the overall spread, so the rest of the
                        // curve is filled with yMaxData below, after this length.
                        if (fMTie >= yMaxData)
                        {
                            // The index that reached the spread has already been added, so the
                            // fill starts after it.
                            ++k;
                            break;
                        }
                    }

                    // One lock covers the whole fill, so the receive thread gets the filled tail
                    // in a single pass.
                    lock (_objMTIE)
                    {
                        for (; k < offsetClusterSize; k++)
                        {
                            _primaryMTIEData.Add(new PointF(k, yMaxData));
                        }
                    }

                }
                else
                {
                    // Sampled branch: the same reuse, but only at the indices in _sampleMTIEIndex,
                    // stopping at the first one that is offsetClusterSize or more. iPreIndex is
                    // the previously computed sample index.
                    int iPreIndex = 0;
                    Dictionary<int, float> dicPrimaryMinData = new Dictionary<int, float>();
                    Dictionary<int, float> dicPrimaryMaxData = new Dictionary<int, float>();
                    int iIndex = 0;
                    for (; iIndex < _sampleMTIEIndex.Length; ++iIndex)
                    {
                        int iSampleIndex = _sampleMTIEIndex[iIndex];
                        if (iSampleIndex >= offsetClusterSize)
                        {
                            break;
                        }
                        fMTie = 0;
                        int n = iClusterSize - iSampleIndex;
                        for (int i = 1; i <= n; i++)
                        {
                            if (dicPrimaryMinData.ContainsKey(i))
                            {
                                minData = dicPrimaryMinData[i];
                            }
                            else
                            {
                                // On the first index every start is new: it is seeded with sample
                                // i, and the scan covers i+1 to i+s. With rising indices, later
                                // ones have fewer starts, and all of them are already in the
                                // dictionaries.
                                minData = _fPrimaryData[i + iPreIndex];
                            }
                            if (dicPrimaryMaxData.ContainsKey(i))
                            {
                                maxData = dicPrimaryMaxData[i];
                            }
                            else
                            {
                                maxData = _fPrimaryData[i + iPreIndex];
                            }
                            // For index 5 after index 3, start 1 adds samples 5 and 6 to the
                            // cached extremes of samples 1 to 4.
                            for (int j = i + iPreIndex + 1; j <= (i + iSampleIndex); j++)
                            {
                                if (_fPrimaryData[j] < minData)
                                {
                                    minData = _fPrimaryData[j];
                                }
                                else if (_fPrimaryData[j] > maxData)
                                {
                                    maxData = _fPrimaryData[j];
                                }
                            }
                            dicPrimaryMinData[i] = minData;
                            dicPrimaryMaxData[i] = maxData;
                            float fMTieTemp = maxData - minData;
                            if (fMTieTemp > fMTie)
                            {
                                fMTie = fMTieTemp;
                            }
                        }
                        iPreIndex = iSampleIndex;
                        // The first sampled index sets both extremes outright, which discards
                        // earlier runs' values; later indices only widen them.
                        if (iIndex == 0)
                        {
                            _dMtieMinNum = fMTie;
                            _dMtieMaxNum = fMTie;
                        }
                        else
                        {
                            if (_dMtieMinNum > fMTie)
                            {
                                _dMtieMinNum = fMTie;
                            }
                            if (_dMtieMaxNum < fMTie)
                            {
                                _dMtieMaxNum = fMTie;
                            }
                        }

                        lock (_objMTIE)
                        {
                            _primaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                        }

                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsPrimaryMTIEStop = true;
                            return;
                        }
                        if (fMTie >= yMaxData)
                        {
                            ++iIndex;
                            break;
                        }
                    }
                    // Indices left after an early exit get the last computed value. A closing
                    // point at Length - 2, the first index the loop never computes, carries the
                    // spread yMaxData, and it is added even when no early exit happened.
                    lock (_objMTIE)
                    {
                        for (; iIndex < _sampleMTIEIndex.Length; ++iIndex)
                        {
                            int iSampleIndex = _sampleMTIEIndex[iIndex];
                            if (iSampleIndex >= offsetClusterSize)
                            {
                                break;
                            }
                            _primaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                        }
                        _primaryMTIEData.Add(new PointF(_fPrimaryData.Length - 2, yMaxData));
                    }
                }

                // The spread is folded into the extremes whether or not any window reached it.
                if (_dMtieMinNum > yMaxData)
                {
                    _dMtieMinNum = yMaxData;
                }
                if (_dMtieMaxNum < yMaxData)
                {
                    _dMtieMaxNum = yMaxData;
                }

            }
            catch
            {

            }
            finally
            {
                // Set in finally so that the receive thread's end test sees this curve as done
                // even after an exception. Clearing the field ends Start's wait.
                _bIsPrimaryMTIEStop = true;
                _threadPrimaryMTIE = null;
            }
        }
        /// <summary>
        /// Regular-mode TDEV of the primary series. For window t it sums, over every start i, the
        /// square of the t-term sum of second differences x[k+2t] - 2x[k+t] + x[k], and takes the
        /// square root of that sum divided by 6·t²·(n-3t+1). Indices run from 1 to n/3, the largest
        /// t for which a start fits, or only the sampled ones clipped to n/3.
        /// </summary>
        private void GetTDEV_DoWork()
        {
            try
            {
                if (_fPrimaryData.Length <= 0)
                {
                    _bIsPrimaryTDEVStop = true;
                    return;
                }
                // n counts the samples at 1 to Length-1. With n = 7, t runs up to 2; for t = 2 the
                // starts are 1 and 2, and the last read is x[3 + 4] = x[7].
                int n = _fPrimaryData.Length - 1;//获取所有数据长度
                double fTDev = 0;
                float fSum = 0f;
                float fAdd = 0f;
                if (_sampleTDEVIndex == null)
                {
                    for (int m = n / 3, t = 1; t <= m; ++t)
                    {
                        fSum = 0;
                        for (int i = 1, iEnd = n - 3 * t + 1; i <= iEnd; ++i)
                        {
                            fAdd = 0;
                            for (int j = t + i - 1, k = i; k <= j; ++k)
                            {
                                // Each term costs t additions, so one index costs about t·(n-3t+1)
                                // steps; the fast worker slides the sum from start to start
                                // instead.
                                fAdd += _fPrimaryData[k + 2 * t] - 2 * _fPrimaryData[k + t] + _fPrimaryData[k];
                            }
                            fSum += fAdd * fAdd;
                        }
                        // Worked case: with n = 6, t = 1 has four starts and divisor 6·1·4 = 24,
                        // and t = 2 has one start and divisor 6·4·1 = 24.
                        fTDev = Math.Sqrt(fSum / (6.0 * t * t * (n - 3 * t + 1)));
                        if (_dTdevMinNum > fTDev)
                        {
                            _dTdevMinNum = fTDev;
                        }
                        if (_dTdevMaxNum < fTDev)
                        {
                            _dTdevMaxNum = fTDev;
                        }
                        lock (_objTDEV)
                        {
                            _primaryTDEVData.Add(new PointF(t, (float)fTDev));
                        }
                        // As in the MTIE worker, pause and stop are polled once per index, after
                        // the point is added, and a stop keeps the points already added.
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsPrimaryTDEVStop = true;
                            return;
                        }
                    }
                }
                else
                {
                    int m = n / 3;
                    for (int iIndex = 0; iIndex < _sampleTDEVIndex.Length; ++iIndex)
                    {
                        int t = _sampleTDEVIndex[iIndex];
                        // An index past n/3 is clipped to n/3, and the loop ends right after
                        // computing it, so n/3 appears only once. For example, with n = 30 and
                        // indices 4, 8, 16, 32, the points are at 4, 8 and 10.
                        if (t > m)
                        {
                            t = m;
                        }
                        fSum = 0;
                        for (int i = 1, iEnd = n - 3 * t + 1; i <= iEnd; ++i)
                        {
                            fAdd = 0;
                            for (int j = t + i - 1, k = i; k <= j; ++k)
                            {
                                fAdd += _fPrimaryData[k + 2 * t] - 2 * _fPrimaryData[k + t] + _fPrimaryData[k];
                            }
                            fSum += fAdd * fAdd;
                        }
                        fTDev = Math.Sqrt(fSum / (6.0 * t * t * (n - 3 * t + 1)));
                        if (_dTdevMinNum > fTDev)
                        {
                            _dTdevMinNum = fTDev;
                        }
                        if (_dTdevMaxNum < fTDev)
                        {
                            _dTdevMaxNum = fTDev;
                        }
                        lock (_objTDEV)
                        {
                            _primaryTDEVData.Add(new PointF(t, (float)fTDev));
                        }
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsPrimaryTDEVStop = true;
                            return;
                        }
                        if (t == m)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // Set in finally so the receive thread can end even if the worker threw; clearing
                // the field ends Start's wait.
                _bIsPrimaryTDEVStop = true;
                _threadPrimaryTDEV = null;
            }
        }

        /// <summary>
        /// 快速MTIE算法，分别对Primary和Secondary进行MTIE算法，用不同的线程
        /// </summary>
        private void GetPrimaryMTIE_Fast_DoWork()
        {
            try
            {
                // Each array pair holds, for each start j, the min and max of one window, and
                // iOldN0 and iOldN1 give the window indices the pairs were built for. A save
                // object supplies both pairs and their indices, so a resumed run continues from
                // them without rescanning.
                float[] minData0 = null;
                float[] minData1 = null;
                float[] maxData0 = null;
                float[] maxData1 = null;
                int iOldN0 = -1;
                int iOldN1 = -1;
                if (_saveDataObjOfPrimary != null)
                {
                    minData0 = _saveDataObjOfPrimary.LastMinResult0;
                    maxData0 = _saveDataObjOfPrimary.LastMaxResult0;
                    minData1 = _saveDataObjOfPrimary.LastMinResult1;
                    maxData1 = _saveDataObjOfPrimary.LastMaxResult1;
                    iOldN0 = _saveDataObjOfPrimary.LastResultN0;
                    iOldN1 = _saveDataObjOfPrimary.LastResultN1;
                }
                float fMinData = 0.0f;//最小值
                float fMaxData = 0.0f;//最大值
                float fMTie = 0.0f;//差值：最大-最小

                // StartFast leaves the series null when the start lies beyond the primary input;
                // the worker then returns before adding any point.
                if (_fPrimaryData == null || _fPrimaryData.Length <= 0)
                {
                    _bIsPrimaryMTIEStop = true;
                    return;
                }
                int clusterSize = (_fPrimaryData.Length - 1);//不断减小，优化，减少运行时间
                float yMaxData = GetMaxMTIE(true);//获得primary的最大mtie值，因为_sampleMTIEIndex的值是从小到大排列的，MTIE逐渐增大，如果在之前值已经和最大值相同，则循环可以结束，不必算完
                // Without sample indices nothing is computed: the code below only widens the
                // extremes with the spread and marks the state complete.
                if (_sampleMTIEIndex != null)
                {
                    // A state saved at index 1 holds the first seed window, so only the second is
                    // computed again.
                    int i = (_saveDataObjOfPrimary != null && _saveDataObjOfPrimary.MTIEIndex == 1) ? 1 : 0;
                    // An index at or beyond offsetClusterSize is computed in neither phase;
                    // instead the curve closes with the spread at Length - 2.
                    int offsetClusterSize = clusterSize - 1;//处理两个超出范围
                    //MTIE定义分两步，第一步：结果可信的判断
                    for (; i < Math.Min(2, _sampleMTIEIndex.Length); ++i)
                    {
                        if (_saveDataObjOfPrimary != null)//如果存储了data，且存储了第一个长度和第二个长度，则循环可以结束
                        {
                            if (_saveDataObjOfPrimary.MTIEIndex >= 2)//采样数大于2的MTIE值可以计算出来
                            {
                                break;
                            }
                        }
                        // Phase one scans each window directly, from j to j + index for each start
                        // j, and keeps the extremes of each start as the seed arrays for phase
                        // two.
                        int iSampleIndex = _sampleMTIEIndex[i];
                        if (iSampleIndex >= offsetClusterSize)//如果计数到达前2个长度，则不算这两个长度，因为这两个长度已经确定，直接处理，大大节省时间
                        {
                            break;
                        }
                        fMTie = 0;
                        int n = clusterSize - iSampleIndex;
                        // Index 0 builds pair 0 and index 1 builds pair 1. Arrays have n + 1
                        // entries with slot 0 unused, where n is the number of starts; with
                        // clusterSize 100 and index 1 that is 99 starts.
                        if (i == 0)
                        {
                            iOldN0 = iSampleIndex;
                            minData0 = new float[n + 1];
                            maxData0 = new float[n + 1];
                        }
                        else
                        {
                            iOldN1 = iSampleIndex;
                            minData1 = new float[n + 1];
                            maxData1 = new float[n + 1];
                        }
                        for (int j = 1; j <= n; j++)//依次在每段中找最大值，最小值，并求差
                        {
                            fMinData = _fPrimaryData[j];
                            fMaxData = _fPrimaryData[j];
                            int l = j + iSampleIndex;
                            int k = j;
                            for (; k <= l; ++k)
                            {
                                // Pause and stop are polled for every sample read here, because
                                // the direct scans are the slow part. A stop here returns before
                                // the state for this index is written.
                                while (_bIsSuspend)
                                {
                                    Thread.Sleep(30);
                                }
                                if (_bIsStop)
                                {
                                    _bIsPrimaryMTIEStop = true;
                                    return;
                                }
                                if (_fPrimaryData[k] - fMinData < 0)
                                {
                                    fMinData = _fPrimaryData[k];
                                }
                                else if (_fPrimaryData[k] - fMaxData > 0)
                                {
                                    fMaxData = _fPrimaryData[k];
                                }
                            }

                            if (i == 0)
                            {
                                minData0[j] = fMinData;
                                maxData0[j] = fMaxData;
                            }
                            else
                            {
                                minData1[j] = fMinData;
                                maxData1[j] = fMaxData;
                            }
                            float fMTieTemp = fMaxData - fMinData;//记录差值
                            if ((fMTieTemp - fMTie) > 0)
                            {
                                fMTie = fMTieTemp;//记录最大差值
                            }
                        }
                        // The extremes are shared with the other channel's worker, so StartFast
                        // starts them afresh and each window only widens them.
                        if ((_dMtieMinNum - fMTie) > 0)
                        {
                            _dMtieMinNum = fMTie;
                        }
                        if ((_dMtieMaxNum - fMTie) < 0)
                        {
                            _dMtieMaxNum = fMTie;
                        }

                        lock (_objMTIE)
                        {
                            _primaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                        }

                        // The state now names i + 1 as the next index to compute, with both pairs
                        // as they stand, so a run stopped after this point can resume there.
                        _primaryDataStuct = new StructForSave(i + 1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            // The handed-in save object is dropped; _primaryDataStuct holds what a
                            // later run should resume from.
                            _saveDataObjOfPrimary = null;
                            _bIsPrimaryMTIEStop = true;
                            return;
                        }

                        if (fMTie - yMaxData >= 0)//如果此时计算的mtie值已经大于等于yMaxData，可以循环结束了
                        {
                            // The index just added must not be filled again, so the fill below
                            // starts after it.
                            ++i;
                            break;
                        }
                    }

                    //MTIE-M   MTIE定义分两步     第二步：MTIE快速算法    只有在结果可信后才能求
                    if (fMTie - yMaxData < 0)//满足快速算法之后再推算
                    {
                        if (_saveDataObjOfPrimary != null && _saveDataObjOfPrimary.MTIEIndex >= 2)//如果数据中有mtieIndex，则该值就为i的值
                        {
                            // Resume point. It comes from the loaded save object if that holds both
                            // seeds; otherwise index 2, because indices 0 and 1 were just seeded.
                            i = _saveDataObjOfPrimary.MTIEIndex;
                        }
                        else //否则i=2，不从0开始因为0、1已经算过了
                        {
                            i = 2;
                        }
                        // Phase two builds each further index s from two stored windows that meet:
                        // the window of index a at start j and the window of index b at start j +
                        // a together cover j to j + a + b. Its min is the smaller of the two
                        // stored mins and its max the larger of the two maxes, which is one
                        // comparison per start instead of s.
                        for (; i < _sampleMTIEIndex.Length; ++i)
                        {
                            int iSampleIndex = _sampleMTIEIndex[i];//定义iSampleIndex为_sampleMTIEIndex[i]，下一个采样指定的长度 
                            if (iSampleIndex >= offsetClusterSize)//若大于偏移的长度，则停止计算
                            {
                                break;
                            }
                            float[] min0 = null;
                            float[] min1 = null;
                            float[] max0 = null;
                            float[] max1 = null;

                            // 此判断，获得指定的正确的树的原始数据min0至max1
                            //度假式算法的5步操作因为计算机不好优化，保留原算法                              
                            if (iOldN0 == (iSampleIndex / 2) && iSampleIndex % 2 == 0)
                            {
                                // An even s equal to twice iOldN0 combines pair 0 with itself:
                                // with iOldN0 = 2 and s = 4, the windows at j and j + 2 cover j to
                                // j + 4.
                                min0 = min1 = minData0;
                                max0 = max1 = maxData0;
                                iOldN1 = iOldN0;
                            }
                            else if (iOldN1 == (iSampleIndex / 2) && iSampleIndex % 2 == 0)
                            {
                                // An even s equal to twice iOldN1 uses pair 1 twice. iOldN0 is set
                                // to iOldN1 because the loop below offsets the second window by
                                // iOldN0. The sample indices 1, 2, 4 reach this case at 4.
                                min0 = min1 = minData1;
                                max0 = max1 = maxData1;
                                iOldN0 = iOldN1;
                            }
                            else if (iOldN0 + iOldN1 == iSampleIndex)
                            {
                                // Otherwise the two pairs are joined when their indices add up to
                                // s, as with the indices 1, 2, 3, 5, 8, where each is the sum of
                                // the two before it.
                                min0 = minData0;
                                min1 = minData1;
                                max0 = maxData0;
                                max1 = maxData1;
                            }
                            else
                            {
                                // An index that none of the cases can build ends phase two, and
                                // the fill below gives it and every later index the last computed
                                // value.
                                break;
                            }

                            fMTie = 0;
                            int n = clusterSize - iSampleIndex;
                            float[] _minData = new float[n + 1];
                            float[] _maxData = new float[n + 1];
                            // For each start the two stored extremes are simply compared. For
                            // example, index 5 at start 10 built from indices 2 and 3 takes the
                            // min over samples 10 to 12 and over 12 to 15.
                            for (int j = 1; j <= n; j++)
                            {
                                //compare: 比较得到树与树之间最大最小值，快速滑动窗口算法
                                if ((min0[j] - min1[j + iOldN0]) < 0)
                                {
                                    fMinData = min0[j];
                                }
                                else
                                {
                                    fMinData = min1[j + iOldN0];
                                }
                                if ((max0[j] - max1[j + iOldN0]) > 0)
                                {
                                    fMaxData = max0[j];
                                }
                                else
                                {
                                    fMaxData = max1[j + iOldN0];
                                }
                                _minData[j] = fMinData;
                                _maxData[j] = fMaxData;
                                float fMTieTemp = fMaxData - fMinData;
                                if ((fMTieTemp - fMTie) > 0)
                                {
                                    fMTie = fMTieTemp;//记录最大MTIE
                                }
                            }
                            // The older pair is dropped and the new arrays become pair 1, so the
                            // next index is built from the last two.
                            minData0 = minData1;
                            maxData0 = maxData1;
                            minData1 = _minData;
                            maxData1 = _maxData;
                            iOldN0 = iOldN1;
                            iOldN1 = iSampleIndex;
                            if ((_dMtieMinNum - fMTie) > 0)
                            {
                                _dMtieMinNum = fMTie;
                            }
                            if ((_dMtieMaxNum - fMTie) < 0)
                            {
                                _dMtieMaxNum = fMTie;
                            }

                            lock (_objMTIE)
                            {
                                _primaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                            }

                            // The state is written after each built index, naming i + 1 as the
                            // next one, so a Stop can be resumed from here.
                            _primaryDataStuct = new StructForSave(i + 1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);

                            while (_bIsSuspend)
                            {
                                Thread.Sleep(30);
                            }
                            if (_bIsStop)
                            {
                                _saveDataObjOfPrimary = null;
                                _bIsPrimaryMTIEStop = true;
                                return;
                            }
                            if ((fMTie - yMaxData) >= 0)
                            {
                                ++i;
                                break;
                            }
                        }

                    }

                    // Same tail as the regular worker: indices left after an early exit or an
                    // unbuildable index get the last value, and a closing point at Length - 2
                    // carries the spread.
                    lock (_objMTIE)
                    {
                        for (; i < _sampleMTIEIndex.Length; ++i)
                        {
                            int iSampleIndex = _sampleMTIEIndex[i];
                            if (iSampleIndex >= offsetClusterSize)
                            {
                                break;
                            }
                            _primaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                        }

                        _primaryMTIEData.Add(new PointF(_fPrimaryData.Length - 2, yMaxData));
                    }
                }

                if ((_dMtieMinNum - yMaxData) > 0)
                {
                    _dMtieMinNum = yMaxData;
                }
                if ((_dMtieMaxNum - yMaxData) < 0)
                {
                    _dMtieMaxNum = yMaxData;
                }

                // Written only when the run was not stopped, with index -1. A run resumed from a
                // save object whose MTIEIndex is -1 leaves this channel's MTIE as it is.
                _primaryDataStuct = new StructForSave(-1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);
            }
            catch (Exception ex)
            {
                // An exception ends the worker and keeps the state of the last finished index; the
                // message is written to the console.
                Console.WriteLine("GetMTIE_Fast_DoWork.Exception: " + ex);
            }
            finally
            {
                // The flag is set in finally so the receive thread's end test can pass whatever
                // way the worker ended.
                _bIsPrimaryMTIEStop = true;
                _threadPrimaryMTIE = null;
            }
        }
        /// <summary>
        /// Runs the same two-phase algorithm as GetPrimaryMTIE_Fast_DoWork on _fSecondaryData, with
        /// its own save object, list and state, and with the spread of the secondary series as
        /// ceiling. Unlike the primary worker, it ends by aborting its own thread in its finally
        /// block.
        /// </summary>
        private void GetSecondaryMTIE_Fast_DoWork()
        {
            try
            {
                float[] minData0 = null;
                float[] minData1 = null;
                float[] maxData0 = null;
                float[] maxData1 = null;
                int iOldN0 = -1;
                int iOldN1 = -1;
                if (_saveDataObjOfSecondary != null)
                {
                    minData0 = _saveDataObjOfSecondary.LastMinResult0;
                    maxData0 = _saveDataObjOfSecondary.LastMaxResult0;
                    minData1 = _saveDataObjOfSecondary.LastMinResult1;
                    maxData1 = _saveDataObjOfSecondary.LastMaxResult1;
                    iOldN0 = _saveDataObjOfSecondary.LastResultN0;
                    iOldN1 = _saveDataObjOfSecondary.LastResultN1;
                }
                float fMinData = 0.0f;//最小值
                float fMaxData = 0.0f;//最大值
                float fMTie = 0.0f;//MTIE差值

                if (_fSecondaryData.Length <= 0)
                {
                    _bIsSecondaryMTIEStop = true;
                    return;
                }
                int clusterSize = (_fSecondaryData.Length - 1);
                float yMaxData = GetMaxMTIE(false);
                if (_sampleMTIEIndex != null)
                {
                    // MTIEIndex 1 in the secondary save object resumes phase one at the second
                    // seed, as in the primary worker.
                    int i = (_saveDataObjOfSecondary != null && _saveDataObjOfSecondary.MTIEIndex == 1) ? 1 : 0;
                    int offsetClusterSize = clusterSize - 1;//处理两个超出范围
                    for (; i < Math.Min(2, _sampleMTIEIndex.Length); ++i)
                    {
                        if (_saveDataObjOfSecondary != null)
                        {
                            //MTIE_M和MTIE_MS不一样
                            if (_saveDataObjOfSecondary.MTIEIndex >= 2)
                            {
                                break;
                            }
                        }
                        int iSampleIndex = _sampleMTIEIndex[i];
                        if (iSampleIndex >= offsetClusterSize)
                        {
                            break;
                        }
                        fMTie = 0;
                        int n = clusterSize - iSampleIndex;
                        if (i == 0)
                        {
                            iOldN0 = iSampleIndex;
                            minData0 = new float[n + 1];
                            maxData0 = new float[n + 1];
                        }
                        else
                        {
                            iOldN1 = iSampleIndex;
                            minData1 = new float[n + 1];
                            maxData1 = new float[n + 1];
                        }
                        for (int j = 1; j <= n; j++)
                        {
                            fMinData = _fSecondaryData[j];
                            fMaxData = _fSecondaryData[j];
                            int l = j + iSampleIndex;
                            int k = j;
                            for (; k <= l; ++k)
                            {
                                // As in the primary worker, pause and stop are polled for every
                                // sample of a direct scan, and a stop here writes no state for
                                // this index.
                                while (_bIsSuspend)
                                {
                                    Thread.Sleep(30);
                                }
                                if (_bIsStop)
                                {
                                    _bIsSecondaryMTIEStop = true;
                                    return;
                                }
                                if (_fSecondaryData[k] - fMinData < 0)
                                {
                                    fMinData = _fSecondaryData[k];
                                }
                                else if (_fSecondaryData[k] - fMaxData > 0)
                                {
                                    fMaxData = _fSecondaryData[k];
                                }
                            }

                            if (i == 0)
                            {
                                minData0[j] = fMinData;
                                maxData0[j] = fMaxData;
                            }
                            else
                            {
                                minData1[j] = fMinData;
                                maxData1[j] = fMaxData;
                            }
                            float fMTieTemp = fMaxData - fMinData;
                            if ((fMTieTemp - fMTie) > 0)
                            {
                                fMTie = fMTieTemp;
                            }
                        }
                        // The extremes are shared with the other channel's worker, so StartFast
                        // starts them afresh and each window only widens them.
                        if ((_dMtieMinNum - fMTie) > 0)
                        {
                            _dMtieMinNum = fMTie;
                        }
                        if ((_dMtieMaxNum - fMTie) < 0)
                        {
                            _dMtieMaxNum = fMTie;
                        }

                        lock (_objMTIE)
                        {
                            _secondaryMTIEData.Add(new PointF(iSampleIndex, fMTie)); 
                        }

                        // State after each seed index, naming i + 1 as the next index to compute.
                        _secondaryDataStuct = new StructForSave(i + 1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsSecondaryMTIEStop = true;
                            _saveDataObjOfSecondary = null;
                            return;
                        }
                        if ((fMTie - yMaxData) >= 0)
                        {
                            ++i;
                            break;
                        }
                    }
                    // Phase two runs only while no window has reached the spread, resuming at the
                    // saved index or at 2.
                    if ((fMTie - yMaxData) < 0)
                    {
                        if (_saveDataObjOfSecondary != null && _saveDataObjOfSecondary.MTIEIndex >= 2)
                        {
                            i = _saveDataObjOfSecondary.MTIEIndex;
                        }
                        else
                        {
                            i = 2;
                        }
                        for (; i < _sampleMTIEIndex.Length; ++i)
                        {
                            int iSampleIndex = _sampleMTIEIndex[i];
                            if (iSampleIndex >= offsetClusterSize)
                            {
                                break;
                            }
                            float[] min0 = null;
                            float[] min1 = null;
                            float[] max0 = null;
                            float[] max1 = null;

                            // The same three ways of building index s from the two stored pairs as
                            // in the primary worker; an index that fits none of them ends phase
                            // two.
                            if (iOldN0 == (iSampleIndex / 2) && iSampleIndex % 2 == 0)
                            {
                                min0 = min1 = minData0;
                                max0 = max1 = maxData0;
                                iOldN1 = iOldN0;
                            }
                            else if (iOldN1 == (iSampleIndex / 2) && iSampleIndex % 2 == 0)
                            {
                                min0 = min1 = minData1;
                                max0 = max1 = maxData1;
                                iOldN0 = iOldN1;
                            }
                            else if (iOldN0 + iOldN1 == iSampleIndex)
                            {
                                min0 = minData0;
                                min1 = minData1;
                                max0 = maxData0;
                                max1 = maxData1;
                            }
                            else
                            {
                                break;
                            }

                            fMTie = 0;
                            int n = clusterSize - iSampleIndex;
                            float[] _minData = new float[n + 1];
                            float[] _maxData = new float[n + 1];
                            for (int j = 1; j <= n; j++)
                            {
                                if ((min0[j] - min1[j + iOldN0]) < 0)
                                {
                                    fMinData = min0[j];
                                }
                                else
                                {
                                    fMinData = min1[j + iOldN0];
                                }

                                if ((max0[j] - max1[j + iOldN0]) > 0)
                                {
                                    fMaxData = max0[j];
                                }
                                else
                                {
                                    fMaxData = max1[j + iOldN0];
                                }

                                _minData[j] = fMinData;
                                _maxData[j] = fMaxData;
                                float fMTieTemp = fMaxData - fMinData;
                                if ((fMTieTemp - fMTie) > 0)
                                {
                                    fMTie = fMTieTemp;
                                }
                            }
                            // The older pair is dropped and the new one becomes pair 1.
                            minData0 = minData1;
                            maxData0 = maxData1;
                            minData1 = _minData;
                            maxData1 = _maxData;
                            iOldN0 = iOldN1;
                            iOldN1 = iSampleIndex;
                            if ((_dMtieMinNum - fMTie) > 0)
                            {
                                _dMtieMinNum = fMTie;
                            }
                            if ((_dMtieMaxNum - fMTie) < 0)
                            {
                                _dMtieMaxNum = fMTie;
                            }

                            lock (_objMTIE)
                            {
                                _secondaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                            }

                            _secondaryDataStuct = new StructForSave(i + 1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);
                            while (_bIsSuspend)
                            {
                                Thread.Sleep(30);
                            }
                            if (_bIsStop)
                            {
                                _bIsSecondaryMTIEStop = true;
                                _saveDataObjOfSecondary = null;
                                return;
                            }
                            if ((fMTie - yMaxData) >= 0)
                            {
                                ++i;
                                break;
                            }
                        }

                    }
                    // Indices left unbuilt get the last value, then the closing point at Length -
                    // 2 carries the secondary spread.
                    lock (_objMTIE)
                    {
                        for (; i < _sampleMTIEIndex.Length; ++i)
                        {
                            int iSampleIndex = _sampleMTIEIndex[i];
                            if (iSampleIndex >= offsetClusterSize)
                            {
                                break;
                            }
                            _secondaryMTIEData.Add(new PointF(iSampleIndex, fMTie));
                        }
                        _secondaryMTIEData.Add(new PointF(_fSecondaryData.Length - 2, yMaxData));
                    }

                }
                if ((_dMtieMinNum - yMaxData) > 0)
                {
                    _dMtieMinNum = yMaxData;
                }
                if ((_dMtieMaxNum - yMaxData) < 0)
                {
                    _dMtieMaxNum = yMaxData;
                }
                // Marks the secondary MTIE complete; the worker reaches this only without a stop
                // or an exception.
                _secondaryDataStuct = new StructForSave(-1, minData0, minData1, maxData0, maxData1, iOldN0, iOldN1);

            }
            catch (Exception ex)
            {
                Console.WriteLine("GetSecondaryMTIE_Fast_DoWork.Exception: " + ex);
            }
            finally
            {
                // The stop flag is set before the self-abort, so the receive thread's end test
                // sees this curve as done.
                _bIsSecondaryMTIEStop = true;
                if (_threadSecondaryMTIE != null)
                {
                    // The thread aborts itself from its own finally block, and the abort ends it
                    // there, so the field is cleared before the call.
                    Thread thread = _threadSecondaryMTIE;
                    _threadSecondaryMTIE = null;
                    thread.Abort(thread.ThreadState);
                }
            }
        }
        /// <summary>
        /// Fast TDEV of the primary, the same estimate as GetTDEV_DoWork. The inner sum is slid
        /// from start to start instead of rebuilt, so each index costs about n steps instead of
        /// t·n. Without sample indices it adds no points.
        /// </summary>
        private void GetPrimaryTDEV_Fast_DoWork()
        {
            try
            {
                if (_fPrimaryData.Length <= 0)
                {
                    _bIsPrimaryTDEVStop = true;
                    return;
                }
                int n = _fPrimaryData.Length - 1;
                float fTDev = 0;
                float fSum = 0f;
                float fAdd = 0f;
                if (_sampleTDEVIndex != null)
                {
                    int iMaxIndex = n / 3;
                    for (int iIndex = 0; iIndex < _sampleTDEVIndex.Length; ++iIndex)
                    {
                        // Pause and stop are polled before each index and, in the loop below,
                        // before each start.
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsPrimaryTDEVStop = true;
                            return;
                        }
                        int t = _sampleTDEVIndex[iIndex];
                        if (t > iMaxIndex)
                        {
                            t = iMaxIndex;
                        }
                        fSum = 0;
                        fAdd = 0;
                        // The first start's sum is built term by term; for example, t = 2 adds (x5
                        // - 2x3 + x1) + (x6 - 2x4 + x2).
                        for (int j = 1; j <= t; ++j)
                        {
                            fAdd += _fPrimaryData[j + 2 * t] - 2 * _fPrimaryData[j + t] + _fPrimaryData[j];
                        }
                        fSum += fAdd * fAdd;
                        int iEnd = n - 3 * t + 1;
                        for (int j = 2; j <= iEnd; ++j)
                        {
                            while (_bIsSuspend)
                            {
                                Thread.Sleep(30);
                            }
                            if (_bIsStop)
                            {
                                _bIsPrimaryTDEVStop = true;
                                return;
                            }
                            // Moving the start from j-1 to j drops the term at j-1 and adds the
                            // one at j+t-1, which nets to x[j+3t-1] - 3x[j+2t-1] + 3x[j+t-1] -
                            // x[j-1]. For t = 1 this turns x3 - 2x2 + x1 into x4 - 2x3 + x2.
                            fAdd += _fPrimaryData[3 * t + (j - 1)] - 3 * _fPrimaryData[2 * t + (j - 1)] + 3 * _fPrimaryData[t + (j - 1)] - _fPrimaryData[j - 1];
                            fSum += fAdd * fAdd;
                        }

                        // iEnd is the number of starts, n - 3t + 1, the same divisor as in the
                        // regular worker. The float result then widens the shared TDEV extremes.
                        fTDev = (float)Math.Sqrt(fSum / (6.0 * t * t * iEnd));
                        if (_dTdevMinNum > fTDev)
                        {
                            _dTdevMinNum = fTDev;
                        }
                        if (_dTdevMaxNum < fTDev)
                        {
                            _dTdevMaxNum = fTDev;
                        }
                        lock (_objTDEV)
                        {
                            _primaryTDEVData.Add(new PointF(t, fTDev));
                        }
                        // As in the regular worker, an index clipped to n/3 ends the curve after
                        // it has been added once.
                        if (t == iMaxIndex)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // Set in finally so the receive thread's end test sees this curve as done even
                // after an exception.
                _bIsPrimaryTDEVStop = true;
                _threadPrimaryTDEV = null;
            }
        }
        /// <summary>
        /// Secondary counterpart of GetPrimaryTDEV_Fast_DoWork: it works on _fSecondaryData and
        /// adds to _secondaryTDEVData, and like the secondary MTIE worker it aborts its own thread
        /// from its finally block.
        /// </summary>
        private void GetSecondaryTDEV_Fast_DoWork()
        {
            try
            {
                if (_fSecondaryData.Length <= 0)
                {
                    _bIsSecondaryTDEVStop = true;
                    return;
                }
                int n = _fSecondaryData.Length - 1;
                float fTDev = 0;
                float fSum = 0f;
                float fAdd = 0f;
                if (_sampleTDEVIndex != null)
                {
                    int iMaxIndex = n / 3;
                    for (int iIndex = 0; iIndex < _sampleTDEVIndex.Length; iIndex++)
                    {
                        while (_bIsSuspend)
                        {
                            Thread.Sleep(30);
                        }
                        if (_bIsStop)
                        {
                            _bIsSecondaryTDEVStop = true;
                            return;
                        }
                        int t = _sampleTDEVIndex[iIndex];
                        if (t > iMaxIndex)
                        {
                            t = iMaxIndex;
                        }

                        fSum = 0;
                        fAdd = 0;
                        for (int j = 1; j <= t; ++j)
                        {
                            // The first start's sum over t second differences, as in the primary
                            // worker.
                            fAdd += _fSecondaryData[j + 2 * t] - 2 * _fSecondaryData[j + t] + _fSecondaryData[j];
                        }
                        fSum += fAdd * fAdd;
                        int iEnd = n - 3 * t + 1;
                        for (int j = 2; j <= iEnd; ++j)
                        {
                            while (_bIsSuspend)
                            {
                                Thread.Sleep(30);
                            }
                            if (_bIsStop)
                            {
                                _bIsSecondaryTDEVStop = true;
                                return;
                            }
                            // The same sliding update as in the primary worker, applied to the
                            // secondary series.
                            fAdd += _fSecondaryData[3 * t + (j - 1)] - 3 * _fSecondaryData[2 * t + (j - 1)] + 3 * _fSecondaryData[t + (j - 1)] - _fSecondaryData[j - 1];
                            fSum += fAdd * fAdd;
                        }

                        fTDev = (float)Math.Sqrt(fSum / (6.0 * t * t * iEnd));
                        if (_dTdevMinNum > fTDev)
                        {
                            _dTdevMinNum = fTDev;
                        }
                        if (_dTdevMaxNum < fTDev)
                        {
                            _dTdevMaxNum = fTDev;
                        }
                        lock (_objTDEV)
                        {
                            _secondaryTDEVData.Add(new PointF(t, fTDev));
                        }
                        if (t == iMaxIndex)
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // The flag is set before the self-abort below, so the receive thread can finish
                // the run.
                _bIsSecondaryTDEVStop = true;
                if (_threadSecondaryTDEV != null)
                {
                    // The thread aborts itself from its own finally block, and the abort ends it
                    // there, so the field is cleared before the call.
                    Thread thread = _threadSecondaryTDEV;
                    _threadSecondaryTDEV = null;
                    thread.Abort(thread.ThreadState);
                }
            }
        }

    }
}
