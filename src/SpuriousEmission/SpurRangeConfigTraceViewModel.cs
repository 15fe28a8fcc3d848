/*
 * Extends the all-range trace graph with a single highlighted bar spanning the frequency range
 * chosen by an external index. Because the base constructor skips Initialize for subclasses,
 * InitializeBarGraph runs it here and then caches the range start and stop arrays and builds the
 * bar. On each Refresh, the base traces are redrawn first, and then the bar is centred on the
 * selected range with a width equal to that range's span.
 */
using Agilent.SA.Measurements.SpuriousEmission;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.SpuriousEmission
{
    [View(typeof(SpurTraceView))]
    internal class SpurRangeConfigTraceViewModel : SpurAllRangeTraceViewModel
    {
        /// <summary>
        /// Always a one-element list; Refresh positions RegionBar[0].
        /// </summary>
        public List<BarGraphInfo> RegionBar { get; private set; }

        public SpurRangeConfigTraceViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, LocalIntValue selectedIndex)
            : base(viewData, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(SpurRangeConfigTraceViewModel))
                InitializeBarGraph();
            // The index is stored after InitializeBarGraph, and only Refresh reads it.
            _selectedIndex = selectedIndex;
        }

        private void InitializeBarGraph()
        {
            Initialize();
            _startFrequency = GetRangeStartFrequencyParameterArray(Data);
            _stopFrequency = GetRangeStopFrequencyParameterArray(Data);

            // The bar is shown selected, with no arrow, text or line; its position and width are
            // filled in by Refresh.
            RegionBar = new List<BarGraphInfo>(){ new BarGraphInfo()
            {
                Visible = true,
                PowerLevel = 200,
                ArrowVisible = false,
                TextVisible = false,
                LineVisible = false,
                IsSelected = true,
            } };
        }

        protected override void Refresh()
        {
            base.Refresh();

            // The selected index is used directly as a 0-based array index. A value of 1 with
            // start 150 kHz and stop 30 MHz gives a centre of 15.075 MHz and a width of 29.85 MHz.
            double startFreq = _startFrequency[_selectedIndex.Value].Value;
            double stopFreq = _stopFrequency[_selectedIndex.Value].Value;
            RegionBar[0].HorizontalPosition = (startFreq + stopFreq) / 2;
            RegionBar[0].ReferenceBandwidth = stopFreq - startFreq;

            this.NotifyOfPropertyChange(() => RegionBar);
        }

        /// <summary>
        /// Supplied by the creator through the constructor; this class only reads it.
        /// </summary>
        private readonly LocalIntValue _selectedIndex;
        private IFrequencyParameterArray _startFrequency;
        private IFrequencyParameterArray _stopFrequency;
    }
}
