/*
 * Builds the view model tree for the Tx band spur measurement. The constructor runs Initialize
 * only for this exact type, so a derived class can call it itself later. Initialize creates the
 * view data from a ValuesInfo that hides multi-carrier settings and renames keys. It then adds the
 * result views, hardkey panels, measurement bar and block diagram, all of which read that
 * ViewData. Five per-segment trace views share one metrics view and are arranged into five
 * two-pane layouts and one layout holding four segments plus the metrics.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.TxSpur;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.TxBandSpur
{
    public class TxBandSpurViewModel : MeasurementViewModelBaseEx
    {
        public TxBandSpurViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // A derived type skips Initialize here and has to call it itself.
            if (GetType() == typeof(TxBandSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // base.Initialize runs first and ViewData is assigned next; every Add method below
            // reads ViewData or its groups, so that assignment must come before them.
            base.Initialize();
            IsFrequencyInputChanged(false);
            // 25 milliseconds: the TimeSpan arguments are days, hours, minutes, seconds,
            // milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            ViewData = new TxBandSpurViewData(Measurement, InitializeValuesInfo(), ServiceContext)
                .GetInitialized();

            AddResultViews();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();
        }

        /// <summary>
        /// Builds the ValuesInfo for the main view data. ExcludeKeys hides the multi-carrier BTS
        /// and carrier allocation settings. KeyMap renames keys, with Restart and Pause mapped to
        /// null. MiscItems holds flags, and the amplitude defaults are added before the Y-axis and
        /// attenuator entries.
        /// </summary>
        private ValuesInfo InitializeValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.ExcludeKeys.Add("MCBtsClass");
            valuesInfo.ExcludeKeys.Add("MCBtsClassAutoDet");
            valuesInfo.ExcludeKeys.Add("NumOfCarriers");
            valuesInfo.ExcludeKeys.Add("RefCarrier");
            valuesInfo.ExcludeKeys.Add("CarrierBandpassFilter");
            valuesInfo.ExcludeKeys.Add("CarrierBandpassFilterAuto");
            valuesInfo.ExcludeKeys.Add("CarrierFreqAllocation");
            valuesInfo.ExcludeKeys.Add("CarrierFreqAllocBreakPoint");
            valuesInfo.ExcludeKeys.Add("CarrierFreqAllocSeparation");
            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);
            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            valuesInfo.MiscItems.Add("UsingGateState", false);
            // PassFailVisible is stored as a delegate rather than a bool, and this one always
            // returns true.
            valuesInfo.MiscItems.Add("PassFailVisible", new Func<bool>(() =>
            {
                return true;
            }));
            valuesInfo.KeyMap.Add("IfGainState", "IfPathSelectable");

            // The default amplitude key map goes into the same KeyMap as the keys added after it,
            // and a duplicate key there would make Add throw.
            Presentation.Utils.AmplitudePanelUtils.AddDefaultKeyMap(valuesInfo, Measurement.DataDictionary, true);
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefLevel");
            valuesInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            var items = Presentation.Utils.AmplitudePanelUtils.ConstructYRefPositionEntries();
            valuesInfo.EnumTypeLists.Add("YRefPosition", items);
            valuesInfo.KeyMap.Add("YAutoScaling", "YAutoScale");
            // Only Hold and Run are offered for the mechanical attenuator step enum.
            var mechAttenList = new List<object>
            {
                MechAttenStep.Hold,
                MechAttenStep.Run
            };
            valuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenList);
            return valuesInfo;
        }

        #region result views
        /// <summary>
        /// ResultNumber values for the six result panes: Worst 1, Metrics 2, then Lowermost 3,
        /// LowerAdjacent 4, UpperAdjacent 5 and Uppermost 6.
        /// </summary>
        internal const int ResultNumWorst = 1;
        internal const int ResultNumMetrics = 2;
        internal const int ResultNumLowermost = 3;
        internal const int ResultNumLowerAdjacent = 4;
        internal const int ResultNumUpperAdjacent = 5;
        internal const int ResultNumUppermost = 6;

        private void AddResultViews()
        {
            // One ValuesInfo is shared by all five segment trace view models, so an entry added
            // here reaches each of them.
            var spurResultValuesInfo = new ValuesInfo();
            spurResultValuesInfo.KeyMap.Add("ReferenceLevel", "YRefLevel");
            spurResultValuesInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            spurResultValuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            spurResultValuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            spurResultValuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            spurResultValuesInfo.KeyMap.Add("InputZ", "Impedance");
            spurResultValuesInfo.MiscItems["TraceAnnotDefault"] = true;

            // Each segment view model gets its own locator child and label, a ResultNumber from
            // the constants above, and a ViewSelect and TraceIndex pair naming the trace it shows.
            // AddValues is called on it before it is added as a child.
            var worstSegmentViewModel = new TxBandSpurTraceViewModel(
                ViewData,
                spurResultValuesInfo, 
                this,
                ViewLocator.CreateChild("WorstSegment"),
                ServiceContext,
                SoftpanelResources.Methods.Worst)
            {
                ResultNumber = ResultNumWorst,
                ViewSelect = ViewSelect.Worst,
                TraceIndex = ResultTraceIndex.Worst
            };
            worstSegmentViewModel.AddValues();
            AddChild(worstSegmentViewModel);

            var lowermostSegmentViewModel = new TxBandSpurTraceViewModel(
                ViewData,
                spurResultValuesInfo, 
                this,
                ViewLocator.CreateChild("LowermostSegment"),
                ServiceContext,
                SoftpanelResources.Methods.Lowermost)
            {
                ResultNumber = ResultNumLowermost,
                ViewSelect = ViewSelect.Worst,
                TraceIndex = ResultTraceIndex.Lowermost
            };
            lowermostSegmentViewModel.AddValues();
            AddChild(lowermostSegmentViewModel);

            var lowerAdjacentViewModel = new TxBandSpurTraceViewModel(
                ViewData,
                spurResultValuesInfo,
                this,
                ViewLocator.CreateChild("LowerAdjacentSegment"),
                ServiceContext,
                SoftpanelResources.Methods.LowerAdjacent)
            {
                ResultNumber = ResultNumLowerAdjacent,
                ViewSelect = ViewSelect.Lower,
                TraceIndex = ResultTraceIndex.LowerAdjacent
            };
            lowerAdjacentViewModel.AddValues();
            AddChild(lowerAdjacentViewModel);

            var upperAdjacentViewModel = new TxBandSpurTraceViewModel(
                ViewData,
                spurResultValuesInfo,
                this,
                ViewLocator.CreateChild("UpperAdjacentSegment"),
                ServiceContext,
                SoftpanelResources.Methods.UpperAdjacent)
            {
                ResultNumber = ResultNumUpperAdjacent,
                ViewSelect = ViewSelect.Upper,
                TraceIndex = ResultTraceIndex.UpperAdjacent
            };
            upperAdjacentViewModel.AddValues();
            AddChild(upperAdjacentViewModel);

            var uppermostSegmentViewModel = new TxBandSpurTraceViewModel(
                ViewData,
                spurResultValuesInfo, 
                this,
                ViewLocator.CreateChild("UppermostSegment"),
                ServiceContext,
                SoftpanelResources.Methods.Uppermost)
            {
                ResultNumber = ResultNumUppermost,
                ViewSelect = ViewSelect.Uppermost,
                TraceIndex = ResultTraceIndex.Uppermost
            };
            uppermostSegmentViewModel.AddValues();
            AddChild(uppermostSegmentViewModel);

            // The metrics view model is created once and reused in every layout below, so all six
            // layouts hold the same instance.
            var metricsViewModel = new TxBandSpurMerticsViewModel(
                ViewData,
                this,
                ViewLocator.CreateChild("MetricsResult"),
                ServiceContext)
            {
                ResultNumber = ResultNumMetrics
            };
            AddChild(metricsViewModel);

            // Each two-pane layout pairs one segment trace with the shared metrics view; ViewData
            // is cast to IViewDataEx for the layout constructor, and all layouts use the same
            // SetSize ratio.
            var worstSegmentMetricsView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurWorstSegmentView"), ServiceContext);
            worstSegmentMetricsView.SetSize(0.6, 0.4);
            worstSegmentMetricsView.SetName("TxBandSpurWorstSegmentView");
            worstSegmentMetricsView.SetResults(new List<ResultViewModelEx>() { worstSegmentViewModel, metricsViewModel });
            AddResultView(worstSegmentMetricsView);

            var lowermostSegmentMetricsView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurLowermostSegmentView"), ServiceContext);
            lowermostSegmentMetricsView.SetSize(0.6, 0.4);
            lowermostSegmentMetricsView.SetName("TxBandSpurLowermostSegmentView");
            lowermostSegmentMetricsView.SetResults(new List<ResultViewModelEx>() { lowermostSegmentViewModel, metricsViewModel });
            AddResultView(lowermostSegmentMetricsView);

            var lowerAdjacentSegmentMetricsView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurLowerAdjacentSegmentView"), ServiceContext);
            lowerAdjacentSegmentMetricsView.SetSize(0.6, 0.4);
            lowerAdjacentSegmentMetricsView.SetName("TxBandSpurLowerAdjacentSegmentView");
            lowerAdjacentSegmentMetricsView.SetResults(new List<ResultViewModelEx>() { lowerAdjacentViewModel, metricsViewModel });
            AddResultView(lowerAdjacentSegmentMetricsView);

            var upperAdjacentSegmentMetricsView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurUpperAdjacentSegmentView"), ServiceContext);
            upperAdjacentSegmentMetricsView.SetSize(0.6, 0.4);
            upperAdjacentSegmentMetricsView.SetName("TxBandSpurUpperAdjacentSegmentView");
            upperAdjacentSegmentMetricsView.SetResults(new List<ResultViewModelEx>() { upperAdjacentViewModel, metricsViewModel });
            AddResultView(upperAdjacentSegmentMetricsView);

            var uppermostSegmentMetricsView = new DualHorizontalResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurUppermostSegmentView"), ServiceContext);
            uppermostSegmentMetricsView.SetSize(0.6, 0.4);
            uppermostSegmentMetricsView.SetName("TxBandSpurUppermostSegmentView");
            uppermostSegmentMetricsView.SetResults(new List<ResultViewModelEx>() { uppermostSegmentViewModel, metricsViewModel });
            AddResultView(uppermostSegmentMetricsView);

            // The full layout combines the lowermost, adjacent and uppermost segments with
            // metrics; the worst segment is not in it and appears only in its own two-pane layout.
            var fullSegmentView = new QuadVertHorzResultViewModel((IViewDataEx)ViewData, this, ViewLocator.CreateChild("TxBandSpurFullSegmentView"), ServiceContext);
            fullSegmentView.SetSize(0.6, 0.4);
            fullSegmentView.SetName("TxBandSpurFullSegmentView");
            fullSegmentView.SetResults(new List<ResultViewModelEx>() {
                lowermostSegmentViewModel,
                lowerAdjacentViewModel,
                upperAdjacentViewModel,
                uppermostSegmentViewModel,
                metricsViewModel
                });
            AddResultView(fullSegmentView); 
        }
        #endregion

        /// <summary>
        /// Most panels take a view data group built in Initialize. Trigger and Bandwidth use blank
        /// panels built from the measurement and a title only.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddChild(new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new TxBandSpurMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            AddChild(new TxBandSpurTraceDetectorHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace"), ServiceContext));
            AddDisplayHardkeyPanel();
            AddSweepHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trigger"), ServiceContext, SoftpanelResources.Methods.Trigger));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext, SoftpanelResources.Methods.BandWidth));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        #region markerPanel
        private void AddMarkerHardkeyPanel()
        {
            var factory = new CommonMarkerPanelFactory(this);

            // Markers can be placed on the result trace or the spectrum trace.
            var traces = new List<object>
            {
                MarkerTraces.Result,
                MarkerTraces.Spectrum,
            };
            MarkerPanelFactoryBase[] customPanels =
            {
                factory.CreateMarkerSettings(),
                factory.CreateMarkerPeakSearch(),
                factory.CreateMarkerProperties(traces),
            };
            // The marker panel is built from the three custom sub-panels. The peak search hardkey
            // receives that instance, so it has to be created afterwards.
            var markerhkpvm = factory.CreateMarkerHardkeyViewModel(customPanels);
            AddChild(markerhkpvm);

            AddChild(factory.CreatePeakSearchHardkey(markerhkpvm));
        }
        #endregion

        private void AddDisplayHardkeyPanel()
        {
            // The display panel gets its own ValuesInfo filled with the display defaults, separate
            // from the measurement's ValuesInfo.
            var valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo);

            AddChild(new DisplayHardkeyPanelViewModel(
                ViewData.Display, 
                valuesInfo,
                this, 
                ViewLocator.CreateChild("Display"),
                ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddMeasBar()
        {
            // The measurement bar's locator child uses the Invariant flag, unlike the other
            // children created here.
            AddChild(new GsmMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Invariant), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            // The block diagram selector receives the whole ViewData rather than a single group.
            AddChild(new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext));
        }
    }
}
