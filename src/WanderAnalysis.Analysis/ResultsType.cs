/*
 * Declares a result kind and a callback taking primary and secondary MTIE and TDEV points.
 */
using System.Drawing;

namespace WanderAnalysis.Analysis
{
    public enum ResultsType
    {
        TIE = 0
    }

    public delegate void ReceiveDataEventHandler(PointF[] primaryMTIEData, PointF[] primaryTDEVData, PointF[] secondaryMTIEData, PointF[] secondaryTDEVData);
}
