/*
 * Builds the screen model for a code domain measurement: result views, the layouts that group
 * them, hardkey panels, a block diagram, the measurement bar and marker handling. The constructor
 * runs Initialize only for this exact type, and Initialize creates ViewData before anything else
 * reads it. Three proxy result views each hold a Bts and an Ms variant; when the "Radio Device"
 * parameter changes, a dependency value calls SetViewLayouts, which makes them refresh. Each
 * marker's X value gets a modifier that picks its label, units and bound parameter from that
 * marker's mode and trace.
 */
using Xsa.Measurement.CodeDomainWcdma;
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.Cdp
{
    public class CdpViewModel : MeasurementViewModelBaseEx
    {
        public const int NUM_OF_Y_DIVS = 10;
        public const int NUM_OF_X_DIVS = 10;
        /// <summary>
        /// Base code lengths by link direction: 512 for downlink and 256 for uplink, so
        /// DEFAULT_CODE_RANGE of 64 is one eighth of the downlink length and one quarter of the
        /// uplink length.
        /// </summary>
        public const int BASE_CODE_LENGTH_DOWNLINK = 512;
        public const int BASE_CODE_LENGTH_UPLINK = 256;
        public const int DEFAULT_CODE_RANGE = 64;
        public const int NumOfChipsPerSlot = 2560;

        /// <summary>
        /// Protected so derived classes can reach them; both are only assigned inside
        /// AddMarkerHardkeyPanel, so they are null until Initialize has run.
        /// </summary>
        protected MarkerSettingsPanelFactory _markerSettingsFactory;
        protected MarkerPeakSearchPanelFactory _peakSearchFactory;

        /// <summary>
        /// Assigned in AddDisplayHardkeyPanel, where it is also handed to the display panel through
        /// its ValuesInfo.
        /// </summary>
        private CdpMeasDisplayViewModel _measDisplayViewModel;
        /// <summary>
        /// The three proxy views are kept as fields because SetViewLayouts refreshes them on every
        /// Radio Device change.
        /// </summary>
        private ProxyResultViewModel _metricsProxyResultViewModel;
        private ProxyResultViewModel _cdpProxyResultViewModel;
        private ProxyResultViewModel _cdeProxyResultViewModel;
        /// <summary>
        /// Layout views built in AddViews; several of them share the same child result views.
        /// </summary>
        private DualHorizontalResultViewModel _cdpPowerGraphAndMetricsView;
        private DualHorizontalResultViewModel _cdpGraphAndCdeGraphView;
        private QuadResultViewModel _codeDomainQuadView;
        private DualVertHorzResultViewModel _demodBitsView;

        #region constructors

        /// <summary>
        /// The type check makes Initialize run once: a derived class's constructor runs this one
        /// first, before its own fields and body are set up, so a derived class must call
        /// Initialize itself.
        /// </summary>
        public CdpViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CdpViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters here. ViewData is assigned first because every Add* helper reads it. The
        /// device dependency is added only after AddViews has assigned the proxy fields. The saved
        /// view state is recalled last, once all views and panels exist.
        /// </summary>
        protected void Initialize()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            // The flag is only handed to CdpViewData through the misc items; nothing in this class
            // reads it back.
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new CdpViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();

            // The five-argument TimeSpan constructor takes days, hours, minutes, seconds and
            // milliseconds, so this sets 50 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 50);

            AddViews();

            // create hardkey panel
            AddHardkeyPanels();

            // block diagram
            AddBlockDiagram();

            // add meas button bar
            AddMeasBar();

            // Wraps the "Radio Device" enum parameter. Its ChangedAction goes through
            // DeviceSelectionChanged to SetViewLayouts, so the proxy views switch between their
            // Bts and Ms variants.
            AddValue(new DependencyValue(Data, "DeviceSelectionDependency", DeviceSelection) { ChangedAction = DeviceSelectionChanged });

            RecallUserViewState();
        }

        #endregion

        /// <summary>
        /// Looks up the value under the key registered in Initialize and casts it, so it only works
        /// after Initialize has added it.
        /// </summary>
        public DependencyValue DeviceSelectionDependency
        {
            get { return (DependencyValue)Values["DeviceSelectionDependency"]; }
        }

        #region protected interface


        private void AddMeasBar()
        {
            // The measurement bar shares the same ViewData as every other child created here.
            AddChild(new CdpMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the individual result views first and then six layouts that reuse those same
        /// instances. Each view's ResultNumber comes from windowTitleIndexMap, so every key looked
        /// up here must be present in that map. The method ends with SetViewLayouts so the proxies
        /// start on the variant for the current device.
        /// </summary>
        private void AddViews()
        {
            ValuesInfo valuesInfo = new ValuesInfo();

            // resultKey value is set from CdpWcdmaDisplayParameterStateFactory mapping.
            var windowTitleIndexMap = CdpWcdmaDisplayParameterStateFactory.GetWindowKeyAndIndexMapping();

            // The CDP and CDE graph infos come from the same factory call and differ only in
            // result key, title and the boolean flag.
            var cdpGraphResultViewInfo = CdpBarGraphViewModelBase.GraphViewInfo.CreateBarGraphViewInfo("CodeDomainPowerGraph", DisplayNameStrings.CodeDomainPower1, true, ViewData);

            var cdeGraphResultViewInfo = CdpBarGraphViewModelBase.GraphViewInfo.CreateBarGraphViewInfo("CodeDomainErrorGraph", DisplayNameStrings.CodeDomainError, false, ViewData);


            // The callback passes every proxy view created through proxyUtil to AddChild, so each
            // one becomes a child of this view model.
            ProxyViewModelUtil proxyUtil = new ProxyViewModelUtil(vm => AddChild(vm), this, ViewData);

            // Each proxy gets a title function, a result key, a result number and two factories:
            // the first builds the Bts variant and the second the Ms variant. The metrics entry is
            // looked up by a literal key, while the two graphs below use DisplayNameStrings keys.
            _metricsProxyResultViewModel = proxyUtil.AddRadioDeviceProxyViewModel(() => SoftpanelResources.Methods.Metric, "CodeDomainPowerMetrics", windowTitleIndexMap["CodeDomainPowerMetrics"],
            locator => new CdpMetricsBtsViewModel(ViewData, this, locator, ServiceContext),
            locator => new CdpMetricsMsViewModel(ViewData, this, locator, ServiceContext));

            // Both bar graph variants and the polar view get the same valuesInfo instance created
            // at the top of this method.
            _cdpProxyResultViewModel = proxyUtil.AddRadioDeviceProxyViewModel(() => SoftpanelResources.Methods.CodeDomainPower, "CodeDomainPowerGraph", windowTitleIndexMap[DisplayNameStrings.CodeDomainPower1],
            locator => new CdpBarGraphBtsViewModel(cdpGraphResultViewInfo, ViewData, valuesInfo, this, locator, ServiceContext),
            locator => new CdpBarGraphMsViewModel(cdpGraphResultViewInfo, ViewData, valuesInfo, this, locator, ServiceContext));

            _cdeProxyResultViewModel = proxyUtil.AddRadioDeviceProxyViewModel(() => SoftpanelResources.Methods.CodeDomainError, "CodeDomainErrorGraph", windowTitleIndexMap[DisplayNameStrings.CodeDomainError],
            locator => new CdpBarGraphBtsViewModel(cdeGraphResultViewInfo, ViewData, valuesInfo, this, locator, ServiceContext), 
            locator => new CdpBarGraphMsViewModel(cdeGraphResultViewInfo, ViewData, valuesInfo, this, locator, ServiceContext));

            // IQ Errors View.
            var tData = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "MagError",
                GraphTitle = SoftpanelResources.Methods.MagError,
                TraceName = NameStrings.TraceArray,
                TraceIndex = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.MagErrorinSymbol,
                WindowNameSuffix = DisplayNameStrings.MagErrorInSymbol,
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),

                XScaleUnit = SoftpanelResources.SymbolUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,                
                MeasurementMarkerAdapter = new CdpMarkerAdapter(this.ViewData),
                MarkerTraceNumber = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.MagErrorinSymbol,                

                YRef = DisplayNameStrings.YScaleRef + DisplayNameStrings.MagErrorInSymbol,
                YScalePerDiv = DisplayNameStrings.YScaleDiv + DisplayNameStrings.MagErrorInSymbol,
                YRefPos = DisplayNameStrings.YScaleRefPos + DisplayNameStrings.MagErrorInSymbol,
                XRef = DisplayNameStrings.XScaleRef + DisplayNameStrings.MagErrorInSymbol,
                XScalePerDiv = DisplayNameStrings.XScaleDiv + DisplayNameStrings.MagErrorInSymbol,
                XRefPos = DisplayNameStrings.XScaleRefPos + DisplayNameStrings.MagErrorInSymbol
            };

            // Every scale key in tData joins a shared prefix with the trace's own suffix, so each
            // error view gets its own set of scale keys. TraceIndex and MarkerTraceNumber both
            // come from the same DemodTraceType value, so markers land on the plotted trace.
            var magErrView = new CdpMagnitudeErrorViewModel(tData, ViewData, this, ViewLocator.CreateChild("MagError"), ServiceContext);
            magErrView.ResultNumber = windowTitleIndexMap[DisplayNameStrings.MagErrorInSymbol];
            AddChild(magErrView);

            // tData now points to a new object; magErrView keeps its reference to the previous
            // one, so this assignment does not change the magnitude view.
            tData = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "PhaseError",
                GraphTitle = SoftpanelResources.Methods.PhaseError,
                TraceName = NameStrings.TraceArray,
                TraceIndex = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.PhaseErrorinSymbol,
                WindowNameSuffix = DisplayNameStrings.PhaseErrorInSymbol,
                YScaleUnits = new Units("°"),
                YScaleConverter = new SingleUnitConverter("°", "{0:f2}"),

                XScaleUnit = SoftpanelResources.SymbolUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new CdpMarkerAdapter(this.ViewData),
                MarkerTraceNumber = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.PhaseErrorinSymbol,                

                YRef = DisplayNameStrings.YScaleRef + DisplayNameStrings.PhaseErrorInSymbol,
                YScalePerDiv = DisplayNameStrings.YScaleDiv + DisplayNameStrings.PhaseErrorInSymbol,
                YRefPos = DisplayNameStrings.YScaleRefPos + DisplayNameStrings.PhaseErrorInSymbol,
                XRef = DisplayNameStrings.XScaleRef + DisplayNameStrings.PhaseErrorInSymbol,
                XScalePerDiv = DisplayNameStrings.XScaleDiv + DisplayNameStrings.PhaseErrorInSymbol,
                XRefPos = DisplayNameStrings.XScaleRefPos + DisplayNameStrings.PhaseErrorInSymbol
            };

            // The phase view uses degree units with two decimals, while the magnitude and EVM
            // views use a percent converter.
            var phErrView = new CdpPhaseErrorViewModel(tData, ViewData, this, ViewLocator.CreateChild("PhaseError"), ServiceContext);
            phErrView.ResultNumber = windowTitleIndexMap[DisplayNameStrings.PhaseErrorInSymbol];
            AddChild(phErrView);

            tData = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "Evm",
                GraphTitle = SoftpanelResources.Methods.EVM,
                TraceName = NameStrings.TraceArray,
                TraceIndex = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.EVMinSymbol,
                WindowNameSuffix = DisplayNameStrings.EvmInSymbol,
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),

                XScaleUnit = SoftpanelResources.SymbolUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,                
                MeasurementMarkerAdapter = new CdpMarkerAdapter(ViewData),
                MarkerTraceNumber = (int)Xsa.Measurement.CodeDomainWcdma.DemodTraceType.EVMinSymbol,                

                YRef = DisplayNameStrings.YScaleRef + DisplayNameStrings.EvmInSymbol,
                YScalePerDiv = DisplayNameStrings.YScaleDiv + DisplayNameStrings.EvmInSymbol,
                YRefPos = DisplayNameStrings.YScaleRefPos + DisplayNameStrings.EvmInSymbol,
                XRef = DisplayNameStrings.XScaleRef + DisplayNameStrings.EvmInSymbol,
                XScalePerDiv = DisplayNameStrings.XScaleDiv + DisplayNameStrings.EvmInSymbol,
                XRefPos = DisplayNameStrings.XScaleRefPos + DisplayNameStrings.EvmInSymbol
            };

            // The EVM info builds its CdpMarkerAdapter from ViewData directly, which is the same
            // instance as this.ViewData used by the other two.
            var evmView = new CdpEvmViewModel(tData, ViewData, this, ViewLocator.CreateChild("Evm"), ServiceContext);
            evmView.ResultNumber = windowTitleIndexMap[DisplayNameStrings.EvmInSymbol];
            AddChild(evmView);

            // The metrics view appears in both the IQ Error and Code Domain layouts.
            var qMetrics = new CdpQuadMetricsViewModel(ViewData, this, ViewLocator.CreateChild("IQErrorMetrics"), ServiceContext);
            qMetrics.ResultNumber = windowTitleIndexMap["IQErrorMetrics"];
            AddChild(qMetrics);            

            // Symbol power is shared by three layouts: Code Domain, Demod Bits and Demod Bits Long
            // Capture.
            var symbolPowerView = new CdpSymbolPowerViewModel(ViewData, this, ViewLocator.CreateChild("SymbolPower"), ServiceContext, DisplayNameStrings.SymbolPower1);
            symbolPowerView.ResultNumber = windowTitleIndexMap[DisplayNameStrings.SymbolPower1];
            AddChild(symbolPowerView);

            // Polar is the only view here besides the bar graphs that takes the shared valuesInfo.
            var polarVecView = new CdpIqSymbolPolarVectorViewModel(ViewData, valuesInfo, this, ViewLocator.CreateChild("Polar"), ServiceContext);
            polarVecView.ResultNumber = windowTitleIndexMap["Polar"];
            AddChild(polarVecView);

            var demodBitsView = new CdpDemodBitsViewModel(ViewData, this, ViewLocator.CreateChild("DemodBits"), ServiceContext);
            demodBitsView.ResultNumber = windowTitleIndexMap["DemodBits"];
            AddChild(demodBitsView);

            // The CDP proxy appears in four of the six layouts (this one, CDP & CDE, Code Domain
            // and Demod Bits), so one proxy refresh updates all four.
            _cdpPowerGraphAndMetricsView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Power Graph & Metrics"), ServiceContext);
            // Only the two dual horizontal layouts built first set a size; the Long Capture layout
            // keeps its default.
            _cdpPowerGraphAndMetricsView.SetSize(.5, .5);
            _cdpPowerGraphAndMetricsView.SetName("Power Graph & Metrics");
            _cdpPowerGraphAndMetricsView.SetResults(new List<ResultViewModelEx>
            {
                _cdpProxyResultViewModel,
                _metricsProxyResultViewModel
            });
            AddResultView(_cdpPowerGraphAndMetricsView);

            _cdpGraphAndCdeGraphView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("CDP Graph & CDE Graph"), ServiceContext);
            _cdpGraphAndCdeGraphView.SetSize(0.5, 0.5);
            _cdpGraphAndCdeGraphView.SetName("CDP Graph & CDE Graph");
            _cdpGraphAndCdeGraphView.SetResults(new List<ResultViewModelEx>
            {
                _cdpProxyResultViewModel,
                _cdeProxyResultViewModel
            });
            AddResultView(_cdpGraphAndCdeGraphView);

            var iqErrorQuadView = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("IQ Error"), ServiceContext);
            iqErrorQuadView.SetName("IQ Error");
            iqErrorQuadView.SetResults(new List<ResultViewModelEx>
            {
                magErrView,
                phErrView,
                evmView,
                qMetrics,
            });
            AddResultView(iqErrorQuadView);

            _codeDomainQuadView = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("Code Domain"), ServiceContext);
            _codeDomainQuadView.SetName("Code Domain");
            _codeDomainQuadView.SetResults(new List<ResultViewModelEx>
            {
                _cdpProxyResultViewModel,
                symbolPowerView,
                polarVecView,
                qMetrics,
            });
            AddResultView(_codeDomainQuadView);

            // The only three-result layout: the CDP proxy, symbol power and demod bits.
            _demodBitsView = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Demod Bits"), ServiceContext);
            _demodBitsView.SetName("Demod Bits");
            _demodBitsView.SetResults(new List<ResultViewModelEx>
            {
                _cdpProxyResultViewModel,
                symbolPowerView,                
                demodBitsView
            });
            AddResultView(_demodBitsView);

            // This layout drops the code domain graph and keeps only symbol power and demod bits.
            var symbolPowerDemodBitsView = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("Demod Bits Long Capture"), ServiceContext);
            symbolPowerDemodBitsView.SetName("Demod Bits Long Capture");
            symbolPowerDemodBitsView.SetResults(new List<ResultViewModelEx>
            {
                symbolPowerView,
                demodBitsView
            });
            AddResultView(symbolPowerDemodBitsView);

            // set the initial layout for the Result display cards.
            SetViewLayouts();
        }

        /// <summary>
        /// Runs through the ChangedAction registered in Initialize whenever the Radio Device
        /// parameter changes.
        /// </summary>
        private void DeviceSelectionChanged()
        {
            SetViewLayouts();
        }

        /// <summary>
        /// Only the three proxy views are refreshed, because only they have a variant for each
        /// device. This runs once at the end of AddViews and again on every device change.
        /// </summary>
        private void SetViewLayouts()
        {
            _metricsProxyResultViewModel.UpdateViewModel();
            _cdpProxyResultViewModel.UpdateViewModel();
            _cdeProxyResultViewModel.UpdateViewModel();
        }

        /// <summary>
        /// Reads the enum parameter from Data by its display key; Initialize wraps this value in
        /// the dependency that watches for changes.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get
            {
                return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            }
        }

        /// <summary>
        /// Each helper adds one panel as a child, except the marker helper, which adds both the
        /// marker panel and the peak search panel.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddAmplitudeHarrkeyPanel();

            AddFrequencyHardkeyPanel();

            AddDisplayHardkeyPanel();

            AddSweepHardkeyPanel();

            AddMeasSetupHardkeyPanel();

            AddTriggerHardkeyPanel();

            AddInputOutputHardkeyPanel();

            AddBwHardkeyPanel();

            AddTraceHardkeyPanel();
            
            AddMarkerHardkeyPanel();
        }

        /// <summary>
        /// The Y scale view model is not added as a child. It is stored in the amplitude ValuesInfo
        /// before the amplitude panel is built from that same ViewData.Amplitude. The cast throws
        /// if Amplitude is not an AmplitudeViewData.
        /// </summary>
        private void AddAmplitudeHarrkeyPanel()
        {
            var amplitudeViewData = (AmplitudeViewData)ViewData.Amplitude;

            var amplitudeYScaleViewModel = new CdpAmplitudeYScaleViewModel(amplitudeViewData.YScale, this, ViewLocator.CreateChild("YScale"), ServiceContext);
            amplitudeViewData.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", amplitudeYScaleViewModel);

            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        /// <summary>
        /// Unlike the sweep panel, the display panel gets a new ValuesInfo holding the default key
        /// map and the measurement display view model.
        /// </summary>
        private void AddDisplayHardkeyPanel()
        {
            var valuesInfo = new ValuesInfo();

            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true, true);

            _measDisplayViewModel = new CdpMeasDisplayViewModel(Measurement, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            valuesInfo.ViewModels.Add("MeasDisplayVM", _measDisplayViewModel);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        private void AddMeasSetupHardkeyPanel()
        {
            AddChild(new CdpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // Registers the X scale view model in the existing Sweep ValuesInfo before the sweep
            // panel is built from ViewData.Sweep.
            var valuesInfo = ViewData.Sweep.ValuesInfo;
            var sweepXScaleVm = new CdpSweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            valuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScaleVm);

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        private void AddBlockDiagram()
        {
            // The block diagram selector is built from the whole ViewData, with its final flag set
            // to true.
            var bdVm = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(bdVm);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        /// <summary>
        /// Bandwidth and Trace are blank panels that carry only a title function.
        /// </summary>
        protected void AddBwHardkeyPanel()
        {
            var hpvmBw = new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext, () => SoftpanelResources.Methods.BandWidth);
            AddChild(hpvmBw);
        }

        protected void AddTraceHardkeyPanel()
        {
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext, () => SoftpanelResources.Methods.Trace));
        }

        /// <summary>
        /// Builds four marker factories, keeps two of them in fields, and builds the marker panel
        /// with 12 as its final count argument. For each marker number from 1 to TotalMarkerNumber,
        /// every MarkerX view value gets a modifier that takes that marker's mode and trace values
        /// as its dependencies.
        /// </summary>
        private void AddMarkerHardkeyPanel()
        {
            _markerSettingsFactory = CreateMarkerSettingsFactory();
            MarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory();
            _peakSearchFactory = CreateMarkerPeakSearchFactory();
            MarkerToPanelFactory markerToFactory = CreateMarkerToFactory();

            var markerFactories = new MarkerPanelFactoryBase[]
                {
                    _markerSettingsFactory,
                    _peakSearchFactory,
                    markerPropertiesFactory,
                    markerToFactory
                };

            // We add the internal peak search panel along with the marker settings
            var hpvmMarkers = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, markerFactories, "SelectedMarker", "MarkerState", 12);
            hpvmMarkers.SetDefaultMarkerTraceBrushFunc();

            AddChild(hpvmMarkers);

            // we need to add the peak search hardkey panel separately
            AddChild(hpvmMarkers.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            for (int mNum = 1; mNum <= hpvmMarkers.TotalMarkerNumber; mNum++)
            {
                // These locals are declared inside the loop, so each lambda captures its own
                // marker's mode and trace values rather than the last marker's.
                var markerNvs = hpvmMarkers.GetMarkerViewValuesList(mNum, "MarkerX");
                var markerTrace = hpvmMarkers.GetMarkerViewValue(mNum, "MarkerTraceIntNumber");
                var markerMode = hpvmMarkers.GetMarkerViewValue(mNum, "MarkerModeEnum");

                foreach (var vv in markerNvs)
                {
                    // The cast throws if any MarkerX view value is not a NumericParamValue.
                    var nvv = (NumericParamValue)vv;
                    nvv.Modifier = new ValueModifier<ParamValue>(p => SetupMarkerXLabelAndConverter(
                                                    (MarkerDepInfos.MarkerType)markerMode.Value,
                                                    (MarkerTrace)markerTrace.Value, p), markerMode, markerTrace);
                }
            }
        }
        
        /// <summary>
        /// Makes the X value read-only when the marker is off, then picks the label and units by
        /// trace family: code traces, symbol traces and demod bits. Any other trace keeps its
        /// previous label and converter. Example: a Delta marker on EVMinSymbol gets
        /// MarkerSymbolDeltaTime, the symbol unit and a whole-number format, and stays bound to
        /// MarkerXPosition.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkerDepInfos.MarkerType markerMode,
                                                   MarkerTrace markerTrace,
                                                   ParamValue p)
        {
            bool isMarkerOff = markerMode == MarkerDepInfos.MarkerType.Off;
            p.IsReadOnly = isMarkerOff;
            switch (markerTrace)
            {
                case MarkerTrace.CodeDomainPower1:
                case MarkerTrace.CodeDomainError:
                    p.LabelFunc = markerMode == MarkerDepInfos.MarkerType.Delta ? 
                                            (Func<string>) SoftpanelResources.Methods.MarkerCodeDeltaNumber :
                                            (Func<string>) SoftpanelResources.Methods.MarkerCodeNumber;
                    // Code traces pass a single space as the unit, and SetUnit gives them no
                    // numeric units.
                    SetUnit(p, " ", markerTrace);
                    break;
                case MarkerTrace.EVMinSymbol:
                case MarkerTrace.PhaseErrorinSymbol:
                case MarkerTrace.MagErrorinSymbol:
                case MarkerTrace.SymbolPower:
                case MarkerTrace.Polar:
                    p.LabelFunc = markerMode == MarkerDepInfos.MarkerType.Delta ? 
                                            (Func<string>) SoftpanelResources.Methods.MarkerSymbolDeltaTime :
                                            (Func<string>) SoftpanelResources.Methods.MarkerSymbolTime;
                    SetUnit(p, SoftpanelResources.SymbolUnit, markerTrace);
                    break;

                case MarkerTrace.DemodBits:
                    p.LabelFunc = markerMode == MarkerDepInfos.MarkerType.Delta ? 
                                            (Func<string>)SoftpanelResources.Methods.MarkerChipDeltaTime :
                                            (Func<string>)SoftpanelResources.Methods.MarkerChipTime;
                    SetUnit(p, SoftpanelResources.ChipsUnit, markerTrace);
                    break;
            }

            // The server expect the MarkerX Nv value to be set.
            string markerPosKey = markerTrace == MarkerTrace.Polar ?
                                            NameStrings.MarkerInSymbol : NameStrings.MarkerXPosition;

            // A swap happens only when the array changes, so repeated runs for the same trace
            // leave the binding alone. The element index is kept: marker element 2 of
            // MarkerXPosition, switched to Polar, becomes MarkerInSymbol[2], and switching back
            // returns to MarkerXPosition[2].
            if (p.Parameter.ParameterArray.Key != markerPosKey)
            {
                int markerNum = p.Parameter.ParameterArray.FindIndex(p.Parameter);
                var markerPosParamArray = Measurement.DataDictionary.SafeGet<IParameterArray>(markerPosKey);
                p.SafeSwapParam(markerPosParamArray[markerNum]);
            }
        }

        /// <summary>
        /// Code traces get one decimal and no numeric units, so 12.34 shows as 12.3. Every other
        /// trace gets a whole-number format and real units, so 12.6 shows as 13 with the unit. The
        /// cast throws for a value that is not a NumericParamValue.
        /// </summary>
        private static void SetUnit(ParamValue p, string unit, MarkerTrace markerTrace)
        {
            bool isCodeTrace = markerTrace == MarkerTrace.CodeDomainPower1 || markerTrace == MarkerTrace.CodeDomainError;
            p.Converter = isCodeTrace ?
                                            new SingleUnitConverter(unit, "{0:f1}") :
                                            new SingleUnitConverter(unit, "{0:f0}");
            var numericParamValue = (NumericParamValue)p;
            numericParamValue.Units = isCodeTrace ? Units.NoUnits : new Units(unit);
        }

        private MarkerToPanelFactory CreateMarkerToFactory()
        {
            var markerToFactory = new MarkerToPanelFactory(Measurement.DataDictionary, null);

            // SelectedMarker is 1-based, so subtracting 1 gives the index in the marker trace
            // array; marker 1 reads element 0. The result is true only for the code domain power
            // and code domain error traces.
            Func<bool> isRestrictMarkerMenu = () =>
                {
                    int index = Measurement.DataDictionary.SafeGet<IIntParameter>("SelectedMarker").Value - 1;
                    var parameterArray = Measurement.DataDictionary.SafeGet<IEnumParameterArray>(NameStrings.MarkerTrace);
                    var markerTrace = parameterArray[index].Value;
                    return (MarkerTrace)markerTrace == MarkerTrace.CodeDomainPower1 ||
                           (MarkerTrace)markerTrace == MarkerTrace.CodeDomainError;
                };
            
            markerToFactory.RegisterMarkerXKey(NameStrings.MarkerXPosition, null, Units.NoUnits, null);
            // The predicate above is passed as the condition for the despread entry.
            markerToFactory.RegisterMarkerToDespread("MarkerToDespreadAction", isRestrictMarkerMenu);
            return markerToFactory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // Each Register call ties one peak search key to a named action; ZeroDeltaAction is
            // also registered by the settings factory.
            var peakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakSearchFactory.RegisterMarkerXKey(NameStrings.MarkerXPosition, null, Units.NoUnits, null);
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return peakSearchFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            // Registers the X position key, the reference marker key and the marker trace choices
            // in that order.
            var markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            
            markerPropertiesFactory.RegisterMarkerXKey(NameStrings.MarkerXPosition, null, Units.NoUnits, null);
            markerPropertiesFactory.RegisterReferenceMarkerKey(NameStrings.MarkerRefTrace);
            RegisterMarkerTraceKeys(markerPropertiesFactory);
            
            return markerPropertiesFactory;
        }

        private void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            // These eight traces are the choices the properties panel offers; each of them is also
            // handled by SetupMarkerXLabelAndConverter.
            var markerTrace = new List<object>
                                  {
                                      MarkerTrace.CodeDomainPower1,
                                      MarkerTrace.CodeDomainError,
                                      MarkerTrace.SymbolPower,
                                      MarkerTrace.DemodBits,
                                      MarkerTrace.EVMinSymbol,
                                      MarkerTrace.PhaseErrorinSymbol,
                                      MarkerTrace.MagErrorinSymbol,
                                      MarkerTrace.Polar
                                  };
            
            markerPropertiesFactory.RegisterMarkerTraceKey(NameStrings.MarkerTrace, markerTrace, false, false);
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // Offers three marker modes, Normal, Delta and Off, with Off and Delta also passed as
            // the two special mode arguments.
            var markerSettingsFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            
            markerSettingsFactory.RegisterMarkerXKey(NameStrings.MarkerXPosition, null, Units.NoUnits, null);
            var markerModes = new List<object> { MarkerDepInfos.MarkerType.Normal, MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.Off };
            
            markerSettingsFactory.RegisterMarkerModeKey(NameStrings.MarkerType, markerModes, MarkerDepInfos.MarkerType.Off, MarkerDepInfos.MarkerType.Delta);
            markerSettingsFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerSettingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsFactory.RegisterMarkerCouplingKey(NameStrings.MarkerCoupling);
            return markerSettingsFactory;
        }

        /// <summary>
        /// Save and recall both use capture buffer view models with the same flag pair, false then
        /// true.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new CaptureBufSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new CaptureBufRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        #endregion
    }
}
