/*
 * Builds the view model for the complex spectrum measurement. The constructor runs Initialize,
 * which creates the shared view data and the marker-function helper, then adds the result views,
 * hardkey panels, measurement bar and block diagram, and finally recalls the saved user view
 * state. The amplitude and sweep panels register callbacks that fire when the selected result
 * changes. They re-point the Y-scale values between IQ and spectrum parameters and show or hide
 * the X-scale values. Marker panels are assembled from factories keyed to data dictionary names,
 * and per-marker display parameters are subscribed so that edits pass through MarkerFunctionUtils
 * into the measurement data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ComplexSpectrum;
using Keysight.SA.Data;
using Xsa.Presentation.Common.Spec;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.LtePvT;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    /// <summary>
    ///     Describes the complex spectrum measurement view model.
    /// </summary>
    public class ComplexSpectrumViewModel : MeasurementViewModelBaseEx
    {
        // utility for marker functions
        private  MarkerFunctionUtils _markerFuncUtils;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ComplexSpectrumViewModel"/> class.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The view model locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public ComplexSpectrumViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check means that when a subclass is constructed, Initialize is not
            // run here, so the subclass must call it itself; running it twice would add every
            // child panel and callback a second time.
            if (GetType() == typeof(ComplexSpectrumViewModel))
                Initialize();
        }

        /// <summary>
        ///     Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Require the base class to initialize.
            base.Initialize();

            // Setup default intervals.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // SPEC view data initialize
            ViewData = new ComplexSpectrumViewData(Measurement, null, ServiceContext).GetInitialized();

            // The helper must exist before AddResultSets, which hands it to the spectrum result
            // view, and before AddHardkeyPanels, whose marker value-changed handlers call into it;
            // moving this line later would pass null to both.
            _markerFuncUtils = new MarkerFunctionUtils();

            // Add result sets.
            AddResultSets(ViewData);

            // Add hard key panels.
            AddHardkeyPanels();

            // Add meas bar 
            AddMeasBar(Measurement, ServiceContext);

            // Add Block Diagram View
            AddBlockDiagram();

            // Recall the user view state.
            RecallUserViewState();
        }

        /// <summary>
        /// Both result views are built over the same view data, so settings changed through either
        /// one act on the same measurement state; they are then grouped into one dual spectrum/IQ
        /// result set.
        /// </summary>
        private void AddResultSets(IViewDataEx viewData)
        {
            // Add the result views.
            var specView = new SpectrumResultViewModel(viewData, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext, _markerFuncUtils);
            // Each result view is added as a child of this view model as well as being listed in
            // the result set below.
            AddChild(specView);

            // The IQ view is the type the Y- and X-scale callbacks test for to decide which
            // parameters apply.
            var iqView = new IQTraceResultViewModel(viewData, this, ViewLocator.CreateChild("IQResult"), ServiceContext);
            AddChild(iqView);
            
            // Add Spectrum result set.
            var specIqResultSetVm = new SpecIqDualResultSetViewModel(viewData, this, ViewLocator.CreateChild("Spectrum"), ServiceContext);
            // The result set is named "Normal" and holds the spectrum view first and the IQ view
            // second.
            specIqResultSetVm.SetName("Normal");
            // Add results.
            specIqResultSetVm.SetResults(new List<ResultViewModelEx> { specView, iqView });

            // This dual set is the only result view registered by this class.
            AddResultView(specIqResultSetVm);
        }

        /// <summary>
        /// Panels are added in a fixed order, frequency through trigger, and the input/output panel
        /// is built inline using the three-argument AddChild overload, like the measurement bar and
        /// block diagram.
        /// </summary>
        private void AddHardkeyPanels()
        {
            // frequency hardkey panel
            AddFrequencyHardkeyPanel();

            // amplitude hardkey panel
            AddAmplitudeHardkeyPanel();

            // sweep hardkey panel
            AddSweepHardkeyPanel();

            // bw hardkey panel
            AddBwHardkeyPanel();

            // trace hardkey panel
            AddTraceHardkeyPanel();

            // display hardkey panel
            AddDisplayHardkeyPanel();

            // marker hardkey panel
            AddMarkerHardkeyPanel();

            // meas setup hardkey panel
            AddMeasSetupHardkeyPanel();

            // trigger hardkey panel
            AddTriggerHardkeyPanel();

            // input / output hardkey panel
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext), true, false);
        }

        private void AddMeasBar(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            // Unlike the other children, this locator child is created with the
            // InstantiateCatalogData flag.
            var measBarVm = new ComplexSpectrumMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("ComplexSpectrum MeasBar", LocatorTokenFlags.InstantiateCatalogData), serviceContext);
            AddChild(measBarVm, true, false);
        }

        protected void AddBlockDiagram()
        {
            // The block diagram selector gets the same view data as every panel, plus an extra
            // true flag on construction.
            var blockViewer = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(blockViewer, true, false);
        }

        private void AddFrequencyHardkeyPanel()
        {
            // The frequency panel is bound only to the frequency section of the view data.
            FrequencyHardkeyPanelViewModel frequencyPanel = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext);
            AddChild(frequencyPanel);
        }

        private void AddAmplitudeHardkeyPanel()
        {
            // The callback is registered on the amplitude ValuesInfo before the panel is built
            // from ViewData.Amplitude, and it receives the newly selected result view model so the
            // Y-scale values can be re-pointed.
            ValuesInfo amplitudeValues = ViewData.Amplitude.ValuesInfo;
            // Use ValuesInfo callback to handle the binding change fired from ViewDataEx
            amplitudeValues.Callbacks.Add("ResultSetOrResultChanged", (Action<IViewModel>)OnYScaleResultSetOrResultChanged);
            
            AmplitudeHardkeyPanelViewModel hardkeyPanel = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        protected void AddSweepHardkeyPanel()
        {
            ValuesInfo sweepValues = ViewData.Sweep.ValuesInfo;
            // The X-scale panel is built over the sweep values and stored in the sweep ValuesInfo
            // under "SweepXScaleVM" rather than being added as a direct child.
            SettingsPanelViewModelEx sweepXScalePanel = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(SoftpanelResources.XScale), ServiceContext);
            sweepValues.ViewModels.Add("SweepXScaleVM", sweepXScalePanel );
            // Use ValuesInfo callback to handle the binding change fired from ViewDataEx
            sweepValues.Callbacks.Add("ResultSetOrResultChanged", (Action<IViewModel>)OnXScaleResultSetOrResultChanged);

            // The sweep hardkey panel is created after the X-scale panel and callback are stored
            // on the same sweep ValuesInfo.
            SweepHardkeyPanelViewModel hardkeyPanel = new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        private void AddBwHardkeyPanel()
        {
            // The bandwidth panel binds to the BandWidth section of the view data.
            BwHardkeyPanelViewModel hardkeyPanel = new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        private void AddTraceHardkeyPanel()
        {
            // The trace panel binds to the Trace section of the view data.
            TraceHardkeyPanelViewModel hardkeyPanel = new TraceHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo graphicsSettings = new ValuesInfo();
            // The default display key map is written into a fresh ValuesInfo, and that object is
            // what the display panel receives as its graphics settings.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(graphicsSettings, false, true);
            DisplayHardkeyPanelViewModel hardkeyPanel = new DisplayHardkeyPanelViewModel(ViewData.Display, graphicsSettings, this, ViewLocator.CreateChild("Display"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            ValuesInfo graphicsSettings = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(graphicsSettings, false, true);
            MeasSetupHardkeyPanelViewModel hardkeyPanel = new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        protected void AddTriggerHardkeyPanel()
        {
            // The trigger panel binds to the Trigger section of the view data.
            TriggerHardkeyPanelViewModel hardkeyPanel = new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext);
            AddChild(hardkeyPanel);
        }

        private void AddMarkerHardkeyPanel()
        {
            //Making all the factories
            MarkerSettingsPanelFactory markerSettingsFactory = CreateMarkerSettingsFactory();
            // Each factory is bound to the measurement's data dictionary and registers the SPEC_
            // and action key names its panel edits.
            MarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory();
            MarkerBandFunctionsPanelFactory markerBandFunctionsFactory = CreateMarkerFunctionFactory();
            MarkerPeakSearchConfigPanelFactory peakSearchConfigFactory = CreatePeakSearchConfigFactory();
            MarkerPeakSearchPanelFactory peakSearchFactory = CreateMarkerPeakSearchFactory();
            MarkerToPanelFactory markerToFactory = CreateMarkerToFactory();

            //Using the factories above to make the panels
            MarkerPanelFactoryBase[] factoryList = { markerSettingsFactory, peakSearchFactory, peakSearchConfigFactory, markerPropertiesFactory, markerBandFunctionsFactory, markerToFactory };
            // The factories are passed in the array order shown above, with "SPEC_SelectedMarker"
            // choosing the active marker, "SPEC_MarkerState" as the per-marker state key, and 12
            // as the marker count.
            var markersHardkeyPanelVm = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, factoryList, "SPEC_SelectedMarker", "SPEC_MarkerState", 12);
            AddChild(markersHardkeyPanelVm);

            // The peak search hardkey panel is obtained from the marker panel view model rather
            // than built on its own.
            AddChild(markersHardkeyPanelVm.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // The same marker count of 12 is used here, so band span and left/right visibility
            // follow the noise density band function for each marker.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(eBandFunctionType.NoiseDensity, 12, markerBandFunctionsFactory);

            // The marker X label is set from the marker's trace, and IsTraceTimeUnit picks its
            // units for normal and delta modes.
            MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(eMarkerMode.Normal, eMarkerMode.Delta, Data.SafeGet<IEnumParameterArray>("SPEC_MarkerTrace"), markersHardkeyPanelVm, IsTraceTimeUnit);

            // One delegate instance per handler is created and shared by every marker, so a change
            // on any marker index runs the same handler.
            EventHandler onMarkerXDisplay_AfterValueChangedFunc = new EventHandler(OnMarkerXDisplay_AfterValueChanged);
            EventHandler onBandSpan_AfterValueChangedFunc = new EventHandler(OnBandSpan_AfterValueChanged);
            EventHandler onBandLeftDisplay_AfterValueChangedFunc = new EventHandler(OnBandLeftDisplay_AfterValueChanged);
            EventHandler onBandRightDisplay_AfterValueChangedFunc = new EventHandler(OnBandRightDisplay_AfterValueChanged);

            // The four display arrays are fetched by name from the measurement data and walked in
            // step in the loop below.
            var markerPosDisplay = Data.SafeGet<ITimeFreqParameterArray>("SPEC_MarkerXValueDisplay");
            var bandSpanDisplay = Data.SafeGet<ITimeFreqParameterArray>("SPEC_MarkerFunctionBandWidthDisplay");
            var bandLeftDisplay = Data.SafeGet<ITimeFreqParameterArray>("SPEC_MarkerFunctionBandLeftDisplay");
            var bandRightDisplay = Data.SafeGet<ITimeFreqParameterArray>("SPEC_MarkerFunctionBandRightDisplay");
            // The loop is bounded by the marker X display array, and the other three arrays are
            // indexed with the same i, so they must hold at least as many elements.
            for (int i = 0; i < markerPosDisplay.Size; i++)
            {
                markerPosDisplay[i].AfterValueChanged += onMarkerXDisplay_AfterValueChangedFunc;
                bandSpanDisplay[i].AfterValueChanged += onBandSpan_AfterValueChangedFunc;
                bandLeftDisplay[i].AfterValueChanged += onBandLeftDisplay_AfterValueChangedFunc;
                bandRightDisplay[i].AfterValueChanged += onBandRightDisplay_AfterValueChangedFunc;
            }
        }



        /// <summary>
        /// Despite the name, this returns frequency units when the trace is a spectrum or averaged
        /// spectrum trace, and time units for every other trace.
        /// </summary>
        private static Units IsTraceTimeUnit(int traceNumber)
        {
            return MarkerCommon.IsTraceSpecOrSpecAvg(traceNumber) ? UnitTerminations.FrequencyUnits : UnitTerminations.TimeUnits;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            MarkerSettingsPanelFactory factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("SPEC_MarkerXValueDisplay");
            List<object> listPlaceholder = new List<object>() {eMarkerMode.Off,eMarkerMode.Normal,eMarkerMode.Delta};
            // The selectable modes are Off, Normal and Delta, and Delta is also passed separately
            // as a distinct mode.
            factory.RegisterMarkerModeKey("SPEC_MarkerMode", listPlaceholder, eMarkerMode.Delta);
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            // Marker coupling is bound to "SPEC_MarkerCoupleState".
            factory.RegisterMarkerCouplingKey("SPEC_MarkerCoupleState");
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            MarkerPropertiesPanelFactory factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("SPEC_MarkerXValueDisplay");
            factory.RegisterReferenceMarkerKey("SPEC_RelativeTo");
            // Markers can be placed on four trace kinds, listed in this order: spectrum,
            // spectrogram, IQ and averaged spectrum.
            List<object> traceList = new List<object> { MarkerTraceType.Spec, MarkerTraceType.Spectrogram, MarkerTraceType.Iq, MarkerTraceType.SpecAvg };
            factory.RegisterMarkerTraceKey("SPEC_MarkerTrace", traceList);
            return factory;
        }

        private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            MarkerBandFunctionsPanelFactory factory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("SPEC_MarkerXValueDisplay");
            // The band function choices are Off, span with left/right, left/right band edge, and
            // noise density; noise density is the type used for the visibility setup above.
            List<object> listPlaceholder = new List<object>() { eBandFunctionType.Off, eBandFunctionType.SpanBandLeftRight, eBandFunctionType.LeftRightBandEdge, eBandFunctionType.NoiseDensity };
            factory.RegisterBandFunctionKey("SPEC_MarkerFunctionType", listPlaceholder);
            factory.RegisterBandSpanKey("SPEC_MarkerFunctionBandWidthDisplay");
            factory.RegisterBandLeftKey("SPEC_MarkerFunctionBandLeftDisplay");
            factory.RegisterBandRightKey("SPEC_MarkerFunctionBandRightDisplay");
            return factory;
        }

        private MarkerPeakSearchConfigPanelFactory CreatePeakSearchConfigFactory()
        {
            MarkerPeakSearchConfigPanelFactory factory = new MarkerPeakSearchConfigPanelFactory(Measurement.DataDictionary);
            // Each peak criterion pairs a value key with an on/off key.
            factory.RegisterPeakExcursionKey("PeakExcursion", "PeakExcursionOn");
            factory.RegisterPeakThresholdKey("PeakThreshold", "PeakThresholdOn");
            factory.RegisterPeakThresholdLineKey("PeakThreshLineState");
            List<object> listPlaceholder = new List<object>() { PeakCriteriaType.Absolute, PeakCriteriaType.Relative };
            // The enum type is passed along with the two criteria so the mode key maps to
            // PeakCriteriaType values.
            factory.RegisterPeakSearchModeKey("PeakSearchCriteria", listPlaceholder, typeof(PeakCriteriaType));
            return factory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            MarkerPeakSearchPanelFactory factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("SPEC_MarkerXValueDisplay");
            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterNextPeakKey("NextPeakAction");
            factory.RegisterNextPeakRightKey("NextPeakRightAction");
            factory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            factory.RegisterMinimumPeakKey("MinSearchAction");
            factory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            // The delta-reset key is the same "ZeroDeltaAction" used by the marker settings
            // factory, so both panels trigger one action.
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            factory.RegisterMarkerToCfKey("MarkerToCFAction");
            factory.RegisterMarkerToRefLevelKey("MarkerToRefLevelAction");
            factory.RegisterContiunuousPeakSearchKey("ContinuousPeak", "MarkerMode");
            return factory;
        }

        private MarkerToPanelFactory CreateMarkerToFactory()
        {
            // The marker-to factory registers the same CF and reference-level action keys as the
            // peak search factory, so both panels invoke the same actions.
            MarkerToPanelFactory factory = new MarkerToPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("SPEC_MarkerXValueDisplay");
            factory.RegisterMarkerToCfKey("MarkerToCFAction");
            factory.RegisterMarkerToRefLevelKey("MarkerToRefLevelAction");
            return factory;
        }


        /// <summary>
        /// The sender is ignored; the helper recomputes from the whole measurement data whenever
        /// any marker's X display value changes.
        /// </summary>
        private void OnMarkerXDisplay_AfterValueChanged(object sender, EventArgs e)
        {
            _markerFuncUtils.UpdateMarkerXOnMarkerXDisplayValueChanged(Data);
        }

        /// <summary>
        /// Any marker's band span display change triggers the helper's update over all the data.
        /// </summary>
        private void OnBandSpan_AfterValueChanged(object sender, EventArgs e)
        {
            _markerFuncUtils.UpdateBandSpanOnBandSpanDisplayValueChanged(Data);
        }

        /// <summary>
        /// Any marker's band-left display change triggers the helper's update over all the data.
        /// </summary>
        private void OnBandLeftDisplay_AfterValueChanged(object sender, EventArgs e)
        {
            _markerFuncUtils.UpdateBandLeftOnBandLeftDisplayValueChanged(Data);
        }

        /// <summary>
        /// Any marker's band-right display change triggers the helper's update over all the data.
        /// </summary>
        private void OnBandRightDisplay_AfterValueChanged(object sender, EventArgs e)
        {
            _markerFuncUtils.UpdateBandRightOnBandRightDisplayValueChanged(Data);
        }

        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            // The four amplitude panel values are fetched once and then re-pointed to different
            // data parameters depending on which result was selected.
            NumericParamValue refLevel = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            NumericParamValue scalePerDiv = ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");
            var refPosition = ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            var autoScale = ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");
            // Set YAxis main-param according to the type of Vertical Axis Selected on the Waveform Result
            var iqResultVm = viewModel as IQTraceResultViewModel;
            // If the IQ trace result is selected, the reference level and scale per division edit
            // SPEC_YRefLevelIQ and SPEC_YScalePerDivIQ in volts; any other result falls back to
            // the spectrum parameters.
            if (iqResultVm != null)
            {
                refLevel.SafeSwapParam<IQuantityParameter>(Data, "SPEC_YRefLevelIQ");
                refLevel.Units = UnitTerminations.VoltUnits;
                scalePerDiv.SafeSwapParam<IQuantityParameter>(Data, "SPEC_YScalePerDivIQ");
                scalePerDiv.Units = UnitTerminations.VoltUnits;
                refPosition.SafeSwapParam<IEnumParameter>(Data, "SPEC_YRefPositionIQ");
                autoScale.SafeSwapParam<IBooleanParameter>(Data, "SPEC_YAutoScaleIQ");
            }
            else
            {
                // In the spectrum branch, the reference level binds to "YRefValue" as a double
                // parameter with amplitude units, and scale per division binds to "YScalePerDiv"
                // with dB units.
                refLevel.SafeSwapParam<IDoubleParameter>(Data, "YRefValue");
                refLevel.Units = UnitTerminations.AmplitudeUnits;
                scalePerDiv.SafeSwapParam<IQuantityParameter>(Data, "YScalePerDiv");
                scalePerDiv.Units = UnitTerminations.DbUnits;
                refPosition.SafeSwapParam<IEnumParameter>(Data, "YRefPosition");
                autoScale.SafeSwapParam<IBooleanParameter>(Data, "SPEC_YAutoScale");
            }
        }

        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            // The X scale reference, scale per division, reference position and auto scale are only shown for the IQ trace result
            var iqResultVm = viewModel as IQTraceResultViewModel;
            // All four X-scale values come from the sweep section and share one visibility flag.
            var refValue = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRef");
            var scalePerDiv = ViewData.Sweep.SafeGetValue<ParamValue>("XScalePerDiv");
            var refPosition = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleRefPos");
            var autoXScale = ViewData.Sweep.SafeGetValue<ParamValue>("XScaleAuto");

            // For example, selecting the spectrum result leaves the flag false and hides all four
            // values, while selecting the IQ trace result sets it to true and shows them.
            bool isVisible = false;
            if (iqResultVm != null) // if resultViewModel is a wave view
            {
                isVisible = true;
            }
            refValue.IsVisible = isVisible;
            scalePerDiv.IsVisible = isVisible;
            refPosition.IsVisible = isVisible;
            autoXScale.IsVisible = isVisible;
        }

        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // The save view model is built over the same view data, with the two trailing flags
            // set to false and true.
            return new SaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // The recall view model uses the same view data and the same false/true flags as the
            // save view model.
            return new RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
}
