/*
 * Touch grid for the Q bar graph whose Callback is a CdpBarGraphMsViewModel.GestureHandlerForQ.
 * After the base gesture start it sets the Q flag and registers the Y scale. After the base finish
 * it clears the flag and resets the offset.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public class TouchableGridForQ : TouchableGrid
    {
        public override void StartGestureHandling(TouchCoordinate position)
        {
            base.StartGestureHandling(position);
            // The cast throws InvalidCastException if Callback is any other handler type.
            CdpBarGraphMsViewModel.GestureHandlerForQ gestureHandlerForQ = (CdpBarGraphMsViewModel.GestureHandlerForQ)Callback;
            gestureHandlerForQ.RaiseFlagToIdentifyQGesture();
            gestureHandlerForQ.RegisterYScaleValue();
        }

        public override void FinishGestureHandling()
        {
            base.FinishGestureHandling();
            CdpBarGraphMsViewModel.GestureHandlerForQ gestureHandlerForQ = (CdpBarGraphMsViewModel.GestureHandlerForQ)Callback;
            gestureHandlerForQ.LowerFlagToIdentifyQGesture();
            gestureHandlerForQ.ResetOffset();
        }

        protected override double GetVerticalPinchYStart(double yZoomRatio, double yZoomCenter)
        {
            // Negative initial span times the ratio; YMin -100, YMax 0 and ratio 0.5 give -50.
            return (InitialValueRange.YMin - InitialValueRange.YMax) * yZoomRatio;
        }
    }
}
