/*
 * Bundles parallel X and Y point arrays, the index of a selected point and optional offsets into
 * one object. Every value is fixed by the constructor except DrawArrowWhenOffscreen, which remains
 * settable.
 */
namespace Xsa.Presentation.Graphs.RenderCallbacks
{
    public class DrawCircleInfo
    {
        public double[] XArray { get; private set; }
        public double[] YArray { get; private set; }
        public int SelectedIndex { get; private set; }
        public double XOffset { get; private set; }
        public double YOffset { get; private set; }
        public bool DrawArrowWhenOffscreen { get; set; }
        
        /// <summary>
        /// The arrays are kept by reference, not copied, so later caller changes show through.
        /// SelectedIndex is stored without being compared to the array lengths.
        /// </summary>
        public DrawCircleInfo(double[] xarray, double[] yarray, int selectedIndex, double xOffset = 0, double yOffset = 0, bool drawArrowWhenOffscreen = false)
        {
            XArray = xarray;
            YArray = yarray;
            SelectedIndex = selectedIndex;
            XOffset = xOffset;
            YOffset = yOffset;
            DrawArrowWhenOffscreen = drawArrowWhenOffscreen;
        }
    }
}
