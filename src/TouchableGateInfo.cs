/*
 * Lets a touch drag move a gate edge. When a gesture starts, a horizontal strip around the touch
 * point is converted to an x-value range, and the callback's HitTest picks the edge inside it.
 * Each pan then sends the x value under the finger to that edge, until the next gesture start
 * picks again.
 */
using System;

using Keysight.XFramework.Presentation;

using Point = System.Windows.Point;
using Int32Rect = System.Windows.Int32Rect;
using Keysight.SA.Data;

namespace Xsa.Presentation
{
	internal class TouchableGateInfo : TouchableElement<IGateInfoGestureCallback>
	{
		private const int TraceTouchMargin = 20;

		private GateInfoType _selectedGateInfo;

		#region ITouchable Members

		public override void StartGestureHandling(TouchCoordinate position)
		{
			base.StartGestureHandling(position);

			var pos = CoordinateConverter.GetTraceControlCoordinatePosition(position);
			var rect = GetHitTestRectangle(pos.X, pos.Y);
			var range = CoordinateConverter.DisplayRectangleToValueRange(rect, CoordinateConverter.GridClipping.None);

			// Held until the next gesture start, so every pan in this gesture moves the same edge.
			_selectedGateInfo = Callback.HitTest(range.XMin, range.XMax);
		}

		public override bool HandlePan(TouchData data)
		{
			var pan = CoordinateConverter.GetTraceControlCoordinatePosition(data.MainPoint);
			var xValue = CoordinateConverter.XPositionToValue(pan.X);

			switch (_selectedGateInfo)
			{
				case GateInfoType.GateStart:
				case GateInfoType.GateStop:
					Callback.SetGateInfoValue(_selectedGateInfo, xValue);
					return true;

				case GateInfoType.None:
					return false;
			}

			// Reached only for a GateInfoType member not handled above.
			throw new ArgumentOutOfRangeException("Unsupported GateInfoType:" + _selectedGateInfo);
		}

		#endregion

		/// <summary>
		/// The strip is 40 pixels wide and zero pixels high, starting 20 pixels left of the
		/// truncated x. For example, x = 100.7 gives left 80 and width 40.
		/// </summary>
		protected static Int32Rect GetHitTestRectangle(double x, double y)
		{
			return new Int32Rect((int)x - TraceTouchMargin, (int)y, TraceTouchMargin * 2, 0);
		}
	}
}
