/*
 * Builds a single view data for trace normalization. It holds an on/off switch for NormalizeState,
 * an action that stores trace 1 as the reference in trace 3, a switch showing that reference
 * trace, and the normalized reference level and position.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using WhichTrace = Agilent.SA.GPSA.WhichTrace;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

namespace Xsa.Presentation
{
	internal class NormalizeViewDataFactory : TraceDetectorViewDataFactoryBase
	{
		public NormalizeViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext, 1)
		{
			AddParameters();
		}

		private void AddParameters()
		{
			ViewDataList[0].AddOnOffValue("NormalizeState", SoftpanelResources.Methods.Normalize);
			var storeReference = new ActionValue("StoreReferenceTrace");
			storeReference.LabelFunc = SoftpanelResources.Methods.StoreReference;
			storeReference.LabelNoteFunc = SoftpanelResources.Methods.Trace1Trace3;
			// Sets the copy source to Trace1 and the destination to Trace3 before invoking the
			// TraceCopy action's callback with no arguments, so the copy runs with these two
			// values.
			storeReference.Action = delegate()
			{
				var copyFrom = ViewDataList[0].Data.SafeGet<IEnumParameter>("CopyFromTrace");
				copyFrom.Value = WhichTrace.Trace1;
				var copyTo = ViewDataList[0].Data.SafeGet<IEnumParameter>("CopyToTrace");
				copyTo.Value = WhichTrace.Trace3;
				var copyAction = ViewDataList[0].Data.SafeGet<ImmediateAction>("TraceCopy");
				copyAction.CallbackDelegate.DynamicInvoke(null);
			};
			ViewDataList[0].AddValue(storeReference);
			var traceDisplay = ViewDataList[0].Data.SafeGet<IBooleanParameterArray>("Trace Display");
			// Element 2 of the trace display array is labeled as trace 3, so that array is indexed
			// from 0.
			ViewDataList[0].AddOnOffValue(traceDisplay, 2, SoftpanelResources.Methods.ShowReference, SoftpanelResources.Methods.Trace3WithBrackets);
			ViewDataList[0].AddNumericValue("NormalizeRefLevel", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.NormalRefLevel);
			ViewDataList[0].AddNumericValue("NormalizeRefPosition", Units.NoUnits, SoftpanelResources.Methods.NormalRefPosition);
		}
	}
}
