/*
 * Turns touch gestures on a bar into centre and width changes through an ITouchableBarHandler
 * callback. StartGestureHandling records whether the touch began on the bar and resets the pinch
 * scale baseline. HandlePan then moves the centre only for gestures that began on the bar.
 * HandlePinch turns the gesture's running scale into a per-event ratio that is applied to the
 * width. Both handlers return false and do nothing while the callback is disabled.
 */
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

namespace Xsa.Presentation.Graph
{
    class TouchableBar : TouchableElement<ITouchableBarHandler>
    {
        /// <summary>
        /// Limits each per-event width ratio to between 2/3 and 1.5, so one event can grow the
        /// width by at most half or shrink it by at most a third.
        /// </summary>
        const double SCALE_UP_CLIP_RATIO = 1.5;
        const double SCALE_DOWN_CLIP_RATIO = 2.0 / 3.0;

        private bool _isPanHit;
        private double _previousXScale;

        /// <see cref="ITouchable.StartGestureHandling"/>
        public override void StartGestureHandling(TouchCoordinate position)
        {
            base.StartGestureHandling(position);

            // get start point of zoom gesture
            if (!Callback.Enable) return;

            var rawPosition = CoordinateConverter.GetTraceControlCoordinatePosition(position);
            var positionValue = CoordinateConverter.XPositionToValue(rawPosition.X);

            _isPanHit = Callback.HitTest(positionValue);

            // The baseline starts at 1.0, so the first pinch ratio is measured against no scaling.
            _previousXScale = 1.0;
        }

        public override bool HandlePan(TouchData data)
        {
            if (!Callback.Enable)
            {
                return false;
            }

            var rawPosition = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);
            var positionValue = CoordinateConverter.XPositionToValue(rawPosition.X);

     
            if (_isPanHit)
            {
                Callback.UpdateCenterValue(positionValue, new GestureUndoRedoInfo("Pan on Bar", () => "Pan on Bar"));
                return true;
            }
            return false;

        }

        /// <see cref="ITouchableBar.HandlePinch(TouchData)"/>
        public override bool HandlePinch(TouchData data)
        {
            if (!Callback.Enable || data.GestureMode != GestureMode.Pinch)
            {
                return false;
            }

            var rawPosition = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);
            var rawPosition1 = CoordinateConverter.GetTraceControlCoordinatePosition(data.RawPoint1);
            var rawPosition2 = CoordinateConverter.GetTraceControlCoordinatePosition(data.RawPoint2);

            double leftXValue, rightXValue;
            // The finger positions are sorted and moved inward before conversion, so the pinch hit
            // test covers the span between the two touch points.
            PinchHelper.GetLeftRightValues(rawPosition1.X, rawPosition2.X, out leftXValue, out rightXValue);
            PinchHelper.AdjustAndClip(ref leftXValue, ref rightXValue);

            var leftValue = CoordinateConverter.XPositionToValue(leftXValue);
            var rightValue = CoordinateConverter.XPositionToValue(rightXValue);

            if (Callback.PinchHitTest(leftValue, rightValue))
            {
                // XScale is treated as cumulative, so dividing by the last applied value gives the
                // change since then. For example, 1.2 then 1.5 gives 1.25, while 1.0 then 2.0
                // gives 2.0, which is clipped to 1.5. The baseline only moves forward when the hit
                // test passes.
                var ratio = data.XScale / _previousXScale;
                ratio = ClipPinchRatio(ratio);

                Callback.UpdateWidthValue(ratio, new GestureUndoRedoInfo("Pinch on Bar", () => "Pinch on Bar"));

                _previousXScale = data.XScale;

                return true;
            }

            return false;
        }

        private double ClipPinchRatio(double ratio)
        {
            if (ratio > SCALE_UP_CLIP_RATIO)
            {
                ratio = SCALE_UP_CLIP_RATIO;
            }

            if (ratio < SCALE_DOWN_CLIP_RATIO)
            {
                ratio = SCALE_DOWN_CLIP_RATIO;
            }

            return ratio;
        }
    }
}
