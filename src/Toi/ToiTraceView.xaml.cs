/*
 * Defines the TOI trace view and its view model. The model draws one spectrum trace, four peak
 * annotations and two bars from the "Metrics" results. On each Refresh the results are read once
 * and passed to the trace, peak and bar updates. Peak and bar X positions are tone frequencies
 * minus the "Frequency Offset" parameter. Bars are rebuilt from tones 0 and 3 on every refresh.
 * Their width is a fixed fraction of the span, and they are visible only when the results report
 * zero span.
 */
using Xsa.Presentation.Graph;
using System.Windows;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Toi
{
    public partial class ToiTraceView : Keysight.XFramework.Controls.View
    {
        public ToiTraceView()
        {
            InitializeComponent();
        }
    }

    [View(typeof(ToiTraceView))]
    public class ToiTraceViewModel : SpectrumTraceResultViewModel
    {
        /// <summary>
        /// Bar width as a fraction of the span. For example, a 10 MHz span gives bars 750 kHz wide.
        /// </summary>
        private const double BAR_WIDTH_RATIO = 0.075;

        #region Constructors / Destructors

        public ToiTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            if (GetType() == typeof(ToiTraceViewModel))
            {
                Initialize(info);
            }
        }
        /// <summary>
        /// Replaced with a fresh pair of bars on every refresh, and change notification is raised
        /// each time.
        /// </summary>
        public List<BarGraphInfo> BarResults { get; set; }

        public PeakAnnotationInfo PeakAnnotationInfo { get; private set; }
        #endregion

        #region Methods

        #region Initialize / Uninitialize

        protected void Initialize(ValuesInfo info)
        {
            MarkerAdapter = null;
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            // The single trace at index 0 is the one UpdateTraces writes to.
            Traces.Add(new DisplayTrace(0));
            Traces[0].IsVisible = true;
            // Two hidden placeholder bars, so the bound list already has entries before the first
            // Refresh.
            BarResults = new List<BarGraphInfo>(2);
            for (int i = 0; i < 2; i++)
            {
                BarResults.Add(new BarGraphInfo { Visible = false });
            }
            // Four annotation slots, one for each tone index that SetPeaks fills.
            PeakAnnotationInfo = new PeakAnnotationInfo(4) { Visible = true };
        }

        protected override void Refresh()
        {
            base.Refresh();
            // One read of the results feeds all three updates, so the trace, peaks and bars come
            // from the same results object.
            ToiResults results = Data.SafeGet<ToiResults>("Metrics");
            UpdateTraces(results);
            UpdatePeakAnnotationInfo(results);
            UpdateBarGraph(results, BarResults);
        }

        private void UpdateTraces(ToiResults toiResults)
        {
            // The full X array length is passed for both count arguments, so the whole result
            // array is drawn.
            Traces[0].Update(toiResults.X, toiResults.Y,toiResults.X.Length,toiResults.X.Length,0);
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateBarGraph(ToiResults toiResults, IList<BarGraphInfo> bars)
        {
            var freqOffset =
                Data.SafeGet<IFrequencyParameter>("Frequency Offset").Value;
            var tones = toiResults.Tone;
            bool ZeroSpan = toiResults.ZeroSpan;
            // Only tones 0 and 3 get bars. These are the rows the metrics table labels as the
            // lower and upper third-order tones.
            double barXLow = tones[0].Frequency - freqOffset;
            double barYLow = tones[0].Amplitude;
            double barXHigh = tones[3].Frequency - freqOffset;
            double barYHigh = tones[3].Amplitude;
            double span = Data.SafeGet<IFrequencyParameter>("Span").Value;
            double barWidth = span * BAR_WIDTH_RATIO;
            // The caller passes BarResults itself, so this empties the bound list in place before
            // refilling it with exactly two bars.
            bars.Clear();

            AddBarResult(bars, barXLow, barYLow, barWidth,ZeroSpan);
            AddBarResult(bars, barXHigh, barYHigh, barWidth, ZeroSpan);
            BarResults = bars as List<BarGraphInfo>;
            NotifyOfPropertyChange(() => BarResults);
        }

        private void AddBarResult(IList<BarGraphInfo> bars, double x, double y, double barWidth,bool barState)
        {
            // The bar's visibility follows the zero-span flag. Readout, limit and power level all
            // take the tone amplitude. Text, arrow and line are hidden, so only the bar itself is
            // drawn.
            bars.Add(new BarGraphInfo
            {
                HorizontalPosition = x,
                ReferenceBandwidth = barWidth,
                UnitString = "dBm",
                ReadoutValue = y,
                ArrowMarginPercent = 0,
                LimitEnabled = false,
                LimitValue = y,
                Visible = barState,
                IsSelected = true,
                PowerLevel = y,
                TextVisible = false,
                ArrowVisible = false,
                LineVisible = false

            });
        }

        private void UpdatePeakAnnotationInfo(ToiResults toiResults)
        {
            var freqOffset =
                Data.SafeGet<IFrequencyParameter>("Frequency Offset").Value;
            var tones = toiResults.Tone;
            // Tones 0 to 3 fill peaks 0 to 3 in order, each shifted left by the frequency offset.
            SetPeaks(tones[0].Frequency - freqOffset, tones[0].Amplitude, tones[1].Frequency - freqOffset, tones[1].Amplitude, tones[2].Frequency - freqOffset, tones[2].Amplitude,
                tones[3].Frequency - freqOffset, tones[3].Amplitude);
        }

        private void SetPeaks(double p1x, double p1y, double p2x, double p2y, double p3x, double p3y, double p4x, double p4y)
        {
            // The annotation coordinates are float, so the doubles are narrowed to single
            // precision here.
            PeakAnnotationInfo.Peaks[0].X = (float)p1x;
            PeakAnnotationInfo.Peaks[0].Y = (float)p1y;
            PeakAnnotationInfo.Peaks[1].X = (float)p2x;
            PeakAnnotationInfo.Peaks[1].Y = (float)p2y;
            PeakAnnotationInfo.Peaks[2].X = (float)p3x;
            PeakAnnotationInfo.Peaks[2].Y = (float)p3y;
            PeakAnnotationInfo.Peaks[3].X = (float)p4x;
            PeakAnnotationInfo.Peaks[3].Y = (float)p4y;
        }
        #endregion
        #endregion
    }


}
