/*
 * Applies touch gestures on the gate view to the gate start and stop values held by
 * GateViewInfoProvider. HitTest reports which gate edge lies inside a given x range.
 * SetGateInfoValue writes the dragged x value to that edge inside a named undo/redo transaction,
 * using the manager fetched from the instrument service provider.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	internal class GateInfoGestureCallbackHandler : IGateInfoGestureCallback
	{
		private readonly GateViewInfoProvider _gateViewInfoProvider;
		private readonly IUndoRedoManager _undoRedoManager;

		public GateInfoGestureCallbackHandler(GateViewInfoProvider provider)
		{
			_gateViewInfoProvider = provider;
			_undoRedoManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IUndoRedoManager>();
		}
	   
		public void SetGateInfoValue(GateInfoType gateInfoType, double xValue)
		{
			switch (gateInfoType)
			{
				case GateInfoType.GateStart:
					var startName = "Pan on Gate Start";
					_undoRedoManager.TransactChange(startName, () => startName, () => _gateViewInfoProvider.GateStart = xValue, false);
					break;

				case GateInfoType.GateStop:
					var stopName = "Pan on Gate Stop";
					_undoRedoManager.TransactChange(stopName, () => stopName, () => _gateViewInfoProvider.GateStop = xValue, false);
					break;

				// None, or any other member, is rejected here.
				default:
					throw new System.ArgumentOutOfRangeException("Enum member other than GateStart or GateStop is unsupported");
			}
		}

		/// <summary>
		/// The range is inclusive at both ends. Gate start wins when both edges fall inside it, and
		/// None comes back when neither does.
		/// </summary>
		public GateInfoType HitTest(double startValue, double stopValue)
		{
			if (startValue <= _gateViewInfoProvider.GateStart && _gateViewInfoProvider.GateStart <= stopValue)
			{
				return  GateInfoType.GateStart;
			}
			else if (startValue <= _gateViewInfoProvider.GateStop && _gateViewInfoProvider.GateStop <= stopValue)
			{
				return GateInfoType.GateStop;
			}

			return GateInfoType.None;
		}
	}
}
