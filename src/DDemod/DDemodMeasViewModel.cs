/*
 * Builds the view model for the digital demodulation measurement and wires it together. It creates
 * graph results for the measured and reference I/Q, eye, error and spectrum traces, one metrics
 * view per modulation family shown through a single proxy, the demod bits and decode results, the
 * result sets that place them in windows, and the hardkey panels with a 12-marker setup.
 * Initialize builds ViewData first, then the views, panels, meas bar and block diagram, and last
 * the dependency values whose callbacks react to changes of the modulation format or of a window's
 * result selection or format. Those callbacks retitle the traces, switch the metrics view, or find
 * the window whose stored WindowTraceType no longer matches the parameter arrays, select it and
 * refresh it through DoResultSelectedAction. Marker X and Y units are derived again from the
 * window that a marker's trace number points to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DDemod;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.MonitorSpectrum;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// View model for the Digital Demodulation measurement
    /// </summary>
    public class DDemodMeasViewModel : DDemodMeasViewModelBase
    {
        #region Private fields

        /// <summary>
        /// Created in AddMarkerHardkeyPanel and passed to the marker hardkey panel with the other
        /// marker panel factories; the fixed-marker Y visibility set up there also goes through it.
        /// </summary>
        protected MarkerSettingsPanelFactory _markerSettingsFactory;
        /// <summary>
        /// Created in AddMarkerHardkeyPanel; it holds the peak search, next peak, minimum and
        /// peak-to-peak key registrations.
        /// </summary>
        protected MarkerPeakSearchPanelFactory _peakSearchFactory;
        /// <summary>
        /// Converters shared by every graph and marker that reports in their units.
        /// SetupMarkerYWithTraceUnits picks one by comparing the first unit string of a trace's
        /// Units, so each instance is reused across all markers rather than created per marker.
        /// </summary>
        NumericConverter _dBmConverter = new NumericConverter(UnitTerminations.DbmUnits, 2);
        NumericConverter _dBConverter = new NumericConverter(UnitTerminations.DbUnits, 2);
        /// <summary>
        /// dBHz and dB% have no UnitTerminations entry, so their Units are built from strings. The
        /// marker Y setup matches them by that literal string, for example the new Units("dBHz")
        /// that GetMarkerYUnit returns for unnormalized FSK and CPM-FM spectra.
        /// </summary>
        NumericConverter _dBHzConverter = new NumericConverter(new Units("dBHz"), 2);
        NumericConverter _dBPercentConverter = new NumericConverter(new Units("dB%"), 2);
        /// <summary>
        /// The time, symbol and marker frequency converters serve the marker X value; the time
        /// converter is also the marker Y converter for group delay traces.
        /// </summary>
        NumericConverter _timeConverter = new TimeConverter(2);
        /// <summary>
        /// Percent gives the Y scale of the EVM and magnitude error graphs, and the degree
        /// converter below gives that of the phase error graph.
        /// </summary>
        NumericConverter _percentConverter = new NumericConverter(new Units("%, m%"), 2);
        NumericConverter _freqConverter = new NumericConverter(new Units("Hz, GHz, MHz, kHz"), 3);
        NumericConverter _radianConverter = new NumericConverter(new Units("rad, mrad"), 2);
        NumericConverter _degreeConverter = new NumericConverter(new Units("deg, mdeg"), 2);
        /// <summary>
        /// Volts scale the real and imaginary time traces, and they are the marker Y unit for
        /// unnormalized I/Q, eye and magnitude error traces of formats that are not FSK or CPM-FM.
        /// </summary>
        NumericConverter _voltConverter = new NumericConverter(new Units("V, mV, µV, nV"), 2);
        NumericConverter _symbolConverter = new NumericConverter(UnitTerminations.SymbolsUnits, 2);
        /// <summary>
        /// Built in Initialize before AddViews, because every spectrum result takes it as its
        /// marker X converter. SetupMarkerXWithTraceUnits assigns this same instance to any marker
        /// whose trace has frequency units.
        /// </summary>
        private DDemodMarkerXFreqValueConverter _markerXFreqConverter;
        /// <summary>
        /// Real and imaginary time traces of the measured and reference signal. They are registered
        /// in _graphResults but placed in none of the result sets built here; UpdateWindowTitle
        /// still retitles them on every format change.
        /// </summary>
        private IqErrorTraceViewModel _realIqMeasTimeTraceVm;
        private IqErrorTraceViewModel _imagIqMeasTimeTraceVm;
        private IqErrorTraceViewModel _realIqRefTimeTraceVm;
        private IqErrorTraceViewModel _imagIqRefTimeTraceVm;

        /// <summary>
        /// One metrics view model per modulation family. Each is hidden from navigation and shown
        /// only through _metricsVmProxy. AddMetricsViewModelToHashtable maps several formats onto
        /// the same instance; for example, every QAM order maps onto _qamViewModel.
        /// </summary>
        protected OqpskMetricsViewModel _oqpskViewModel;
        protected BpskMetricsViewModel _bpskViewModel;
        protected FskMetricsViewModel _fskViewModel;
        protected Fsk2MetricsViewModel _fsk2ViewModel;
        protected QpskMetricsViewModel _qpskViewModel;
        protected DpskMetricsViewModel _dpskViewModel;
        protected Psk8MetricsViewModel _psk8ViewModel;
        protected CpmMetricsViewModel _cpmViewModel;
        protected EdgeMetricsViewModel _edgeViewModel;
        protected Apsk16MetricsViewModel _apsk16ViewModel;
        protected Apsk32MetricsViewModel _apsk32ViewModel;
        protected VsbMetricsViewModel _vsbViewModel;
        protected Msk1MetricsViewModel _msk1ViewModel;
        protected Msk2MetricsViewModel _msk2ViewModel;
        protected QamMetricsViewModel _qamViewModel;
        protected AskMetricsViewModel _askViewModel;

        /// <summary>
        /// The proxy is placed in every result set built by AddViews. Its SelectFunc looks up the
        /// metrics view model for the current ModulationFormat, and UpdateProxyViewLayouts asks it
        /// to switch.
        /// </summary>
        protected ProxyResultViewModel _metricsVmProxy;

        #region Result 1-4

        private SpectrumTraceViewModel _iqMeasSpecResultVm; // Result 1
        private SpectrumTraceViewModel _iqRefSpecResultVm;  // Result 2
        private IqConstlnTrcViewModel _iqMeasPolarResultVm; // Result 3
        private IqConstlnTrcViewModel _iqRefPolarResultVm;  // Result 4

        #endregion

        #region Result 5-8

        private IqConstlnTrcViewModel _iqMeasConstResultVm; // Result 5
        private IqConstlnTrcViewModel _iqRefConstResultVm;  // Result 6
        private EyeDiagramTraceViewModel _iMeasEyeResultVm; // Result 7
        private EyeDiagramTraceViewModel _qMeasEyeResultVm; // Result 8

        #endregion

        #region Result 9-11

        private EyeDiagramTraceViewModel _iRefEyeResultVm; // Result 9
        private EyeDiagramTraceViewModel _qRefEyeResultVm; // Result 10
        private IqErrorTraceViewModel _evmResultVm;        // Result 11

        #endregion

        #region Result 12

        private IqErrorTraceViewModel _magErrorResultVm; // Result 12

        #endregion

        #region Result 13

        private IqErrorTraceViewModel _phaseErrorResultVm; // Result 13

        #endregion
        #region Result 14

        private SpectrumTraceViewModel _evmSpecResultVm; // Result 14

        #endregion

        /// <summary>
        /// Kept so UpdateViewLayouts can exchange the third result of this set between phase error
        /// and EVM spectrum.
        /// </summary>
        private ResultSetViewModelEx _demodErrorViewSet; // Demod Error View Set

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the selected modulation format enum parameter.
        /// </summary>
        private IEnumParameter SelectedModulationFormat => Data.SafeGet<IEnumParameter>("ModulationFormat");

        #endregion

        #region Constructors

        public DDemodMeasViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext) {
            // Initialize runs here only when the object is exactly this class. For a subclass,
            // this constructor leaves Initialize uncalled, so the virtual hooks Initialize reaches
            // (ConfigMeasViewDataValuesInfo, AddDecodeView, AddMetricsViewModelToHashtable and the
            // panel hooks) are not run from this constructor.
            if (this.GetType() == typeof(DDemodMeasViewModel))
            {
                Initialize();
            }
        }


        protected void Initialize()
        {
            base.Initialize();
            // The update interval is 25 milliseconds; the TimeSpan arguments are days, hours,
            // minutes, seconds and milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // ViewData must exist before any view or panel is built, because every constructor
            // below receives it or one of its sections. ConfigMeasViewDataValuesInfo is called
            // before ViewData is assigned, so an override cannot read ViewData.
            ViewData = new DDemodMeasViewData(Measurement, ConfigMeasViewDataValuesInfo(), ServiceContext);

            // Created before AddViews because AddSpectrumResult hands it to each spectrum graph.
            _markerXFreqConverter = new DDemodMarkerXFreqValueConverter();

            // Order matters here. AddViews fills the result fields and _metricsVmProxy that the
            // modulation format callback uses. AddHardkeyPanels then builds the marker setup,
            // which reads the window result parameters.
            AddViews();

            AddHardkeyPanels();

            AddMeasBar();

            AddBlockDiagram();

            // Registered only after AddViews has filled every field that ModulationFormatChanged
            // touches: the retitled result view models and the metrics proxy.
            AddValue(new DependencyValue(Data, "ModulationFormatDependency", SelectedModulationFormat)
            {
                ChangedAction = ModulationFormatChanged
            });

            // Per-window trace types. The change handlers below index this dictionary by window
            // number, as i + 1 for i from 0 to 5.
            _winTraceTypes = Measurement.DataDictionary.SafeGet<Dictionary<int, WindowTraceType>>("WindowTraceTypes");

            // Each of the six windows gets a data-type dependency and a format dependency named
            // with its index; for example, i = 2 gives WindowTraceDataDependencyValue2 and
            // WindowTraceFormatDependencyValue2. Every one depends on the whole
            // WindowResultSelection or WindowResultFormat array, so the handlers scan all six
            // windows to find which one changed.
            for (int i = 0; i < 6; i++)
            {
                DependencyValue winDataValue = new DependencyValue(
                    Measurement.DataDictionary,
                    $"WindowTraceDataDependencyValue{i}",
                    new object[] { "WindowResultSelection" })
                {
                    ChangedAction = WindowTraceDataChanged
                };

                AddValue(winDataValue);

                DependencyValue winFormatValue = new DependencyValue(
                    Measurement.DataDictionary,
                    $"WindowTraceFormatDependencyValue{i}",
                    new object[] { "WindowResultFormat" })
                {
                    ChangedAction = WindowTraceFormatChanged
                };

                AddValue(winFormatValue);
            }
        }
        #region AddViews

        /// <summary>
        /// Builds the numbered graph results, the metrics of every modulation family behind one
        /// proxy, the demod bits and the decode result, and puts them in the result sets. Every
        /// graph result is kept in _graphResults under its result index (data type * 100 +
        /// format), where DoResultSelectedAction finds it when a window's result is changed. The
        /// trace and scale parameter names follow the engine's "Res...V", "YScaleRef..." and
        /// "XScaleRef..." naming, as in CaptureTimeDialogViewModel.
        /// </summary>
        private void AddViews()
        {
            // One handler instance is attached to every result set built below, including the
            // decode set.
            EventHandler<LayoutEventArgs> layoutChangedHandler = OnLayoutChanged;

            // Result 1-4
            _iqMeasSpecResultVm = AddSpectrumResult(DDemodResultNames.IqMeasSpectrum, SoftpanelResources.IqMeasSpectrum, "ResIqMeasSpectrumV", "IqMeasSpectrum", TraceDataType.IQMeasSpectrum);
            _iqRefSpecResultVm = AddSpectrumResult(DDemodResultNames.IqRefSpectrum, SoftpanelResources.IqRefSpectrum, "ResIqRefSpectrumV", "IqRefSpectrum", TraceDataType.IQRefSpectrum);
            // Polar and constellation views of one signal come from the same helper with the same
            // signal name. They bind to identical trace and scale parameters and differ only in
            // TraceFormatType; for example, "Meas" gives ITraceName ResIMeasDataV and YRef
            // YScaleRefIqMeasConstln for both.
            _iqMeasPolarResultVm = AddIqResult(DDemodResultNames.IqMeasTimeIQ, SoftpanelResources.IqMeasTimeIQ, "Meas", TraceDataType.IQMeasTime, TraceFormatType.IqPolar);
            _iqRefPolarResultVm = AddIqResult(DDemodResultNames.IqRefTimeIQ, SoftpanelResources.IqRefTimeIQ, "Ref", TraceDataType.IQRefTime, TraceFormatType.IqPolar);

            // Result 5-8
            _iqMeasConstResultVm = AddIqResult(DDemodResultNames.IqMeasTimeConst, SoftpanelResources.IqMeasTimeConst, "Meas", TraceDataType.IQMeasTime, TraceFormatType.Constellation);
            _iqRefConstResultVm = AddIqResult(DDemodResultNames.IqRefTimeConst, SoftpanelResources.IqRefTimeConst, "Ref", TraceDataType.IQRefTime, TraceFormatType.Constellation);
            _iMeasEyeResultVm = AddEyeResult(DDemodResultNames.IqMeasTimeIEye, SoftpanelResources.IqMeasTimeIEye, "Meas", TraceDataType.IQMeasTime, TraceFormatType.IEye);
            _qMeasEyeResultVm = AddEyeResult(DDemodResultNames.IqMeasTimeQEye, SoftpanelResources.IqMeasTimeQEye, "Meas", TraceDataType.IQMeasTime, TraceFormatType.QEye);

            // Result 9-14
            _iRefEyeResultVm = AddEyeResult(DDemodResultNames.IqRefTimeIEye, SoftpanelResources.IqRefTimeIEye, "Ref", TraceDataType.IQRefTime, TraceFormatType.IEye);
            _qRefEyeResultVm = AddEyeResult(DDemodResultNames.IqRefTimeQEye, SoftpanelResources.IqRefTimeQEye, "Ref", TraceDataType.IQRefTime, TraceFormatType.QEye);
            // Error traces choose their Y converter here: percent for EVM and magnitude error,
            // degrees for phase error. With scaleKey "Evm" the scale parameters become
            // YScaleRefEvm, YScaleDivEvm, XScaleWidthEvm, XScaleTimeUnitEvm and so on.
            _evmResultVm = AddErrorResult(DDemodResultNames.ErrorVectorTime, SoftpanelResources.ErrorVectorTime, "ResEvmTimeV", "Evm", TraceDataType.ErrorVectorTimeData, TraceFormatType.Linear, _percentConverter);
            _magErrorResultVm = AddErrorResult(DDemodResultNames.MagError, SoftpanelResources.MagError, "ResMagErrorTimeV", "MagError", TraceDataType.AmplitudeError, TraceFormatType.Linear, _percentConverter);
            _phaseErrorResultVm = AddErrorResult(DDemodResultNames.PhaseError, SoftpanelResources.PhaseError, "ResPhaseErrorTimeV", "PhaseError", TraceDataType.PhaseError, TraceFormatType.Linear, _degreeConverter);
            _evmSpecResultVm = AddSpectrumResult(DDemodResultNames.ErrorVectorSpectrum, SoftpanelResources.EvmSpectrum, "ResEvmSpectrumV", "EvmSpectrum", TraceDataType.ErrorVectorSpectrum);

            // The real and imaginary time traces of the measured and reference signal.
            _realIqMeasTimeTraceVm = AddErrorResult(DDemodResultNames.IqMeasTimeReal, SoftpanelResources.IqMeasTimeReal, "ResIMeasDataV", "IqMeasReal", TraceDataType.IQMeasTime, TraceFormatType.Real, _voltConverter);
            // These reuse the trace names of the I/Q graphs, for example ResIMeasDataV for the
            // real part of the measured signal. They use the volt converter with the Real or
            // Imaginary format and are built through AddErrorResult, so their X axis is in
            // symbols.
            _imagIqMeasTimeTraceVm = AddErrorResult(DDemodResultNames.IqMeasTimeImag, SoftpanelResources.IqMeasTimeImag, "ResQMeasDataV", "IqMeasImag", TraceDataType.IQMeasTime, TraceFormatType.Imaginary, _voltConverter);
            _realIqRefTimeTraceVm = AddErrorResult(DDemodResultNames.IqRefTimeReal, SoftpanelResources.IqRefTimeReal, "ResIRefDataV", "IqRefReal", TraceDataType.IQRefTime, TraceFormatType.Real, _voltConverter);
            _imagIqRefTimeTraceVm = AddErrorResult(DDemodResultNames.IqRefTimeImag, SoftpanelResources.IqRefTimeImag, "ResQRefDataV", "IqRefImag", TraceDataType.IQRefTime, TraceFormatType.Imaginary, _voltConverter);

            // One metrics view model per modulation family; the proxy shows the one that
            // AddMetricsViewModelToHashtable maps to the current modulation format.
            _oqpskViewModel = AddMetricsResult((l, s) => new OqpskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsOQPSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            // AddMetricsResult supplies the locator and service context. Every family view model
            // reads the same ErrorSummary trace data and differs only in type and result name.
            _bpskViewModel = AddMetricsResult((l, s) => new BpskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsBPSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _fsk2ViewModel = AddMetricsResult((l, s) => new Fsk2MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics2FSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _fskViewModel = AddMetricsResult((l, s) => new FskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsFSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _qpskViewModel = AddMetricsResult((l, s) => new QpskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsQPSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _dpskViewModel = AddMetricsResult((l, s) => new DpskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsDPSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _psk8ViewModel = AddMetricsResult((l, s) => new Psk8MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics8PSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _cpmViewModel = AddMetricsResult((l, s) => new CpmMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsCPM, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _edgeViewModel = AddMetricsResult((l, s) => new EdgeMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsEDGE, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _apsk16ViewModel = AddMetricsResult((l, s) => new Apsk16MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics16APSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _apsk32ViewModel = AddMetricsResult((l, s) => new Apsk32MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics32APSK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _vsbViewModel = AddMetricsResult((l, s) => new VsbMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsVSB, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _msk1ViewModel = AddMetricsResult((l, s) => new Msk1MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics1Msk, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _msk2ViewModel = AddMetricsResult((l, s) => new Msk2MetricsViewModel(ViewData, this, l, s, DDemodResultNames.Metrics2Msk, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _qamViewModel = AddMetricsResult((l, s) => new QamMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsQAM, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));
            _askViewModel = AddMetricsResult((l, s) => new AskMetricsViewModel(ViewData, this, l, s, DDemodResultNames.MetricsASK, SoftpanelResources.Methods.Metrics, TraceDataType.ErrorSummary, default));

            // The table is filled before the proxy is built, and the SelectFunc closure captures
            // it. An override of AddMetricsViewModelToHashtable therefore decides which view model
            // each format shows.
            var metricsViewModels = new Hashtable();
            AddMetricsViewModelToHashtable(metricsViewModels);
            // Unlike the family view models, the proxy is not marked non-navigable and is not put
            // in _graphResults. Its SelectFunc indexes the table with the current format's value,
            // and a format missing from the table yields null from the Hashtable indexer.
            _metricsVmProxy = new DDemodProxyResultViewModel(ViewData, this, ViewLocator.CreateChild(DDemodResultNames.MetricsProxy), ServiceContext, TraceDataType.ErrorSummary, default)
            {
                Name = { GetFunction = SoftpanelResources.Methods.Metrics },
                ResultName = DDemodResultNames.MetricsProxy,
                SelectFunc = () => (ResultViewModel)metricsViewModels[SelectedModulationFormat.Value]
            };
            AddChild(_metricsVmProxy, true);

            // The demod bits view reads the SymbolTable trace data and appears only in its own
            // two-window result set, next to the metrics proxy.
            var demodBitsVm = new DemodBitsViewModel(ViewData, this, ViewLocator.CreateChild(DDemodResultNames.DemodBits), ServiceContext, TraceDataType.SymbolTable, default);
            AddChild(demodBitsVm, true);

            // The quad view holds the measured I/Q, its spectrum, the error vector and the
            // metrics; the demod error set holds the three error traces and the metrics. Its
            // third window shows the phase error, or the EVM spectrum for a format without
            // phase (UpdateViewLayouts).
            AddResultSet("Quad View", "[V [H [L] [L]] [H [L] [L]]]", layoutChangedHandler, _iqMeasPolarResultVm, _iqMeasSpecResultVm, _evmResultVm, _metricsVmProxy);
            // Each [L] in the layout text is one window, filled in order by the results passed.
            // This set's windows are therefore EVM, magnitude error, phase error and the metrics.
            // The returned set is kept so UpdateViewLayouts can exchange its phase error entry
            // later.
            _demodErrorViewSet = AddResultSet("Demod Error", "[V [H [L] [L]] [H [L] [L]]]", layoutChangedHandler, _evmResultVm, _magErrorResultVm, _phaseErrorResultVm, _metricsVmProxy);
            AddResultSet(DDemodResultNames.DemodBits, "[V [L] [L]]", layoutChangedHandler, demodBitsVm, _metricsVmProxy);
            // AddDecodeView is virtual, so a subclass can replace or drop the decode view; it
            // receives the same layout handler as the sets above.
            AddDecodeView(layoutChangedHandler);

            // Lets the proxy pick its first metrics view model, now that the table and all family
            // view models exist.
            UpdateProxyViewLayouts();
        }

        private ResultSetViewModelEx AddResultSet(string name, string layout, EventHandler<LayoutEventArgs> layoutChangedHandler, params ResultViewModelEx[] results)
        {
            // Each set gets a child locator named after the set, then its layout, its results in
            // window order and the shared layout handler, before AddResultView registers it. The
            // set is returned so a caller can keep it, as AddViews does for the demod error set.
            var resultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild(name), ServiceContext);
            resultSet.ResultSetName = name;
            resultSet.SetLayoutFromText(layout);
            resultSet.SetResults(new List<ResultViewModelEx>(results));
            resultSet.LayoutChanged += layoutChangedHandler;
            AddResultView(resultSet);
            return resultSet;
        }

        private T AddGraphResult<T>(T result) where T : DDemodTraceResultViewModelBase
        {
            // Registers the result as a child and stores it in _graphResults under its own
            // ResultIndex, then returns the same instance so the typed field can be assigned in
            // one line.
            AddChild(result, true);
            _graphResults.Add(result.ResultIndex, result);
            return result;
        }

        private T AddMetricsResult<T>(Func<Locator, ServiceContext, T> create) where T : DDemodMetricsResultViewModelBase
        {
            // The metrics are shown through the proxy only.
            T result = create(ViewLocator.CreateChild(typeof(T).Name), ServiceContext);
            result.Navigable.Value = false;
            // Locators are named after the concrete type, so each family gets a distinct child
            // name. Unlike AddGraphResult, nothing goes into _graphResults here, so these view
            // models cannot be looked up by result index.
            AddChild(result, true);
            return result;
        }

        private SpectrumTraceViewModel AddSpectrumResult(string resultName, string title, string traceName, string scaleKey, TraceDataType traceData)
        {
            // Scale, center and span parameter names are built from scaleKey; for example,
            // "IqMeasSpectrum" yields YScaleRefIqMeasSpectrum, XScaleWidthIqMeasSpectrum,
            // ResIqMeasSpectrumTraceCenterFreq and ResIqMeasSpectrumTraceSpan. The Y scale uses
            // dBm for the reference and dB per division, while the X axis and the marker use
            // frequency.
            var info = new SpectrumTraceViewModel.GraphViewInfo
            {
                ResultName = resultName,
                GraphTitle = title,
                TraceName = traceName,
                YScaleRefUnits = UnitTerminations.DbmUnits,
                YScaleRefConverter = _dBmConverter,
                YScaleDivUnits = UnitTerminations.DbUnits,
                YScaleDivConverter = _dBConverter,
                XScaleUnits = UnitTerminations.FrequencyUnits,
                XScaleConverter = _freqConverter,
                MarkerXUnits = UnitTerminations.FrequencyUnits,
                MarkerXConverter = _markerXFreqConverter,
                MeasurementMarkerAdapter = new DDemodMarkerAdapter(ViewData, false, false, resultName),
                YRef = "YScaleRef" + scaleKey,
                YScalePerDiv = "YScaleDiv" + scaleKey,
                YRefPos = "YScaleRefPos" + scaleKey,
                XRef = "XScaleRef" + scaleKey,
                XWidth = "XScaleWidth" + scaleKey,
                XRefPos = "XScaleRefPos" + scaleKey,
                TraceCenterFreq = "Res" + scaleKey + "TraceCenterFreq",
                TraceSpan = "Res" + scaleKey + "TraceSpan"
            };
            // Every spectrum graph uses the LinearLog format; the caller chooses only the data
            // type.
            return AddGraphResult(new SpectrumTraceViewModel(info, ViewData, this, ViewLocator.CreateChild(resultName), ServiceContext, traceData, TraceFormatType.LinearLog));
        }

        private IqConstlnTrcViewModel AddIqResult(string resultName, string title, string signal, TraceDataType traceData, TraceFormatType traceFormat)
        {
            // All names derive from signal; for example, "Ref" gives ResIRefDataV, ResQRefDataV,
            // ResINormalizedRefDataV and the scale keys YScaleRefIqRefConstln through
            // XScaleRefPosIqRefConstln. Both axes are unitless, and the marker trace type comes
            // from the data type and format pair.
            var info = new IqConstlnTrcViewModel.GraphViewInfo
            {
                ResultName = resultName,
                GraphTitle = title,
                ITraceName = "ResI" + signal + "DataV",
                QTraceName = "ResQ" + signal + "DataV",
                INormalizedTraceName = "ResINormalized" + signal + "DataV",
                QNormalizedTraceName = "ResQNormalized" + signal + "DataV",
                YScaleRefUnits = Units.NoUnits,
                YScaleRefConverter = new NumericConverter(Units.NoUnits, 2),
                YScaleDivUnits = Units.NoUnits,
                YScaleDivConverter = new NumericConverter(Units.NoUnits, 2),
                MarkerAdapter = new DDemodMarkerAdapter(ViewData, true, false, resultName),
                MarkerTraceType = DDemodResultUtils.GetMarkerTrace(traceData, traceFormat),
                YRef = "YScaleRefIq" + signal + "Constln",
                YScalePerDiv = "YScaleDivIq" + signal + "Constln",
                YRefPos = "YScaleRefPosIq" + signal + "Constln",
                XRef = "XScaleRefIq" + signal + "Constln",
                XScaleWidth = "XScaleWidthIq" + signal + "Constln",
                XRefPos = "XScaleRefPosIq" + signal + "Constln"
            };
            return AddGraphResult(new IqConstlnTrcViewModel(info, ViewData, this, ViewLocator.CreateChild(resultName), ServiceContext, traceData, traceFormat));
        }

        private EyeDiagramTraceViewModel AddEyeResult(string resultName, string title, string signal, TraceDataType traceData, TraceFormatType traceFormat)
        {
            // Eye graphs also name the points per symbol, display length, normalize state and eye
            // interval parameters. They label marker X as symbol time and give their scale keys an
            // Eye suffix, for example XScaleWidthIqMeasEye.
            var info = new EyeDiagramTraceViewModel.GraphViewInfo
            {
                ResultName = resultName,
                GraphTitle = title,
                TraceIName = "ResI" + signal + "DataV",
                TraceQName = "ResQ" + signal + "DataV",
                TraceNormalizedIName = "ResINormalized" + signal + "DataV",
                TraceNormalizedQName = "ResQNormalized" + signal + "DataV",
                PointsPerSymbol = "PointsPerSymbol",
                DisplayLengthInSymbol = "DisplayLengthInSymbol",
                NormalizeState = "IqNormalizeState",
                EyeTraceInterval = "EyeTraceInterval",
                YScaleUnits = Units.NoUnits,
                YScaleConverter = new NumericConverter(Units.NoUnits, 2),
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new DDemodMarkerAdapter(ViewData, false, true, resultName),
                YRef = "YScaleRefIq" + signal + "Eye",
                YScalePerDiv = "YScaleDivIq" + signal + "Eye",
                YRefPos = "YScaleRefPosIq" + signal + "Eye",
                XRef = "XScaleRefIq" + signal + "Eye",
                XScaleWidth = "XScaleWidthIq" + signal + "Eye",
                XRefPos = "XScaleRefPosIq" + signal + "Eye"
            };
            return AddGraphResult(new EyeDiagramTraceViewModel(info, ViewData, this, ViewLocator.CreateChild(resultName), ServiceContext, traceData, traceFormat));
        }

        private IqErrorTraceViewModel AddErrorResult(string resultName, string title, string traceName, string scaleKey, TraceDataType traceData, TraceFormatType traceFormat, NumericConverter yConverter)
        {
            // The Y units come from the converter passed in, so that converter fixes both the
            // units and the formatting. X is in symbols, and XScaleTimeUnit plus scaleKey names a
            // per-trace time unit parameter.
            var info = new IqErrorTraceViewModel.GraphViewInfo
            {
                ResultName = resultName,
                GraphTitle = title,
                TraceName = traceName,
                DisplayLengthInSymbol = "DisplayLengthInSymbol",
                YScaleUnits = yConverter.Units,
                YScaleConverter = yConverter,
                XScaleUnits = UnitTerminations.SymbolsUnits,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new DDemodMarkerAdapter(ViewData, false, false, resultName),
                YRef = "YScaleRef" + scaleKey,
                YScalePerDiv = "YScaleDiv" + scaleKey,
                YRefPos = "YScaleRefPos" + scaleKey,
                XRef = "XScaleRef" + scaleKey,
                XScaleWidth = "XScaleWidth" + scaleKey,
                XRefPos = "XScaleRefPos" + scaleKey,
                XScaleTimeUnit = "XScaleTimeUnit" + scaleKey
            };
            return AddGraphResult(new IqErrorTraceViewModel(info, ViewData, this, ViewLocator.CreateChild(resultName), ServiceContext, traceData, traceFormat));
        }

        #endregion

        /// <summary>
        /// Called once from Initialize, before ViewData is assigned, and handed to the
        /// DDemodMeasViewData constructor. This class supplies an empty ValuesInfo; a subclass can
        /// return its own.
        /// </summary>
        protected virtual ValuesInfo ConfigMeasViewDataValuesInfo()
        {
            return new ValuesInfo();
        }
        protected virtual void AddDecodeView(EventHandler<LayoutEventArgs> layoutChangedHandler)
        {
            DecodeResultViewModel decodeResultVm = new DecodeResultViewModel(ViewData, this, ViewLocator.CreateChild("Decode Results"), ServiceContext, TraceDataType.ChannelDecode, default);
            AddChild(decodeResultVm, true);
            // Registered in _graphResults under 1600, next to the graph results kept under their
            // result index, so a window selection can resolve it the same way.
            int ordinal = 1600;
            _graphResults.Add(ordinal, decodeResultVm);

            ResultSetViewModelEx decodeResultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild("Decode"), ServiceContext);
            decodeResultSet.ResultSetName = "Decode";

            // A single window holding only the decode result.
            decodeResultSet.SetLayoutFromText("[L]");
            decodeResultSet.SetResults(new List<ResultViewModelEx>()
                {
                    decodeResultVm,
                });
            decodeResultSet.LayoutChanged += layoutChangedHandler;

            AddResultView(decodeResultSet);
        }

        /// <summary>
        /// Maps each ModulationFormat to the metrics view model the proxy shows, with several
        /// formats sharing one instance. Hashtable.Add throws on a key already present, so an
        /// override that calls this method and then adds formats must not add any format listed
        /// here again.
        /// </summary>
        protected virtual void AddMetricsViewModelToHashtable(Hashtable viewModelHashtable)
        {
            // Oqpsk and Ipsk share the OQPSK metrics; Bpsk and PiBpsk share the BPSK metrics.
            viewModelHashtable.Add(ModulationFormat.Oqpsk,_oqpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Ipsk,_oqpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Bpsk,_bpskViewModel);
            viewModelHashtable.Add(ModulationFormat.PiBpsk,_bpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Qpsk, _qpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Psk8, _psk8ViewModel);
            // The four differential PSK formats share one DPSK view model.
            viewModelHashtable.Add(ModulationFormat.Pi4Dqpsk, _dpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Dqpsk, _dpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Pi8Dpsk2Ring, _dpskViewModel);
            viewModelHashtable.Add(ModulationFormat.Pi8Dpsk3Ring, _dpskViewModel);
            // Fsk2 has its own view model, while Fsk4, CustomFsk and CustomSym share the general
            // FSK one.
            viewModelHashtable.Add(ModulationFormat.Fsk2, _fsk2ViewModel);
            viewModelHashtable.Add(ModulationFormat.Fsk4, _fskViewModel);
            viewModelHashtable.Add(ModulationFormat.CustomFsk, _fskViewModel);
            viewModelHashtable.Add(ModulationFormat.CustomSym, _fskViewModel);
            viewModelHashtable.Add(ModulationFormat.CustomCpmFreqMod, _cpmViewModel);
            viewModelHashtable.Add(ModulationFormat.Cpm3Ch16State, _edgeViewModel);
            viewModelHashtable.Add(ModulationFormat.Apsk16, _apsk16ViewModel);
            viewModelHashtable.Add(ModulationFormat.Apsk32, _apsk32ViewModel);
            viewModelHashtable.Add(ModulationFormat.Vsb8,_vsbViewModel);
            viewModelHashtable.Add(ModulationFormat.Vsb16, _vsbViewModel);
            viewModelHashtable.Add(ModulationFormat.Msk, _msk1ViewModel);
            viewModelHashtable.Add(ModulationFormat.Fmsk, _msk2ViewModel);
            // Every QAM order, including the QamHw variants added below, maps to the single QAM
            // view model.
            viewModelHashtable.Add(ModulationFormat.Qam16, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam32, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam64, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam128, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam256, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam512, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam1024, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam4096, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Qam16384, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.Ask2, _askViewModel);
            viewModelHashtable.Add(ModulationFormat.Ask4, _askViewModel);
            viewModelHashtable.Add(ModulationFormat.QamHw256, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.QamHw1024, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.QamHw16,_qamViewModel);
            viewModelHashtable.Add(ModulationFormat.QamHw32, _qamViewModel);
            viewModelHashtable.Add(ModulationFormat.QamHw128, _qamViewModel);

        }

        /// <summary>
        /// Called through the dependency registered in Initialize each time the ModulationFormat
        /// parameter changes.
        /// </summary>
        private void ModulationFormatChanged()
        {
            //update window title to start with FSK or ASK when appropriate
            UpdateWindowTitle();

            //update the proxy result to use the proper view model
            UpdateProxyViewLayouts();
        }

        /// <summary>
        /// Update the titles with FSK or ASK, depending on the current format
        /// </summary>
        private void UpdateWindowTitle()
        {
            // Every title is chosen by the same precedence: ASK format first, then FSK or CPM-FM,
            // otherwise the resource title. For example, a CPM-FM format that is not ASK gets "FSK
            // Meas Time (IQ)".
            _iqMeasPolarResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (IQ)" :
                                 DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (IQ)" : SoftpanelResources.IqMeasTimeIQ);

            _iqRefPolarResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (IQ)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (IQ)" : SoftpanelResources.IqRefTimeIQ);

            _iqMeasConstResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (Const)" :
                                 DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (Const)" : SoftpanelResources.IqMeasTimeConst);

            _iqRefConstResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (Const)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (Const)" : SoftpanelResources.IqRefTimeConst);

            _iMeasEyeResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (I Eye)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (I Eye)" : SoftpanelResources.IqMeasTimeIEye);

            _qMeasEyeResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (Q Eye)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (Q Eye)" : SoftpanelResources.IqMeasTimeQEye);

            _iRefEyeResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (I Eye)" :
                               DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (I Eye)" : SoftpanelResources.IqRefTimeIEye);

            _qRefEyeResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (Q Eye)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (Q Eye)" : SoftpanelResources.IqRefTimeQEye);

            _realIqMeasTimeTraceVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (Real)" :
                                 DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (Real)" : SoftpanelResources.IqMeasTimeReal);

            _imagIqMeasTimeTraceVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Time (Imag)" :
                                 DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Time (Imag)" : SoftpanelResources.IqMeasTimeImag);

            _realIqRefTimeTraceVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (Real)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (Real)" : SoftpanelResources.IqRefTimeReal);

            _imagIqRefTimeTraceVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Time (Imag)" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Time (Imag)" : SoftpanelResources.IqRefTimeImag);

            _evmSpecResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Error Spectrum" :
                               DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Error Spectrum" : SoftpanelResources.EvmSpectrum);

            _evmResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Error Time" :
                               DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Error Time" : SoftpanelResources.ErrorVectorTime);

            // Magnitude error has no ASK variant. Only FSK and CPM-FM get "Mag Error (Carrier)";
            // ASK keeps the resource title.
            _magErrorResultVm.UpdateWindowTitle(DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "Mag Error (Carrier)" : SoftpanelResources.MagError);

            _iqMeasSpecResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Meas Spectrum" :
                                 DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Meas Spectrum" : SoftpanelResources.IqMeasSpectrum);

            _iqRefSpecResultVm.UpdateWindowTitle(DDemodMeasUtils.IsAskFormat(Data) ? "ASK Ref Spectrum" :
                                DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data) ? "FSK Ref Spectrum" : SoftpanelResources.IqRefSpectrum);
        }

        /// <summary>
        /// Swaps results depending on whether the format is an I/Q modulation. For the set
        /// currently shown, it also moves the navigation selection onto the result that was swapped
        /// in.
        /// </summary>
        private void UpdateViewLayouts()
        {
            // The current set is read once and cast to ResultSetViewModel. Both branches below
            // compare it with the demod error set by ResultSetName.
            ResultSetViewModel currentResultSet = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;

            #region Result 13 & 14

            if (!DDemodMeasUtils.IsIqModulation(Data))
            {
                // Without I/Q modulation, the phase error window shows the EVM spectrum instead;
                // the other branch puts phase error back.
                _demodErrorViewSet.ChangeResult(_phaseErrorResultVm, _evmSpecResultVm);

                if (currentResultSet.ResultSetName == _demodErrorViewSet.ResultSetName)
                {
                    // The selection follows the new result only when the demod error set is the
                    // one on screen.
                    GetService<INavigationService>().SelectedResult = _evmSpecResultVm;
                }
            }
            else
            {
                _demodErrorViewSet.ChangeResult(_evmSpecResultVm, _phaseErrorResultVm);

                if (currentResultSet.ResultSetName == _demodErrorViewSet.ResultSetName)
                {
                    GetService<INavigationService>().SelectedResult = _phaseErrorResultVm;
                }
            }

            // Cleared after either swap, so this automatic exchange leaves the set's IsDirty at
            // false.
            _demodErrorViewSet.IsDirty.Value = false;

            #endregion

            // Loop through all result sets
            //     - If it's a graph result set, it has the default IQ traces
            //     - Otherwise it's a user defined result set
            if (!DDemodMeasUtils.IsIqModulation(Data))
            {
                // Starts from every result index and strikes out those already in the current set;
                // what remains are candidates that are not yet on screen.
                List<int> ordinals = DDemodResultUtils.GetResultList();

                foreach (ResultViewModel resultVm in currentResultSet.Results)
                {
                    IDDemodResultViewModel winTraceResultVm = resultVm as IDDemodResultViewModel;
                    if (winTraceResultVm != null)
                    {
                        // For example, if the list is {A, B, C, D} and the set shows A and B,
                        // ordinals becomes {C, D}.
                        ordinals.Remove(winTraceResultVm.ResultIndex);
                    }
                }

                // Remaining resultss are Spectrum traces.
                int iEnum = 0;
                foreach (ResultViewModel resultVm in currentResultSet.Results)
                {
                    IDDemodResultViewModel subResultVm = resultVm as IDDemodResultViewModel;
                    if (subResultVm != null)
                    {
                        // Each window for which IsPhaseError, IsChannelFreqResponse or
                        // IsEqImpulseResponse holds is replaced by the next remaining candidate in
                        // list order. With {C, D} left, the first such window gets C and the
                        // second gets D. The navigation selection moves to each replacement in
                        // turn and ends on the last one.
                        if (DDemodMeasUtils.IsPhaseError(subResultVm.ResultIndex) ||
                            DDemodMeasUtils.IsChannelFreqResponse(subResultVm.ResultIndex) ||
                            DDemodMeasUtils.IsEqImpulseResponse(subResultVm.ResultIndex))
                        {
                            ResultViewModel newResultVm = (ResultViewModel)_graphResults[ordinals[iEnum++]];

                            currentResultSet.ChangeResult(resultVm, newResultVm);

                            GetService<INavigationService>().SelectedResult = newResultVm;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only asks the proxy to update; the choice of view model comes from the SelectFunc given
        /// to it in AddViews.
        /// </summary>
        private void UpdateProxyViewLayouts()
        {
            _metricsVmProxy.UpdateViewModel();
        }

        private void WindowTraceDataChanged()
        {
            // During a default view switch the handler returns at once and leaves the stored
            // window types untouched.
            if (DDemodDisplayUtils.IsDefaultViewSwitch(Measurement.DataDictionary)){ return; }

            // The dictionary is fetched from the data dictionary again rather than taken from
            // _winTraceTypes, and its entries are updated in place below.
            Dictionary<int, WindowTraceType> winTraceTypes = Measurement.DataDictionary.SafeGet<Dictionary<int, WindowTraceType>>("WindowTraceTypes");
            IEnumParameterArray windowDataArray = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultSelection");

            int windowNumber = -1;
            // Window numbers are 1-based in winTraceTypes and as set ordinals, while the parameter
            // array is 0-based, hence i + 1. Each stale entry is overwritten with the array value.
            // If several windows differ, windowNumber ends on the highest one; for example,
            // changes in windows 2 and 5 leave 5.
            for (int i = 0; i < 6; i++)
            {
                if (winTraceTypes[i+1].TraceDataType != (TraceDataType)windowDataArray[i].Value)
                {
                    winTraceTypes[i+1].TraceDataType = (TraceDataType)windowDataArray[i].Value;
                    windowNumber = (i + 1);
                }
            }

            // No stored type differs from the array, so this event changed nothing to act on.
            if (windowNumber == -1) { return; }

            ResultSetViewModel currentResultSet = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;

            // Set the selected result to the target selected on the menu
            foreach (ResultViewModel resultViewVm in currentResultSet.Results)
            {
                IDDemodResultViewModel winTraceResultVm = resultViewVm as IDDemodResultViewModel;

                if (winTraceResultVm != null)
                {
                    // The set's ordinal for a window matches the 1-based window number, so the
                    // result in the changed window becomes the selected one.
                    int ordinal = currentResultSet.GetOrdinalFromContent(resultViewVm);

                    if (ordinal == windowNumber)
                    {
                        GetService<INavigationService>().SelectedResult = resultViewVm;
                    }
                }
            }

            // Both values are read after the update above, so they hold the new selection for that
            // window.
            TraceDataType windowDataType = winTraceTypes[windowNumber].TraceDataType;

            // Although format does not change, graph axis should be refreshed, since trace unit might be changed
            TraceFormatType windwoFormatType = winTraceTypes[windowNumber].TraceFormatType;

            // The only difference from the call in WindowTraceFormatChanged is this flag: true
            // here, false there.
            DoResultSelectedAction(windowDataType, windwoFormatType, true);
        }


        private void WindowTraceFormatChanged()
        {
            // for the default view switch, we just return and skip this portion
            // this is done to avoid the extra pass because the argument traceDataType(results) were changed first by default view
            if (DDemodDisplayUtils.IsDefaultViewSwitch(Measurement.DataDictionary)) { return; }

            Dictionary<int, WindowTraceType> winTraceTypes = Measurement.DataDictionary.SafeGet<Dictionary<int, WindowTraceType>>("WindowTraceTypes");
            IEnumParameterArray windowFormatArray = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultFormat");

            // The same scan as in WindowTraceDataChanged, applied to the stored format instead of
            // the data type.
            int windowNumber = -1;
            for (int i = 0; i < 6; i++)
            {
                if (winTraceTypes[i + 1].TraceFormatType != (TraceFormatType)windowFormatArray[i].Value)
                {
                    winTraceTypes[i + 1].TraceFormatType = (TraceFormatType)windowFormatArray[i].Value;
                    windowNumber = (i + 1);
                }
            }

            if (windowNumber == -1) { return; }

            ResultSetViewModel currentResultSet = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;

            // Set the selected result to the target selected on the menu
            foreach (ResultViewModel resultViewVm in currentResultSet.Results)
            {
                IDDemodResultViewModel winTraceResultVm = resultViewVm as IDDemodResultViewModel;

                if (winTraceResultVm != null)
                {
                    int ordinal = currentResultSet.GetOrdinalFromContent(resultViewVm);

                    if (ordinal == windowNumber)
                    {
                        GetService<INavigationService>().SelectedResult = resultViewVm;
                    }
                }
            }

            TraceDataType windowDataType = winTraceTypes[windowNumber].TraceDataType;

            // Although data type does not change, graph axis should be modified
            TraceFormatType windowFormatType = winTraceTypes[windowNumber].TraceFormatType;

            DoResultSelectedAction(windowDataType, windowFormatType, false);
        }

        /// <summary>
        /// Base handling runs first; the selected window number is then written back to the
        /// CurrentWindow parameter.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);

            UpadteDataDictionaryParameters(e);
        }

        /// <summary>
        /// Virtual; it ignores e and reads the current set and result from the navigation service
        /// instead.
        /// </summary>
        protected virtual void UpadteDataDictionaryParameters(SelectionChangeInfo e)
        {
            ResultSetViewModel resultSetLayout = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
            ResultViewModel resultLayout = (ResultViewModel)GetService<INavigationService>().SelectedResult;

            // GetOrdinalFromContent gives the selected result's window number in the current set,
            // the same 1-based number the window change handlers compare against; for example, 3
            // for the third window.
            int selectedWindow = resultSetLayout.GetOrdinalFromContent(resultLayout);
            IIntParameter curWindow = Measurement.DataDictionary.SafeGet<IIntParameter>("CurrentWindow");
            curWindow.Value = selectedWindow;
        }

        #region Hardkey panels

        /// <summary>
        /// Adds the hardkey panels in a fixed order, ending with the input/output panel, which is
        /// built inline.
        /// </summary>
        protected void AddHardkeyPanels()
        {
            AddFrequencyHardkeyPanel();

            AddAmplitudeHardkeyPanel();

            AddSweepHardkeyPanel();

            AddBwHardkeyPanel();

            AddDisplayHardkeyPanel();

            AddMeasSetupHardkeyPanel();

            AddMarkerHardkeyPanel();

            AddTriggerHardkeyPanel();

            AddTraceHardkeyPanel();

            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext), true);
        }

        protected void AddMeasBar()
        {
            DDemodMeasBarViewModel measBarVm = new DDemodMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext);
            AddChild(measBarVm, true);
        }

        protected void AddBlockDiagram()
        {
            IQBlockDiagramSelector blockDiagramSelector = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, false);
            AddChild(blockDiagramSelector, true);
        }
        
        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel<FrequencyPanelView>(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext), true);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            // The Y scale panel view model is put into the amplitude ValuesInfo before the
            // amplitude panel is constructed from that same ViewData section. ViewData.Amplitude
            // is cast to AmplitudeViewData to reach its YScale.
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", new YScalePanelViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this));
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext), true);
        }

        protected virtual void AddSweepHardkeyPanel()
        {
            // Likewise, the sweep X scale view model is registered under "XScale" before the sweep
            // panel is built. The method is virtual, so a subclass can supply a different sweep
            // panel.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("XScale", new DDemodSweepXScalePanelViewModel((SweepViewData)ViewData.Sweep, this));
            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext), true);
        }

        protected void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext), true);
        }

        protected void AddDisplayHardkeyPanel()
        {
            // The default display keys go into a fresh ValuesInfo, and the measurement display
            // view model is then added under "MeasDisplayVM" before the panel is built from both.
            ValuesInfo displayInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(displayInfo, true, false);

            DDemodMeasDisplayViewModel measDisplayVm = new DDemodMeasDisplayViewModel(ViewData.Display, this);
            // Constellation state visibility comes from IsStateShapeAndSizeVisible, which returns
            // true here and can be overridden.
            measDisplayVm.ConstellationStateVisible.Value = IsStateShapeAndSizeVisible();
            displayInfo.ViewModels.Add("MeasDisplayVM", measDisplayVm);

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, displayInfo, this, ViewLocator.CreateChild("Display"), ServiceContext), true);
        }
        protected virtual bool IsStateShapeAndSizeVisible()
        {
            return true;
        }
        /// <summary>
        /// Virtual, so a subclass can build its own Meas Setup panel.
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MeasSetupMainPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext, false, false, false, false), true);
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext), true);
        }

        protected void AddTraceHardkeyPanel()
        {
            // The Trace panel is created from Measurement rather than from a ViewData section.
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext, SoftpanelResources.Methods.Trace), true);
        }



        protected void AddMarkerHardkeyPanel()
        {
            // The settings and peak search factories are kept in fields, and the others are local.
            // All five are created before the marker panel because it receives them as
            // extraPanelFactories.
            _markerSettingsFactory = CreateMarkerSettingsFactory();
            MarkerPropertiesPanelFactory propertiesPanelFactory = CreateMarkerPropertiesFactory();
            _peakSearchFactory = CreateMarkerPeakSearchFactory();
            ValuesInfo functionInfo = new ValuesInfo();
            // Excluding MeasureAtMarker makes CreateMarkerFunctionFactory skip registering the
            // MAMGUIWindow key.
            functionInfo.ExcludeKeys.Add("MeasureAtMarker");
            MarkerBandFunctionsPanelFactory functionPanelFactory = CreateMarkerFunctionFactory(functionInfo);
            MarkerToPanelFactory markerToFactory = CreateMarkerToFactory();

            MarkerPanelFactoryBase[] extraPanelFactories = { this._markerSettingsFactory, this._peakSearchFactory, propertiesPanelFactory, functionPanelFactory, markerToFactory };

            // The panel covers 12 markers, chosen by SelectedMarker and switched by MarkerState.
            // The same count is passed to every setup call below.
            MarkersHardkeyPanelViewModel markerVm = new MarkersHardkeyPanelViewModel(Measurement, this,
                                                                      ViewLocator.CreateChild("Marker"),
                                                                      ServiceContext,
                                                                      extraPanelFactories,
                                                                      "SelectedMarker",
                                                                      "MarkerState",
                                                                      12);
            markerVm.SetDefaultMarkerTraceBrushFunc();
            AddChild(markerVm, true);

            // The peak search panel is created by the marker panel, so it can only be added after
            // the marker panel exists.
            AddChild(markerVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")), true);

            // Applies the fixed-marker Y visibility rule to all 12 markers through the settings
            // factory.
            MarkerUIDependencyUtilities.SetupMarkerYVisibility(MarkerType.Fixed, 12, _markerSettingsFactory);
            IEnumParameterArray markerTraceNo = Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum");

            // Installs the marker X and Y unit actions for each marker. The lambdas call the
            // virtual GetMarkerXUnit and GetMarkerYUnit, so overrides apply. The number they
            // receive is the marker's trace number, which those methods use as a 1-based window
            // index.
            SetupMarkerXWithTraceUnits(12, markerTraceNo, i => GetMarkerXUnit(i), markerVm);
            SetupMarkerYWithTraceUnits(12, markerTraceNo, i => GetMarkerYUnit(i), markerVm);
            // Sets up the band left and right key visibility for the BandSpan function on all 12
            // markers through the function factory.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(MarkerFunctionType.BandSpan, 12, functionPanelFactory);
        }

        public void SetupMarkerXWithTraceUnits(int totalMarkerNum, IEnumParameterArray markerTraceArray, Func<int, Units> getTraceUnit,
                                                MarkersHardkeyPanelViewModel markerHKeyVM)
        {
            // Markers are numbered 1 to totalMarkerNum, and the trace parameter for marker i sits
            // at markerTraceArray[i - 1].
            for (int i = 1; i <= totalMarkerNum; i++)
            {
                // The X values, trace number and mode of marker i are fetched once from the marker
                // panel and captured by the actions below.
                List<IViewValue> markXList = markerHKeyVM.GetMarkerViewValuesList(i, "MarkerX");
                IViewValue markerTraceInt = markerHKeyVM.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                IViewValue markerMode = markerHKeyVM.GetMarkerViewValue(i, "MarkerModeEnum");

                // unitIndex stays 0, so only the first unit string of each Units is compared.
                int unitIndex = 0;

                foreach (NumericParamValue markerX in markXList)
                {
                    // Replaces any modifier the X value had with one that makes it read-only while
                    // the marker is Off. The unit action below is then added to this new modifier.
                    markerX.Modifier = new ValueModifier<ParamValue>(p =>
                    {
                        p.IsReadOnly = markerMode.Value.Equals(MarkerType.Off);
                    }, markerMode);

                    // Runs when the marker mode or this marker's trace changes. The trace number
                    // picks a Units set, and its first unit string is matched against frequency,
                    // symbols and time, in that order.
                    markerX.Modifier.AddAction(p =>
                    {
                        Units unit = getTraceUnit((int)markerTraceInt.Value);
                        // For example, a marker on a spectrum window gets frequency units from
                        // GetMarkerXUnit. It is labelled MarkerFrequency, or MarkerDeltaFrequency
                        // in Delta mode, and uses the shared marker frequency converter.
                        if (unit[unitIndex].UnitString == UnitTerminations.FrequencyUnits[unitIndex].UnitString)
                        {
                            if (markerMode.Value.Equals(MarkerType.Delta))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaFrequency;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerFrequency;
                            }
                            markerX.Units = UnitTerminations.FrequencyUnits;
                            markerX.Converter = this._markerXFreqConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.SymbolsUnits[unitIndex].UnitString)
                        {
                            // Symbols and time both use the time labels; they differ only in units
                            // and converter.
                            if (markerMode.Value.Equals(MarkerType.Delta))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
                            }
                            markerX.Units = UnitTerminations.SymbolsUnits;
                            markerX.Converter = this._symbolConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.TimeUnits[unitIndex].UnitString)
                        {
                            if (markerMode.Value.Equals(MarkerType.Delta))
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerDeltaTime;
                            }
                            else
                            {
                                markerX.LabelFunc = SoftpanelResources.Methods.MarkerTime;
                            }
                            markerX.Units = UnitTerminations.TimeUnits;
                            markerX.Converter = this._timeConverter;
                        }
                        else
                        {
                            // Any other unit leaves the label, units and converter as they were,
                            // apart from the debug assertion.
                            AssertUtil.DebugAssert("Unspecified units", false, "", "", null);
                        }
                    }, markerMode, markerTraceArray[i - 1]);
                }
            }
        }

        public void SetupMarkerYWithTraceUnits(int totalMarkerNum, IEnumParameterArray markerTraceArray, Func<int, Units> getTraceUnit, MarkersHardkeyPanelViewModel markerHKeyVM)
        {
            for (int i = 1; i <= totalMarkerNum; i++)
            {
                List<IViewValue> markYList = markerHKeyVM.GetMarkerViewValuesList(i, "MarkerY");
                IViewValue markerTraceInt = markerHKeyVM.GetMarkerViewValue(i, "MarkerTraceIntNumber");

                int unitIndex = 0;


                foreach (NumericParamValue markerY in markYList)
                {
                    // Adds to the modifier the value already carries, so every MarkerY value must
                    // have one. This action runs again only when this marker's trace parameter
                    // changes.
                    markerY.Modifier.AddAction(p =>
                    {
                        Units unit = getTraceUnit((int)markerTraceInt.Value);

                        // Normalized I/Q traces and the symbol table report no units. The
                        // converter is cleared, and no other match is tried.
                        if (unit == Units.NoUnits)
                        {
                            markerY.Units = Units.NoUnits;
                            markerY.Converter = null;
                            return;
                        }

                        // The same first-unit-string matching as for X, over a longer list in this
                        // order: frequency, time, volt, radian, degree, percent, dBm, dB.
                        if (unit[unitIndex].UnitString == UnitTerminations.FrequencyUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.FrequencyUnits;
                            markerY.Converter = _freqConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.TimeUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.TimeUnits;
                            markerY.Converter = _timeConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.VoltUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.VoltUnits;
                            markerY.Converter = _voltConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.RadianUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.RadianUnits;
                            markerY.Converter = _radianConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.DegreeUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.DegreeUnits;
                            markerY.Converter = _degreeConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.PercentUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.PercentUnits;
                            markerY.Converter = _percentConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.DbmUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.DbmUnits;
                            markerY.Converter = _dBmConverter;
                        }
                        else if (unit[unitIndex].UnitString == UnitTerminations.DbUnits[unitIndex].UnitString)
                        {
                            markerY.Units = UnitTerminations.DbUnits;
                            markerY.Converter = _dBConverter;
                        }
                        else if (unit[0].UnitString == "dBHz")
                        {
                            // dBHz and dB% are matched by their literal string at index 0. For
                            // example, an unnormalized FSK spectrum gets new Units("dBHz") from
                            // GetMarkerYUnit and lands in this branch with the dBHz converter.
                            markerY.Units = new Units("dBHz");
                            markerY.Converter = _dBHzConverter;
                        }
                        else if (unit[0].UnitString == "dB%")
                        {
                            markerY.Units = new Units("dB%");
                            markerY.Converter = _dBPercentConverter;
                        }
                        else
                        {
                            // Unmatched units keep the previous units and converter.
                            AssertUtil.DebugAssert("Unspecified units", false, "", "", null);
                        }
                    }, markerTraceArray[i - 1]);
                }
            }
        }
        /// <summary>
        /// Implement Overrides Marker X Unit
        /// </summary>
        protected virtual Units GetMarkerXUnit(int i)
        {
            // i is a 1-based window number, so WindowResultSelection and WindowResultFormat are
            // read at i - 1. The pair is then mapped to a MarkerTrace, which picks the unit.
            TraceDataType windowDataType = (TraceDataType)Data.SafeGet<IEnumParameterArray>("WindowResultSelection")[i - 1].Value;
            TraceFormatType windowFormatType = (TraceFormatType)Data.SafeGet<IEnumParameterArray>("WindowResultFormat")[i - 1].Value;
            MarkerTrace markerTrace = DDemodResultUtils.GetMarkerTrace(windowDataType, windowFormatType);

            switch (markerTrace)
            {
                // Power-versus-time traces are always in time units.
                case MarkerTrace.SymPowerSpectrumTime:
                case MarkerTrace.MeasPowerTime:
                case MarkerTrace.RefPowerTime:
                    return UnitTerminations.TimeUnits;

                // I/Q, symbol and eye traces are always in symbols.
                case MarkerTrace.MeasIq:
                case MarkerTrace.RefIq:
                case MarkerTrace.MeasSymbols:
                case MarkerTrace.RefSymbols:
                case MarkerTrace.MeasEyeReal:
                case MarkerTrace.MeasEyeImag:
                case MarkerTrace.RefEyeReal:
                case MarkerTrace.RefEyeImag:
                    return UnitTerminations.SymbolsUnits;

                case MarkerTrace.EvmTime:
                case MarkerTrace.MagError:
                case MarkerTrace.PhaseError:
                case MarkerTrace.MeasSymbolsRealTime:
                case MarkerTrace.MeasSymbolsImagTime:
                case MarkerTrace.RefSymbolsRealTime:
                case MarkerTrace.RefSymbolsImagTime:
                case MarkerTrace.ImpulseResponse:
                    {
                        // Error and time traces follow their own time unit parameter: symbols when
                        // it is absent or set to Symbols, time for any other value. For example,
                        // an EVM window whose parameter is not Symbols makes marker X show time
                        // with the time converter.
                        IEnumParameter timeParameter = DDemodScaleUtils.GetTraceXTimeUnitParam(Data, windowDataType, windowFormatType);

                        if (timeParameter != null)
                        {
                            if (!timeParameter.Value.Equals(TraceTimeUnit.Symbols))
                            {
                                return UnitTerminations.TimeUnits;
                            }
                            else
                            {
                                return UnitTerminations.SymbolsUnits;
                            }
                        }
                        else
                        {
                            return UnitTerminations.SymbolsUnits;
                        }
                    }
                // Spectrum and channel frequency response traces use frequency.
                case MarkerTrace.Spectrum:
                case MarkerTrace.MeasSpectrum:
                case MarkerTrace.RefSpectrum:
                case MarkerTrace.EvmFft:
                case MarkerTrace.ChannelFreqResponseAmplitude:
                case MarkerTrace.ChannelFreqResponsePhase:
                case MarkerTrace.ChannelFreqResponseGroupDelay:
                    return UnitTerminations.FrequencyUnits;

                // Any marker trace not listed falls back to symbols.
                default:
                    return UnitTerminations.SymbolsUnits;
            }
        }

        protected virtual Units GetMarkerYUnit(int i)
        {
            TraceDataType windowDataType = (TraceDataType)Data.SafeGet<IEnumParameterArray>("WindowResultSelection")[i - 1].Value;
            TraceFormatType windowFormatType = (TraceFormatType)Data.SafeGet<IEnumParameterArray>("WindowResultFormat")[i - 1].Value;
            MarkerTrace markerTrace = DDemodResultUtils.GetMarkerTrace(windowDataType, windowFormatType);
            // IqNormalizeState is read once and decides between absolute and normalized units for
            // several traces below.
            IBooleanParameter normalizeStateParam = Data.SafeGet<IBooleanParameter>("IqNormalizeState");

            switch (markerTrace)
            {
                // I/Q, symbol and eye traces: without normalization, FSK and CPM-FM formats report
                // frequency and other formats report volts; when normalized there are no units.
                case MarkerTrace.MeasIq:
                case MarkerTrace.RefIq:
                case MarkerTrace.MeasSymbols:
                case MarkerTrace.RefSymbols:
                case MarkerTrace.MeasEyeReal:
                case MarkerTrace.MeasEyeImag:
                case MarkerTrace.RefEyeReal:
                case MarkerTrace.RefEyeImag:
                case MarkerTrace.MeasSymbolsRealTime:
                case MarkerTrace.MeasSymbolsImagTime:
                case MarkerTrace.RefSymbolsRealTime:
                case MarkerTrace.RefSymbolsImagTime:
                    {
                        if (!normalizeStateParam.Value)
                        {
                            if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
                            {
                                return UnitTerminations.FrequencyUnits;
                            }
                            else
                            {
                                return UnitTerminations.VoltUnits;
                            }
                        }
                        else
                        {
                            return Units.NoUnits;
                        }
                    }
                // EVM time uses the same absolute units as the I/Q traces but becomes percent when
                // normalized.
                case MarkerTrace.EvmTime:
                    {
                        if (!normalizeStateParam.Value)
                        {
                            if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
                            {
                                return UnitTerminations.FrequencyUnits;
                            }
                            else
                            {
                                return UnitTerminations.VoltUnits;
                            }
                        }
                        else
                        {
                            return UnitTerminations.PercentUnits;
                        }
                    }
                // Magnitude error is volts when unnormalized and percent when normalized, with no
                // FSK case.
                case MarkerTrace.MagError:
                    {
                        if (!normalizeStateParam.Value)
                        {
                            return UnitTerminations.VoltUnits;
                        }
                        else
                        {
                            return UnitTerminations.PercentUnits;
                        }

                    }
                // Phase traces are always in degrees.
                case MarkerTrace.PhaseError:
                case MarkerTrace.ChannelFreqResponsePhase:
                    {
                        return UnitTerminations.DegreeUnits;
                    }
                // Spectra use dBHz for FSK or CPM-FM and dBm otherwise when not normalized, and dB
                // when normalized. For example, a measured spectrum of a format for which both
                // IsFskFormat and IsCpmFmFormat are false, with normalization off, gives dBm, so
                // marker Y uses the dBm converter.
                case MarkerTrace.MeasSpectrum:
                case MarkerTrace.RefSpectrum:
                case MarkerTrace.EvmFft:
                    {
                        if (!normalizeStateParam.Value)
                        {
                            if (DDemodMeasUtils.IsFskFormat(Data) || DDemodMeasUtils.IsCpmFmFormat(Data))
                            {
                                return new Units("dBHz");
                            }
                            else
                            {
                                return UnitTerminations.DbmUnits;
                            }
                        }
                        else
                        {
                            return UnitTerminations.DbUnits;
                        }
                    }
                // Channel amplitude and impulse response are in dB, group delay is in time, and
                // the symbol table has no units.
                case MarkerTrace.ChannelFreqResponseAmplitude:
                case MarkerTrace.ImpulseResponse:
                    {
                        return UnitTerminations.DbUnits;
                    }
                case MarkerTrace.ChannelFreqResponseGroupDelay:
                    {
                        return UnitTerminations.TimeUnits;
                    }
                case MarkerTrace.SymbolTable:
                    {
                        return Units.NoUnits;
                    }
                // Traces not listed default to dBm.
                default:
                    {
                        return UnitTerminations.DbmUnits;
                    }
            }
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // Every marker factory built in this class registers MarkerXValue as its marker X key.
            MarkerSettingsPanelFactory markerSettingsFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary);

            // Marker X
            markerSettingsFactory.RegisterMarkerXKey("MarkerXValue", null);

            //Marker Types
            List<object> types = new List<object>();
            // The mode list offered is Normal, Delta, Fixed and Off, in that order.
            types.Add(MarkerType.Normal);
            types.Add(MarkerType.Delta);
            types.Add(MarkerType.Fixed);
            types.Add(MarkerType.Off);
            markerSettingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", types,MarkerType.Off,MarkerType.Delta);

            // MarkerY
            RegisterMarkerYKey(markerSettingsFactory);

            // MarkerYi
            RegisterMarkerYImagKey(markerSettingsFactory);

            // Zero Delta
            markerSettingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");

            // All Off
            markerSettingsFactory.RegisterAllMarkerOffKey("AllOffAction");

            //Marker Coupling
            markerSettingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return markerSettingsFactory;
        }

        public void RegisterMarkerYKey(MarkerSettingsPanelFactory markerSettingsFactory)
        {
            IIntParameter selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker");
            IEnumParameterArray markerMode = Data.SafeGet<IEnumParameterArray>("MarkerTypeEnum");
            IEnumParameterArray markerTrace = Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum");

            // Creator for one marker number: it wraps that entry of MarkerYValue, starts unitless,
            // and sets read-only from the current marker state.
            Func<int, ParamValue> func = delegate (int markerNumber)
            {
                NumericParamValue paramValueY = new NumericParamValue(Data.SafeGet<IDoubleParameterArray>("MarkerYValue")[markerNumber], "MarkerY", true);
                paramValueY.LabelFunc = SoftpanelResources.Methods.MarkerY;
                paramValueY.Units = Units.NoUnits;
                paramValueY.IsReadOnly = !IsMarkerYEnabled();

                //listen for changes in Marker Number and Marker Mode to Gray/Ungray Marker Y label
                paramValueY.Modifier = new ValueModifier<ParamValue>(p =>
                {
                    // Read-only is recomputed whenever SelectedMarker, MarkerTypeEnum or
                    // MarkerTraceEnum changes. It reflects whichever marker is selected, not
                    // markerNumber.
                    p.IsReadOnly = !IsMarkerYEnabled();

                }, selectedMarker, markerMode, markerTrace);

                return paramValueY;
            };
            markerSettingsFactory.ParamValueCreators.Add(func);
        }

        public void RegisterMarkerYImagKey(MarkerSettingsPanelFactory markerSettingsFactory)
        {
            IIntParameter selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker");
            IEnumParameterArray markerMode = Data.SafeGet<IEnumParameterArray>("MarkerTypeEnum");
            IEnumParameterArray markerTrace = Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum");

            Func<int, ParamValue> func = delegate (int markerNumber)
            {
                NumericParamValue paramValueYImag = new NumericParamValue(Data.SafeGet<IDoubleParameterArray>("MarkerYImagValue")[markerNumber], "MarkerYImag", true);
                paramValueYImag.LabelFunc = SoftpanelResources.Methods.MarkerYImag;
                paramValueYImag.Units = Units.NoUnits;
                // Marker Yi is both read-only and hidden unless IsMarkerYImagEnabled holds, and
                // both flags are refreshed on the same three parameters as Marker Y.
                paramValueYImag.IsReadOnly = !IsMarkerYImagEnabled();
                paramValueYImag.IsVisible = IsMarkerYImagEnabled();

                //listen for changes in Marker Number and Marker Mode to Gray/Ungray Marker Yi label
                paramValueYImag.Modifier = new ValueModifier<ParamValue>(p =>
                {
                    p.IsReadOnly = !IsMarkerYImagEnabled();
                    p.IsVisible = IsMarkerYImagEnabled();

                }, selectedMarker, markerMode, markerTrace);

                return paramValueYImag;
            };
            markerSettingsFactory.ParamValueCreators.Add(func);
        }

        private bool IsMarkerYEnabled()
        {
            // SelectedMarker is 1-based, so its mode sits at index SelectedMarker - 1. Y is
            // editable only in Fixed mode.
            int selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker").Value;
            object markerType = Data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[selectedMarker - 1].Value;
            return (MarkerType)markerType == MarkerType.Fixed;
        }

        private bool IsMarkerYImagEnabled()
        {
            int selectedMarker = Data.SafeGet<IIntParameter>("SelectedMarker").Value;
            object markerType = Data.SafeGet<IEnumParameterArray>("MarkerTypeEnum")[selectedMarker - 1].Value;
            object markerTrace = Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum")[selectedMarker - 1].Value;

            // Yi needs Fixed mode and a trace of measured or reference I/Q or symbols. For
            // example, a Fixed marker on MeasIq qualifies, while a Fixed marker on EvmTime does
            // not.
            return ((MarkerType)markerType == MarkerType.Fixed) && ((MarkerTrace)markerTrace == MarkerTrace.MeasIq ||
                (MarkerTrace)markerTrace == MarkerTrace.MeasSymbols ||
                (MarkerTrace)markerTrace == MarkerTrace.RefIq ||
                (MarkerTrace)markerTrace == MarkerTrace.RefSymbols);
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            MarkerPropertiesPanelFactory markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);

            // Marker X
            markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue", null);

            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");

            // Trace keys are registered through a virtual hook, so a subclass can change how a
            // marker's trace is chosen.
            RegisterMarkerTraceKeys(markerPropertiesFactory);

            return markerPropertiesFactory;
        }

        protected virtual void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            // Here a marker's trace is chosen by window, through the MarkerWindow key, with values
            // shown through WindowFormat.
            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerWindow", null, SoftpanelResources.Methods.MarkerWindow, SoftpanelResources.WindowFormat);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // NextHigher and NextLower are immediate action keys, each with its own parameter name
            // and label. The delta reset at the end uses the same ZeroDeltaAction parameter as the
            // zero delta key of the settings factory.
            MarkerPeakSearchPanelFactory peakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);

            //Marker X
            peakSearchFactory.RegisterMarkerXKey("MarkerXValue", null);

            // Peak Search
            peakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");

            // Next Peak Higher
            peakSearchFactory.RegisterImmediateActionKey("NextHigher", "NextPeakHigher", SoftpanelResources.Methods.NextPeakHigher);

            // Next Peak Lower
            peakSearchFactory.RegisterImmediateActionKey("NextLower", "NextPeakLower", SoftpanelResources.Methods.NextPeakLower);

            // Next Peak Left
            peakSearchFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");

            // Next Peak Right
            peakSearchFactory.RegisterNextPeakRightKey("NextPeakRightAction");

            // Minimum Peak
            peakSearchFactory.RegisterMinimumPeakKey("MinSearchAction");

            // Peak to Peak
            peakSearchFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");

            //Delta Marker Reset Delta
            peakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return peakSearchFactory;
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory(ValuesInfo info)
        {
            MarkerBandFunctionsPanelFactory markerFunctionFactory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);

            // Marker X
            markerFunctionFactory.RegisterMarkerXKey("MarkerXValue", null);

            //Band Functions
            List<object> functionList = new List<object>();
            // The band functions offered are band power, channel power, adjacent channel power and
            // band span.
            functionList.Add(MarkerFunctionType.BandPower);
            functionList.Add(MarkerFunctionType.ChannelPower);
            functionList.Add(MarkerFunctionType.AdjacentChannelPower);
            functionList.Add(MarkerFunctionType.BandSpan);

            markerFunctionFactory.RegisterBandFunctionKey("MarkerFunctionType", functionList, SoftpanelResources.Methods.BandFunction);

            // Measure At Marker
            if (!info.ExcludeKeys.Contains("MeasureAtMarker"))
            {
                // Not reached from AddMarkerHardkeyPanel, which puts MeasureAtMarker in
                // ExcludeKeys; a caller passing a ValuesInfo without that exclusion would get this
                // key.
                markerFunctionFactory.RegisterMeasureAtMarkerKey("MAMGUIWindow");
            }

            // Band Span
            MarkerXValueConverter bandSpanConverter = new MarkerXValueConverter(Data.SafeGet<ExtendedFrequencyParameterArray>("MarkerBandSpan"),
                                                                                Data.SafeGet<IIntParameter>("SelectedMarker"));
            // Each band span, left and right key gets its own converter, bound to that parameter
            // array and to SelectedMarker.
            markerFunctionFactory.RegisterBandSpanKey("MarkerBandSpan", null, null, bandSpanConverter);

            // Band Left
            MarkerXValueConverter bandLeftConverter = new MarkerXValueConverter(Data.SafeGet<ExtendedFrequencyParameterArray>("MarkerBandLeft"),
                                                                                Data.SafeGet<IIntParameter>("SelectedMarker"));
            markerFunctionFactory.RegisterBandLeftKey("MarkerBandLeft", null, null, bandLeftConverter);

            // Band Right
            MarkerXValueConverter bandRightConverter = new MarkerXValueConverter(Data.SafeGet<ExtendedFrequencyParameterArray>("MarkerBandRight"),
                                                                                 Data.SafeGet<IIntParameter>("SelectedMarker"));
            markerFunctionFactory.RegisterBandRightKey("MarkerBandRight", null, null, bandRightConverter);
            return markerFunctionFactory;
        }

        private MarkerToPanelFactory CreateMarkerToFactory()
        {
            MarkerToPanelFactory markerToFactory = new MarkerToPanelFactory(Measurement.DataDictionary, null);

            // Marker X
            markerToFactory.RegisterMarkerXKey("MarkerXValue", null);

            // The only marker-to action registered is the one on MarkerToCFAction.
            markerToFactory.RegisterMarkerToCfKey("MarkerToCFAction");

            return markerToFactory;
        }

        #endregion

        /// <summary>
        /// Virtual and true here; the same answer is passed to both the save and the recall view
        /// models.
        /// </summary>
        protected virtual bool HasLimitLine()
        {
            return true;
        }
        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new DDemodSaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, HasLimitLine());
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new DDemodRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, HasLimitLine());
        }

        #endregion
    }
}
