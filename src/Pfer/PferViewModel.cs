/*
 * Builds the screen model for a phase-and-frequency-error measurement. It wires hardkey panels,
 * three result layouts (polar, IQ error and data bits), a measurement bar and a block diagram onto
 * one shared ViewData. When the user picks a different result, the sweep X-scale and amplitude
 * Y-scale controls are rebound to that graph's own scale parameters, with matching units and
 * converters, or hidden when the result has no graph. Each marker's X readout gets a modifier that
 * picks bit or time labels and units from the marker's current trace and mode. Units and
 * converters must exist before ViewData and the result views are built, because both read them.
 */
using System;
using System.Collections.Generic;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Common.Util;
using Xsa.Presentation.Common;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.Pfer
{
    /// <summary>
    /// ViewModel for PFERx
    /// </summary>
    public class PferViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Degree unit for the Y axis of both phase graphs; the scale callback also assigns it to
        /// the amplitude Y reference and per-division values.
        /// </summary>
        private Keysight.XFramework.Common.Units _unitDegree;
        /// <summary>
        /// Shows degrees with two decimals, so 3.14159 appears as 3.14 with the degree sign.
        /// </summary>
        private Keysight.XFramework.Common.ValueConverter _degreeValueConverter;

        /// <summary>
        /// dBm with two decimals; used only for the RF envelope Y reference.
        /// </summary>
        private Keysight.XFramework.Common.ValueConverter _dbmValueConverter;
        /// <summary>
        /// dB with one decimal; used only for the RF envelope Y per-division value.
        /// </summary>
        private Keysight.XFramework.Common.ValueConverter _dbValueConverter;
        /// <summary>
        /// Time converter with 3 as its argument; it is passed to the RF envelope view and used for
        /// the envelope X-scale values.
        /// </summary>
        private Keysight.XFramework.Common.ValueConverter _timeValueConverter;

        public PferViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            :base(measurement, parent, locator, serviceContext)
        {
            // Runs Initialize only when the object is exactly this type, so a derived class's
            // constructor can finish its own setup before Initialize is called.
            if (GetType() == typeof(PferViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // The base setup runs first, before any of this class's own members are built.
            base.Initialize();
            // TimeSpan(days, hours, minutes, seconds, milliseconds), so the interval is 25
            // milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            // Must precede AddResultViews. The graph infos copy _unitDegree and
            // _degreeValueConverter, and they would get null if this ran later.
            InitializeUnitAndConverter();
            // ViewData must exist before any panel or view is added, since each of them receives
            // ViewData or one of its sections (Frequency, MeasSetup, Sweep and so on).
            ViewData = new PferViewData(Measurement, InitializeValuesInfo(), ServiceContext).GetInitialized();

            // Panels are added before result views, the measurement bar and the block diagram; the
            // children are added in that order.
            AddHardkeyPanels();
            AddResultViews();
            AddMeasBar();
            AddBlockDiagram();
        }

        private void InitializeUnitAndConverter()
        {
            _unitDegree = new Keysight.XFramework.Common.Units("°");
            _degreeValueConverter = new SingleUnitConverter("°", "{0:f2}");
            
            _dbmValueConverter = new NumericConverter(Keysight.XFramework.Common.Units.dBm, 2);
            _dbValueConverter = new NumericConverter(new Keysight.XFramework.Common.Units("dB"), 1);
            _timeValueConverter = new TimeConverter(3);
        }

        /// <summary>
        /// Builds the key configuration handed to PferViewData. ExcludeKeys drops keys, KeyMap
        /// renames a key to a data parameter name, MiscItems carries extra settings, and
        /// EnumTypeLists supplies enum choices.
        /// </summary>
        private ValuesInfo InitializeValuesInfo()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.ExcludeKeys.Add("NoiseCorrections");
            valuesInfo.ExcludeKeys.Add("BtsClass");
            valuesInfo.ExcludeKeys.Add("MCBtsClass");

            // The three limit keys are mapped to the BTS limit parameters.
            valuesInfo.KeyMap.Add("LimitRmsPhaseError", "RMS Phase Error Limit for BTS");
            valuesInfo.KeyMap.Add("LimitPeakPhaseError", "Peak Phase Error Limit for BTS");
            valuesInfo.KeyMap.Add("LimitFrequencyError", "Frequency Error Limit for BTS");

            valuesInfo.ExcludeKeys.Add("PwrCtrlLvl");
            valuesInfo.ExcludeKeys.Add("PwrCtrlLvlStateAutorange");
            // The burst sync key is mapped to the "Burst Sync" parameter, and the frequency error
            // tolerance range key is excluded.
            valuesInfo.KeyMap.Add("PferBurstSync", "Burst Sync");
            valuesInfo.ExcludeKeys.Add("FreqErrorTolRange");

            valuesInfo.ExcludeKeys.Add("DroopComp");

            // The sweep measure key is mapped to the continuous mode parameter.
            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");

            // Restart and Pause are mapped to null rather than to a parameter name.
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);

            //Define the display string of SweepXRef, SweepXScalePerDiv and SweepXScaleRefPosition to '_Phase Error'.
            valuesInfo.KeyMap.Add("XScaleRef", "XScaleRef_Phase Error");
            // These starting bindings match the PhaseError case of
            // OnXScaleYScaleResultSetOrResultChanged, which rebinds them when another result is
            // chosen.
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScaleDiv_Phase Error");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XScaleRefPos_Phase Error");
            valuesInfo.KeyMap.Add("XScaleAuto", "XScaleAuto_Phase Error");

            // Only the X reference and per-division values get bits terminations; the reference
            // position and auto-scale keys are not numeric.
            valuesInfo.MiscItems.Add("XScaleRef", UnitTerminations.BitsTerminations);
            valuesInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.BitsTerminations);

            // External gain applies to both BTS and MS, and gating is switched off for this
            // measurement's settings.
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            valuesInfo.MiscItems.Add("UsingGateState", false);

            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.VisibleState.Add("GsmBurstSyncAnnotationKey", true);

            // The lambda reads the "Limit Test" boolean each time it is invoked, so pass/fail
            // visibility follows the current limit test state rather than its value at setup.
            valuesInfo.MiscItems.Add("PassFailVisible", new Func<bool>(() => { return Data.SafeGet<IBooleanParameter>("Limit Test").Value; }));

            valuesInfo.ExcludeKeys.Add("NfeAnnotation");

            // The Y-scale keys start bound to the Phase Error graph, matching the initial X-scale
            // bindings above.
            valuesInfo.KeyMap.Add("ReferenceLevel", "YScaleRef_Phase Error");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScaleDiv_Phase Error");
            valuesInfo.KeyMap.Add("YRefPosition", "YScaleRefPos_Phase Error");
            valuesInfo.KeyMap.Add("YAutoScaling", "YScaleAuto_Phase Error");

            valuesInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            valuesInfo.KeyMap.Add("IRange", "BBIQ I Range");
            valuesInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            valuesInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            // Default amplitude mappings from the data dictionary are added after the explicit
            // entries above.
            AmplitudePanelUtils.AddDefaultKeyMap(valuesInfo, Measurement.DataDictionary, true);

            var refPosList = AmplitudePanelUtils.ConstructYRefPositionEntries();
            // Reference position choices for the Y axis come from the shared amplitude helper.
            valuesInfo.EnumTypeLists.Add("YRefPosition", refPosList);

            // The mechanical attenuator step is limited to two choices, the 0 dB and 10 dB items.
            valuesInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", new List<object> { MechAttenStep.MechAtten_0dB_ItemIndex, MechAttenStep.MechAtten_10dB_ItemIndex });

            return valuesInfo;
        }


        /// <summary>
        /// ResultNumber runs 1 to 8 across the three layouts: 1–2 polar, 3–6 IQ error, 7–8 data
        /// bits.
        /// </summary>
        private void AddResultViews()
        {
            AddIqPolarView();
            AddIqErrorView();
            AddDataBitsView();
        }

        private void AddIqPolarView()
        {
            var metricsPolar = new PferMerticsViewModel<PferPolarMetricsView>(ViewData, this, 
                ViewLocator.CreateChild("Metrics", LocatorTokenFlags.None), 
                ServiceContext, "Metrics", SoftpanelResources.Methods.Metrics);
            metricsPolar.ResultNumber = 1; // Set ResultNumber before adding any child view model.
            // Each child is added to the display tree before it is grouped, so the layout refers
            // to view models that are already registered.
            AddChild(metricsPolar, addToDisplayTree: true);

            var polarView = new PferPolarTraceViewModel(ViewData, this, 
                ViewLocator.CreateChild("Polar", LocatorTokenFlags.None),
                ServiceContext);
            polarView.ResultNumber = 2;
            AddChild(polarView, addToDisplayTree: true);

            // Groups the metrics panel and the polar trace into one result set named "IQ Measured
            // Polar Graph". Neither child is a scale graph, so selecting either one hides the X
            // and Y scale controls.
            var resultsPolar = new DualVerticalResultViewModel(ViewData, this, 
                ViewLocator.CreateChild("IQ Measured Polar Graph", LocatorTokenFlags.None),
                ServiceContext);
            resultsPolar.SetName("IQ Measured Polar Graph");
            resultsPolar.SetResults(new List<ResultViewModelEx>() { metricsPolar, polarView });
            AddResultView(resultsPolar);
        }

        private void AddIqErrorView()
        {
            // The same string serves as the locator token and as the result set name.
            var resultIqError = "IQ Error";

            // One marker menu configuration is shared by both phase graphs.
            var markerConfig = new MarkerContextMenuBuilderConfig(true, true, false, true, true, true);

            // Phase error plot: element 2 of ResultTraceArray, with marker trace 2. Its scale keys
            // are the Phase Error parameters also used by InitializeValuesInfo and by the
            // PhaseError case of the scale callback.
            var phaseReslt = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "PhaseError",
                GraphTitle = SoftpanelResources.Methods.PhaseError,
                TraceName = "ResultTraceArray",
                TraceIndex = 2,
                YScaleUnits = _unitDegree,
                YScaleConverter = _degreeValueConverter,
                XScaleUnit = SoftpanelResources.BitsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerBit,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerDeltaBit,
                MeasurementMarkerAdapter = new PferMarkerAdapter(ViewData),
                MarkerTraceNumber = 2,
                MarkerContextMenuBuilderConfig = markerConfig,
                YRef = "YScaleRef_Phase Error",
                YScalePerDiv = "YScaleDiv_Phase Error",
                YRefPos = "YScaleRefPos_Phase Error",
                XRef = "XScaleRef_Phase Error",
                XScalePerDiv = "XScaleDiv_Phase Error",
                XRefPos = "XScaleRefPos_Phase Error"
            };
            // The locator leaf "PhaseError" is the token the scale callback switches on. Renaming
            // it would make selecting this graph hide the scale controls.
            var phaseResult = new PhaseErrorTraceViewModel(phaseReslt, ViewData, this,
                ViewLocator.CreateChild("PhaseError", LocatorTokenFlags.None),
                ServiceContext);
            phaseResult.ResultNumber = 3;
            AddChild(phaseResult, addToDisplayTree: true);

            // Phase vs frequency plot: element 3 of ResultTraceArray, with marker trace 3. Its
            // scale keys carry the " w/Freq" suffix, matching the PhaseVsFreq case of the
            // callback.
            var phaseVsFreqReslt = new DemodErrorTraceViewModel.GraphViewInfo
            {
                ResultName = "PhaseVsFreq",
                GraphTitle = SoftpanelResources.Methods.PhaseVsFreq,
                TraceName = "ResultTraceArray",
                TraceIndex = 3,
                YScaleUnits = _unitDegree,
                YScaleConverter = _degreeValueConverter,
                XScaleUnit = SoftpanelResources.BitsUnit,
                MarkerXLabelFunc = SoftpanelResources.Methods.MarkerSymbolTime,
                MarkerDeltaXLabelFunc = SoftpanelResources.Methods.MarkerSymbolDeltaTime,
                MeasurementMarkerAdapter = new PferMarkerAdapter(ViewData),
                MarkerTraceNumber = 3,
                MarkerContextMenuBuilderConfig = markerConfig,
                YRef = "YScaleRef_Phase Error w/Freq",
                YScalePerDiv = "YScaleDiv_Phase Error w/Freq",
                YRefPos = "YScaleRefPos_Phase Error w/Freq",
                XRef = "XScaleRef_Phase Error w/Freq",
                XScalePerDiv = "XScaleDiv_Phase Error w/Freq",
                XRefPos = "XScaleRefPos_Phase Error w/Freq"
            };
            // Leaf token "PhaseVsFreq" must match the callback's case label.
            var phaseVsFreqResult = new PhaseErrorTraceViewModel(phaseVsFreqReslt, ViewData, this,
                ViewLocator.CreateChild("PhaseVsFreq", LocatorTokenFlags.None),
                ServiceContext);
            // Result number 4 follows the phase error graph's 3.
            phaseVsFreqResult.ResultNumber = 4; 

            AddChild(phaseVsFreqResult, addToDisplayTree: true);

            // Leaf token "RfEnvelope" selects the time and dBm scale bindings in the callback; the
            // time converter also goes to the view itself.
            var envelopeResult = new RFEnvelopeTraceResultViewModel(ViewData, this,
                ViewLocator.CreateChild("RfEnvelope", LocatorTokenFlags.None),
                ServiceContext, _timeValueConverter);
            envelopeResult.ResultNumber = 5;  
            AddChild(envelopeResult, addToDisplayTree: true);

            // The short metrics panel is not a graph, so selecting it falls to the callback's
            // default case and hides the scale controls.
            var metricsShort = new PferMerticsViewModel<PferShortMerticsView>(ViewData, this,
                ViewLocator.CreateChild("ShortMetrics", LocatorTokenFlags.None),
                ServiceContext, "ShortMetrics", SoftpanelResources.Methods.SmallSizedMetrics);
            metricsShort.ResultNumber = 6;            
            AddChild(metricsShort, addToDisplayTree: true);

            // The quad layout holds the four children in the order given to SetResults: phase
            // error, phase vs frequency, RF envelope and short metrics.
            var resultsError = new QuadResultViewModel(ViewData, this,
                ViewLocator.CreateChild(resultIqError, LocatorTokenFlags.None),
                ServiceContext);
            resultsError.ResultSetName = resultIqError;
            resultsError.SetResults(new List<ResultViewModelEx>() { phaseResult, phaseVsFreqResult, envelopeResult, metricsShort });
            AddResultView(resultsError);
        }

        private void AddDataBitsView()
        {
            // Full-size metrics, paired with the demodulated bits in the data bits layout.
            var metricsFull = new PferMerticsViewModel<PferFullMetricsView>(ViewData, this,
                ViewLocator.CreateChild("FullMetrics", LocatorTokenFlags.None),
                ServiceContext, "FullMetrics", SoftpanelResources.Methods.FullMetrics);
            metricsFull.ResultNumber = 7;
            AddChild(metricsFull, addToDisplayTree: true);

            var demodBits = new PferDemodBitsViewModel(ViewData, this,
                ViewLocator.CreateChild("Demod Bits", LocatorTokenFlags.None),
                ServiceContext);
            demodBits.ResultNumber = 8;
            AddChild(demodBits, addToDisplayTree: true);

            var resultsDataBits = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Data Bits", LocatorTokenFlags.None),
                ServiceContext);
            // Both parts are given the same size, 0.5 each.
            resultsDataBits.SetSize(0.5, 0.5);
            resultsDataBits.SetName("Data Bits");
            resultsDataBits.SetResults(new List<ResultViewModelEx>() { metricsFull, demodBits });
            AddResultView(resultsDataBits);
        }
        
        /// <summary>
        /// Panels are added in a fixed sequence: amplitude, frequency, measurement setup, display,
        /// sweep, trigger, input/output, two blank panels, then markers. The marker panel also adds
        /// the peak search panel.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddAmplitudeHardkeyPanel();

            // A GSM frequency panel is built on the frequency section of ViewData.
            AddChild(new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None), ServiceContext), true);

            AddChild(new PferMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext), true);

            AddDisplayHardkeyPanel();

            AddSweepHardkeyPanel();

            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this,
                ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None),
                ServiceContext), true);

            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this,
                ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None),
                ServiceContext), true);

            // Bandwidth and Trace get blank panels that carry only a title; they are built on
            // Measurement rather than on a ViewData section.
            AddChild(new BlankHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None), 
                ServiceContext, SoftpanelResources.Methods.BandWidth), true);

            AddChild(new BlankHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Trace", LocatorTokenFlags.None),
                ServiceContext, SoftpanelResources.Methods.Trace), true);

            AddMarkerHardkeyPanel();
        }

        /// <summary>
        /// Uses its own ValuesInfo, with display defaults and the measurement display view model
        /// passed through the ViewModels dictionary under "MeasDisplayVM".
        /// </summary>
        private void AddDisplayHardkeyPanel()
        {
            var valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, false, true);

            var measDisplay = new PferMeasDisplayViewModel(Measurement, this,
                ViewLocator.CreateChild("MeasDisplay", LocatorTokenFlags.None),
                ServiceContext);

            valuesInfo.ViewModels.Add("MeasDisplayVM", measDisplay);

            // The display panel receives both the display section of ViewData and this ValuesInfo.
            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, 
                ViewLocator.CreateChild("Display", LocatorTokenFlags.None),
                ServiceContext), true);
        }


        private void AddAmplitudeHardkeyPanel()
        {
            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, 
                ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None), ServiceContext), true);
        }

        /// <summary>
        /// Both registrations go into the sweep section's own ValuesInfo before the sweep panel is
        /// built from that same section.
        /// </summary>
        private void AddSweepHardkeyPanel()
        {
            var valuesInfo = ViewData.Sweep.ValuesInfo;
            SettingsPanelViewModelEx xScaleVM = new SweepXScalePanelViewModel(ViewData.Sweep, this, 
                ViewLocator.CreateChild("XScale", LocatorTokenFlags.None), ServiceContext);
            valuesInfo.ViewModels.Add("SweepXScaleVM", xScaleVM);

            // When the selected result set or result changes,
            // OnXScaleYScaleResultSetOrResultChanged is called with the newly selected view model.
            valuesInfo.Callbacks.Add("ResultSetOrResultChanged",
                new Action<IViewModel>(OnXScaleYScaleResultSetOrResultChanged));

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, 
                ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None),
                ServiceContext), true);                      
        }

        /// <summary>
        /// Rebinds four sweep X-scale and four amplitude Y-scale values to the scale parameters of
        /// the graph whose locator leaf token is passed in.
        /// </summary>
        private void OnXScaleYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            var sweepXRef = ViewData.Sweep.SafeGetValue<NumericParamValue>("XScaleRef");
            var sweepXScalePerDiv = ViewData.Sweep.SafeGetValue<NumericParamValue>("XScalePerDiv");
            var sweepXScaleRefPos = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            var sweepXAutoScale = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");
            var ampYRef = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            var ampYScalePerDiv = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");
            var ampYScaleRefPos = ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            var ampYAutoScale = ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");

            // All eight values are made visible first, and the X units and converters are cleared,
            // so nothing from the previous result carries over. The Y units need no reset, because
            // every case that keeps them visible sets them.
            sweepXRef.IsVisible = true;
            sweepXScalePerDiv.IsVisible = true;
            sweepXScaleRefPos.IsVisible = true;
            sweepXAutoScale.IsVisible = true;
            sweepXRef.Units = null;
            sweepXRef.Converter = null;
            sweepXScalePerDiv.Units = null;
            sweepXScalePerDiv.Converter = null;

            ampYRef.IsVisible = true;
            ampYScalePerDiv.IsVisible = true;
            ampYScaleRefPos.IsVisible = true;
            ampYAutoScale.IsVisible = true;

            // Bits shown with three decimals, used for the phase graphs' X reference and
            // per-division values; a new converter is created on every call.
            var converter = new SingleUnitConverter(SoftpanelResources.BitsUnit, "{0:F3}");
            switch (viewModel.ViewLocator.LeafTokenName)
            {
            case "PhaseError":
                // SafeSwapParam points the view value at the named parameter in Data, so edits now
                // go to this graph's own scale setting.
                sweepXRef.SafeSwapParam<IDoubleParameter>(Data, "XScaleRef_Phase Error");
                sweepXRef.Units = UnitTerminations.BitsUnits;
                sweepXRef.Converter = converter;
                sweepXScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDiv_Phase Error");
                sweepXScalePerDiv.Units = UnitTerminations.BitsUnits;
                sweepXScalePerDiv.Converter = converter;
                sweepXScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPos_Phase Error");
                sweepXAutoScale.SafeSwapParam<IBooleanParameter>(Data, "XScaleAuto_Phase Error");

                ampYRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRef_Phase Error");
                ampYRef.Units = _unitDegree;
                ampYRef.Converter = _degreeValueConverter;
                ampYScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDiv_Phase Error");
                ampYScalePerDiv.Units = _unitDegree;
                ampYScalePerDiv.Converter = _degreeValueConverter;
                ampYScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPos_Phase Error");
                ampYAutoScale.SafeSwapParam<IBooleanParameter>(Data, "YScaleAuto_Phase Error");
                break;
            case "PhaseVsFreq":
                // Same bindings as the PhaseError case, but using the " w/Freq" parameters.
                sweepXRef.SafeSwapParam<IDoubleParameter>(Data, "XScaleRef_Phase Error w/Freq");
                sweepXRef.Units = UnitTerminations.BitsUnits;
                sweepXRef.Converter = converter;
                sweepXScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDiv_Phase Error w/Freq");
                sweepXScalePerDiv.Units = UnitTerminations.BitsUnits;
                sweepXScalePerDiv.Converter = converter;
                sweepXScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPos_Phase Error w/Freq");
                sweepXAutoScale.SafeSwapParam<IBooleanParameter>(Data, "XScaleAuto_Phase Error w/Freq");

                ampYRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRef_Phase Error w/Freq");
                ampYRef.Units = _unitDegree;
                ampYRef.Converter = _degreeValueConverter;
                ampYScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDiv_Phase Error w/Freq");
                ampYScalePerDiv.Units = _unitDegree;
                ampYScalePerDiv.Converter = _degreeValueConverter;
                ampYScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPos_Phase Error w/Freq");
                ampYAutoScale.SafeSwapParam<IBooleanParameter>(Data, "YScaleAuto_Phase Error w/Freq");
                break;
            case "RfEnvelope":
                // The X reference is swapped as a time parameter while per-division stays a
                // double; both use time units and the 3-digit time converter.
                sweepXRef.SafeSwapParam<ITimeParameter>(Data, "XScaleRef_RF Envelope");
                sweepXRef.Units = UnitTerminations.TimeUnits;
                sweepXRef.Converter = _timeValueConverter;
                sweepXScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "XScaleDiv_RF Envelope");
                sweepXScalePerDiv.Units = UnitTerminations.TimeUnits;
                sweepXScalePerDiv.Converter = _timeValueConverter;
                sweepXScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "XScaleRefPos_RF Envelope");
                sweepXAutoScale.SafeSwapParam<IBooleanParameter>(Data, "XScaleAuto_RF Envelope");

                // Example: choosing the RF envelope graph shows its Y reference in dBm with two
                // decimals (for example -10.00 dBm) and per-division in dB with one decimal (for
                // example 10.0 dB).
                ampYRef.SafeSwapParam<IDoubleParameter>(Data, "YScaleRef_RF Envelope");
                ampYRef.Units = UnitTerminations.DbmOnlyUnits;
                ampYRef.Converter = _dbmValueConverter;
                ampYScalePerDiv.SafeSwapParam<IDoubleParameter>(Data, "YScaleDiv_RF Envelope");
                ampYScalePerDiv.Units = UnitTerminations.DbUnits;
                ampYScalePerDiv.Converter = _dbValueConverter;
                ampYScaleRefPos.SafeSwapParam<IEnumParameter>(Data, "YScaleRefPos_RF Envelope");
                ampYAutoScale.SafeSwapParam<IBooleanParameter>(Data, "YScaleAuto_RF Envelope");
                break;
            default:
                //hide them when in other measurements
                sweepXRef.IsVisible = false;
                sweepXScalePerDiv.IsVisible = false;
                sweepXScaleRefPos.IsVisible = false;
                sweepXAutoScale.IsVisible = false;
                ampYRef.IsVisible = false;
                ampYScalePerDiv.IsVisible = false;
                ampYScaleRefPos.IsVisible = false;
                ampYAutoScale.IsVisible = false;
                break;
            }            
        }

        /// <summary>
        /// The measurement bar uses the MeasBar locator flag rather than None.
        /// </summary>
        private void AddMeasBar()
        {
            AddChild(new GsmMeasBarViewModel(ViewData, 
                this, 
                ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.MeasBar), 
                ServiceContext), true);
        }

        private void AddBlockDiagram()
        {
            // The IQ block diagram selector is built on the whole ViewData.
            AddChild(new IQBlockDiagramSelector(ViewData,
                this,
                ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None),
                ServiceContext, true), true);
        }
        private void AddMarkerHardkeyPanel()
        {
            // Fist, update marker data
            var measurement = this.Measurement as PferMeas;
            // The immediate-action registration runs only when the measurement is a PferMeas; for
            // any other measurement type the cast gives null and the step is skipped.
            if(measurement != null)
                measurement.MarkerDataHandler.AddImmediateActionsToDictionary(Data);

            // Factories are created only after the marker data above is updated, and they all
            // register keys in the measurement's data dictionary.
            var markerSettingsFactory = CreateMarkerSettingsFactory();
            var markerPropertiesFactory = CreateMarkerPropertiesFactory();
            var markerPeakSearchFactory = CreateMarkerPeakSearchFactory(); 

            // The factories are passed in this order: settings, peak search, properties.
            var factories = new MarkerPanelFactoryBase[] { markerSettingsFactory, markerPeakSearchFactory, markerPropertiesFactory }; 

            // Twelve markers, selected through "SelectedMarker" and switched on or off through
            // "MarkerState".
            var totalMarkerNumber = 12;

            var markersHardkey = new MarkersHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Marker", LocatorTokenFlags.None),
                ServiceContext, factories, "SelectedMarker", "MarkerState", totalMarkerNumber);

            markersHardkey.SetDefaultMarkerTraceBrushFunc();

            AddChild(markersHardkey, addToDisplayTree: true);

            // The peak search panel is created by the markers panel itself, so the two share the
            // same marker state.
            AddChild(markersHardkey.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None)), true);

            //overwrite marker to set marker axis
            for (int i = 1; i <= markersHardkey.TotalMarkerNumber; i++)
            {
                // For each marker from 1 to TotalMarkerNumber, every MarkerX view value is
                // collected along with that marker's trace and mode values.
                var markXVals = markersHardkey.GetMarkerViewValuesList(i, "MarkerX");
                Keysight.XFramework.Common.IViewValue markerTrace = markersHardkey.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                Keysight.XFramework.Common.IViewValue markerMode = markersHardkey.GetMarkerViewValue(i, "MarkerModeEnum");

                // The lambda captures the mode and trace view-value objects and reads their Value
                // each time it runs, so the labels follow the current trace and mode rather than
                // their values at setup.
                var setupIndividual = new ValueModifier<ParamValue>((p) => 
                    SetupMarkerXLabelAndConverter((MarkerType)markerMode.Value, (MarkerTrace)markerTrace.Value, p), markerMode, markerTrace);

                // Every MarkerX view value of the same marker shares one modifier instance.
                foreach (var val in markXVals)
                    ((ParamValue) val).Modifier = setupIndividual;
            }
        }

        /// <summary>
        /// Sets edit state, label, converter and units for a marker X value from the marker's mode
        /// and trace.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkerType markerMode, MarkerTrace markerTrace, ParamValue p)
        {
            // A marker in Off mode keeps its X value read-only; Normal and Delta modes can edit
            // it.
            p.IsReadOnly = markerMode == MarkerType.Off;

            switch (markerTrace)
            {
            case MarkerTrace.PhaseError:
            case MarkerTrace.PhaseVsFreq:
            case MarkerTrace.Symbol:
                // Example: a Delta marker on PhaseVsFreq gets the delta-bit label, with bits shown
                // to two decimals.
                p.LabelFunc = markerMode == MarkerType.Delta ? SoftpanelResources.Methods.MarkerDeltaBit : SoftpanelResources.Methods.MarkerBit;
                p.Converter = new SingleUnitConverter(SoftpanelResources.BitsUnit, "{0:f2}");
                (p as NumericParamValue).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.BitsTerminations);
                break;
            case MarkerTrace.RfEnvelope:
                // Envelope markers read in time, using a 2-digit time converter and time
                // terminations.
                p.LabelFunc = markerMode == MarkerType.Delta ? SoftpanelResources.Methods.MarkerDeltaTime : SoftpanelResources.Methods.MarkerTime;
                p.Converter = new TimeConverter(2);
                (p as NumericParamValue).Units = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                break;
            // Any other trace value leaves the label, converter and units untouched; only the
            // read-only flag changes.
            default:
                break;
            }
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // Off is the default mode.
            var markerSettingsFactory = new MarkerSettingsPanelFactory(Measurement.DataDictionary);
            // Only Normal, Delta and Off are offered as marker modes.
            var types = new List<object>() { MarkerType.Normal, MarkerType.Delta, MarkerType.Off };
            markerSettingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", types, MarkerType.Off);
            // The X key is registered without units; the per-marker modifier sets bit or time
            // units later.
            markerSettingsFactory.RegisterMarkerXKey("MarkerXValue", null, Keysight.XFramework.Common.Units.NoUnits, null);
            // This factory also registers the all-markers-off, zero delta and marker coupling
            // keys.
            markerSettingsFactory.RegisterAllMarkerOffKey("AllOffAction");
            markerSettingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");
            return markerSettingsFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue", null, Keysight.XFramework.Common.Units.NoUnits, null);
            // Adds the reference-marker key, then the trace choices.
            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            RegisterMarkerTraceKeys(markerPropertiesFactory);
            return markerPropertiesFactory;
        }

        private void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            // These four traces are exactly the ones SetupMarkerXLabelAndConverter gives labels
            // and units to, so every selectable trace gets an X axis.
            var traces = new List<object> { MarkerTrace.Symbol, MarkerTrace.PhaseError, MarkerTrace.PhaseVsFreq, MarkerTrace.RfEnvelope };
            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", traces);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var markerPeakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            markerPeakSearchFactory.RegisterMarkerXKey("MarkerXValue", null, Keysight.XFramework.Common.Units.NoUnits, null);
            // The delta reset reuses "ZeroDeltaAction", the same key the settings factory
            // registers for zero delta.
            markerPeakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
            markerPeakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return markerPeakSearchFactory;
        }

    }
}
