/*
 * Builds the soft-panel values for copying and exchanging traces on the first view data entry. The
 * FromTrace and ToTrace integer parameters become choices over the same three traces. The
 * TraceCopy and TraceExchange actions are made read-only whenever both parameters hold the same
 * trace, so a trace is never copied onto or swapped with itself.
 */
using Agilent.SA.Measurements.LogPlot;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.LogPlot
{
	internal class CopyExchangeViewDataFactory : TraceDetectorViewDataFactoryBase
	{
		/// <summary>
		/// Three-trace choice list shared by the FromTrace and ToTrace values, so both offer the
		/// same options.
		/// </summary>
		private List<EnumMemberInfo> _traceEnumMemberLicst;

		public CopyExchangeViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) 
			: base(meas, info, serviceContext, 1)
		{
			_traceEnumMemberLicst = new List<EnumMemberInfo>{
					new EnumMemberInfo(TraceNames.Trace1, true, true, ""),
					new EnumMemberInfo(TraceNames.Trace2, true, true, ""),
					new EnumMemberInfo(TraceNames.Trace3, true, true, "")
				};

			// Runs after the list is built because both trace values are created from it.
			AddParameters();
		}

		private void AddParameters()
		{
			// The parameter objects fetched here are also read by the action modifiers below, so
			// those modifiers see each later change to FromTrace or ToTrace.
			var fromTraceData = ViewDataList[0].GetParameter<IIntParameter>("FromTrace");
			var fromTraceValue = new FromToTraceParamValue(
				"FromTrace",
				fromTraceData,
				_traceEnumMemberLicst)
			{
				LabelFunc = SoftpanelResources.Methods.FromTrace
			};

			ViewDataList[0].AddValue(fromTraceValue);

			var toTraceData = ViewDataList[0].GetParameter<IIntParameter>("ToTrace");
			var toTraceValue = new FromToTraceParamValue(
				"ToTrace",
				toTraceData,
				_traceEnumMemberLicst)
			{
				LabelFunc = SoftpanelResources.Methods.ToTrace
			};

			ViewDataList[0].AddValue(toTraceValue);

			var actionData = ViewDataList[0].GetParameter<ImmediateAction>("TraceCopy");

			var actionValue = new ActionValue("TraceCopy", null)
			{
				ImmediateAction = actionData,
				LabelFunc = SoftpanelResources.Methods.CopyTraces,
				Modifier =
					new ValueModifier<ActionValue>(
						pv => { pv.IsReadOnly = fromTraceData.Value == toTraceData.Value; }, fromTraceData, toTraceData)
			};

			ViewDataList[0].AddValue(actionValue);

			actionData = ViewDataList[0].GetParameter<ImmediateAction>("TraceExchange");

			// Exchange follows the same read-only rule as Copy.
			actionValue = new ActionValue("TraceExchange", null)
			{
				ImmediateAction = actionData,
				LabelFunc = SoftpanelResources.Methods.ExchangeTraces,
				Modifier =
					new ValueModifier<ActionValue>(
						pv => pv.IsReadOnly = fromTraceData.Value == toTraceData.Value, fromTraceData, toTraceData)
			};

			ViewDataList[0].AddValue(actionValue);
		}
	}
}
