/*
 * Builds the screen model for a Bluetooth transmit analysis measurement: result panes, the result
 * views that arrange them, the hardkey panels, the annotation bar and the block diagram. Several
 * panes exist in a basic and an EDR variant, each pair behind a proxy that picks one from the
 * "RadioMode" parameter; a dependency on that parameter re-runs the selection whenever the radio
 * standard changes. The amplitude and sweep panels show one shared set of Y and X scale values,
 * and callbacks rebind these to the parameters of the focused result (RF envelope, FFT spectrum or
 * demod waveform) or hide them. The marker panel is built from four factories, and each marker's X
 * readout gets its label, converter and units from its mode and trace.
 */
namespace Xsa.Presentation.BluetoothTxAnalysis
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;

    public class BluetoothTxAnalysisViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// The four trace panes. The demod waveform and IQ polar panes are only reached through the
        /// trace proxy, which shows one of them depending on the radio mode.
        /// </summary>
        private TxSpectrumViewModel _spectrumVM;
        private TxEnvelopeViewModel _envelopeVM;
        private TxDemodWaveformViewModel _demodWaveformVM;
        private TxIqPolarTraceViewModel _iqPolarVM;

        /// <summary>
        /// Basic-rate metric panes in three sizes, each paired with the EDR pane of the same size
        /// below and wrapped by one of the proxies.
        /// </summary>
        private TxBasicMetricViewModel<TxBasicShortMetricView> _basicShortMetricsVM;
        private TxBasicMetricViewModel<TxBasicQuadMetricView> _basicQuadMetricsVM;
        private TxBasicMetricViewModel<TxBasicMetricView> _basicMetricsVM;

        private TxEdrMetricViewModel<TxEdrShortMetricView> _edrShortMetricsVM;
        private TxEdrMetricViewModel<TxEdrQuadMetricView> _edrQuadMetricsVM;
        private TxEdrMetricViewModel<TxEdrMetricView> _edrMetricsVM;

        /// <summary>
        /// Proxies that stand in one result slot for a basic/EDR pair; their SelectFunc picks the
        /// pair member and UpdateViewModel applies the choice.
        /// </summary>
        private ProxyResultViewModel _metricsProxyResultVM;
        private ProxyResultViewModel _shortMetricsProxyResultVM;
        private ProxyResultViewModel _quadMetricsProxyResultVM;
        private ProxyResultViewModel _traceProxyResultVM;

        /// <summary>
        /// The five result views that arrange the panes on screen; one pane can appear in several
        /// views, such as the short metrics proxy in all three dual views.
        /// </summary>
        private SingleResultMetricsViewModel _singleMetricsView;
        private QuadResultViewModel _quadView;
        private DualHorizontalResultViewModel _spectrumView;
        private DualHorizontalResultViewModel _envelopeView;
        private DualHorizontalResultViewModel _demodWaveformView;

        /// <summary>
        /// Marker count passed to the marker panel and used as the loop bound when setting up each
        /// marker's trace parameter.
        /// </summary>
        private const int _totalMarkerNum = 12;

        public BluetoothTxAnalysisViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Only runs Initialize when this exact class is built, so a subclass can finish its
            // own construction and then call Initialize itself.
            if (this.GetType() == typeof(BluetoothTxAnalysisViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            // The order below matters: views first, because the hardkey panels and the dependency
            // act on the panes and ViewData made there; user view state is recalled last so it
            // applies to views that already exist.
            base.Initialize();
            // Update interval of 25 ms.
            this.Interval = new TimeSpan(0, 0, 0, 0, 25);
            this.AddViews();
            this.AddHardkeyPanels();
            this.AddAnnotationPanel();
            this.AddBlockDiagram();
            // Whenever the "RadioMode" parameter changes, the proxies re-select between their
            // basic and EDR panes.
            this.AddValue(new DependencyValue(this.Data, "RadioSelectionDependency", new object[] { this.RadioSelection }) { ChangedAction = this.RaioSelectionChanged });
            this.RecallUserViewState();
        }

        /// <summary>
        /// Called when the radio mode changes; only refreshes the proxy selections.
        /// </summary>
        private void RaioSelectionChanged()
        {
            this.SetViewLayouts();
        }

        /// <summary>
        /// Asks each of the four proxies to re-run its SelectFunc, so every basic/EDR slot shows
        /// the pane for the current radio mode.
        /// </summary>
        private void SetViewLayouts()
        {
            _metricsProxyResultVM.UpdateViewModel();
            _quadMetricsProxyResultVM.UpdateViewModel();
            _shortMetricsProxyResultVM.UpdateViewModel();
            _traceProxyResultVM.UpdateViewModel();
        }

        private void AddViews()
        {
            // ViewData has to exist before any pane, since every pane below is built on it.
            this.ViewData = new BluetoothTxAnalysisViewData(this.Measurement, new ValuesInfo(), this.ServiceContext).GetInitialized();

            // ResultNumber ranks the panes: envelope 1, trace proxy 2, spectrum 3, quad metrics
            // proxy 4, short metrics proxy 5, metrics proxy 6.
            this._envelopeVM = new TxEnvelopeViewModel(this.ViewData, this, base.ViewLocator.CreateChild("RfEnvelope"), this.ServiceContext)
            {
                ResultNumber = 1
            };
            this.AddChild(this._envelopeVM);

            // Not navigable because the trace proxy represents it; its name follows the radio mode
            // through GetDemodWindowName.
            this._demodWaveformVM = new TxDemodWaveformViewModel(this.ViewData, this, base.ViewLocator.CreateChild("DemodWaveform"), this.ServiceContext)
                                        {
                                            Navigable = { Value = false },
                                            Name = { GetFunction = GetDemodWindowName }
                                        };
            this.AddChild(this._demodWaveformVM);

            this._iqPolarVM = new TxIqPolarTraceViewModel(this.ViewData, this, base.ViewLocator.CreateChild("Polar"), this.ServiceContext)
            {
                Navigable = { Value = false }
            };
            this.AddChild(this._iqPolarVM);

            // Trace slot: shows the demod waveform for basic rate and the IQ polar trace for EDR,
            // titled to match.
            this._traceProxyResultVM = new ProxyResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("TraceProxy"), this.ServiceContext)
            {
                Name = { GetFunction = GetDemodWindowName },
                ResultName = "Trace",
                SelectFunc = () => this.GetRadioDepndentVM(this._demodWaveformVM, this._iqPolarVM),
                ResultNumber = 2
            };
            this.AddChild(this._traceProxyResultVM);

            this._spectrumVM = new TxSpectrumViewModel(this.ViewData, this, base.ViewLocator.CreateChild("RfSpectrum"), this.ServiceContext)
            {
                ResultNumber = 3
            };
            this.AddChild(this._spectrumVM);

            // The basic and EDR panes get no ResultNumber and are not navigable; only their proxy
            // is a result of its own.
            this._basicShortMetricsVM = new TxBasicMetricViewModel<TxBasicShortMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("ShortMetricsBasic"), this.ServiceContext)
            {
                Navigable = { Value = false },
                Name = { GetFunction = SoftpanelResources.Methods.SmallSizedMetrics }
            };
            this.AddChild(this._basicShortMetricsVM);

            this._edrShortMetricsVM = new TxEdrMetricViewModel<TxEdrShortMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("ShortMetricsEdr"), this.ServiceContext)
            {
                Navigable = { Value = false },
                Name = { GetFunction = SoftpanelResources.Methods.SmallSizedMetrics }
            };
            this.AddChild(this._edrShortMetricsVM);

            this._shortMetricsProxyResultVM = new ProxyResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("ShortMetricsProxy"), this.ServiceContext)
            {
                Name = { GetFunction = SoftpanelResources.Methods.SmallSizedMetrics },
                ResultNumber = 5,
                ResultName = "ShortMetrics",
                SelectFunc = () => this.GetRadioDepndentVM(this._basicShortMetricsVM, this._edrShortMetricsVM)
            };
            this.AddChild(this._shortMetricsProxyResultVM);

            this._basicQuadMetricsVM = new TxBasicMetricViewModel<TxBasicQuadMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("QuadMetricsBasic"), this.ServiceContext)
            {
                Navigable = { Value = false },
                Name = { GetFunction = SoftpanelResources.Methods.QuadMetrics }
            };
            this.AddChild(this._basicQuadMetricsVM);

            // EDR quad pane; unlike its siblings it sets no Name function here.
            this._edrQuadMetricsVM = new TxEdrMetricViewModel<TxEdrQuadMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("QuadMetricsEdr"), this.ServiceContext)
            {
                Navigable = { Value = false }
            };
            this.AddChild(this._edrQuadMetricsVM);

            this._quadMetricsProxyResultVM = new ProxyResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("QuadMetricsProxy"), this.ServiceContext)
            {
                Name = { GetFunction = SoftpanelResources.Methods.QuadMetrics },
                ResultNumber = 4,
                ResultName = "QuadMetrics",
                SelectFunc = () => this.GetRadioDepndentVM(this._basicQuadMetricsVM, this._edrQuadMetricsVM)
            };
            // The quad proxy also gets a window title label, which the other proxies do not set
            // here.
            this._quadMetricsProxyResultVM.WindowTitle.LabelFunc = SoftpanelResources.Methods.QuadMetrics;
            this.AddChild(this._quadMetricsProxyResultVM);

            this._basicMetricsVM = new TxBasicMetricViewModel<TxBasicMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("MetricsBasic"), this.ServiceContext)
            {
                Navigable = { Value = false },
                Name = { GetFunction = SoftpanelResources.Methods.ResultSummary }
            };
            this.AddChild(this._basicMetricsVM);

            this._edrMetricsVM = new TxEdrMetricViewModel<TxEdrMetricView>(this.ViewData, this, base.ViewLocator.CreateChild("MetricsEdr"), this.ServiceContext)
            {
                Navigable = { Value = false },
                Name = { GetFunction = SoftpanelResources.Methods.ResultSummary }
            };
            this.AddChild(this._edrMetricsVM);

            this._metricsProxyResultVM = new ProxyResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("MetricsProxy"), this.ServiceContext)
            {
                Name = { GetFunction = SoftpanelResources.Methods.ResultSummary },
                ResultNumber = 6,
                ResultName = "Metrics",
                SelectFunc = () => this.GetRadioDepndentVM(this._basicMetricsVM, this._edrMetricsVM)
            };
            this.AddChild(this._metricsProxyResultVM);

            // Single-pane view showing only the full metrics proxy.
            this._singleMetricsView = new SingleResultMetricsViewModel(this.ViewData, this, base.ViewLocator.CreateChild("TxAnalysisNumericResults"), this.ServiceContext);
            this._singleMetricsView.SetName("TxAnalysisNumericResults");
            this._singleMetricsView.SetResults(new List<ResultViewModelEx> { this._metricsProxyResultVM });
            this.AddResultView(this._singleMetricsView);

            this._quadView = new QuadResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("TxAnalysisQuadView"), this.ServiceContext);
            this._quadView.SetName("TxAnalysisQuadView");
            // Quad view order: envelope, trace proxy, spectrum, quad metrics proxy.
            this._quadView.SetResults(new List<ResultViewModelEx> { this._envelopeVM, this._traceProxyResultVM, this._spectrumVM, this._quadMetricsProxyResultVM });
            this.AddResultView(this._quadView);

            this._spectrumView = new DualHorizontalResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("RF Spectrum"), this.ServiceContext);
            this._spectrumView.SetName("RF Spectrum");
            // Splits the view into two parts of 0.5 each: the main trace pane and the short
            // metrics proxy.
            this._spectrumView.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            this._spectrumView.SetResults(new List<ResultViewModelEx> { this._spectrumVM, this._shortMetricsProxyResultVM });
            this.AddResultView(this._spectrumView);

            this._envelopeView = new DualHorizontalResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("RF Envelope"), this.ServiceContext);
            this._envelopeView.SetName("RF Envelope");
            this._envelopeView.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            this._envelopeView.SetResults(new List<ResultViewModelEx> { this._envelopeVM, this._shortMetricsProxyResultVM });
            this.AddResultView(this._envelopeView);

            this._demodWaveformView = new DualHorizontalResultViewModel(this.ViewData, this, base.ViewLocator.CreateChild("TxAnalysisDemodWaveform"), this.ServiceContext);
            this._demodWaveformView.SetName("TxAnalysisDemodWaveform");
            this._demodWaveformView.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
            this._demodWaveformView.SetResults(new List<ResultViewModelEx> { this._traceProxyResultVM, this._shortMetricsProxyResultVM });
            this.AddResultView(this._demodWaveformView);

            // Makes the proxies pick their first pane for the radio mode in force at start-up;
            // without it they would show nothing until the mode changes.
            this.SetViewLayouts();
        }

        /// <summary>
        /// Title shared by the trace proxy and the demod waveform pane: the IQ measured polar title
        /// in EDR mode, the demod waveform title for any other mode.
        /// </summary>
        private string GetDemodWindowName()
        {
            var radioEnum = this.Data.SafeGet<IEnumParameter>("RadioMode");
            if ((BtModeStateFactory.RadioStd)radioEnum.Value == BtModeStateFactory.RadioStd.EDR)
            {
                return SoftpanelResources.IQMeasuredPolar;
            }
            return SoftpanelResources.DemodWaveform;
        }

        /// <summary>
        /// Returns edrVM when "RadioMode" is EDR and basicVM for any other value, so a new non-EDR
        /// mode falls back to the basic pane.
        /// </summary>
        private ResultViewModel GetRadioDepndentVM(ResultViewModel basicVM, ResultViewModel edrVM)
        {
            var radioEnum = this.Data.SafeGet<IEnumParameter>("RadioMode");
            return (BtModeStateFactory.RadioStd)radioEnum.Value == BtModeStateFactory.RadioStd.EDR ? edrVM : basicVM;
        }

        protected void AddBlockDiagram()
        {
            // The four boolean flags are passed through as they stand to the swept block diagram
            // selector.
            var blockDiagramSelector = new SweptBlockDiagramSelector(
                this.ViewData,
                this,
                base.ViewLocator.CreateChild("BlockDiagram"),
                this.ServiceContext,
                true,
                true,
                true,
                true);
            this.AddChild(blockDiagramSelector);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            // The callback is registered in the amplitude ValuesInfo under
            // "ResultSetOrResultChanged" before the panel is created, so the panel has it from the
            // start.
            var valuesInfo = this.ViewData.Amplitude.ValuesInfo;
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(this.OnYScaleResultSetOrResultChanged));

            this.AddChild(
                new AmplitudeHardkeyPanelViewModel(
                    this.ViewData.Amplitude,
                    this,
                    base.ViewLocator.CreateChild("Amplitude"),
                    this.ServiceContext), true, false);
        }

        /// <summary>
        /// Rebinds the four shared Y scale values to the parameters of the given pane. Envelope
        /// binds the "_RF" set and spectrum the "_FFT" set, both in amplitude and dB units; a proxy
        /// currently showing the demod waveform binds the "_Demod" set in frequency units. Any
        /// other pane, including a proxy showing the IQ polar trace or metrics, hides all four
        /// values.
        /// </summary>
        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            var refLevel = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            var refLevelDiv = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");
            var refLevelPos = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            var autoScale = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");

            // The "as" casts leave null for other types, so at most one branch below runs;
            // envelope is tested first.
            var specVM = viewModel as TxSpectrumViewModel;
            var envVM = viewModel as TxEnvelopeViewModel;
            var proxyVM = viewModel as ProxyResultViewModel;

            if (envVM != null)
            {
                refLevel.IsVisible = true;
                refLevelDiv.IsVisible = true;
                refLevelPos.IsVisible = true;
                autoScale.IsVisible = true;

                // Swap to the RF envelope parameter first, then set units so the display matches
                // the new source.
                refLevel.SafeSwapParam<IAmplitudeParameter>(this.Data, "ReferenceLevel_RF");
                refLevel.Units = UnitTerminations.AmplitudeUnits;

                refLevelDiv.SafeSwapParam<IRelativeAmplitudeParameter>(this.Data, "ScalePerDivision_RF");
                refLevelDiv.Units = UnitTerminations.DbUnits;

                refLevelPos.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition_RF");
                autoScale.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScale_RF");
            }
            else if (specVM != null)
            {
                refLevel.IsVisible = true;
                refLevelDiv.IsVisible = true;
                refLevelPos.IsVisible = true;
                autoScale.IsVisible = true;

                refLevel.SafeSwapParam<IAmplitudeParameter>(this.Data, "ReferenceLevel_FFT");
                refLevel.Units = UnitTerminations.AmplitudeUnits;

                refLevelDiv.SafeSwapParam<IRelativeAmplitudeParameter>(this.Data, "ScalePerDivision_FFT");
                refLevelDiv.Units = UnitTerminations.DbUnits;

                refLevelPos.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition_FFT");
                autoScale.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScale_FFT");
            }
            else if (proxyVM != null)
            {
                // The proxy is checked by what it currently shows, so the same proxy gets scale
                // keys in basic mode and none in EDR mode.
                if (proxyVM.ViewModelValue.Value is TxDemodWaveformViewModel)
                {
                    refLevel.IsVisible = true;
                    refLevelDiv.IsVisible = true;
                    refLevelPos.IsVisible = true;
                    autoScale.IsVisible = true;

                    // Demod waveform Y values are frequencies, so reference level and scale per
                    // division both switch to frequency units.
                    refLevel.SafeSwapParam<IFrequencyParameter>(this.Data, "ReferenceLevel_Demod");
                    refLevel.Units = UnitTerminations.FrequencyUnits;

                    refLevelDiv.SafeSwapParam<IFrequencyParameter>(this.Data, "ScalePerDivision_Demod");
                    refLevelDiv.Units = UnitTerminations.FrequencyUnits;

                    refLevelPos.SafeSwapParam<IEnumParameter>(this.Data, "YRefPosition_Demod");
                    autoScale.SafeSwapParam<IBooleanParameter>(this.Data, "YAutoScale_Demod");
                }
                else
                {
                    // IQ polar and metric panes have no Y scale to edit, so the keys are hidden
                    // rather than left bound to another pane's parameters.
                    refLevel.IsVisible = false;
                    refLevelDiv.IsVisible = false;
                    refLevelPos.IsVisible = false;
                    autoScale.IsVisible = false;
                }
            }
            else
            {
                refLevel.IsVisible = false;
                refLevelDiv.IsVisible = false;
                refLevelPos.IsVisible = false;
                autoScale.IsVisible = false;
            }
        }

        protected void AddSweepHardkeyPanel()
        {
            // The X scale panel model is stored in the sweep ValuesInfo under "SweepXScaleVM" so
            // the sweep panel built below can reach it, together with the X scale callback.
            var valuesInfo = this.ViewData.Sweep.ValuesInfo;
            var panelVM = new SweepXScalePanelViewModel(
                this.ViewData.Sweep,
                this,
                base.ViewLocator.CreateChild("XScale"),
                this.ServiceContext);

            valuesInfo.ViewModels.Add("SweepXScaleVM", panelVM);
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(this.OnXScaleResultSetOrResultChanged));

            this.AddChild(new SweepHardkeyPanelViewModel(
                    this.ViewData.Sweep,
                    this,
                    base.ViewLocator.CreateChild("Sweep"),
                    this.ServiceContext), true, false);
        }

        /// <summary>
        /// X-axis counterpart of the Y scale callback: the envelope binds the "_RF" time
        /// parameters, a proxy showing the demod waveform binds the "_Demod" ones, and everything
        /// else hides the four keys. There is no spectrum branch, so a focused spectrum pane falls
        /// to the last else and hides them.
        /// </summary>
        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            var xScaleRef = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            var xScalePerDiv = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            var xScaleRefPos = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            var xScaleAuto = this.ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");

            var envVM = viewModel as TxEnvelopeViewModel;
            var proxyVM = viewModel as ProxyResultViewModel;

            if (envVM != null)
            {
                xScaleRef.IsVisible = true;
                xScalePerDiv.IsVisible = true;
                xScaleRefPos.IsVisible = true;
                xScaleAuto.IsVisible = true;

                xScaleRef.SafeSwapParam<ITimeParameter>(this.Data, "XReferenceValue_RF");
                xScalePerDiv.SafeSwapParam<ITimeParameter>(this.Data, "XScalePerDivision_RF");
                xScaleRefPos.SafeSwapParam<IEnumParameter>(this.Data, "XRefPosition_RF");
                xScaleAuto.SafeSwapParam<IBooleanParameter>(this.Data, "XAutoScale_RF");
            }
            else if (proxyVM != null)
            {
                if (proxyVM.ViewModelValue.Value is TxDemodWaveformViewModel)
                {
                    xScaleRef.IsVisible = true;
                    xScalePerDiv.IsVisible = true;
                    xScaleRefPos.IsVisible = true;
                    xScaleAuto.IsVisible = true;

                    xScaleRef.SafeSwapParam<ITimeParameter>(this.Data, "XReferenceValue_Demod");
                    xScalePerDiv.SafeSwapParam<ITimeParameter>(this.Data, "XScalePerDivision_Demod");
                    xScaleRefPos.SafeSwapParam<IEnumParameter>(this.Data, "XRefPosition_Demod");
                    xScaleAuto.SafeSwapParam<IBooleanParameter>(this.Data, "XAutoScale_Demod");
                }
                else
                {
                    xScaleRef.IsVisible = false;
                    xScalePerDiv.IsVisible = false;
                    xScaleRefPos.IsVisible = false;
                    xScaleAuto.IsVisible = false;
                }
            }
            else
            {
                xScaleRef.IsVisible = false;
                xScalePerDiv.IsVisible = false;
                xScaleRefPos.IsVisible = false;
                xScaleAuto.IsVisible = false;
            }
        }

        protected void AddTriggerHardkeyPanel()
        {
            // Trigger panel built on the trigger part of ViewData.
            this.AddChild(
                new TriggerHardkeyPanelViewModel(
                    this.ViewData.Trigger,
                    this,
                    base.ViewLocator.CreateChild("Trigger"),
                    this.ServiceContext), true, false);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            this.AddChild(
                new InputOutputHardkeyPanelViewModel(
                    this.ViewData,
                    this,
                    base.ViewLocator.CreateChild("InputOutput"),
                    this.ServiceContext), true, false);
        }

        protected void AddTraceDetectorHardkeyPanel()
        {
            // Trace and bandwidth panels are blank panels that carry only a title.
            var traceDetectorHardkeyPanelVM = new BlankHardkeyPanelViewModel(
                this.Measurement,
                this,
                base.ViewLocator.CreateChild("Trace"),
                this.ServiceContext,
                SoftpanelResources.Methods.Trace);
            this.AddChild(traceDetectorHardkeyPanelVM);
        }

        private void AddAnnotationPanel()
        {
            // Measurement bar for annotations.
            this.AddChild(new TxAnalysisMeasBarViewModel(
                        this.ViewData,
                        this,
                        base.ViewLocator.CreateChild("MeasBar"),
                        this.ServiceContext), true, false);
        }

        protected void AddHardkeyPanels()
        {
            // Builds each hardkey panel in turn; the amplitude and sweep panels also register the
            // scale callbacks described above.
            this.AddFrequencyHardkeyPanel();
            this.AddAmplitudeHardkeyPanel();
            this.AddSweepHardkeyPanel();
            this.AddBwHardkeyPanel();
            this.AddDisplayHardkeyPanel();
            this.AddMarkerHardkeyPanel();
            this.AddTriggerHardkeyPanel();
            this.AddTraceDetectorHardkeyPanel();
            this.AddMeasSetupHardkeyPanel();
            this.AddInputOutputHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            var frequencyHardkeyPanelViewModel = new BluetoothFrequencyHardkeyPanelViewModel(
                            this.ViewData.Frequency,
                            this,
                            base.ViewLocator.CreateChild("Frequency"),
                            this.ServiceContext);
            // Replaces the panel's default name with the frequency/channel title.
            frequencyHardkeyPanelViewModel.Name.GetFunction = () => SoftpanelResources.FreqChannelTitle;
            this.AddChild(frequencyHardkeyPanelViewModel);
        }

        private void AddMarkerHardkeyPanel()
        {
            var settingsPanelFactory = CreateMarkerSettingsFactory();
            var propertiesPanelFactory = CreateMarkerPropertiesFactory();
            var peakSearchFactory = CreateMarkerPeakSearchFactory();
            var functionPanelFactory = CreateMarkerFunctionFactory();
            // The panel gets the factories in the order settings, peak search, properties,
            // function, which differs from the order in which they are created.
            var panelFactories = new MarkerPanelFactoryBase[] { settingsPanelFactory, peakSearchFactory, propertiesPanelFactory, functionPanelFactory };

            var markerVM = new MarkersHardkeyPanelViewModel(
                this.Measurement,
                this,
                base.ViewLocator.CreateChild("Marker"),
                this.ServiceContext,
                panelFactories,
                "SelectedMarker",
                "MarkerState",
                _totalMarkerNum);

            markerVM.SetDefaultMarkerTraceBrushFunc();

            this.AddChild(markerVM);
            // The peak search panel is made by the marker panel so both share its marker state.
            this.AddChild(markerVM.CreatePeakSearchHardkeyPanelViewModel(base.ViewLocator.CreateChild("PeakSearch")));

            // Sets up band span, left and right key visibility for the BandPower function across
            // all 12 markers.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(TransmitAnalysisMeasurement.MarkerFunctionType.BandPower,
                                                                          _totalMarkerNum,
                                                                          functionPanelFactory);
            // Ties the X label of Delta and Fixed markers to the units of the marker's trace, with
            // IsTraceTimeUnit mapping trace number to units; SetMarkerXLabel then puts per-marker
            // modifiers on the MarkerX values.
            MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(MarkerDepInfos.MarkerType.Delta,
                                                                          MarkerDepInfos.MarkerType.Fixed,
                                                                          this.Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum"),
                                                                          markerVM,
                                                                          IsTraceTimeUnit);
            this.SetMarkerXLabel(markerVM);
            // Enables the trace view parameter for markers 0 to 11 in the properties panel.
            for (int markerNumber = 0; markerNumber < _totalMarkerNum; markerNumber++)
            {
                var traceViewParam = propertiesPanelFactory.GetMarkerPropertiesTraceViewParameter(markerNumber);
                traceViewParam.UseParamEnabled = true;
            }
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            // Registers the marker X key and the four band functions (Off, Band, Noise, BandPower)
            // plus the span, left and right keys under the Bluetooth parameter names.
            var functionPanelFactory = new MarkerBandFunctionsPanelFactory(this.Measurement.DataDictionary);
            functionPanelFactory.RegisterMarkerXKey("MarkerXValue");
            var functions = new List<object>
                { 
                    TransmitAnalysisMeasurement.MarkerFunctionType.Off,
                    TransmitAnalysisMeasurement.MarkerFunctionType.Band,
                    TransmitAnalysisMeasurement.MarkerFunctionType.Noise,
                    TransmitAnalysisMeasurement.MarkerFunctionType.BandPower
                };

            functionPanelFactory.RegisterBandFunctionKey(TransmitAnalysisMeasurement.CBluetoothNames.MarkerFunctionType, functions);
            functionPanelFactory.RegisterBandSpanKey(TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandSpan);
            functionPanelFactory.RegisterBandLeftKey(TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandLeft);
            functionPanelFactory.RegisterBandRightKey(TransmitAnalysisMeasurement.CBluetoothNames.MarkerBandRight);

            return functionPanelFactory;
        }

        /// <summary>
        /// Maps a trace number to X-axis units despite its name: IQVsFrequency gives frequency
        /// units, any other number, such as IQVsSample or IQVsTime, gives time units.
        /// </summary>
        private static Units IsTraceTimeUnit(int traceNumber)
        {
            if (traceNumber == (int)(TransmitAnalysisMeasurement.MarkerTrace.IQVsFrequency))
            {
                return UnitTerminations.FrequencyUnits;
            }
            return UnitTerminations.TimeUnits;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // Links each peak search action to its parameter name in the measurement's data
            // dictionary.
            var peakSearchFactory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);
            peakSearchFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return peakSearchFactory;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // Offers Normal, Delta and Fixed marker modes; Fixed is also passed to the mode key as
            // a separate argument.
            var settingPanelFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);
            var types = new List<object> { MarkerDepInfos.MarkerType.Normal, MarkerDepInfos.MarkerType.Delta, MarkerDepInfos.MarkerType.Fixed };

            settingPanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", types, MarkerDepInfos.MarkerType.Fixed);
            settingPanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            settingPanelFactory.RegisterMarkerXKey("MarkerXValue");
            settingPanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            settingPanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return settingPanelFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var propertiesFactory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);

            // Marker X is registered with no units; SetMarkerXLabel later supplies units per trace
            // through a modifier.
            propertiesFactory.RegisterMarkerXKey("MarkerXValue", null, Units.NoUnits);
            propertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");

            // The three traces a marker can sit on; their order here sets the choices offered in
            // the trace key.
            var traces = new List<object>
                         {
                             TransmitAnalysisMeasurement.MarkerTrace.IQVsSample, 
                             TransmitAnalysisMeasurement.MarkerTrace.IQVsFrequency, 
                             TransmitAnalysisMeasurement.MarkerTrace.IQVsTime
                         };
            propertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", traces, false, false);

            return propertiesFactory;
        }

        /// <summary>
        /// For each marker index from the Normal value up to TotalMarkerNumber inclusive, attaches
        /// a modifier to every MarkerX value. The modifier is given the marker's mode and trace
        /// values along with a lambda that reads both, so the label, converter, units and read-only
        /// state follow them.
        /// </summary>
        private void SetMarkerXLabel(MarkersHardkeyPanelViewModel markerVM)
        {
            for (int i = (int)MarkerDepInfos.MarkerType.Normal; i <= markerVM.TotalMarkerNumber; i++)
            {
                var markerXParams = markerVM.GetMarkerViewValuesList(i, "MarkerX");
                var markerTrace = markerVM.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                var markerMode = markerVM.GetMarkerViewValue(i, "MarkerModeEnum");

                foreach (var markerXParam in markerXParams)
                {
                    // The direct cast assumes every MarkerX value is numeric; any other kind would
                    // throw here.
                    var markerXValue = (NumericParamValue)markerXParam;
                    markerXValue.Modifier = new ValueModifier<ParamValue>(
                        p => SetupMarkerXLabelAndConverter((MarkerDepInfos.MarkerType)markerMode.Value, (TransmitAnalysisMeasurement.MarkerTrace)markerTrace.Value, p),
                        markerMode,
                        markerTrace);
                }
            }
        }

        /// <summary>
        /// Fixed markers become read-only; others stay editable. Sample and time traces get a time
        /// label, time converter and time units; the frequency trace gets the frequency
        /// equivalents. A Delta marker takes the delta label, for example a Delta marker on
        /// IQVsFrequency shows the delta-frequency label and stays editable. Any other trace value
        /// leaves label, converter and units unchanged.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkerDepInfos.MarkerType markerMode, TransmitAnalysisMeasurement.MarkerTrace markerTrace, ParamValue p)
        {
            p.IsReadOnly = markerMode == MarkerDepInfos.MarkerType.Fixed;
            switch (markerTrace)
            {
                case TransmitAnalysisMeasurement.MarkerTrace.IQVsSample:
                case TransmitAnalysisMeasurement.MarkerTrace.IQVsTime:
                    p.LabelFunc = markerMode == MarkerDepInfos.MarkerType.Delta ? SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
                    p.Converter = new TimeConverter();
                    (p as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                    break;
                case TransmitAnalysisMeasurement.MarkerTrace.IQVsFrequency:
                    p.LabelFunc = markerMode == MarkerDepInfos.MarkerType.Delta ? SoftpanelResources.Methods.MarkerDeltaFrequency : SoftpanelResources.Methods.MarkerFrequency;
                    p.Converter = new FrequencyConverter();
                    (p as NumericParamValue).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                    break;
            }
        }

        private void AddBwHardkeyPanel()
        {
            var bwHardkeyPanelViewModel = new BlankHardkeyPanelViewModel(
                this.Measurement,
                this,
                base.ViewLocator.CreateChild("Bandwidth"),
                this.ServiceContext,
                SoftpanelResources.Methods.BandWidth);
            this.AddChild(bwHardkeyPanelViewModel);
        }

        private void AddDisplayHardkeyPanel()
        {
            // A new ValuesInfo receives the default display key map and is handed to the display
            // panel as its result sets.
            var resultSets = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(resultSets, true, true);
            this.AddChild(
                new DisplayHardkeyPanelViewModel(
                    this.ViewData.Display,
                    resultSets,
                    this,
                    base.ViewLocator.CreateChild("Display"),
                    this.ServiceContext), true, false);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            // Measurement setup panel specific to transmit analysis.
            this.AddChild(
                new TxAnalysisMeasSetupHardkeyPanelViewModel(
                    this.ViewData.MeasSetup,
                    this,
                    base.ViewLocator.CreateChild("MeasSetup"),
                    this.ServiceContext), true, false);
        }

        /// <summary>
        /// The "RadioMode" enum parameter; Initialize passes it to the dependency that refreshes
        /// the proxies.
        /// </summary>
        private IEnumParameter RadioSelection
        {
            get
            {
                return this.Data.SafeGet<IEnumParameter>("RadioMode");
            }
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall models are built on ViewData with the same two flags, false then
            // true.
            return new SaveViewModel(this.ViewData, this, base.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(this.ViewData, this, base.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }
    }
}
