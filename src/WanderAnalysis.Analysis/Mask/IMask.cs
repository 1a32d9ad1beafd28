/*
 * Declares how a mask yields MTIE and TDEV points, from a start, stop and step or from given x
 * values, with minimum and maximum passed back through out parameters.
 */
using System.Drawing;

namespace WanderAnalysis.Analysis.Mask
{
    public interface IMask
    {
        PointF[] GetMTIEData(float start, float stop, float step, out float minData, out float maxData);
        PointF[] GetTDEVData(float start, float stop, float step, out float minData, out float maxData);
        PointF[] GetMTIEData(float[] xValues, out float minData, out float maxData);
        PointF[] GetTDEVData(float[] xValues, out float minData, out float maxData);
    }
}
