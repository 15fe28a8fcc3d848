/*
 * Builds the view data behind the EMI trace pull-downs. EmiTraceDetMeasBarViewData adds a trace
 * selector when a SelectedTrace parameter exists, with one label, formatted by TraceFormat, for
 * each trace number from 1 to numTraces. It then builds one EmiTraceDetViewDataSlice per trace, in
 * index order. Each slice exposes, for its trace, the trace type, a combined view/blank setting
 * from the update and display arrays, and a detector choice limited to six detectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class EmiTraceDetMeasBarViewData : ViewData
    {
        /// <summary>
        /// Holds one slice per trace in 0-based index order; EmiTraceDetMeasBarViewModel picks its
        /// slice by position.
        /// </summary>
        public List<IViewDataEx> TracePropertyCollection
        {
            get;
            set;
        }

        public EmiTraceDetMeasBarViewData(IMeasurementEx meas, ServiceContext context, int numTraces) : 
         base(meas, null, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;
            TracePropertyCollection = new List<IViewDataEx>();

            var selectedTraceData = Data.SafeGet<IntParameter>("SelectedTrace");
            
            if (selectedTraceData != null)
            {
                EnumParamValue selectedtrace;
                var map = new Dictionary<object, LabelProvider>();
                // Keys run from 1 to numTraces to match the 1-based SelectedTrace value; with 6
                // traces the keys are 1 through 6.
                for (var i = 1; i <= numTraces; ++i)
                {
                    var index = i; // make a copy in closure

                    // Without the copy, every label would read the shared loop variable, which
                    // holds numTraces + 1 once the loop ends.
                    map.Add(i, new LabelProvider() { LabelFunc = () => string.Format(SoftpanelResources.TraceFormat, index)});
                }

                selectedtrace = new EnumParamValue(selectedTraceData, map) { LabelFunc = SoftpanelResources.Methods.SelectTrace };
                AddValue(selectedtrace);

            }

            // Slice i is built for 0-based trace index i.
            for(int i = 0; i < numTraces; i ++)
            {
                var tracePropertyDataSlice = new EmiTraceDetViewDataSlice(Measurement, i, context);
                TracePropertyCollection.Add(tracePropertyDataSlice);
                
            }

        }

    }

    class EmiTraceDetViewDataSlice : ViewDataSlice
    {
       

        public EmiTraceDetViewDataSlice(IMeasurementEx meas, int index, ServiceContext context) : 
            base(meas, index, null, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;


            // Trace type choice bound to this trace's element of the Trace Type array.
            AddEnumValue(Data.SafeGet<ParameterArray>("Trace Type"), index, typeof(TraceType), SoftpanelResources.Methods.TraceType);



            AddTraceViewBlankParamValue(index);

            // The detector choice is added only when the data dictionary has a Detector entry. The
            // map limits the offered detectors to these six, and the modifier for this trace comes
            // from DetectorEnumEntriesUtil.
            if (Data.Contains("Detector"))
            {
                var map = new Dictionary<object, LabelProvider>
                              {
                                  {Detector.Peak, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak}},
                                  {Detector.QuasiPeak, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorQuasiPeak}},
                                  {Detector.Emi_Average, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorEmiAverage}},
                                  {Detector.Rms_Average, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorRmsAverage}},
                                  {Detector.Average, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverage}},
                                  {Detector.NegativePeak, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeak}},
                              };

                var traceDetValue = new EnumParamValue(Data.SafeGet<ParameterArray>("Detector"), index,
                                                       typeof(Detector), map)
                                        {
                                            LabelFunc = SoftpanelResources.Methods.Detector,
                                            Modifier = DetectorEnumEntriesUtil.GetTraceDetectorModifier(index, Data)
                                        };
                AddValue(traceDetValue);
            }


        }


        /// <summary>
        /// Combines the Trace Update and Trace Display arrays into one value for this trace,
        /// labelled by ViewBlankTitle.
        /// </summary>
        private void AddTraceViewBlankParamValue(int traceNumber)
        {
            var paramUpdate = Data.SafeGet<BooleanParameterArray>("Trace Update");
            var paramDisplay = Data.SafeGet<BooleanParameterArray>("Trace Display");

            var traceModeValue =
                new TraceModeParamValue("TraceViewBlank",traceNumber, paramUpdate, paramDisplay)
                {
                    LabelFunc = SoftpanelResources.Methods.ViewBlankTitle
                };

            AddValue(traceModeValue);

        }

    }
}
