/*
 * Specializes the shared PVT view model for WLAN with WLAN view data and WLAN measurement-setup,
 * metrics, burst, rise and fall view models. Initialize sets ViewData, runs the base sequence
 * without the continuous-mode prompt, and then links each marker's trace choices to the max and
 * min hold states.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.WlanPvT;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Agilent.SA.Measurements;

namespace Xsa.Presentation.Pvt
{
	public class WlanPvtViewModel : PvtViewModel
	{
		public WlanPvtViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(measurement, parent, locator, serviceContext)
		{
			// Initialize runs only when this is the actual runtime type; otherwise a deriving
			// class must call it.
			if (GetType() == typeof(WlanPvtViewModel))
				Initialize();
		}
		protected void Initialize()
		{
			ValuesInfo miscInfo = new ValuesInfo();
			// ViewData has to exist before base.Initialize, which builds every child view model
			// from it.
			ViewData = new WlanPvtViewData(Measurement, miscInfo, ServiceContext).GetInitialized();
			base.Initialize();
			// This is called after base.Initialize because the marker properties factory it uses
			// is created during that call.
			AddTraceStateModifier();
		}


		private void AddTraceStateModifier()
		{
			var traceStateMaxParam = (BooleanParamValue)ViewData.Trace.Values["MaxHoldState"];
			var traceStateMinParam = (BooleanParamValue)ViewData.Trace.Values["MinHoldState"];

			// Set valuemodifier to the load value for Marker 1 to 12
			for (int markerIndex = 0; markerIndex < TotalMarkerNum; markerIndex++)
			{
				var mkrTracePropertyParam = _markerPropertiesFactory.GetMarkerPropertiesTraceViewParameter(markerIndex);
				// For each marker, the modifier enables the Max Hold and Min Hold trace choices
				// only while the matching trace state is true. Both states are passed to the
				// modifier together with the action, and the burst power choice is never changed.
				mkrTracePropertyParam.Modifier =
					new ValueModifier<ParamValue>((pv) =>
					{
						mkrTracePropertyParam.GetMemberInfo(Agilent.SA.Measurements.WlanPvT.MarkerTraceType.Trace_MaxHold).IsEnabled = (bool)traceStateMaxParam.Value;
						mkrTracePropertyParam.GetMemberInfo(Agilent.SA.Measurements.WlanPvT.MarkerTraceType.Trace_MinHold).IsEnabled = (bool)traceStateMinParam.Value;
						}, traceStateMaxParam, traceStateMinParam);
			}
		}

		protected override void AddMeasSetupHardkeyPanel()
		{
			AddChild(new WlanPvtMeasSetupHkPanelViewModel(ViewData.MeasSetup, this,
				ViewLocator.CreateChild("MeasSetup", 0), ServiceContext));
		}

		protected override ResultViewModelEx GetMetricsViewModel()
		{
			return new WlanBurstMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", 0), ServiceContext);
		}

		// Trace Result
		protected override PvtTraceResultViewModel GetBurstViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetWlanTraceValuesInfo(TraceType.Burst);
			return new WlanBurstTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("RfEnvelope", 0), ServiceContext, SoftpanelResources.Methods.RfEnvelope);
		}

		protected override PvtTraceResultViewModel GetRiseViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetWlanTraceValuesInfo(TraceType.Rise);
			return new WlanRiseTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("RiseTraceResult", 0), ServiceContext, SoftpanelResources.Methods.Rise);
		}

		protected override PvtTraceResultViewModel GetFallViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetWlanTraceValuesInfo(TraceType.Fall);
			return new WlanFallTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("FallTraceResult", 0),
				ServiceContext, SoftpanelResources.Methods.Fall);
		}


		protected override List<object> CreateMarkerTracesForProperties()
		{
			// Three choices, without the 70 us RMS trace that the LTE view model adds.
			var traceChoices = new List<object>
			{
				MarkerTraceType.Trace_BurstPower,
				MarkerTraceType.Trace_MaxHold,
				MarkerTraceType.Trace_MinHold
			};
			return traceChoices;
		}
	}
}
