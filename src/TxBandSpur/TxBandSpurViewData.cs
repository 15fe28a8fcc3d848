/*
 * Assembles the view data behind the Tx band spur measurement's panels. Initialize runs the base
 * setup and then fills the frequency, display, sweep, input/output, setup, amplitude, trace and
 * measurement bar groups, each from the same measurement, ValuesInfo and ServiceContext. Several
 * groups merge GSM-specific view data into a generic one so one panel carries both sets of values.
 * The trace group adds its own averaging choices, a Restart action whose label follows the
 * averaging type, and a detector panel limited to two detectors.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Measurements.TxSpur;
using Keysight.XFramework;

namespace Xsa.Presentation.TxBandSpur
{
    internal class TxBandSpurViewData : MeasurementViewDataEx
    {
        public TxBandSpurViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void Initialize()
        {
            // base.Initialize runs before any group is added; each Add call then sets one group
            // property.
            base.Initialize();
            AddFrequencyViewData();
            AddDisplayViewData();
            AddSweepViewData();
            AddInputOutputViewData(true);
            AddMeasSetupViewData();
            AddAmplitudeViewData();
            AddTraceViewData();
            AddMeasBarViewData();
        }

        private void AddFrequencyViewData()
        {
            var viewdata = new GsmFrequencyViewData(Measurement, ValuesInfo, ServiceContext);
            // The GSM radio setup values are merged into the frequency view data so the Frequency
            // group exposes both sets.
            viewdata.Merge(new GsmMeasSetupRadioViewData(Measurement, ValuesInfo, ServiceContext, true));
            Frequency = viewdata;
        }

        private void AddDisplayViewData()
        {
            Display = new DisplayViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddMeasSetupViewData()
        {
            var viewdata = new TxBandSpurMeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
            MeasSetup = viewdata;
        }

        protected void AddMeasBarViewData()
        {
            MeasBar = new MeasBarViewData(Measurement, ValuesInfo, ServiceContext);
            // MeasBar is cast back to ViewData so the GSM measurement bar values can be merged
            // into it; the GSM part is built with that view data's own ValuesInfo.
            var viewData = MeasBar as ViewData;

            var gsmMeasBarViewData = new GsmMeasBarViewData(Measurement, viewData.ValuesInfo, ServiceContext);
            viewData.Merge(gsmMeasBarViewData);
        }

        protected override void AddSweepViewData()
        {
            Sweep = new SweepViewData(Measurement, ValuesInfo, ServiceContext);
        }

        protected void AddAmplitudeViewData()
        {
            Amplitude = new AmplitudeViewData(Measurement, ValuesInfo, ServiceContext);
        }

        private void AddTraceViewData()
        {
            var traceVd = new ViewData(Measurement, ValuesInfo, ServiceContext);
            // Only these three averaging types are offered for SetupTraceAvgType, in this order.
            var traceAvgTypeList = new List<object>
            {
                TraceAvgType.ContinuousAvg,
                TraceAvgType.Off,
                TraceAvgType.MaxHold
            };
            traceVd.AddValue(new EnumParamValue(Data, "SetupTraceAvgType", traceAvgTypeList, null)
            {
                LabelFunc = SoftpanelResources.Methods.TraceType
            });

            var avgType = Data.SafeGet<IEnumParameter>("SetupAverageType");
            traceVd.AddValue(new ActionValue("Restart", null)
            {
                Action = () =>
                {
                    var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                    // Restart goes through the undo/redo manager only when one is registered and
                    // disk access is licensed; otherwise the measurement restarts directly and no
                    // undo entry is recorded.
                    if (undoRedoManager != null)
                    {
                        if (LicenseUtil.IsDiskAccessAllowed)
                        {
                            undoRedoManager.TransactChange(
                                new SaveRecallUndoRedoItem("Restart", () => "Restart", Presentation.Utils.SweepPanelUtils.RestartMeasurement),
                                Presentation.Utils.SweepPanelUtils.RestartMeasurement);
                        }
                        else
                        {
                            Presentation.Utils.SweepPanelUtils.RestartMeasurement();
                        }
                    }
                    else
                    {
                        Presentation.Utils.SweepPanelUtils.RestartMeasurement();
                    }
                },
                Modifier = new ValueModifier<ActionValue>(av =>
                {
                    // The Restart label follows SetupAverageType: MaxHold shows the max-hold
                    // restart text, and any other value shows the averaging text. avgType is
                    // handed to the modifier along with the lambda.
                    av.LabelFunc = (AverageType)avgType.Value == AverageType.MaxHold ? SoftpanelResources.Methods.RestartMaxHold : SoftpanelResources.Methods.RestartAveraging;
                }, avgType)
            });

            // Detector panel
            ValuesInfo.KeyMap.Add("Detector", "Detector");
            // KeyMap and EnumTypeDictionary Add calls throw on a duplicate key, so this setup must
            // run only once per ValuesInfo.
            ValuesInfo.KeyMap.Add("Detector Auto", "Detector Auto");
            // Limits the detector choices to RMS and positive peak, each with its own label. The
            // dictionary is stored before the factory is built because the factory receives this
            // same ValuesInfo.
            var detectorDictionary = new Dictionary<object, LabelProvider>
            {
                {Detector.RMS, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverageRms}},
                {Detector.Positive, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak}},
            };
            ValuesInfo.EnumTypeDictionary.Add("Detector", detectorDictionary);
            var factory = new DetectorPanelViewDataFactory(Measurement, ValuesInfo, ServiceContext, 1, null);
            // The factory is asked for one detector panel, so only ViewDataList[0] is merged into
            // the trace group.
            traceVd.Merge(factory.ViewDataList[0]);

            Trace = traceVd;
        }
    }
}
