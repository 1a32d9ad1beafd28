/*
 * A mask that draws nothing: one lazily created instance whose four data methods all return null
 * with zero minimum and maximum, and whose text is "None".
 */
using System.Drawing;

namespace WanderAnalysis.Analysis.Mask
{
    /// <summary>
    /// 不采用掩码
    /// </summary>
    public class None:IMask
    {
        private static None _instance;
        /// <summary>
        /// 获得None掩码的单实例
        /// </summary>
        public static None Instance
        {
            get
            {
                // Created on first access and reused after that; the private constructor blocks
                // any other instance.
                if (_instance == null)
                {
                    _instance = new None();
                }
                return _instance;
            }
        }

        private None()
        {
        }

        #region IMask 成员

        /// <summary>
        /// Callers receive a null array rather than an empty one, with zero in both bounds.
        /// </summary>
        public PointF[] GetMTIEData(float start, float stop, float step, out float minData, out float maxData)
        {
            minData = 0;
            maxData = 0;
            return null;
        }

        public PointF[] GetTDEVData(float start, float stop,float step, out float minData, out float maxData)
        {
            minData = 0;
            maxData = 0;
            return null;
        }

        public PointF[] GetMTIEData(float[] xValues, out float minData, out float maxData)
        {
            minData = 0;
            maxData = 0;
            return null;
        }

        public PointF[] GetTDEVData(float[] xValues, out float minData, out float maxData)
        {
            minData = 0;
            maxData = 0;
            return null;
        }

        #endregion
        public override string ToString()
        {
            return "None";
        }
    }
}
