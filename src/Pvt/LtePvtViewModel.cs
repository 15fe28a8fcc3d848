/*
 * Specializes the shared PVT view model for LTE by supplying LTE view data, the LTE
 * measurement-setup, metrics, burst, rise, fall and recall view models, and its own layout
 * fractions. Initialize prepares ViewData and the continuous-mode flag, then runs the base
 * construction sequence. After that it ties each marker's trace choices to the trace hold states,
 * which needs the marker properties factory that the base sequence creates.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LtePvT;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using System.Collections.Generic;

namespace Xsa.Presentation.Pvt
{
	public class LtePvtViewModel : PvtViewModel
	{
		public LtePvtViewModel(Agilent.SA.InstInterfaces.IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(measurement, parent, locator, serviceContext)
		{
			// Only the most-derived type runs Initialize, so the base constructor's matching guard
			// skips it. A class deriving from this one must call Initialize itself, which keeps
			// the sequence from running twice.
			if (GetType() == typeof(LtePvtViewModel))
				Initialize();
		}
		protected void Initialize()
		{
			ValuesInfo miscInfo = new ValuesInfo();
			ViewData = new LtePvtViewData(Measurement, miscInfo, ServiceContext).GetInitialized();
			// This must be set before base.Initialize, because the last step of that call reads it
			// to decide whether to register the continuous-mode warning; LTE opts in.
			_hasSingleModeLimitation = true;
			base.Initialize();
			// This runs last because _markerPropertiesFactory is only assigned during the base
			// hardkey-panel setup.
			InitializationPostProcess();
		}

		/// <summary>
		/// Operations after initialization
		/// </summary>
		private void InitializationPostProcess()
		{
			// Marker trace settings item availability procedure (making the selectable trace calculated)

			//Check TraceState and get the BooleanParameter objects
			var traceHolderMax = (BooleanParamValue)ViewData.Trace.Values["MaxHoldState"];
			var traceHolderMin = (BooleanParamValue)ViewData.Trace.Values["MinHoldState"];
			var traceHolder70us = (BooleanParamValue)ViewData.Trace.Values["PVT_70usRMSTraceState"];
			var traceHolderBurst = (BooleanParamValue)ViewData.Trace.Values["PVT_BurstTraceState"];

			// Set valuemodifier to the load value for Marker 1 to 12
			for (int markerIndex = 0; markerIndex < TotalMarkerNum; markerIndex++)
			{
				var mkrTracePropertyParam = _markerPropertiesFactory.GetMarkerPropertiesTraceViewParameter(markerIndex);
				// Each iteration declares its own mkrTracePropertyParam, so every lambda edits
				// only its own marker's trace list. The three hold-state values are handed to the
				// modifier with the action. The action enables each hold-based trace choice only
				// while that trace state is true; for example, MaxHoldState false greys out
				// Trace_MaxHold for that marker.
				mkrTracePropertyParam.Modifier =
					new ValueModifier<ParamValue>((pv) =>
					{
						mkrTracePropertyParam.GetMemberInfo(MarkerTraceType.Trace_MaxHold).IsEnabled = (bool)traceHolderMax.Value;
						mkrTracePropertyParam.GetMemberInfo(MarkerTraceType.Trace_MinHold).IsEnabled = (bool)traceHolderMin.Value;
						mkrTracePropertyParam.GetMemberInfo(MarkerTraceType.Trace_70us_RMS).IsEnabled = (bool)traceHolder70us.Value;
					}, traceHolderMax, traceHolderMin, traceHolder70us);
			}
		}


		
		protected override void AddMeasSetupHardkeyPanel()
		{
			AddChild(new LtePvtMeasSetupHkPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup", 0), ServiceContext));
		}

		protected override ResultViewModelEx GetMetricsViewModel()
		{
			return new LteBurstMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult", 0), ServiceContext);
		}

		// Trace Result
		protected override PvtTraceResultViewModel GetBurstViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetLteTraceValuesInfo(TraceType.Burst);
			return new LteBurstTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("RfEnvelope", 0), ServiceContext, SoftpanelResources.Methods.RfEnvelope);
		}

		protected override PvtTraceResultViewModel GetRiseViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetLteTraceValuesInfo(TraceType.Rise);
			return new LteRiseTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("RiseTraceResult", 0), ServiceContext, SoftpanelResources.Methods.Rise);
		}

		protected override PvtTraceResultViewModel GetFallViewModel()
		{
			ValuesInfo resultVI = PvtUtil.GetLteTraceValuesInfo(TraceType.Fall);
			return new LteFallTraceResultViewModel(ViewData, resultVI, this, ViewLocator.CreateChild("FallTraceResult", 0), 
				ServiceContext, SoftpanelResources.Methods.Fall);
		}
		
		protected override List<object> CreateMarkerTracesForProperties()
		{
			// The base class relies on this override for the marker trace key's choice list,
			// because its own version supplies none.
			var traceChoices = new List<object>
			{
				Agilent.SA.Measurements.LtePvT.MarkerTraceType.Trace_BurstPower,
				Agilent.SA.Measurements.LtePvT.MarkerTraceType.Trace_MaxHold,
				Agilent.SA.Measurements.LtePvT.MarkerTraceType.Trace_MinHold,
				Agilent.SA.Measurements.LtePvT.MarkerTraceType.Trace_70us_RMS,
			};
			return traceChoices;
		}

		protected override void SetBurstViewSize(DualHorizontalResultViewModel vm)
		{
			// Replaces the base burst-layout fractions 0.66 and 0.33 with 0.6 and 0.4.
			vm.SetSize(0.6, 0.4);
		}

		protected override void SetRiseFallViewSize(DualVertHorzResultViewModel vm)
		{
			// Makes the same change for the rise/fall layout; the last two fractions stay 0.5 and
			// 0.5, as in the base.
			vm.SetSize(0.6, 0.4, 0.5, 0.5);
		}

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new LteRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName, 0), ServiceContext, false, false);
        }
    }
}
