/*
 * Replaces the base selected-trace value with a local integer that writes through to the data
 * dictionary's Selected Trace parameter on every change.
 */
using Agilent.SA.Measurements.Apd;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;

namespace Xsa.Presentation.Emi.Apd
{
	public class ApdTraceHardkeyViewDataManager : TraceHardkeyViewDataManager
	{
		private LocalIntValue _intTrace;
		private Action<int> SelectedTraceChanged;
		private IEnumParameter<TraceType> _selectedTraceType;

		public ApdTraceHardkeyViewDataManager(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext context)
			: base(meas, info, context)
		{
		}

		protected override void AddSelectedTraceValue(ValuesInfo info)
		{
			this.SelectedTraceChanged = RebindSelectedTraceToDataDictionary;
			this._selectedTraceType = this.Data.SafeGet<IEnumParameter<TraceType>>("Selected Trace");
			// The value starts at 1 until it is synced. The parameter is fetched first so that the
			// change handler can use it.
			_intTrace = new LocalIntValue("SelectedTrace")
			{
				Value = 1,					// initial value before synced with data dictionary
				OnChange = SelectedTraceChanged
			};
			AddValue(_intTrace);
		}

		private void RebindSelectedTraceToDataDictionary(int i)
		{
			// The integer is cast straight to TraceType, so it must match the enum's underlying
			// values.
			_selectedTraceType.Value = (TraceType)_intTrace.Value;
		}
	}
}
