/*
 * Adapts a BuildUserExpr to the mask interface. The constructor stores the rule text and
 * BuildUserMethod compiles it. The four data methods then sample the compiled MTIE or TDEV
 * function, either over a stepped range or at given x values, and report the minimum and maximum
 * they saw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WanderAnalysis.Analysis.Mask
{
    /// <summary>
    /// 用户的掩码
    /// </summary>
    public class UserMask:IMask
    {
        /// <summary>
        /// Made for any rule text: null or empty text does not build, and its curves are -1.
        /// </summary>
        private BuildUserExpr _buildUserExpr;
        private string _strMethodRule;
        public UserMask(string strMethodRule)
        {
            // An empty rule leaves the field null, which BuildUserExpr cannot split, so the build
            // returns false.
            if (!string.IsNullOrEmpty(strMethodRule))
            {
                _strMethodRule = strMethodRule;
            }
            _buildUserExpr = new BuildUserExpr(_strMethodRule);
        }

        /// <summary>
        /// Must be called before the data methods give curve values; until then every sampled point
        /// has a value of -1.
        /// </summary>
        public bool BuildUserMethod()
        {
            return _buildUserExpr.BuildMethod();
        }
        #region IMask 成员

        /// <summary>
        /// Samples x = start, start+step, ... while below stop, then adds stop itself. With start
        /// 0, stop 1 and step 0.4 this gives x = 0, 0.4, 0.8 and 1. The bounds include -1 values
        /// returned outside every range.
        /// </summary>
        public PointF[] GetMTIEData(float start, float stop, float step, out float minData, out float maxData)
        {
            List<PointF> tempList = new List<PointF>();
            minData = Single.MaxValue;
            maxData = Single.MinValue;
            float fMinMaxValue = 0;
            for (float f = start; f < stop; f += step)
            {
                fMinMaxValue = (float)_buildUserExpr.GetDataMTIE(f);
                if (fMinMaxValue - minData < 0)
                {
                    minData = fMinMaxValue;
                }
                if (maxData - fMinMaxValue < 0)
                {
                    maxData = fMinMaxValue;
                }
                tempList.Add(new PointF(f, fMinMaxValue));
            }
            // The stop point is added only when the stepped points did not already end exactly on
            // it. When start is not below stop, the result is empty and the bounds stay at
            // Single.MaxValue and Single.MinValue.
            if (tempList.Count > 0)
            {
                if (tempList[tempList.Count - 1].X != stop)
                {
                    fMinMaxValue = (float)_buildUserExpr.GetDataMTIE(stop);
                    if (fMinMaxValue - minData < 0)
                    {
                        minData = fMinMaxValue;
                    }
                    if (maxData - fMinMaxValue < 0)
                    {
                        maxData = fMinMaxValue;
                    }
                    tempList.Add(new PointF(stop, fMinMaxValue));
                }
            }
            return tempList.ToArray();
        }

        /// <summary>
        /// Same sampling as GetMTIEData over a range, but with the TDEV function.
        /// </summary>
        public PointF[] GetTDEVData(float start, float stop, float step, out float minData, out float maxData)
        {
            List<PointF> tempList = new List<PointF>();
            minData = Single.MaxValue;
            maxData = Single.MinValue;

            float fMinMaxValue = 0;
            for (float f = start; f < stop; f += step)
            {
                fMinMaxValue = (float)_buildUserExpr.GetDataTDEV(f);
                if (fMinMaxValue - minData < 0)
                {
                    minData = fMinMaxValue;
                }
                if (maxData - fMinMaxValue < 0)
                {
                    maxData = fMinMaxValue;
                }
                tempList.Add(new PointF(f, fMinMaxValue));
            }
            if (tempList.Count > 0)
            {
                if (tempList[tempList.Count - 1].X != stop)
                {
                    fMinMaxValue = (float)_buildUserExpr.GetDataTDEV(stop);
                    if (fMinMaxValue - minData < 0)
                    {
                        minData = fMinMaxValue;
                    }
                    if (maxData - fMinMaxValue < 0)
                    {
                        maxData = fMinMaxValue;
                    }
                    tempList.Add(new PointF(stop, fMinMaxValue));
                }
            }
            return tempList.ToArray();
        }

        /// <summary>
        /// 获得指定x轴上的 数据，用来制定掩码
        /// </summary>
        /// <param name="xValues"></param>
        /// <param name="minData"></param>
        /// <param name="maxData"></param>
        /// <returns></returns>
        public PointF[] GetMTIEData(float[] xValues, out float minData, out float maxData)
        {
            List<PointF> tempPoint = new List<PointF>();
            minData = Single.MaxValue;
            maxData = Single.MinValue;
            // A null array gives an empty result, and the bounds stay at their initial extremes.
            if (xValues != null)
            {
                float fValue = 0;
                foreach (float f in xValues)
                {
                    fValue = (float)_buildUserExpr.GetDataMTIE(f);
                    // Only positive values update the bounds, but every point is still added. With
                    // values 5, -1 and 3, the bounds are 3 and 5 while three points are returned.
                    if (fValue > 0)
                    {
                        //-1代表结束
                        if (fValue - minData < 0)
                        {
                            minData = fValue;
                        }
                        if (maxData - fValue < 0)
                        {
                            maxData = fValue;
                        }
                    }
                    tempPoint.Add(new PointF(f, fValue));
                }
            }
            return tempPoint.ToArray();
        }


        /// <summary>
        /// 获得指定x轴上的 数据，用来制定掩码
        /// </summary>
        /// <param name="xValues"></param>
        /// <param name="minData"></param>
        /// <param name="maxData"></param>
        /// <returns></returns>
        public PointF[] GetTDEVData(float[] xValues, out float minData, out float maxData)
        {
            List<PointF> tempPoint = new List<PointF>();
            minData = Single.MaxValue;
            maxData = Single.MinValue;
            if (xValues != null)
            {
                float fValue = 0;
                foreach (float f in xValues)
                {
                    // Same as the MTIE version, using the TDEV function.
                    fValue = (float)_buildUserExpr.GetDataTDEV(f);
                    if (fValue > 0)
                    {
                        //-1代表结束
                        if (fValue - minData < 0)
                        {
                            minData = fValue;
                        }
                        if (maxData - fValue < 0)
                        {
                            maxData = fValue;
                        }
                    }
                    tempPoint.Add(new PointF(f, fValue));
                }
            }
            return tempPoint.ToArray();
        }

        #endregion
        
        public override string ToString()
        {
            // Returns the first line of the rule, which is null until BuildUserMethod has run.
            return _buildUserExpr.Name;
        }
    }


}
