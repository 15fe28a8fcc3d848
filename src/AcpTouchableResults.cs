using Xsa.Presentation.Graph;
using Agilent.SA.Measurements.Acpr;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// The Acp Results 
    /// </summary>
    public class AcpTouchableResults : TouchableElement<IAcpResultsGestureCallback>
    {
        /// <summary>
        /// Measurement control touch margin
        /// </summary>
        private const int TraceTouchMargin = 20;

        /// <summary>
        /// Handle SingleTap gesture based on a drawn X and Y coordinates.
        /// </summary>
        /// <param name="data">Touch coordinate.</param>
        /// <returns>true if it is cosumed, false otherwise.</returns>
        public override bool HandleSingleTap(Keysight.XFramework.Presentation.TouchCoordinate data)
        {
            // The first conversion only feeds tapX, which is not used afterwards.
            var tap = CoordinateConverter.GetTraceControlCoordinatePosition(data);
            var tapX = CoordinateConverter.XPositionToValue(tap.X);

            var traceTap = CoordinateConverter.GetTraceControlCoordinatePosition(data);
            // The tap is widened into a horizontal strip so that thin bars can still be hit.
            var rectangle = GetHitTestRectangle(traceTap.X, traceTap.Y);
            var valueRange = CoordinateConverter.DisplayRectangleToValueRange(rectangle);
            int rowNo = Callback.HitTest(valueRange.XMin, valueRange.XMax);

            // This runs even when no bar is hit (rowNo is -1). The selectors ignore that index,
            // and the tap is still reported as consumed.
            Callback.SelectTableRow(rowNo);
            return true;
        }

        /// <summary>
        /// Get Hit test rectangle which is used to calculate Value range.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <returns>Value range.</returns>
        protected static System.Windows.Int32Rect GetHitTestRectangle(double x, double y)
        {
            // The strip is 40 pixels wide, centered on the tap, with zero height. A tap at x=100
            // covers pixels 80 to 120. The cast truncates fractional coordinates.
            return new System.Windows.Int32Rect((int) x - TraceTouchMargin, (int) y, TraceTouchMargin * 2, 0);
        }
    }
}
