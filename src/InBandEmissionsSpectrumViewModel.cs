/*
 * Drives an in-band emissions spectrum display with two traces, the measured spectrum and a limit
 * line, plus a list of bar-graph entries built from per-band power, and it wires the marker
 * context-menu items. The constructor only sets the result name and marker adapter. Initialize
 * must run before any update, because it creates both traces, the bar list and the limit-test
 * value, and the update methods index Traces[0] and Traces[1] and read limitTestState. Each
 * UpdateResults rebuilds the bars first, then refreshes the traces, and each step raises its own
 * property-change notification.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    using Xsa.Presentation.Graph;
    using Agilent.SA.Utils;
    using Agilent.SA.Measurements.MarkerDepInfos;
    using System.Drawing;
    using Agilent.SA.GpsaEngine;

    [View(typeof(InBandEmissionsSpectrumView))]
    public abstract class InBandEmissionsSpectrumViewModel : SpectrumTraceResultViewModel
    {
        /// <summary>
        /// One entry per ten-bin band, rebuilt in place by UpdateBarResults on every result update.
        /// </summary>
        public List<BarGraphInfo> BarResults { get; set; }
        /// <summary>
        /// Captured once in Initialize and read for every bar to decide its colour; it stays null
        /// until Initialize runs.
        /// </summary>
        private IBooleanParameter limitTestState;

        public InBandEmissionsSpectrumViewModel(IViewDataEx viewData, ValuesInfo info, Keysight.XFramework.Presentation.IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = SuffixGenreric.RfSpectrum;
            MarkerAdapter = new InBandEmissionsMarkerAdapter(viewData);
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.RfSpectrum);
            Name.GetFunction = SoftpanelResources.Methods.RfSpectrum;
            // Index 0 is the spectrum and index 1 is the limit line; UpdateTraces and
            // OnTraceVisibleChanged both depend on these positions.
            for (int idx = 0; idx < 2; ++idx)
            {
                Traces.Add(new DisplayTrace(idx));
            }

            BarResults = new List<BarGraphInfo>();
            limitTestState = Data.SafeGet<IBooleanParameter>(ValuesInfo.KeyMap[SuffixSemiGeneric.LimitTest]);
            // Toggling the limit-test parameter runs OnTraceVisibleChanged, which shows or hides
            // the limit trace without waiting for new results.
            AddValue(new DependencyValue(Data, SuffixSemiGeneric.LimitTest, true, limitTestState) { ChangedAction = OnTraceVisibleChanged });

            InitializeMarkerAdapter();

            InitializeContextMenus();
        }

        protected virtual void InitializeMarkerAdapter()
        {
            // With no adapter there is nothing to set up; overrides add their own setup after this
            // check.
            if (MarkerAdapter == null)
                return;
        }
        
        /// <summary>
        /// Maps an integer code to a wing type: 3 gives Density, 2 gives Power and 1 gives Noise;
        /// any other value, including 0 or a negative, gives Off.
        /// </summary>
        protected MarkerWingType ConvertWingType(int func)
        {
            switch (func)
            {
                case 3: return MarkerWingType.Density;
                case 2: return MarkerWingType.Power;
                case 1: return MarkerWingType.Noise;
                default: return MarkerWingType.Off;
            }
        }

        private void OnTraceVisibleChanged()
        {
            // Re-reads the parameter instead of using limitTestState, so visibility follows the
            // current stored value.
            Traces[1].IsVisible = Data.SafeGet<IBooleanParameter>(ValuesInfo.KeyMap[SuffixSemiGeneric.LimitTest]).Value;

            NotifyOfPropertyChange(() => Traces);
        }

        private void InitializeContextMenus()
        {
            var markerTypeParameter = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // The modifier points the array value at the selected marker, so selecting marker 1
            // edits element 0; the mode menu items therefore act on whichever marker is currently
            // selected.
            var markerType = new EnumParamValue(markerTypeParameter, 0, typeof(MarkerType)) { Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter) };

            this.AddValue(markerType);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerType.Normal), markerType, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerType.Delta), markerType, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName((Enum)MarkerType.Span), markerType, MarkerType.Span);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
            // Called after all registrations so that the built menu includes every item above.
            ContextMenuViewModel.CreateItems();
        }

        protected override void UpdateResults()
        {
            UpdateBarResults(BarResults);

            UpdateTraces();
        }

        protected void UpdateTraces()
        {
            var spectrum = Data.SafeGet<SAListParameter<float>>(ValuesInfo.KeyMap["SpectrumTrace"]);
            var limit = Data.SafeGet<SAListParameter<float>>(ValuesInfo.KeyMap[SuffixSemiGeneric.BandPowerLimit]);
            var deltaFreq = Data.SafeGet<IDoubleParameter>(this.ValuesInfo.KeyMap[SuffixSemiGeneric.DeltaFreq]);
            var startFreq = Data.SafeGet<IDoubleParameter>(this.ValuesInfo.KeyMap[SuffixGenreric.StartFrequency]);
            var limitTest = Data.SafeGet<IBooleanParameter>(this.ValuesInfo.KeyMap[SuffixSemiGeneric.LimitTest]);

            var freqDelta = deltaFreq.Value;
            var freqStart = startFreq.Value;

            Traces[0].IsVisible = true;
            // Points sit at bin centres, half a bin above the start: with start 2.4e9 and delta
            // 1e6 the first point is at 2.4005e9, and the spacing is 1e6, with one point per
            // spectrum value.
            Traces[0].Update(spectrum.Value, freqStart + freqDelta * 0.5, freqDelta, spectrum.Value.Length);

            // When the limit test is off, the limit trace keeps its previous data; its visibility
            // is handled separately by OnTraceVisibleChanged.
            if (limitTest.Value)
            {
                // Each limit value covers a ten-bin band, so the points are centred five bins in
                // and step ten bins: with delta 1e6, the first is at start + 5e6 and the step is
                // 1e7.
                Traces[1].Update(limit.Value, freqStart + freqDelta * 5, freqDelta * 10, limit.Value.Length);
            }

            NotifyOfPropertyChange(() => Traces);
        }

        protected void UpdateBarResults(IList<BarGraphInfo> bars)
        {
            var power = Data.SafeGet<SAListParameter<double>>(ValuesInfo.KeyMap[SuffixSemiGeneric.BandPower]);
            var fftPoints = Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap[SuffixSemiGeneric.FftPoints]);
            var deltaFreq = Data.SafeGet<IDoubleParameter>(this.ValuesInfo.KeyMap[SuffixSemiGeneric.DeltaFreq]);
            var startFreq = Data.SafeGet<IDoubleParameter>(this.ValuesInfo.KeyMap[SuffixGenreric.StartFrequency]);
            var limitParam = Data.SafeGet<SAListParameter<float>>(ValuesInfo.KeyMap[SuffixSemiGeneric.BandPowerLimit]);

            // Integer division gives the band count, so 1024 FFT points yield 102 bands, and the 4
            // leftover bins get no bar.
            var FftPoint = fftPoints.Value / 10;

            // Bars are rebuilt only when there is a power value for every band; otherwise the
            // previous bars stay and are published again unchanged.
            if (power != null && FftPoint <= power.Value.Length)
            {
                bars.Clear();

                // Each band spans ten bins and its bar is centred half a band above the start:
                // with delta 1e5 a band is 1e6 wide, the first centre is at start + 5e5, and each
                // bar is drawn 8e5 wide, which leaves a gap between bars.
                var SampleBandwidth = deltaFreq.Value * 10.0;
                var startPos = startFreq.Value + SampleBandwidth / 2.0;

                // bar graph points
                for (int i = 0; i < FftPoint; i++)
                {
                    var bar = new BarGraphInfo
                    {
                        HorizontalPosition = startPos + i * SampleBandwidth,
                        ReferenceBandwidth = SampleBandwidth * 0.8,
                        ArrowVisible = false,
                        LineVisible = false,
                        LimitValue = limitParam.Value[i],

                        Visible = true,
                        TextVisible = false,
                        PowerLevel = power.Value[i],
                    };

                    // With the limit test on, only bars whose power exceeds the limit get a colour
                    // set, half-transparent red at alpha 128; the rest keep the BarGraphInfo
                    // default. With the test off, every bar gets the default bar colour.
                    if (limitTestState.Value)
                    {
                        if (bar.PowerLevel > bar.LimitValue)
                        {
                            bar.BarColor = Color.FromArgb(128, Color.Red);
                        }
                    }
                    else
                    {
                        bar.BarColor = PowerDensityBar.DEFAULT_BAR_COLOR;
                    }

                    bars.Add(bar);
                }
            }

            // UpdateResults passes BarResults itself, so this normally reassigns the same list
            // before notifying the view.
            BarResults = bars as List<BarGraphInfo>;

            NotifyOfPropertyChange(() => BarResults);
        }

        private string GetRfSpectrumWindowTitle()
        {
            return GetWindowTitle(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RfSpectrum);
        }
    }
}
