/*
 * Builds the softpanel values for the noise figure trace menu: a trace selector, an all-traces-on
 * action, and view/blank controls for two traces and for the meter view's strip chart. Each
 * view/blank control reads an update-state and a display-state boolean array at a given index. The
 * two trace controls share the measurement's arrays and show only when their trace is the selected
 * one.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure 
{
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    internal class NfigTraceViewData : ViewData
    {
        public NfigTraceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Bound to the SelectedTrace parameter; that parameter, fetched again below, decides
            // which trace's view/blank control is visible.
            EnumParamValue selectTrace = new EnumParamValue(this.Data, NameStrings.SelectedTrace)
            {
                LabelFunc = SoftpanelResources.Methods.SelectTrace
            };
            AddValue(selectTrace);

            ActionValue allTracesOn = new ActionValue("AllTracesOn")
                {
                    Action = () => NoiseFigureFunctions.AllTracesOn(Data),
                    LabelFunc = SoftpanelResources.Methods.AllTracesOn
                };
            AddValue(allTracesOn);
            // The visibility lambdas below capture these objects, so they read selectedTrace.Value
            // each time they run rather than the value at construction.
            var selectedTrace = Data.SafeGet<IEnumParameter>(NameStrings.SelectedTrace);
            var traceUpdateArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceUpdateState);
            var traceDisArray = Data.SafeGet<IBooleanParameterArray>(NameStrings.TraceDisplayState);
            // Index 0 is Trace1's slot in both arrays. With SelectedTrace on Trace2, this
            // control's IsVisible becomes false and the Trace2 control's becomes true, so only one
            // shows at a time.
            var trace1Viewblank = new TraceModeParamValue("Trace1ViewBlank", 0, traceUpdateArray, traceDisArray)
                {
                    LabelFunc = SoftpanelResources.Methods.ViewBlankTitle,
                    Modifier =
                        new ValueModifier<TraceModeParamValue>(
                        tmpv => tmpv.IsVisible = (NoiseFigureEnums.MarkerTraceEnum)selectedTrace.Value == NoiseFigureEnums.MarkerTraceEnum.Trace1,selectedTrace)
                }; // 0 -> Trace1
            AddValue(trace1Viewblank);

            var trace2Viewblank = new TraceModeParamValue("Trace2ViewBlank", 1, traceUpdateArray, traceDisArray)
            {
                LabelFunc = SoftpanelResources.Methods.ViewBlankTitle,
                Modifier =
                        new ValueModifier<TraceModeParamValue>(
                        tmpv => tmpv.IsVisible = (NoiseFigureEnums.MarkerTraceEnum)selectedTrace.Value == NoiseFigureEnums.MarkerTraceEnum.Trace2, selectedTrace)
            }; // 1 -> Trace2
            AddValue(trace2Viewblank);

            var updateState = Data.SafeGet<IBooleanParameter>(NameStrings.MeterViewTraceUpdate);
            var displayState = Data.SafeGet<IBooleanParameter>(NameStrings.MeterViewTraceDisplay);

            // TraceModeParamValue works on boolean arrays plus an index, so the meter view's
            // single update and display parameters are wrapped in one-element arrays and read at
            // index 0.
            var tmpArray = new BooleanParameterArray();
            var disArray = new BooleanParameterArray();
            tmpArray.Size = 1;
            disArray.Size = 1;
            tmpArray.Value[0] = updateState;
            disArray.Value[0] = displayState;

            // It has no modifier, so its visibility does not follow the selected trace.
            var stripChartViewBlank = new TraceModeParamValue("StripChartTraceViewBlank", 0, tmpArray, disArray)
            {
                LabelFunc = SoftpanelResources.Methods.ViewBlankTitle
            };
            AddValue(stripChartViewBlank);
        }
    }
}
