using System;
using System.Diagnostics.Contracts;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using MeasurementType = Agilent.SA.Measurements.Acpr.MeasurementType;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Links a touchable bar to one center parameter and one width parameter, so a bar covers
    /// center ± width/2 on the X axis. It stays inert until Initialize supplies both parameters.
    /// </summary>
    public class TouchableBarHandler : ITouchableBarHandler
    {
        public bool Enable { get; set; }

        private IDoubleParameter _centerParameter = null;
        private IDoubleParameter _widthParameter = null;
        private IUndoRedoManager _undoRedoManager;

        /// <summary>
        /// Class for TouchableBar.
        /// This class has methods of hit test and change parameters,  etc.
        /// </summary>
        public TouchableBarHandler()
        {
            Enable = false;
        }

        /// <summary>
        /// Initialize transparent bar for TouchScreen.
        /// </summary>
        /// <param name="centerParameter">IDoubleParameter of Center Parameter.</param>
        /// <param name="widthParam">IDoubleParameter of Width(BW) Parameter.</param>
        public void Initialize(IDoubleParameter centerParameter, IDoubleParameter widthParam)
        {
            // The parameters are held as references and read on every hit test, so the bar follows
            // later changes to center or width without re-initializing.
            _centerParameter = centerParameter;
            _widthParameter = widthParam;
            // If no undo manager is registered, TryTransactChange applies changes directly and no
            // undo history is recorded.
            _undoRedoManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();
        }

        /// <summary>
        /// Determine if it is clicked an area which can Touch for hit test.
        /// </summary>
        /// <param name="xPosition">X Position.</param>
        /// <returns>Return True if it is hit.</returns>
        public bool HitTest(double xPosition)
        {
            // Until Initialize has run with both parameters, every hit test misses.
            if (_centerParameter == null || _widthParameter == null)
            {
                return false;
            }

            // Both edges are inclusive. With center 1 GHz and width 10 MHz, any x from 995 MHz to
            // 1005 MHz hits.
            return IsInRange(xPosition, _centerParameter.Value, _widthParameter.Value);
        }

        /// <summary>
        /// Determine if it is clicked an area which can Touch for pinch hit test.
        /// </summary>
        /// <param name="leftPinchVal">X Position.</param>
        /// <param name="rightPinchVal">X Position.</param>
        /// <returns>Return True if it is hit.</returns>
        public bool PinchHitTest(double leftPinchVal, double rightPinchVal)
        {
            if (_centerParameter == null || _widthParameter == null)
            {
                return false;
            }

            var c = _centerParameter.Value;
            var w = _widthParameter.Value;

            // Both pinch points must fall inside the bar. A pinch spanning past either edge is not
            // treated as a hit on this bar.
            return
                IsInRange(leftPinchVal, c, w) &&
                IsInRange(rightPinchVal, c, w);
        }

        /// <summary>
        /// On Gesture, Update a value of Center Parameter.
        /// </summary>
        /// <param name="center">True value.</param>
        /// <param name="info">undo redo info.</param>
        public void UpdateCenterValue(double center, GestureUndoRedoInfo info)
        {
            if (_centerParameter != null)
            {
                TryTransactChange(info, () => _centerParameter.Value = center);
            }
        }

        /// <summary>
        /// On Gesture, Update a value of Width Parameter.
        /// </summary>
        /// <param name="ratio">True value.</param>
        /// <param name="info">undo redo info.</param>
        public void UpdateWidthValue(double ratio, GestureUndoRedoInfo info)
        {
            if (_widthParameter != null)
            {
                // The current width is read before the change, so the ratio scales the width from
                // when the gesture step began. Width 10 MHz with ratio 1.5 gives 15 MHz, and a
                // ratio of 0 sets the width to zero.
                var width = _widthParameter.Value;
                TryTransactChange(info, () => _widthParameter.Value = width * ratio);
            }
        }


        /// <summary>
        /// Determine if an xPosition is in between Center and Width.
        /// </summary>
        /// <param name="value">X Position.</param>
        /// <param name="center">Center.</param>
        /// <param name="width">Width.</param>
        /// <returns>Return True if value is in between Center and Width.</returns>
        private bool IsInRange(double value, double center, double width)
        {
            return (value >= center - width / 2 && value <= center + width / 2);
        }

        /// <summary>
        /// Runs the change inside an undo transaction when both the manager and the gesture info
        /// exist, and otherwise applies it directly with no history.
        /// </summary>
        private void TryTransactChange(GestureUndoRedoInfo info, Action changeAction)
        {

            if (_undoRedoManager == null || info == null)
            {
                changeAction.Invoke();
                return;
            }
            //SA-71834: workaround setting for touchable SpanBar with same the UndoRedo history as y value changes and/or ctrl pressing.
            _undoRedoManager.TransactChange(
                info.ItemName,
                info.LabelFunc,
                changeAction, false);
        }
    }
}
