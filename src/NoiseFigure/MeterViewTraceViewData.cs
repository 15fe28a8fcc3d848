/*
 * Supplies the view data for the noise figure meter view's trace settings: a trace data-type
 * choice and a single view/blank trace-mode value built from the meter view's update and display
 * flags.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using System;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal class MeterViewTraceViewData : ViewData
    {
        public MeterViewTraceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Wraps the meter view trace data-type parameter as the value named TraceTypeArray,
            // labelled with the trace data resource string.
            IEnumParameter enumParameter = base.Data.SafeGet<IEnumParameter>(NameStrings.MeterViewTraceDataType);
            EnumParamValue enumPv = new EnumParamValue(enumParameter, null, "TraceTypeArray");
            enumPv.LabelFunc = new Func<string>(SoftpanelResources.Methods.TraceData);
            base.AddValue(enumPv);
            this.AddTraceViewBlank();
        }

        private void AddTraceViewBlank()
        {
            IBooleanParameter updateParam = base.Data.SafeGet<IBooleanParameter>(NameStrings.MeterViewTraceUpdate);
            IBooleanParameter visibleParam = base.Data.SafeGet<IBooleanParameter>(NameStrings.MeterViewTraceDisplay);
            // The meter view has one trace, so each flag goes into a one-element array and the
            // trace-mode value uses trace number 0, which matches that array index.
            IBooleanParameterArray traceUpdateArray = new BooleanParameterArray();
            IBooleanParameterArray traceVisibleArray = new BooleanParameterArray();
            traceUpdateArray.Size = 1;
            traceVisibleArray.Size = 1;
            traceUpdateArray.Value[0] = updateParam;
            traceVisibleArray.Value[0] = visibleParam;
            TraceModeParamValue traceModePv = this.CreateTraceModeParamValue(0, traceUpdateArray, traceVisibleArray);
            base.AddValue(traceModePv);
        }

        private TraceModeParamValue CreateTraceModeParamValue(int traceNumber, IBooleanParameterArray traceUpdateArray, IBooleanParameterArray traceVisibleArray)
        {
            // The value is named TraceViewBlank and its label comes from the view/blank title
            // resource.
            TraceModeParamValue tempPv = new TraceModeParamValue("TraceViewBlank", traceNumber, traceUpdateArray, traceVisibleArray, null);
            tempPv.LabelFunc = new Func<string>(SoftpanelResources.Methods.ViewBlankTitle);
            return tempPv;
        }
    }
}
