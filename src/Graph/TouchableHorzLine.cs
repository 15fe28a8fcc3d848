/*
 * Makes a horizontal line on a graph draggable by touch. At gesture start the touch point is
 * converted to a Y value and the handler decides whether it hits the line. Only after a hit do pan
 * events send the new Y value to the handler, until the gesture finishes.
 */
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

namespace Xsa.Presentation.Graph
{
    internal class TouchableHorzLine : TouchableElement<ITouchableHorzLineHandler>
    {
        /// <summary>
        /// Set at gesture start and cleared when the gesture finishes; it gates every pan update.
        /// </summary>
        private bool _isHit;

        public override void StartGestureHandling(TouchCoordinate position)
        {
            base.StartGestureHandling(position);
            var positionOfTraceControl = CoordinateConverter.GetTraceControlCoordinatePosition(position);
            var value = CoordinateConverter.YPositionToValue(positionOfTraceControl.Y);
            _isHit = Callback.HitTest(value);
        }

        /// <summary>
        /// 対象物体のドラッグ処理を行います
        /// </summary>
        /// <param name="data">タッチデータ</param>
        /// <returns>ドラッグ処理を行った場合True。行わなかった場合False</returns>
        public override bool HandlePan(TouchData data)
        {
            if (!_isHit)
            {
                return false;
            }
            var positionOfTraceControl = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);
            var value = CoordinateConverter.YPositionToValue(positionOfTraceControl.Y);
            Callback.UpdateValue(value);
            return true;
        }

        public override void FinishGestureHandling()
        {
            _isHit = false;
        }
    }
}
