/*
 * Makes a graph line draggable by touch along the axis given by the handler's orientation. A hit
 * test at gesture start decides whether later pan events move the line, and the hit flag is
 * cleared when the gesture finishes.
 */
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

namespace Xsa.Presentation.Graph
{
    internal class TouchableLine : TouchableElement<ITouchableLineHandler>
    {
        private bool _isHit = false;

        public override void StartGestureHandling(TouchCoordinate position)
        {
            base.StartGestureHandling(position);
            var positionOfTraceControl = CoordinateConverter.GetTraceControlCoordinatePosition(position);
            // A Vertical orientation reads the Y value and any other orientation reads the X
            // value; the same choice is made in HandlePan, so hit testing and updates use the same
            // kind of value.
            var value = (Callback.Orientation == GraphOrientationType.Vertical)
                ? CoordinateConverter.YPositionToValue(positionOfTraceControl.Y)
                : CoordinateConverter.XPositionToValue(positionOfTraceControl.X);
            _isHit = Callback.HitTest(value);
        }

        /// <summary>
        /// 対象物体のドラッグ処理を行います
        /// </summary>
        /// <param name="data">タッチデータ</param>
        /// <returns>ドラッグ処理を行った場合True。行わなかった場合False</returns>
        public override bool HandlePan(TouchData data)
        {
            // Without a hit at gesture start, the pan is reported as not handled.
            if (!_isHit)
            {
                return false;
            }
            var positionOfTraceControl = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);
            var value = (Callback.Orientation == GraphOrientationType.Vertical)
                ? CoordinateConverter.YPositionToValue(positionOfTraceControl.Y)
                : CoordinateConverter.XPositionToValue(positionOfTraceControl.X);
            Callback.UpdateValue(value);
            return true;
        }

        public override void FinishGestureHandling()
        {
            _isHit = false;
        }
    }
}
