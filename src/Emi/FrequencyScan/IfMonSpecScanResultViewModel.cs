/*
 * Shows the frequency scan result window for the IF monitor spectrum measurement. Initialize binds
 * the shared X list, the per-trace result arrays and the trace display flags from Data. It also
 * creates a local span value that recomputes stop minus start whenever either frequency parameter
 * changes. Each Refresh copies the latest data into Traces and raises a change notice, and the
 * start and stop annotations are computed from the frequency parameters together with that span.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.FrequencyScan;
using IFMonitorSpectrum = Agilent.SA.Measurements.IFMonitorSpectrum;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(IfMonSpecScanResultView))]
    public class IfMonSpecScanResultViewModel : ScanResultViewModelBase
    {
        private string _title = SoftpanelResources.Scan;
        private SAListParameterArray<float> _resultTraceArray;
        private SAListParameter<double> _traceXListParameter;
        private IBooleanParameterArray _traceDisplay;
        private LocalDoubleValueEx _spanFsc;
        public IfMonSpecScanResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Only the exact type initializes here, so a derived class must call Initialize itself
            // once its own construction is done.
            if (GetType() == typeof(IfMonSpecScanResultViewModel))
                Initialize(info);
        }

        public void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            this.ResultName = "FreqScan";
            this.ResultNumber = 4;

            WindowTitle.LabelFunc = () => { return this.GetWindowTitle(_title); };
            Name.GetFunction = () => { return _title; };
            _traceXListParameter = Data.SafeGet<SAListParameter<double>>(IFMonitorSpectrum.NameStrings.FSTraceX);
            _resultTraceArray = Data.SafeGet<SAListParameterArray<float>>(IFMonitorSpectrum.NameStrings.FSSpectrumTraceArray);
            _traceDisplay = Data.SafeGet<IBooleanParameterArray>(IFMonitorSpectrum.NameStrings.TraceDisplayFS);
            // Span is kept locally: with start 30 MHz and stop 1 GHz it holds 970 MHz, and the
            // modifier reruns the subtraction whenever either parameter changes.
            _spanFsc = new LocalDoubleValueEx("spanFsc")
            {
                Value = _stopFreqParameter.Value - _startFreqParameter.Value,
                Modifier = new ValueModifier<LocalValueEx<double>>((pv) =>
                {
                    pv.Value = _stopFreqParameter.Value - _startFreqParameter.Value;
                }, _startFreqParameter, _stopFreqParameter)
            };
            AddValue(_spanFsc);
        }

        protected override bool GetSweepIndicatorVisible()
        {
            return false;
        }

        protected override void Refresh()
        {
            base.Refresh();
            // Traces are updated before the notice is raised, so listeners see the new data.
            UpdateTraces();
            NotifyOfPropertyChange(() => Traces);
        }

        void UpdateTraces()
        {
            // Indexes the result arrays, display flags and Traces up to TRACE_NUM, so each must
            // hold at least that many entries.
            for (int i = 0; i < FreqScanMeasurement.TRACE_NUM; i++)
            {
                // If the shared X axis or a result trace is still empty, that trace is skipped.
                // The skipped trace keeps its previous data, and the other traces in this
                // pass are still updated.
                if (_traceXListParameter.Value.Length == 0 || _resultTraceArray[i].Value.Length == 0)
                    continue;

                Traces[i].IsVisible = _traceDisplay[i].Value;
                // The X list length is passed as both counts, so each result trace is taken to
                // have as many points as the shared X list.
                Traces[i].Update(_traceXListParameter.Value, _resultTraceArray[i].Value, _traceXListParameter.Value.Length, _traceXListParameter.Value.Length);
            }
        }

        protected override void UpdateXRangeOverride(double xStart, double xStop)
        {
        }

        protected override void AddStartStopFreqAnnot()
        {
            // Passing _spanFsc as a dependency makes both annotations recompute when the span
            // changes.
            SetLeftFrequencyAnnotation(new ComputedValue<string>(Data, LeftFrequencyAnnotationName, true, _spanFsc)
            {
                LabelFunc = SoftpanelResources.Methods.Start,
                GetFunction = () => GetLeftFrequencyAnnotation(_startFreqParameter.Value, _spanFsc.Value)
            });
            SetRightFrequencyAnnotation(new ComputedValue<string>(Data, RightFrequencyAnnotationName, true, _spanFsc)
            {
                LabelFunc = SoftpanelResources.Methods.Stop,
                GetFunction = () => GetRightFrequencyAnnotation(_stopFreqParameter.Value, _spanFsc.Value)
            });
        }

        protected override int GetNumberOfYAxisDivisions()
        {
            return 5;
        }

        /// <summary>
        /// Trace update and visibility changes are not acted on here; visibility is reapplied from
        /// the display flags on each refresh in UpdateTraces.
        /// </summary>
        protected override void OnTraceUpdateChanged()
        {
            // noop
        }

        protected override void OnTraceVisibleChanged()
        {
            // noop
        }
    }
}
