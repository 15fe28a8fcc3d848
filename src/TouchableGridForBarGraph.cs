/*
 * Makes the bar graph's touch grid capture the Y scale at gesture start, clear the marker offset
 * at gesture end, and pin vertical pinch zooms to start at zero.
 */
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    public class TouchableGridForBarGraph : TouchableGrid
    {
        public override void StartGestureHandling(TouchCoordinate position)
        {
            base.StartGestureHandling(position);
            ((CdpBarGraphViewModelBase.GestureHandlerForBarGraph)Callback).RegisterYScaleValue();
        }

        public override void FinishGestureHandling()
        {
            base.FinishGestureHandling();
            ((CdpBarGraphViewModelBase.GestureHandlerForBarGraph)Callback).ResetOffset();
        }

        protected override double GetVerticalPinchYStart(double yZoomRatio, double yZoomCenter)
        {
            return 0;
        }
    }
}
