/*
 * Holds the settings for drawing a set of reference points: coordinates and offsets, radius,
 * StateType, size scaling, per-point annotations and highlight font. Every property is settable.
 * Both constructors apply the same defaults (visible, radius 5, zero offsets, StateType.Default)
 * and differ only in whether the X and Y arrays are supplied.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graphs.RenderCallbacks
{
    public class ReferencePointsInfo
    {
        public bool Visible { get; set; }
        public double[] XArray { get; set; }
        public double[] YArray { get; set; }
        public double XOffset { get; set; }
        public double YOffset { get; set; }
        public int PointRadius { get; set; }
        public StateType StateType { get; set; }
        public bool PointSizeEnable { get; set; }
        /// <summary>
        /// Neither constructor sets this, so it starts at 0 until assigned. HighlightPosition
        /// likewise starts at 0, and both fonts start null.
        /// </summary>
        public double PointSizePercent { get; set; }
        public string[] PointAnnot { get; set; }
        public bool PointAnnotVisible { get; set; }
        public System.Drawing.Font AnnotationFont { get; set; }
        public int HighlightPosition { get; set; }
        public System.Drawing.Font HighlightFont { get; set; }

        public ReferencePointsInfo(double[] xarray, double[] yarray, bool pointSizeEnable = false,
            int radius = 5, double xOffset = 0, double yOffset = 0)
        {
            Visible = true;
            XArray = xarray;
            YArray = yarray;
            XOffset = xOffset;
            YOffset = yOffset;
            PointRadius = radius;
            StateType = StateType.Default;
            PointSizeEnable = pointSizeEnable;
        }

        /// <summary>
        /// XArray, YArray and PointAnnot stay null until they are set through their properties.
        /// </summary>
        public ReferencePointsInfo(
            bool pointSizeEnable = false,
            int radius = 5, double xOffset = 0, double yOffset = 0)
        {
            Visible = true;
            XOffset = xOffset;
            YOffset = yOffset;
            PointRadius = radius;
            StateType = StateType.Default;
            PointSizeEnable = pointSizeEnable;
        }
    }
}
