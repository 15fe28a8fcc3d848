/*
 * Sorts two touch X positions into left and right, then moves each one inward by a fixed pixel
 * margin, never letting them pass their midpoint.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Graph
{
    static class PinchHelper
    {
        /// <summary>
        /// Three percent of the primary screen width in pixels, truncated; a 1920-pixel-wide screen
        /// gives 57.
        /// </summary>
        private static readonly int _pinchBound = (int)(Screen.PrimaryScreen.Bounds.Width * 0.03);
        const double AdjustFactor = 0.03;

        public static void GetLeftRightValues(double firstXValue, double secondXValue, out double leftValue, out double rightValue)
        {
            if (firstXValue < secondXValue)
            {
                leftValue = firstXValue;
                rightValue = secondXValue;
                return;
            }

            leftValue = secondXValue;
            rightValue = firstXValue;
        }

        /// <summary>
        /// With a 57-pixel margin, 100 and 300 become 157 and 243. With 180 and 220 the two would
        /// cross, so both stop at the centre, 200.
        /// </summary>
        public static void AdjustAndClip(ref double leftXValue, ref double rightXValue)
        {
            var center = (leftXValue + rightXValue)/2;

            leftXValue = leftXValue + _pinchBound;
            if (leftXValue > center)
            {
                leftXValue = center;
            }

            rightXValue = rightXValue - _pinchBound;
            if (rightXValue < center)
            {
                rightXValue = center;
            }
        }
    }
}
