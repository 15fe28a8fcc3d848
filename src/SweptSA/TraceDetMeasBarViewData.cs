/*
 * Builds the view data behind the trace and detector bar. It reads NUM_TRACES from the
 * measurement's data dictionary and, if a SelectedTrace parameter exists, adds a trace selector
 * with one label per trace. It then creates one TraceDetViewDataSlice per trace. Each slice
 * exposes that trace's type, its view or blank mode, its detector and its detector auto state, all
 * read from parameter arrays at the trace's index.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.SweptSA
{
    public class TraceDetMeasBarViewData : ViewData
    {
        /// <summary>
        /// Holds one slice per trace, in trace order starting at index 0.
        /// </summary>
        public  List<IViewDataEx> TracePropertyCollection { get; private set; }

        public TraceDetMeasBarViewData(
            IMeasurementEx meas,
            ServiceContext context)
            : base(meas, null, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            TracePropertyCollection = new List<IViewDataEx>();

            // The stored object must unbox to an int, or this cast throws.
            int numTraces = (int)Data["NUM_TRACES"];

            var selectedTracesParam = Data.SafeGet<IIntParameter>("SelectedTrace");
            // Without a SelectedTrace parameter no selector is added, but the slices are still
            // built.
            if (selectedTracesParam != null)
            {
                var numberMappingSelectedTrace = new Dictionary<object, LabelProvider>();
                // Selector keys are 1-based: with 6 traces the keys are 1 to 6, each labelled
                // through TraceFormat.
                for (var traceNumber = 1; traceNumber <= numTraces; traceNumber++)
                {
                    // The copy is needed because a for-loop variable is shared across iterations.
                    // Capturing traceNumber directly would make every label show numTraces + 1.
                    var number = traceNumber;
                    numberMappingSelectedTrace.Add(traceNumber, new LabelProvider { LabelFunc = () => string.Format(SoftpanelResources.TraceFormat, number)});
                }

                EnumParamValue selectedTraceSelection = new EnumParamValue(selectedTracesParam, numberMappingSelectedTrace);
                selectedTraceSelection.LabelFunc = SoftpanelResources.Methods.SelectTrace;
                AddValue(selectedTraceSelection);
            }

            // Slices use 0-based indexes, unlike the 1-based selector keys above.
            for (int i = 0; i < numTraces; i++)
            {
                var traceProperty = new TraceDetViewDataSlice(Measurement, i, context);
                TracePropertyCollection.Add(traceProperty);
            }
        }
    }
    
    public class TraceDetViewDataSlice : ViewDataSlice
    {
        public TraceDetViewDataSlice(IMeasurementEx meas, int index, ServiceContext context)
            : base(meas, index, null, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            AddEnumValue(Data.SafeGet<IParameterArray>("Trace Type"), index, typeof(TraceType), SoftpanelResources.Methods.TraceType);

            AddTraceViewBlankParamValue(index);

            // The detector value for this index is built by TraceDetectorUtils, which also
            // receives the whole data dictionary.
            AddValue(TraceDetectorUtils.GetDetector(Data.SafeGet<IParameterArray>("Detector"), index, Data));

            AddAutoManualValue(Data.SafeGet<IParameterArray>("Detector Auto"), index, SoftpanelResources.Methods.DetectorAuto);
        }

        private void AddTraceViewBlankParamValue(int traceNumber)
        {
            var traceUpdate = Data.SafeGet<IBooleanParameterArray>("Trace Update");
            var traceDisplay = Data.SafeGet<IBooleanParameterArray>("Trace Display");

            // One value combines the Trace Update and Trace Display arrays at this trace index
            // into the view or blank mode.
            TraceModeParamValue viewblank = new TraceModeParamValue("TraceViewBlank", traceNumber, traceUpdate, traceDisplay, null)
            {
                LabelFunc = SoftpanelResources.Methods.ViewBlankTitle
            };
            AddValue(viewblank);
        }
    }

}
