/*
 * Builds the view model for the WLAN EVM measurement screen: result views, hardkey panels, a
 * measurement bar and a block diagram, all added as children over one shared ViewData. The
 * constructor takes the measurement's marker data handler, and Initialize then creates ViewData,
 * runs the base initialization, builds the children and finally recalls the user's saved view
 * state. Two result views, the polar trace and EVM vs Carrier, are stored in fields because they
 * appear in more than one container, so the methods that build them must run first. Each marker X
 * value gets a modifier that moves it to the parameter array for the selected trace and sets its
 * label, units and read-only state. Overrides supply the names of results to disable and
 * WLAN-specific save and recall view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Agilent.SA.Application.ResourceCatalog;
using System.Windows.Threading;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Hooks;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.WlanEvm
{
    /// <summary>
    /// Initialize is private and runs from the constructor only for this exact type, so a derived
    /// type gets none of these views or panels unless it builds them itself.
    /// </summary>
    public class WlanEvmViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Built in AddIqPolarView and placed in two containers, the IQ Measured Polar Graph pair
        /// and the OFDM EVM quad; it is null until AddIqPolarView runs.
        /// </summary>
        private WlanEvmPolarTraceViewModel _polarTraceView;
        /// <summary>
        /// Built in AddOfdmEvmView and used again as the third result in the IQ Impairments
        /// container, so AddOfdmEvmView must run before AddIqImpairmentsView.
        /// </summary>
        private EvmVsCarrierViewModel _evmVsCarrierView;
        private WlanEVMMarkerDataHandler _markerDataHandler;

        public WlanEvmViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The measurement's marker data handler, handed to the polar trace, the marker adapters and
            // the graph settings that Initialize builds.
            _markerDataHandler = (WlanEVMMarkerDataHandler)measurement.GetInterface<ICommonMarkerDataHandler>();
            // Initialize runs only when this exact type is constructed.
            if (GetType() == typeof(WlanEvmViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            // A new, empty ValuesInfo goes to the view data. ViewData is then read by every Add*
            // method below, so it has to be assigned before any of them runs.
            var valuesInfo = new ValuesInfo();
            ViewData = new WlanEvmViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            // Runs after ViewData is set and before any child is added.
            base.Initialize();

            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
            // interval is 25 ms.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // Result views are built first, then the hardkey panels, the measurement bar and the
            // block diagram.
            AddViewModel();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();

            // Runs last, once every result view and panel already exists as a child.
            RecallUserViewState();
        }

        private void AddViewModel()
        {
            // Keep this call first. It sets _polarTraceView, which AddOfdmEvmView puts in its
            // quad. AddOfdmEvmView in turn sets _evmVsCarrierView for AddIqImpairmentsView. Moving
            // either call later would put a null entry into a container's result list.
            AddIqPolarView();
            AddOfdmEvmView();
            AddIqErrorView();
            AddNumericResultsView();
            AddIqImpairmentsView();
            AddPreambleFreqErrorView();
            AddDemodBitsView();
            AddBurstAndSigInfoView();
            AddUserInformationSummaryView();
            AddUnusedToneErrorView();
        }

        private void AddIqPolarView()
        {
            // Result numbers in this class run from 1 to 21 and each is used once, so a new result
            // needs a number not yet taken.
            var optPolarView =
                new OptionalPolarMetricsResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("IQ Polar Metrics"),
                    ServiceContext, SoftpanelResources.IqPolarMetrics)
                { ResultNumber = 1 };
            AddChild(optPolarView);

            // Unlike most graph views, this one takes the marker handler directly in its
            // constructor rather than through a graph info object.
            _polarTraceView = new WlanEvmPolarTraceViewModel(ViewData, this, ViewLocator.CreateChild("Polar"),
                ServiceContext, _markerDataHandler)
            { ResultNumber = 2 };
            AddChild(_polarTraceView);

            // SetSize gets 0.35 and 0.65, which sum to 1, in the same order as the two results
            // listed.
            var container = new DualVerticalResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("IQ Measured Polar Graph"), ServiceContext)
                .SetName("IQ Measured Polar Graph").SetSize(0.35, 0.65)
                .SetResults(new List<ResultViewModelEx>
                    {optPolarView, _polarTraceView});

            AddResultView(container);
        }

        private void AddOfdmEvmView()
        {
            //EVM vs Symbol
            var graphViewInfo = EvmResultUtil.ConfigEvmVsSymbolGraphInfo(ViewData, _markerDataHandler);
            // The graph info from EvmResultUtil carries the marker handler, so the view itself is
            // not given it.
            var evmVsSymbolView = new EvmVsSymbolViewModel(graphViewInfo, ViewData, this,
                ViewLocator.CreateChild("EvmVsSymbol"),
                ServiceContext) { ResultNumber = 7 };
            AddChild(evmVsSymbolView);

            //EVM vs Carrier
            var graphViewInfo2 = EvmResultUtil.ConfigEvmVsCarrierGraphInfo(ViewData, _markerDataHandler);
            _evmVsCarrierView = new EvmVsCarrierViewModel(graphViewInfo2, ViewData, this,
                ViewLocator.CreateChild("EvmVsCarrier"),
                ServiceContext) { ResultNumber = 8 };
            AddChild(_evmVsCarrierView);

            var optMetricsView =
                new OfdmMetricsResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("OfdmEvmMetrics"), ServiceContext,
                    MetricsResultViewModel.ResultType.Simple)
                { ResultNumber = 9 };
            AddChild(optMetricsView);

            // The polar trace in this quad is the same instance as in the IQ Measured Polar Graph
            // container, so both containers show one view model.
            var container = new QuadResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("OFDM EVM"), ServiceContext)
                .SetName("OFDM EVM")
                .SetResults(new List<ResultViewModelEx>
                {
                evmVsSymbolView, _evmVsCarrierView, _polarTraceView, optMetricsView
                });

            AddResultView(container);
        }

        private void AddUnusedToneErrorView()
        {
            // Like the symbol, carrier, magnitude and phase graphs, the unused tone graph takes
            // its graph info from EvmResultUtil. The chip graph and the IQ impairment graphs build
            // theirs inline.
            var graphViewInfo = EvmResultUtil.ConfigUnusedToneErrorGraphInfo(ViewData, _markerDataHandler);
            var alloctedToneErrorView = new UnusedToneErrorViewModel(graphViewInfo, ViewData, this, ViewLocator.CreateChild("UnusedToneErrorTrace"),
                ServiceContext) { ResultNumber = 20 };
            AddChild(alloctedToneErrorView);

            var unusedToneError = new UnusedToneErrorMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("UnusedToneErrorMetrics"), ServiceContext)
                { ResultNumber = 21 };
            AddChild(unusedToneError);

            // The two results get equal values, 0.5 and 0.5.
            var container = new DualHorizontalResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("Unused Tone Error"), ServiceContext).SetSize(0.5, 0.5)
                .SetName("Unused Tone Error")
                .SetResults(new List<ResultViewModelEx>
                {
                    alloctedToneErrorView,unusedToneError
                });

            AddResultView(container);
        }

        private void AddIqErrorView()
        {
            //EVM Mag
            var graphViewInfo = EvmResultUtil.ConfigMagErrorGraphInfo(ViewData, _markerDataHandler);
            // The magnitude and phase error views take their graph info from EvmResultUtil, with
            // the same marker handler as the other graphs.
            var magErrorView = new EvmMagnitudeErrorViewModel(graphViewInfo, ViewData, this,
                ViewLocator.CreateChild("MagError"),
                ServiceContext)
            { ResultNumber = 3 };
            AddChild(magErrorView);

            //EVM Phase
            var graphViewInfo2 = EvmResultUtil.ConfigPhaseErrorGraphInfo(ViewData, _markerDataHandler);
            EvmPhaseErrorViewModel phaseErrorView = new EvmPhaseErrorViewModel(graphViewInfo2, ViewData, this,
                ViewLocator.CreateChild("PhaseError"),
                ServiceContext)
            { ResultNumber = 4 };
            AddChild(phaseErrorView);

            //EVM vs Chip
            var graphViewInfo3 = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "EvmVsChips",
                GraphTitle = new Func<string>(SoftpanelResources.Methods.EvmVsChip),
                TraceName = NameStrings.EvmChipV,
                WindowNameSuffix = "",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:F2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerChipTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(ViewData, _markerDataHandler),
                MarkerTraceNumber = 2,
                YRef = NameStrings.YScaleRef + NameStrings.EvmInSymbol,
                YScalePerDiv = NameStrings.YScaleDiv + NameStrings.EvmInSymbol,
                YRefPos = NameStrings.YScaleRefPos + NameStrings.EvmInSymbol,
                XRef = NameStrings.XScaleRef + NameStrings.EvmInSymbol,
                XScalePerDiv = NameStrings.XScaleDiv + NameStrings.EvmInSymbol,
                XRefPos = NameStrings.XScaleRefPos + NameStrings.EvmInSymbol
            };
            // The inline graph info above builds all six scale keys by appending
            // NameStrings.EvmInSymbol to the Y and X ref, per-division and ref-position prefixes.
            // Its marker adapter wraps the shared handler, with MarkerTraceNumber 2.
            var evmVsChipView = new EvmVsChipsViewModel(graphViewInfo3, ViewData, this,
                ViewLocator.CreateChild("EvmVsChips"),
                ServiceContext)
            { ResultNumber = 5 };
            AddChild(evmVsChipView);

            // The DSSS metrics use the Simple result type, the same as the OFDM metrics in
            // AddOfdmEvmView.
            var optMetricsView =
                new DsssMetricsResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("DsssEvmMetrics"), ServiceContext,
                    MetricsResultViewModel.ResultType.Simple)
                { ResultNumber = 6 };
            AddChild(optMetricsView);

            // Magnitude error, phase error, EVM vs chip and the DSSS metrics, in that order.
            var container = new QuadResultViewModel(ViewData, this,
                 ViewLocator.CreateChild("IQ Error"), ServiceContext)
                .SetName("IQ Error")
                .SetResults(new List<ResultViewModelEx>
                {
                    magErrorView,phaseErrorView,evmVsChipView,optMetricsView
                });

            AddResultView(container);
        }

        private void AddNumericResultsView()
        {
            // This is the only metrics view here that asks for the Detailed result type; the DSSS
            // and OFDM metrics ask for Simple.
            var optMetricsView =
                new OptionalMetricsResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("NumericResult"), ServiceContext,
                    MetricsResultViewModel.ResultType.Detailed, SoftpanelResources.NumericResults) { ResultNumber = 11 };
            AddChild(optMetricsView);

            // A container holding a single result, like Preamble Frequency Error and Demod Bits
            // below.
            var container = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("Numeric Results"), ServiceContext)
                .SetName("Numeric Results")
                .SetResults(new List<ResultViewModelEx>
                {
                    optMetricsView
                });

            AddResultView(container);
        }

        private void AddIqImpairmentsView()
        {
            //IqGainImbalance
            var graphViewInfo =
                new DemodErrorTraceViewModel.GraphViewInfo
                {
                    ResultName = "IqGainImbalance",
                    GraphTitle = new Func<string>(SoftpanelResources.Methods.IQGainImbalance),
                    TraceName = NameStrings.OFDMIqGainImbV,
                    WindowNameSuffix = "",
                    YScaleUnits = new Units("dB"),
                    YScaleConverter = new SingleUnitConverter("dB", "{0:F2}"),
                    XScaleUnit = SoftpanelResources.CarrierUnits,
                    MarkerXLabelFunc = SoftpanelResources.Methods.MarkerCarrierTime,
                    MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerCarrierDeltaTime,
                    MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(ViewData, _markerDataHandler),
                    MarkerTraceNumber = 8,
                    YRef = NameStrings.YScaleRefGainImbalance,
                    YScalePerDiv = NameStrings.YScaleDivGainImbalance,
                    YRefPos = NameStrings.YScaleRefPosGainImbalance,
                    XRef = NameStrings.XScaleRefGainImbalance,
                    XScalePerDiv = NameStrings.XScaleDivGainImbalance,
                    XRefPos = NameStrings.XScaleRefPosGainImbalance
                };
            // Both IQ impairment graphs plot per carrier, with CarrierUnits and carrier marker
            // labels. They use their own GainImbalance and QuadSkew scale keys rather than a
            // shared suffix. Gain imbalance reads in dB and quadrature skew in degrees, both to
            // two decimals, with marker trace numbers 8 and 9.
            var gainImbView = new IqImpairmentsVsCarrierViewModel(graphViewInfo, ViewData, this,
                ViewLocator.CreateChild("IqGainImbalance"),
                ServiceContext) { ResultNumber = 15 };
            AddChild(gainImbView);

            //IqQuadratureSkew
            var graphViewInfo2 =
                new DemodErrorTraceViewModel.GraphViewInfo
                {
                    ResultName = "IqQuadratureSkew",
                    GraphTitle = new Func<string>(SoftpanelResources.Methods.IqQuadratureSkew),
                    TraceName = NameStrings.OFDMIqQuarErrorV,
                    WindowNameSuffix = "",
                    YScaleUnits = new Units("°"),
                    YScaleConverter = new SingleUnitConverter("°", "{0:F2}"),
                    XScaleUnit = SoftpanelResources.CarrierUnits,
                    MarkerXLabelFunc = SoftpanelResources.Methods.MarkerCarrierTime,
                    MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerCarrierDeltaTime,
                    MeasurementMarkerAdapter = new WlanEvmMarkerAdapter(ViewData, _markerDataHandler),
                    MarkerTraceNumber = 9,
                    YRef = NameStrings.YScaleRefQuadSkew,
                    YScalePerDiv = NameStrings.YScaleDivQuadSkew,
                    YRefPos = NameStrings.YScaleRefPosQuadSkew,
                    XRef = NameStrings.XScaleRefQuadSkew,
                    XScalePerDiv = NameStrings.XScaleDivQuadSkew,
                    XRefPos = NameStrings.XScaleRefPosQuadSkew
                };
            // Built like the gain imbalance view, from the second inline graph info.
            var quadSkewView = new IqQuadratureSkewVsCarrierViewModel(graphViewInfo2, ViewData, this,
                ViewLocator.CreateChild("IqQuadratureSkew"),
                ServiceContext)
                { ResultNumber = 16 };
            AddChild(quadSkewView);

            // The third result is the EVM vs Carrier view from AddOfdmEvmView, not a new instance.
            // SetSize passes equal values for the three results.
            var container = new TriHorizontalResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("IQ Impairments"), ServiceContext).SetName("IQ Impairments")
                .SetResults(new List<ResultViewModelEx>
                {
                    gainImbView,quadSkewView,_evmVsCarrierView
                })
                .SetSize(1, 1, 1);

            AddResultView(container);
        }

        private void AddPreambleFreqErrorView()
        {
            // Like the polar trace, this view takes the marker handler directly in its
            // constructor.
            var preambleFreqErrorView = new WlanPreambleFreqErrorViewModel(ViewData, this,
                ViewLocator.CreateChild("PreambleFreqError"), ServiceContext, _markerDataHandler)
                { ResultNumber = 14 };
            AddChild(preambleFreqErrorView);

            var container = new SingleResultMetricsViewModel(ViewData, this,
                    ViewLocator.CreateChild("Preamble Frequency Error"), ServiceContext)
                .SetName("Preamble Frequency Error")
                .SetResults(new List<ResultViewModelEx>
                {
                    preambleFreqErrorView
                });

            AddResultView(container);
        }

        private void AddDemodBitsView()
        {
            // Demod bits takes no graph info or marker handler, only the shared ViewData.
            var demodView = new DemodBitsViewModel(ViewData, this,
                ViewLocator.CreateChild("DemodBits"),
                ServiceContext) { ResultNumber = 10 };
            AddChild(demodView);

            var container = new SingleResultMetricsViewModel(ViewData, this,
                    ViewLocator.CreateChild("Demod Bits"), ServiceContext)
                .SetName("Demod Bits")
                .SetResults(new List<ResultViewModelEx>
                {
                    demodView
                });

            AddResultView(container);
        }

        private void AddBurstAndSigInfoView()
        {
            // Burst info and SIG info are separate children that share one container.
            var burstInfo = new BurstInfoViewModel(ViewData, this,
                ViewLocator.CreateChild("BurstInfo"), ServiceContext)
                { ResultNumber = 12 };
            AddChild(burstInfo);

            var sigInfo = new SigInfoViewModel(ViewData, this,
                ViewLocator.CreateChild("SigInfo"), ServiceContext)
                { ResultNumber = 13 };
            AddChild(sigInfo);

            // Two results split with equal values, 0.5 and 0.5.
            var container = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Burst Info & HT-SIG Info"), ServiceContext)
                .SetSize(0.5, 0.5)
                .SetName("Burst Info & HT-SIG Info")
                .SetResults(new List<ResultViewModelEx>
                {
                    burstInfo,sigInfo
                });

            AddResultView(container);
        }

        private void AddUserInformationSummaryView()
        {
            // The three user information results share one container, which gets no SetSize call,
            // unlike the IQ Impairments one.
            var userInfoSummary = new UserInfoSummaryMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("UserInformationSummary"), ServiceContext)
                { ResultNumber = 17 };
            AddChild(userInfoSummary);

            var userSpecificSignalB = new SignalBUserInfoMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("SignalBUserSpecific"), ServiceContext)
                { ResultNumber = 18 };
            AddChild(userSpecificSignalB);

            var signalBCommon = new SignalBCommonMetricsResultViewModel(ViewData, this,
                ViewLocator.CreateChild("SignalBCommon"), ServiceContext)
                { ResultNumber = 19 };
            AddChild(signalBCommon);

            // The order in this list sets the order of the results in the container.
            var container = new TriHorizontalResultViewModel(ViewData, this,
                    ViewLocator.CreateChild("User Information Summary"), ServiceContext)
                .SetName("User Information Summary")
                .SetResults(new List<ResultViewModelEx>
                {
                    userInfoSummary, userSpecificSignalB, signalBCommon
                });

            AddResultView(container);
        }

        #region ### Hardkey Panel & Meas Bar ###

        private void AddHardkeyPanels()
        {
            // Each panel is a child built from its own part of ViewData. The exceptions are the
            // marker panel, which takes the measurement itself, and the input/output panel, which
            // takes the whole ViewData.
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            var viewModel =
                new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddAmplitudeHardkeyPanel()
        {
            // ViewData.Amplitude is cast to AmplitudeViewData to reach YScale, so any other type
            // there throws InvalidCastException.
            var ampliYScale =
                new EvmAmplitudeYScaleViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this,
                    this.ViewLocator.CreateChild(SoftpanelResources.YScale),
                    this.ServiceContext);
            // The Y scale view model is stored before the Amplitude panel is constructed from the
            // same ViewData.Amplitude, so it is already in that ValuesInfo when the panel is
            // created.
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", ampliYScale);
            var viewModel = new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude,
                    this, base.ViewLocator.CreateChild("Amplitude"), this.ServiceContext);
            AddChild(viewModel);
        }

        private void AddSweepHardkeyPanel()
        {
            var sweepXScale =
                new EvmSweepXScalePanelViewModel(ViewData.Sweep, this,
                    ViewLocator.CreateChild(SoftpanelResources.XScale),
                    ServiceContext);
            // The sweep X scale goes into ValuesInfo.ViewModels, whereas the amplitude Y scale
            // went into MiscItems. Code that looks either one up by key must use the matching
            // collection.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScale);
            var viewModel =
                new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddBwHardkeyPanel()
        {
            var viewModel =
                new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddDisplayHardkeyPanel()
        {
            // Unlike the other panels, Display gets a new ValuesInfo rather than one from
            // ViewData. It is filled with the default key map and the two view models below before
            // the panel is created.
            var valueInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valueInfo, true, false);

            // Built from the measurement itself, not from ViewData.Display.
            var measDisplay =
                new EvmMeasDisplayViewModel(Measurement,
                    this, ViewLocator.CreateChild("MeasDisplay"),
                    ServiceContext);
            var viewPanel =
                new EvmDisplayViewPanelViewModel(ViewData.Display, this, ViewLocator.CreateChild("View"),
                    ServiceContext);
            // The two view models are registered under their keys before the panel that receives
            // valueInfo is constructed.
            valueInfo.ViewModels.Add("MeasDisplayVM", measDisplay);
            valueInfo.ViewModels.Add("DisplayViewPanelVM", viewPanel);
            var viewModel = new DisplayHardkeyPanelViewModel(ViewData.Display, valueInfo,
                this, ViewLocator.CreateChild("Display"), ServiceContext);
            AddChild(viewModel);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            var viewModel =
                new EvmMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddTraceDetectorHardkeyPanel()
        {
            var viewModel =
                new TraceHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddTriggerHardkeyPanel()
        {
            var viewModel =
                new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddInputOutputHardkeyPanel()
        {
            var viewModel =
                new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"),
                    ServiceContext);
            AddChild(viewModel);
        }

        private void AddMarkerHardkeyPanel()
        {
            // The factories are created in the order settings, properties, peak search, but the
            // array below puts them as settings, peak search, properties. The panel receives the
            // array order.
            var vsaMarkerSettingsPanelFactory = CreateMarkerSettingsFactory();
            var vsaMarkerPropertiesPanelFactory = CreateMarkerPropertiesFactory();
            var peakSearchPanelFactory = CreateMarkerPeakSearchFactory();

            var vsaMarkerFactories = new MarkerPanelFactoryBase[]
            {
                vsaMarkerSettingsPanelFactory,
                peakSearchPanelFactory,
                vsaMarkerPropertiesPanelFactory
            };

            var markerHardkeyPanel =
                new MarkersHardkeyPanelViewModel(Measurement,
                    this, ViewLocator.CreateChild("Marker"), ServiceContext,
                    vsaMarkerFactories);

            AddChild(markerHardkeyPanel);

            // The peak search panel comes from the marker panel and is added as a separate child
            // under its own locator.
            AddChild(markerHardkeyPanel.CreatePeakSearchHardkeyPanelViewModel(
                ViewLocator.CreateChild("PeakSearch")));

            // Sets up Delta and TraceRef markers with time units for every trace, because the
            // lambda ignores its index. SetupMarkerXModifier, called next, attaches modifiers that
            // set labels and units from each marker's selected trace.
            MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.TraceRef,
                 Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum"), markerHardkeyPanel, i => UnitTerminations.TimeUnits);
            SetupMarkerXModifier(markerHardkeyPanel);
        }

        private void SetupMarkerXModifier(MarkersHardkeyPanelViewModel markerHKeyVm)
        {
            // Markers are numbered from 1 through TotalMarkerNumber inclusive.
            for (int i = 1; i <= markerHKeyVm.TotalMarkerNumber; i++)
            {
                // A marker can have several MarkerX values. Each gets its own modifier, but all of
                // them read the marker's trace and mode values fetched here.
                var markerXs = markerHKeyVm.GetMarkerViewValuesList(i, "MarkerX");
                var markerTrace = markerHKeyVm.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                var markerMode = markerHKeyVm.GetMarkerViewValue(i, "MarkerModeEnum");
                foreach (var markerX in markerXs)
                {
                     var numVal = (NumericParamValue)markerX;
                    // The delegate reads markerTrace and markerMode each time it runs, and both
                    // values are passed to ValueModifier along with it. The cast means every
                    // MarkerX value must be a NumericParamValue.
                    numVal.Modifier = new ValueModifier<ParamValue>(p =>
                    {
                        string key;
                        // Four carrier-axis traces use the MarkerXSubCarrier array, the PFE trace
                        // uses MarkerXPFETime, and every other trace, including the symbol and
                        // per-subcarrier traces, falls through to MarkerXSymbol.
                        if ((MarkerTrace)markerTrace.Value == MarkerTrace.EvmVsCarrierTrace
                            || (MarkerTrace)markerTrace.Value == MarkerTrace.QuadratureErrorFreqTrace
                            || (MarkerTrace)markerTrace.Value == MarkerTrace.EvmVsCarrierWith80MhzTrace
                            || (MarkerTrace)markerTrace.Value == MarkerTrace.UnUsedToneErrorTrace)
                            key = NameStrings.MarkerXSubCarrier;
                        else if ((MarkerTrace)markerTrace.Value == MarkerTrace.EvmVsPFETrace)
                            key = NameStrings.MarkerXPFETime;
                        else
                            key = NameStrings.MarkerXSymbol;

                        // The swap happens only when the value is bound to an array other than the
                        // target one. The index within the old array picks the slot in the new
                        // one. For example, a marker switched from DataSymbolTrace to
                        // EvmVsCarrierTrace whose X sits at index 2 of MarkerXSymbol is rebound to
                        // MarkerXSubCarrier[2]. This relies on the three arrays keeping the same
                        // index layout.
                        if (p.Parameter.ParameterArray.Key != key)
                        {
                            var index = p.Parameter.ParameterArray.FindIndex(p.Parameter);
                            p.SafeSwapParam(Data.SafeGet<IParameterArray>(key)[index]);
                        }

                        // Runs on every call, whether or not a swap happened, so label, units and
                        // read-only state follow the current mode and trace.
                        SetMarkerXLabelUnit((MarkerDepInfos.MarkerType)markerMode.Value, (MarkerTrace)markerTrace.Value, p);
                    }, markerMode, markerTrace);
                }
            }
        }

        private static void SetMarkerXLabelUnit(MarkerDepInfos.MarkerType markerMode, MarkerTrace markerTrace, ParamValue p)
        {
            // X is read-only only in TraceRef mode, one of the three modes registered in
            // CreateMarkerSettingsFactory. Trace and Delta leave it editable.
            p.IsReadOnly = markerMode == MarkerDepInfos.MarkerType.TraceRef;
            // Each case chooses a normal or a delta label by mode and then sets units and
            // converter. Each of the ten traces offered in CreateMarkerPropertiesFactory has a
            // case; any other value leaves label, units and converter as they were.
            switch (markerTrace)
            {
                // Symbol positions show as bare numbers, with no units and a NumericConverter
                // built from null and 0.
                case MarkerTrace.DataSymbolTrace:
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ?
                        (Func<string>)SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
                    ((NumericParamValue)p).Units = Units.NoUnits;
                    p.Converter = new NumericConverter(null, 0);
                    break;

                // The three per-subcarrier traces share chip labels and ChipsUnit.
                case MarkerTrace.EvmPerSubCarrierTrace:
                case MarkerTrace.EvmPerDataSubCarrierTrace:
                case MarkerTrace.EvmPerPilotSubCarrierTrace:
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ?
                       (Func<string>)SoftpanelResources.Methods.MarkerChipDeltaTime : SoftpanelResources.Methods.MarkerChipTime;
                    SetUnit(p, SoftpanelResources.ChipsUnit);
                    break;

                case MarkerTrace.EvmSumberVsSymbolTrace:
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ?
                        (Func<string>)SoftpanelResources.Methods.MarkerSymbolDeltaTime : SoftpanelResources.Methods.MarkerSymbolTime;
                    SetUnit(p, SoftpanelResources.SymbolUnit);
                    break;

                // These are the same four traces that SetupMarkerXModifier binds to the
                // MarkerXSubCarrier array.
                case MarkerTrace.EvmVsCarrierTrace:
                case MarkerTrace.EvmVsCarrierWith80MhzTrace:
                case MarkerTrace.UnUsedToneErrorTrace:
                case MarkerTrace.QuadratureErrorFreqTrace:
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ?
                        (Func<string>)SoftpanelResources.Methods.MarkerCarrierDeltaTime : SoftpanelResources.Methods.MarkerCarrierTime;
                    SetUnit(p, SoftpanelResources.CarrierUnits);
                    break;

                // The PFE trace X is a time, so it gets TimeUnits, and the overload below clears
                // any converter left by an earlier trace.
                case MarkerTrace.EvmVsPFETrace:
                    p.LabelFunc = (markerMode == MarkerDepInfos.MarkerType.Delta) ?
                        (Func<string>)SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
                    SetUnit(p, Keysight.XFramework.Common.UnitTerminations.TimeUnits, 3);
                    break;
            }
        }

        /// <summary>
        /// One unit string feeds both the converter and the Units of the value. p must be a
        /// NumericParamValue or the cast throws.
        /// </summary>
        private static void SetUnit(ParamValue p, string unit)
        {
            p.Converter = new SingleUnitConverter(unit);
            ((NumericParamValue)p).Units = new Units(unit);
        }

        /// <summary>
        /// Sets the Units object and clears Converter, so a converter set for a previously selected
        /// trace does not stay on this value.
        /// </summary>
        private static void SetUnit(ParamValue p, Units units, int precision)
        {
            ((NumericParamValue)p).Units = units;
            p.Converter = null;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // All three factories register MarkerXValue as the X key. The mode key lists Trace,
            // Delta and TraceRef, which are the modes that SetMarkerXLabelUnit checks.
            var mkrUi = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            mkrUi.RegisterMarkerXKey("MarkerXValue");
            mkrUi.RegisterMarkerModeKey("MarkerTypeEnum",
                new List<object> { MarkerDepInfos.MarkerType.Trace, MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.TraceRef },
                MarkerDepInfos.MarkerType.TraceRef);
            mkrUi.RegisterZeroDeltaKey("ZeroDeltaAction");
            mkrUi.RegisterAllMarkerOffKey("AllOffAction");
            mkrUi.RegisterMarkerCouplingKey("CoupleMarkers");
            return mkrUi;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var mkrUi = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            mkrUi.RegisterMarkerXKey("MarkerXValue");
            mkrUi.RegisterReferenceMarkerKey("ReferenceTo");
            // This list and the switch in SetMarkerXLabelUnit cover the same ten traces. A new
            // trace needs a case there too, and a branch in SetupMarkerXModifier if its X axis is
            // not the symbol array.
            var trcs = new List<object> { MarkerTrace.DataSymbolTrace,
                MarkerTrace.EvmPerSubCarrierTrace,
                MarkerTrace.EvmPerDataSubCarrierTrace,
                MarkerTrace.EvmPerPilotSubCarrierTrace,
                MarkerTrace.EvmSumberVsSymbolTrace,
                MarkerTrace.EvmVsCarrierTrace,
                MarkerTrace.EvmVsPFETrace,
                MarkerTrace.EvmVsCarrierWith80MhzTrace,
                MarkerTrace.QuadratureErrorFreqTrace,
                MarkerTrace.UnUsedToneErrorTrace
            };
            mkrUi.RegisterMarkerTraceKey("MarkerTraceEnum", trcs, false, true);
            return mkrUi;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // ZeroDeltaAction is registered here as the delta reset key and in the settings
            // factory as the zero-delta key, so both panels reach the same action.
            var peakUi = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakUi.RegisterMarkerXKey("MarkerXValue");
            peakUi.RegisterPeakSearchKey("PeakSearchAction");
            peakUi.RegisterNextPeakKey("NextPeakAction");
            peakUi.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakUi.RegisterNextPeakRightKey("NextPeakRightAction");
            peakUi.RegisterMinimumPeakKey("MinSearchAction");
            peakUi.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            peakUi.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakUi;
        }

        private void AddMeasBar()
        {
            // The MeasBar locator is the only child locator here created with the Named flag.
            AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Named),
                ServiceContext));
        }

        private void AddBlockDiagram()
        {
            // The block diagram selector is built from the shared ViewData with its last flag set
            // to true.
            var demodBlkVm =
                new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"),
                    ServiceContext, true);
            AddChild(demodBlkVm);
        }
        #endregion

        protected override IEnumerable<string> GetResultNamesToBeDisabled()
        {
            // Starts from every result name in the selected result set, then appends the results
            // of each child result set whose ViewInfo is not selectable. A name appears twice when
            // the selected set is itself not selectable. The code expects the selection to be a
            // ResultSetViewModel and a child result set to exist for each non-selectable view
            // name.
            var resultSet = NavigationService.SelectedResultSet as ResultSetViewModel;
            var allResultNames = resultSet.Results.Select(r => r.Name.ValueAsString).ToList();
            foreach (var viewInfo in Measurement.MeasurementInfo.ViewInfos)
            {
                if (!viewInfo.IsSelectable)
                {
                    var resultSetToBeDisable =
                        ChildViewModels.FirstOrDefault(m => m is ResultSetViewModel && ((ResultSetViewModel)m).ResultSetName == viewInfo.Name) as ResultSetViewModel;
                    allResultNames.AddRange(resultSetToBeDisable.Results.Select(r => r.Name.ValueAsString));
                }
            }

            return allResultNames;
        }

        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall both use WLAN-specific view models over this ViewData, passing
            // childName through unchanged.
            return new WlanEvmSaveViewModel(ViewData, this, childName);
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new WlanEvmRecallViewModel(ViewData, this, childName);
        }
    }
}
