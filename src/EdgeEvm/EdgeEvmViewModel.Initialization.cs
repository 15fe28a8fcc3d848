/*
 * Builds the EDGE EVM measurement view model's children once, at construction: a shared view data
 * object, hardkey panels, three result layouts, a measurement bar, a block diagram and marker
 * panels. Initialize first runs the base setup and sets a 25 ms interval. It then creates ViewData
 * from a ValuesInfo whose exclusions, key map and extra items shape the parameters the panels
 * show. Every later step reads ViewData, so it has to exist before any panel or result view is
 * added. Result view models are numbered 1 to 8 and grouped into split or quad layouts, and marker
 * X values get labels and read-only state that follow each marker's mode.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.EdgeEvm
{
    /// <summary>
    /// The EdgeEvmViewModel
    /// </summary>
    public partial class EdgeEvmViewModel
    {
        /// <summary>
        /// Shared percent converter with two decimals (1.234 shows as "1.23"), used by the MagError
        /// and EVM graphs and again when OnResultSetOrResultChanged rebinds the Y scale to those
        /// windows.
        /// </summary>
        private SingleUnitConverter _percentUnitConverter = new SingleUnitConverter("%", "{0:f2}");
        /// <summary>
        /// Shared degree converter with two decimals, used by the PhaseError graph and by the
        /// PhaseError branch of OnResultSetOrResultChanged.
        /// </summary>
        private SingleUnitConverter _degreeUnitConverter = new SingleUnitConverter("°", "{0:f2}");

        /// <summary>
        /// Initializes a new instance of EdgeEvmViewModel class.
        /// </summary>
        /// <param name="measurement">The measurement this view model belongs to.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public EdgeEvmViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(measurement, parent, locator, serviceContext)
        {
            // For a derived type the constructor skips Initialize, so the view-building steps do
            // not run from here before the derived constructor body has executed.
            if (this.GetType() == typeof(EdgeEvmViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Order matters: base setup comes first, then ViewData, because every Add method below
        /// reads ViewData or one of its sections (Frequency, MeasSetup, Trigger, Sweep, Amplitude,
        /// Display).
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so Interval
            // becomes 25 milliseconds.
            this.Interval = new TimeSpan(0, 0, 0, 0, 25);
            // The view data is built from the measurement and the ValuesInfo assembled below, and
            // GetInitialized returns the instance that every child view model then shares.
            ViewData = new EdgeEvmViewData(Measurement, InitializeValuesInfo(), ServiceContext).GetInitialized();
            AddHardkeyPanels();
            AddResultViews();
            AddMeasBar();
            AddBlockDiagram();
        }

        /// <summary>
        /// Collects the rules EdgeEvmViewData uses when it builds its values from the measurement's
        /// data dictionary: keys to exclude, key-to-parameter mappings, extra items, initial
        /// visibility and enum choice lists.
        /// </summary>
        private ValuesInfo InitializeValuesInfo()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.ExcludeKeys.Add("NoiseCorrections");
            valuesInfo.ExcludeKeys.Add("MCBtsClass");
            valuesInfo.ExcludeKeys.Add("BtsClass");
            valuesInfo.ExcludeKeys.Add("PwrCtrlLvl");
            valuesInfo.ExcludeKeys.Add("PwrCtrlLvlStateAutorange");
            // Each KeyMap entry pairs a view key with the name it is bound to; "PolarModAlign"
            // maps to the same name.
            valuesInfo.KeyMap.Add("BurstSync", "Burst Sync");
            valuesInfo.KeyMap.Add("PolarModAlign", "PolarModAlign");
            valuesInfo.ExcludeKeys.Add("BurstAlign");

            // Limit keys are mapped to the measurement's limit parameter names, in Normal and
            // Extreme pairs for each modulation and band.
            valuesInfo.KeyMap.Add("RmsEvmLimitNb8pskNormal", "LimitEvmRmsBtsNormal");
            valuesInfo.KeyMap.Add("RmsEvmLimitNb8pskExtreme", "LimitEvmRmsBtsExtreme");
            valuesInfo.KeyMap.Add("RmsEvmLimitNb16qamNormal", "LiqsbGtbAylYdwJvzievIitEwf72");
            valuesInfo.KeyMap.Add("RmsEvmLimitNb16qamExtreme", "LimitEvmRmsBtsExtremeNsrQam16");
            valuesInfo.KeyMap.Add("RmsEvmLimitNb32qamNormal", "LiqjcVusPqfGpoYnarjfQkcZns04");
            valuesInfo.KeyMap.Add("RmsEvmLimitNb32qamExtreme", "LimitEvmRmsBtsExtremeNsrQam32");
            valuesInfo.KeyMap.Add("RmsEvmLimitNbAqpskLowScpirNormal", "LimitEvmRmsBtsNormalNsrAqpsk");
            valuesInfo.KeyMap.Add("RmsEvmLimitNbAqpskLowScpirExtreme", "LimitEvmRmsBtsExtremeNsrAqpsk");
            valuesInfo.KeyMap.Add("RmsEvmLimitHbQpskNormal", "LimitEvmRmsBtsNormalHsrQpsk");
            valuesInfo.KeyMap.Add("RmsEvmLimitHbQpskExtreme", "LimitEvmRmsBtsExtremeHsrQpsk");
            valuesInfo.KeyMap.Add("RmsEvmLimitHb16qamNormal", "LixmgJgmTtzMwiWiogjcUsnSyz73");
            valuesInfo.KeyMap.Add("RmsEvmLimitHb16qamExtreme", "LimitEvmRmsBtsExtremeHsrQam16");
            valuesInfo.KeyMap.Add("RmsEvmLimitHb32qamNormal", "LiifeHndDnwPlnIgfjmbZzfDdt15");
            valuesInfo.KeyMap.Add("RmsEvmLimitHb32qamExtreme", "LimitEvmRmsBtsExtremeHsrQam32");
            valuesInfo.KeyMap.Add("PeakEvmLimitNormal", "LimitEvmPeakBtsNormal");
            valuesInfo.KeyMap.Add("PeakEvmLimitExtreme", "LimitEvmPeakBtsExtreme");
            valuesInfo.KeyMap.Add("NinetyFivePercentileEvmLimitNormal", "LimitEvm95percentBtsNormal");
            valuesInfo.KeyMap.Add("NinetyFivePercentileEvmLimitExtreme", "LimitEvm95percentBtsExtreme");
            valuesInfo.KeyMap.Add("IqOriginOffsetLimitNormal", "LimitIqOffsetBtsNormal");
            valuesInfo.KeyMap.Add("IqOriginOffsetLimitExtreme", "LimitIqOffsetBtsExtreme");
            valuesInfo.KeyMap.Add("FrequencyErrorLimitNormal", "LimitFreqErrBtsNormal");
            valuesInfo.KeyMap.Add("FrequencyErrorLimitExtreme", "LimitFreqErrBtsExtreme");
            valuesInfo.KeyMap.Add("RmsPhaseErrorLimitNormal", "LimitPhaseErrRmsBtsNormalGmsk");
            valuesInfo.KeyMap.Add("RmsPhaseErrorLimitExtreme", "LimitPhaseErrRmsBtsExtremeGmsk");
            valuesInfo.KeyMap.Add("PeakPhaseErrorLimitNormal", "LimitPhaseErrPeakBtsNormalGmsk");
            valuesInfo.KeyMap.Add("PeakPhaseErrorLimitExtreme", "LimitPhaseErrPeakBtsExtremeGmsk");

            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);

            // The shared X scale keys start bound to the MagError window parameters;
            // OnResultSetOrResultChanged later swaps them to the PhaseError or EVM window
            // parameters when that result is selected.
            valuesInfo.KeyMap.Add("XScaleRef", "XScaleRefMagErrorWindow");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScaleDivMagErrorWindow");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XScaleRefPosMagErrorWindow");
            valuesInfo.KeyMap.Add("XScaleAuto", "XScaleAutoMagErrorWindow");

            // X reference and X per-division get symbol terminations, matching the X axis, which
            // is shown in symbols on all three error graphs.
            valuesInfo.MiscItems.Add("XScaleRef", UnitTerminations.SymbolsTerminations);
            valuesInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.SymbolsTerminations);

            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            valuesInfo.MiscItems.Add("UsingGateState", false);
            // Starts the burst sync annotation as visible.
            valuesInfo.VisibleState.Add("GsmBurstSyncAnnotationKey", true);

            valuesInfo.ExcludeKeys.Add("NfeAnnotation");

            // The Y scale keys also start on the MagError window, matching the initial X mapping,
            // so both axes of the first error graph are bound before any result change.
            valuesInfo.KeyMap.Add("ReferenceLevel", "YScaleRefMagErrorWindow");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScaleDivMagErrorWindow");
            valuesInfo.KeyMap.Add("YRefPosition", "YScaleRefPosMagErrorWindow");
            valuesInfo.KeyMap.Add("YAutoScaling", "YScaleAutoMagErrorWindow");

            // Baseband IQ range keys are mapped to their parameter names.
            valuesInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            valuesInfo.KeyMap.Add("IRange", "BBIQ I Range");
            valuesInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            valuesInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // Default amplitude mappings are added after the measurement-specific entries above.
            AmplitudePanelUtils.AddDefaultKeyMap(valuesInfo, Measurement.DataDictionary);

            //// Configure Input/Output
            List<object> mechAttenuationStepList = new List<object>();
            // The mechanical attenuation step list offers only a half step and a one step choice.
            mechAttenuationStepList.Add(MechAttenStep.HalfStep);
            mechAttenuationStepList.Add(MechAttenStep.OneStep);
            valuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenuationStepList);

            return valuesInfo;
        }

        /// <summary>
        /// Adds the three result layouts in this order; their children carry ResultNumber 1 to 2, 3
        /// to 6 and 7 to 8.
        /// </summary>
        private void AddResultViews()
        {
            AddIqPolarView();
            AddIqErrorView();
            AddDataBitsView();
        }

        private void AddIqPolarView()
        {
            // Metrics view is result 1 and the polar trace result 2; both use the child locator
            // names given here.
            EdgeEvmMetricsViewModel<EdgeEvmPolarMetricsView> iqPolarMetricsViewModel = new EdgeEvmMetricsViewModel<EdgeEvmPolarMetricsView>(ViewData, this, ViewLocator.CreateChild("Metrics"), ServiceContext, "Metrics", SoftpanelResources.Methods.Metrics, useTimeOffsetUnit: true) { ResultNumber = 1 };
            AddChild(iqPolarMetricsViewModel);

            EdgeEvmPolarTraceViewModel edgeErrorPolarTraceViewModel = new EdgeEvmPolarTraceViewModel(ViewData, this, ViewLocator.CreateChild("Polar"), ServiceContext) { ResultNumber = 2 };
            AddChild(edgeErrorPolarTraceViewModel);

            // The split layout shows the metrics and polar trace views in the order of the list
            // passed to SetResults.
            DualVerticalResultViewModel iqMeasuredPolarSplitResult = new DualVerticalResultViewModel(ViewData, this, ViewLocator.CreateChild("IQ Measured Polar Graph"), ServiceContext);
            iqMeasuredPolarSplitResult.SetName("IQ Measured Polar Graph");
            iqMeasuredPolarSplitResult.SetResults(new List<ResultViewModelEx>() { iqPolarMetricsViewModel, edgeErrorPolarTraceViewModel });
            AddResultView(iqMeasuredPolarSplitResult);

            // Only on a 4U display is the split resized, to 36% and 64%; otherwise its own default
            // sizing applies.
            if (DisplayUtil.Is4U(this.ServiceContext))
            {
                iqMeasuredPolarSplitResult.SetSize(0.36, 0.64);
            }
        }

        private void AddIqErrorView()
        {
            // MagError uses trace 3 of "TraceArray" with extra traces 12 and 13, and its markers
            // follow trace 3. Its scale parameter names match the MagError branch of
            // OnResultSetOrResultChanged, which is chosen by the locator name "MagError" created
            // below, so both names must change together.
            var magErrorGraphInfo = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "MagError",
                GraphTitle = SoftpanelResources.Methods.MagError,
                TraceName = "TraceArray",
                TraceIndex = 3,
                SecondTraceIndex = 12,
                ThirdTraceIndex = 13,
                YScaleUnits = new Units("%"),
                YScaleConverter = _percentUnitConverter,
                XScaleUnit = SoftpanelResources.SymbolsUnitFull,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new EdgeEvmMarkerAdapter(ViewData),
                MarkerTraceNumber = 3,
                YRef = "YScaleRefMagErrorWindow",
                YScalePerDiv = "YScaleDivMagErrorWindow",
                YRefPos = "YScaleRefPosMagErrorWindow",
                XRef = "XScaleRefMagErrorWindow",
                XScalePerDiv = "XScaleDivMagErrorWindow",
                XRefPos = "XScaleRefPosMagErrorWindow",
            };

            // Result 3; the "MagError" locator token is the case label OnResultSetOrResultChanged
            // switches on.
            EdgeEvmTimeDomainTraceViewModel magErrorViewModel = new EdgeEvmTimeDomainTraceViewModel(magErrorGraphInfo, ViewData, this, ViewLocator.CreateChild("MagError"), ServiceContext) { ResultNumber = 3 };
            AddChild(magErrorViewModel);

            // PhaseError uses trace 4 with extra traces 14 and 15, degree units and the PhaseError
            // window scale parameters; marker trace 4 matches TraceIndex.
            var phaseErrorGraphInfo = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "PhaseError",
                GraphTitle = SoftpanelResources.Methods.PhaseError,
                TraceName = "TraceArray",
                TraceIndex = 4,
                SecondTraceIndex = 14,
                ThirdTraceIndex = 15,
                YScaleUnits = new Units("°"),
                YScaleConverter = _degreeUnitConverter,
                XScaleUnit = SoftpanelResources.SymbolsUnitFull,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new EdgeEvmMarkerAdapter(ViewData),
                MarkerTraceNumber = 4,
                YRef = "YScaleRefPhaseErrorWindow",
                YScalePerDiv = "YScaleDivPhaseErrorWindow",
                YRefPos = "YScaleRefPosPhaseErrorWindow",
                XRef = "XScaleRefPhaseErrorWindow",
                XScalePerDiv = "XScaleDivPhaseErrorWindow",
                XRefPos = "XScaleRefPosPhaseErrorWindow",
            };

            // Result 4; the "PhaseError" token selects the degree branch when the scales are
            // rebound.
            EdgeEvmTimeDomainTraceViewModel phaseErrorViewModel = new EdgeEvmTimeDomainTraceViewModel(phaseErrorGraphInfo, ViewData, this, ViewLocator.CreateChild("PhaseError"), ServiceContext) { ResultNumber = 4 };
            AddChild(phaseErrorViewModel);

            // EVM uses trace 2 with extra traces 10 and 11, percent units and the EVM window scale
            // parameters; marker trace 2 matches TraceIndex.
            var evmGraphInfo = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "Evm",
                GraphTitle = SoftpanelResources.Methods.EVM,
                TraceName = "TraceArray",
                TraceIndex = 2,
                SecondTraceIndex = 10,
                ThirdTraceIndex = 11,
                YScaleUnits = new Units("%"),
                YScaleConverter = _percentUnitConverter,
                XScaleUnit = SoftpanelResources.SymbolsUnitFull,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new EdgeEvmMarkerAdapter(ViewData),
                MarkerTraceNumber = 2,
                YRef = "YScaleRefEvmWindow",
                YScalePerDiv = "YScaleDivEvmWindow",
                YRefPos = "YScaleRefPosEvmWindow",
                XRef = "XScaleRefEvmWindow",
                XScalePerDiv = "XScaleDivEvmWindow",
                XRefPos = "XScaleRefPosEvmWindow",
            };

            // Result 5; the "Evm" token selects the EVM branch when the scales are rebound.
            EdgeEvmTimeDomainTraceViewModel evmViewModel = new EdgeEvmTimeDomainTraceViewModel(evmGraphInfo, ViewData, this, ViewLocator.CreateChild("Evm"), ServiceContext) { ResultNumber = 5 };
            AddChild(evmViewModel);

            // Result 6 completes the quad; this short metrics view uses the time offset unit like
            // the polar metrics view.
            EdgeEvmMetricsViewModel<EdgeEvmShortMetricsView> shortMetricsViewModel = new EdgeEvmMetricsViewModel<EdgeEvmShortMetricsView>(ViewData, this, ViewLocator.CreateChild("ShortMetrics"), ServiceContext, "ShortMetrics", SoftpanelResources.Methods.SmallSizedMetrics, useTimeOffsetUnit: true) { ResultNumber = 6 };
            AddChild(shortMetricsViewModel);

            // The quad layout places its four views in the order of the SetResults list: magnitude
            // error, phase error, EVM, short metrics.
            QuadResultViewModel edgeErrorResultSetViewModel = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("IQ Error"), ServiceContext);
            edgeErrorResultSetViewModel.ResultSetName = "IQ Error";
            edgeErrorResultSetViewModel.SetResults(new List<ResultViewModelEx>() { magErrorViewModel, phaseErrorViewModel, evmViewModel, shortMetricsViewModel });
            AddResultView(edgeErrorResultSetViewModel);
        }

        private void AddDataBitsView()
        {
            // Result 7; unlike the other two metrics views, the full metrics view passes
            // useTimeOffsetUnit false.
            EdgeEvmMetricsViewModel<EdgeEvmFullMetricsView> fullMetricsViewModel = new EdgeEvmMetricsViewModel<EdgeEvmFullMetricsView>(ViewData, this, ViewLocator.CreateChild("FullMetrics"), ServiceContext, "FullMetrics", SoftpanelResources.Methods.FullMetrics, useTimeOffsetUnit: false) { ResultNumber = 7 };
            AddChild(fullMetricsViewModel);

            EdgeEvmDemodBitsViewModel edgeErrorDemodBitsViewModel = new EdgeEvmDemodBitsViewModel(ViewData, this, ViewLocator.CreateChild("Demod Bits"), ServiceContext) { ResultNumber = 8 };
            AddChild(edgeErrorDemodBitsViewModel);

            var dataBitsResult = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Data Bits"), ServiceContext);
            // The data bits layout is always split 52% to 48%, with no display-size check as in
            // the polar layout.
            dataBitsResult.SetSize(0.52, 0.48);
            dataBitsResult.SetName("Data Bits");
            dataBitsResult.SetResults(new List<ResultViewModelEx>() { fullMetricsViewModel, edgeErrorDemodBitsViewModel });
            AddResultView(dataBitsResult);
        }

        /// <summary>
        /// Panels are added in a fixed order, ending with the marker and peak search panels;
        /// Bandwidth gets a blank panel with only a title.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddAmplitudeHardkeyPanel();
            // Frequency uses the GSM frequency panel built on the Frequency section of ViewData.
            AddChild(new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
            AddChild(new EdgeEvmMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
            // The trace panel is built from the measurement itself rather than a ViewData section.
            AddChild(new EdgeEvmTraceDetectorHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext));
            AddDisplayHardkeyPanel();
            AddSweepHardkeyPanel();
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext, SoftpanelResources.Methods.BandWidth));
            AddMarkerHardkeyPanel();
        }

        private void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            // The display panel gets its own ValuesInfo with the default display key map, not the
            // one held by ViewData.
            ValuesInfo valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo);

            EdgeEvmMeasDisplayViewModel edgeErrorMeasDisplayViewModel = new EdgeEvmMeasDisplayViewModel(Measurement, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            // The measurement display view model is handed over under the key "MeasDisplayVM".
            valuesInfo.ViewModels.Add("MeasDisplayVM", edgeErrorMeasDisplayViewModel);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // Unlike the display panel, the sweep panel extends ViewData's own ValuesInfo: the X
            // scale sub-panel and the result-change callback are added before the sweep panel is
            // constructed.
            ValuesInfo valuesInfo = ViewData.ValuesInfo;
            SettingsPanelViewModelEx xScalePanelViewModel = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            valuesInfo.ViewModels.Add("SweepXScaleVM", xScalePanelViewModel);
            // Registers OnResultSetOrResultChanged under "ResultSetOrResultChanged", which rebinds
            // the shared X and Y scale controls to the selected result.
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", (Action<IViewModel>)OnResultSetOrResultChanged);

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddMeasBar()
        {
            // The measurement bar's locator is created with the Hidden flag.
            AddChild(new GsmMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Hidden), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext));
        }

        private void AddMarkerHardkeyPanel()
        {
            // Immediate marker actions are added to Data only when the measurement is an
            // EdgeEvmMeasurement; for any other measurement this step is skipped.
            var edgeErrorMeasurement = Measurement as EdgeEvmMeasurement;
            if (edgeErrorMeasurement != null)
            {
                edgeErrorMeasurement.MarkerDataHandler.AddImmediateActionsToDictionary(Data);
            }

            MarkerSettingsPanelFactory markerSettingsFactory = CreateMarkerSettingsFactory();
            MarkerPeakSearchPanelFactory markerPeakSearchFactory = CreateMarkerPeakSearchFactory();
            MarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory();

            // All three factories get the same marker X registration: "MarkerXValue" in symbols
            // with one decimal, so 12.34 shows as "12.3".
            MarkerPanelFactoryBase[] markerPanelFactories = new MarkerPanelFactoryBase[3] { markerSettingsFactory, markerPeakSearchFactory, markerPropertiesFactory };
            foreach (var factory in markerPanelFactories)
            {
                factory.RegisterMarkerXKey("MarkerXValue", null, new Units("symbols"), new SingleUnitConverter("symbols", "{0:F1}"));
            }

            // The marker panel is built from the three factories, and its peak search panel is
            // created from it and added right after.
            MarkersHardkeyPanelViewModel markersHardkeyPanelViewModel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, markerPanelFactories, "SelectedMarker", "MarkerState", 12);
            AddChild(markersHardkeyPanelViewModel);
            AddChild(markersHardkeyPanelViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // Configure Marker X Label and Converter
            for (int i = 1; i <= markersHardkeyPanelViewModel.TotalMarkerNumber; ++i)
            {
                // Get all mark X related view values of current marker tab, and register the X label and converter to them
                var markerXViewValues = markersHardkeyPanelViewModel.GetMarkerViewValuesList(i, "MarkerX");
                // For each marker, a single modifier lists its mode and trace number values as
                // inputs; each time it runs it reads the current mode and applies the matching
                // label and read-only state to the X value.
                var markerNumberValue = markersHardkeyPanelViewModel.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                var markerModeValue = markersHardkeyPanelViewModel.GetMarkerViewValue(i, "MarkerModeEnum");
                var markerXValueModifier = new ValueModifier<ParamValue>(p =>
                 {
                     SetupMarkerXLabelAndConverter((MarkerType)markerModeValue.Value, p);
                 }, new IViewValue[] { markerModeValue, markerNumberValue });

                // The same modifier instance is attached to every X-related view value of marker
                // i.
                foreach (var markerXViewValue in markerXViewValues)
                {
                    ((ParamValue)markerXViewValue).Modifier = markerXValueModifier;
                }
            }
        }

        /// <summary>
        /// A Reference marker's X value is read-only; Delta markers get the delta-time label, while
        /// Normal and Reference markers get the plain symbol-time label. The cast gives both
        /// branches of the conditional one delegate type.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkerType markerMode, ParamValue p)
        {
            p.IsReadOnly = markerMode == MarkerType.Reference;
            p.LabelFunc = markerMode == MarkerType.Delta ? (Func<string>)SoftpanelResources.Methods.MarkerSymbolDeltaTime : SoftpanelResources.Methods.MarkerSymbolTime;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The settings factory offers three marker modes: Normal, Delta and Reference.
            MarkerSettingsPanelFactory markerSettingsFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary);

            List<object> supportedMarkerModes = new List<object>();
            supportedMarkerModes.Add(MarkerType.Normal);
            supportedMarkerModes.Add(MarkerType.Delta);
            supportedMarkerModes.Add(MarkerType.Reference);
            markerSettingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", supportedMarkerModes, MarkerType.Reference);
            markerSettingsFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerSettingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return markerSettingsFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            MarkerPropertiesPanelFactory markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            RegisterMarkerTraceKeys(markerPropertiesFactory);
            return markerPropertiesFactory;
        }

        private void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            // Ten traces are offered for markers, from the error traces to the waveform and
            // spectrum traces.
            List<object> supportedTraces = new List<object>() {
                MarkerTrace.MagnitudeError,
                MarkerTrace.PhaseError,
                MarkerTrace.EVM,
                MarkerTrace.EvmWfm,
                MarkerTrace.MagErrorWfm,
                MarkerTrace.PhaseErrorWfm,
                MarkerTrace.TimePhaseWfm,
                MarkerTrace.TimeFreqWfm,
                MarkerTrace.MagSpec,
                MarkerTrace.PhaseSpec
            };

            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", supportedTraces);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // Peak search and delta reset are registered here; the delta reset uses the same
            // "ZeroDeltaAction" key as the zero delta key in the settings factory.
            MarkerPeakSearchPanelFactory markerSettingsFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            markerSettingsFactory.RegisterPeakSearchKey("PeakSearchAction");
            markerSettingsFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return markerSettingsFactory;
        }
    }
}
