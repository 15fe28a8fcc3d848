/*
 * Lets a touch drag a circle marker through an ITouchableCircleHandler callback, recording at most
 * one undo step per drag. StartGestureHandling hit-tests the touch point, selects the index it
 * hits, stores the handler's state and records the touch-down value. HandlePan moves the selected
 * point to each new touch position. FinishGestureHandling records an undo entry if the last
 * dragged value differs from the touch-down value, then clears the selection.
 */
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Graph
{
    class TouchableCircle : TouchableElement<ITouchableCircleHandler>
    {
        private const int TraceTouchMargin = 20;

        private int? _selectedIndex;

        //for undoRedo
        private double _prevXValue;
        private double _prevYValue;
        private double _lastXValue;
        private double _lastYValue;
        private bool _startFlag;

        public override void StartGestureHandling(TouchCoordinate position)
        {
            var rawPosition = CoordinateConverter.GetTraceControlCoordinatePosition(position);
            var rectangleToTest = GetHitTestRectangle(rawPosition.X, rawPosition.Y);

            // Hit-tests a zero-size rectangle at the touch pixel, converted to a value range. Null
            // means no circle was hit, and HandlePan then ignores the gesture.
            _selectedIndex = Callback.HitTest(CoordinateConverter.DisplayRectangleToValueRange(rectangleToTest));
            if (_selectedIndex != null)
                Callback.SelectIndex((int) _selectedIndex);

            // State is stored on every touch-down, whether or not a circle was hit.
            Callback.StoreState();

            var pos = CoordinateConverter.GetTraceControlCoordinatePosition(position);
            _prevXValue = CoordinateConverter.XPositionToValue(pos.X);
            _prevYValue = CoordinateConverter.YPositionToValue(pos.Y);
        }

        public override bool HandlePan(TouchData data)
        {
            if (_selectedIndex != null)
            {
                var rawPosition = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);

                var xValue = CoordinateConverter.XPositionToValue(rawPosition.X);
                var yValue = CoordinateConverter.YPositionToValue(rawPosition.Y);

                Callback.UpdateValue(xValue, yValue);

                _lastXValue = xValue;
                _lastYValue = yValue;

                _startFlag = true;
                return true;
            }

            return false;
        }

        public override void FinishGestureHandling()
        {
            if (_startFlag && IsMoved())
            {
                Callback.SetUndoRedo();
                _startFlag = false;
            }

            _selectedIndex = null;
        }

        /// <summary>
        /// Compares the touch-down value with the last pan value exactly, so a drag that ends
        /// exactly where it started records no undo step.
        /// </summary>
        private bool IsMoved()
        {
            if(_prevXValue == _lastXValue && _prevYValue == _lastYValue )
                return false;
            return true;
        }

        private static Int32Rect GetHitTestRectangle(double x, double y)
        {
            return new Int32Rect((int)x, (int)y, 0, 0);
        }
    }
}
