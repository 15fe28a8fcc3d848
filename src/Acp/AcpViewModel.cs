/*
 * Builds the ACP measurement screen as a tree of child view models. Initialize creates the trace,
 * metrics and carrier-info results, a gate view when zero span is available, two two-pane layouts,
 * the hardkey panels, the measurement bar and the block diagram. ValuesInfo objects map view-side
 * keys to measurement data names and carry units, value modifiers, extra items and helper view
 * models that each panel reads. Initialize reads ViewData throughout, and the derived classes
 * assign ViewData before they call it. Derived classes customize the screen through virtual hooks
 * for unit terminations, carrier info, trace values info, meas setup and display key maps.
 */
namespace Xsa.Presentation.Acp
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.Acpr;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The Aclr measurement view model.
    /// </summary>
    public abstract class AcpViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Initializes a new instance of the AcpViewModel class.
        /// </summary>
        /// <param name="measurement">The acp ware measurement</param>
        /// <param name="parent">The parent of the view model</param>
        /// <param name="locator">The locator of the view model</param>
        /// <param name="serviceContext">The service context of the view model</param>
        protected AcpViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
        }

        /// <summary>
        /// Initialize the ACP View Model.
        /// </summary>
        protected void Initialize()
        {
            // Runs the base-class setup before any child view model is created or added.
            base.Initialize();

            // TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so the
            // Interval is 25 ms.
            this.Interval = new TimeSpan(0, 0, 0, 0, 25);

            // This values info is used only by the gate view. It maps the gate view's X start and
            // length to the gate view start time and sweep time. Its reference-level units come
            // from the overridable SetRefValueUnitermination hook.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("XStart", "GateViewStartTime");
            valuesInfo.KeyMap.Add("XLength", "GateViewSweepTime");
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            this.SetRefValueUnitermination(valuesInfo);

            {
                // The trace view model gets the ConfigValuesInfo key map plus the RBW/VBW
                // read-only and visibility modifiers from CreateTraceViewModel.
                var traceResultVM = this.CreateTraceViewModel("TraceResult");

                // Result numbers run from 1 to 4: trace, metrics, carrier info, then the gate view
                // when it exists.
                traceResultVM.ResultNumber = 1;
                this.AddChild(traceResultVM);

                var metricsVM = new AcpMetricsResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MetricsResult"), this.ServiceContext);
                metricsVM.ResultNumber = 2;
                this.AddChild(metricsVM);

                // AddAcpCarrierInfoView adds the child itself, so no AddChild call follows here.
                // An override must do the same or the carrier info view is never added as a child.
                var carrierInfoVM = this.AddAcpCarrierInfoView();

                carrierInfoVM.ResultNumber = 3;

                // Without zero span, result number 4 is never assigned and no "Gate" layout is
                // added.
                if (IoUtils.ZeroSpanAvailable())
                {
                    var gateVM = new AcpGateViewModel(this.ViewData, valuesInfo, this, this.ViewLocator.CreateChild("GateView"), this.ServiceContext);
                    gateVM.ResultNumber = 4;
                    this.AddChild(gateVM);

                    // Hands the gate view to AddGateView together with the trace and carrier-info
                    // view models under the name "Gate".
                    this.AddGateView(gateVM, traceResultVM, carrierInfoVM, "Gate");
                }

                // First layout: trace and metrics with size fractions 0.47 and 0.53, which sum to
                // 1.
                DualHorizontalResultViewModel normalVM = new DualHorizontalResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Normal"), this.ServiceContext);
                normalVM.SetSize(0.47, 0.53);
                normalVM.SetName("Normal");
                normalVM.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { traceResultVM, metricsVM });
                this.AddResultView(normalVM);

                // Second layout: the same trace view model instance is shared with this layout and
                // paired with carrier info at an even 0.5/0.5 split.
                DualHorizontalResultViewModel carrierInfoMainVM = new DualHorizontalResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Carrier Info"), this.ServiceContext);
                carrierInfoMainVM.SetSize(0.5, 0.5);
                carrierInfoMainVM.SetName("Carrier Info");
                carrierInfoMainVM.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { traceResultVM, carrierInfoVM });
                this.AddResultView(carrierInfoMainVM);

                // Among other panels, this step assigns ViewData.MeasSetup through the virtual
                // AddMeasSetupHardkeyPanel.
                this.AddHardkeyPanels();

                // Annunciator/MeasBar at the bottom of the screen
                this.AddAnnotationPanel(this.Measurement, this.ServiceContext);
            }

            // The block diagram is added after every result view and panel.
            this.AddBlockDiagram();
        }

        /// <summary>
        /// Set reference level unitermination based on measurement method
        /// </summary>
        /// <param name="info">value info</param>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            // Limits the reference level to dBm-only units. Initialize calls this for the gate
            // values info, and ConfigValuesInfo calls it for the trace. The CALDEMEX override
            // leaves both without a unit entry.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        /// <summary>
        /// Create AcpCarrierInfoView.
        /// </summary>
        /// <returns>view model</returns>
        protected virtual ResultViewModelEx AddAcpCarrierInfoView()
        {
            // The locator child is named "CarrierInfo", which is distinct from the "Carrier Info"
            // layout name used in Initialize.
            AcpCarrierInfoViewModel carrierInfoVM = new AcpCarrierInfoViewModel(this.ViewData, this, this.ViewLocator.CreateChild("CarrierInfo"), this.ServiceContext);
            this.AddChild(carrierInfoVM);
            return carrierInfoVM;
        }

        /// <summary>
        /// Create the trace result view model
        /// </summary>
        /// <param name="locator">Locator</param>
        /// <returns>Result view model</returns>
        protected ResultViewModelEx CreateTraceViewModel(string locator)
        {
            // Starts from the overridable key map. The "Rbw", "RbwMode", "Vbw" and "VbwMode" keys
            // that the modifiers below target are mapped there.
            var valuesInfo = this.ConfigValuesInfo();

            // These two parameters are captured by the lambdas below and are also passed after
            // each lambda to its ValueModifier.
            IEnumParameter measMethod = this.Data.SafeGet<IEnumParameter>("AcpMeasurementMethod");
            IEnumParameter fpowRbwMode = this.Data.SafeGet<IEnumParameter>("FpowRbwMode");
            valuesInfo.MiscItems.Add(
                "Rbw",
                new ValueModifier<ParamValue>(
                    paramValue =>
                    {
                        // RBW becomes read-only whenever AcpResultUtils reports this for the
                        // current measurement method and FPOW RBW mode.
                        paramValue.IsReadOnly = AcpResultUtils.IsRbwReadOnly(measMethod, fpowRbwMode);
                    },
                    measMethod, fpowRbwMode));

            BooleanParameter rbwAuto = this.Data.SafeGet<BooleanParameter>("Resolution Bandwidth Auto");
            // The RBW auto control is visible exactly when RBW itself is editable, the inverse of
            // the rule above. When RBW is read-only, its auto toggle is therefore hidden. rbwAuto
            // is passed to the modifier as well, though the lambda does not read it.
            valuesInfo.MiscItems.Add("RbwMode", new ValueModifier<ComputedValue<string>>((value) =>
            {
                value.IsVisible = !AcpResultUtils.IsRbwReadOnly(measMethod, fpowRbwMode);
                // Visibility changed on the value, so its metadata is refreshed right after.
                value.RefreshMetadata();
            }, measMethod, fpowRbwMode, rbwAuto));

            valuesInfo.MiscItems.Add(
                "Vbw",
                new ValueModifier<ParamValue>(
                    paramValue =>
                    {
                        // Unlike RBW, VBW read-only state depends only on the measurement method.
                        paramValue.IsReadOnly = AcpResultUtils.IsVbwReadOnly(measMethod);
                    },
                    measMethod));

            BooleanParameter fpowVbwAutoParam = this.Data.SafeGet<BooleanParameter>("Video Bandwidth Auto");
            // Mirrors the RBW auto rule: the VBW auto control is visible only while VBW is
            // editable.
            valuesInfo.MiscItems.Add("VbwMode", new ValueModifier<ComputedValue<string>>((value) =>
            {
                value.IsVisible = !AcpResultUtils.IsVbwReadOnly(measMethod);
                value.RefreshMetadata();
            }, measMethod, fpowVbwAutoParam));

            // The data dictionary and this values info go to SaUtils.SetSweepTimePorperty after
            // the key map and modifiers are filled in.
            SaUtils.SetSweepTimePorperty(this.Data, valuesInfo);

            // The returned view model is not added as a child here. Initialize numbers it and adds
            // it itself.
            return new AcpTraceViewModel(this.ViewData, valuesInfo, this, this.ViewLocator.CreateChild(locator), this.ServiceContext);
        }

        /// <summary>
        /// Configure valueInfo
        /// </summary>
        /// <returns>Config values info</returns>
        protected virtual ValuesInfo ConfigValuesInfo()
        {
            // Each entry maps a view-side key to a measurement data name. For example, "Rbw" reads
            // "Resolution Band Width" and "ViewCenterFreq" reads "Center Frequency UI".
            var valuesInfo = new ValuesInfo();

            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            valuesInfo.KeyMap.Add("ViewSpan", "Span");
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valuesInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            valuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            valuesInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            valuesInfo.KeyMap.Add("SweepTime", "Sweep Time");
            valuesInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            valuesInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            valuesInfo.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
            valuesInfo.KeyMap.Add("Detector", "Detector");
            valuesInfo.KeyMap.Add("TraceUpdateArray", AcprNameStrings.TraceUpdateArray);
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");
            // Adds the reference-level unit restriction last, so overrides of the hook decide
            // whether this values info carries one.
            this.SetRefValueUnitermination(valuesInfo);

            return valuesInfo;
        }

        /// <summary>
        /// EConfig meas setup common values info
        /// </summary>
        /// <returns>value info</returns>        
        protected virtual ValuesInfo ConfigMeasSetupCommonValuesInfo()
        {
            // Both power entries are limited to dBm-only units. The CALDEMEX override removes both
            // again after calling this method.
            var info = new ValuesInfo();
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);

            info.KeyMap.Add("AcpMeasurementMethod", "AcpMeasurementMethod");
            info.KeyMap.Add("AcpLimitTest", "AcpLimitTest");
            info.KeyMap.Add("AcpNumberOfCarriers", "AcpNumberOfCarriers");
            // The reference carrier, power and PSD reference entries map to array-named data, e.g.
            // "AcpReferenceCarrier" reads "AcpReferenceCarrierArray".
            info.KeyMap.Add("AcpReferenceCarrier", "AcpReferenceCarrierArray");
            info.KeyMap.Add("AcpReferenceCarrierMode", "AcpReferenceCarrierModeArray");
            // The base AddMeasSetupHardkeyPanel replaces this mapping with the "...UiArray" name.
            // The WCDMA override keeps this one.
            info.KeyMap.Add("AcpReferenceCarrierFrequency", "AcpReferenceCarrierFrequencyArray");
            info.KeyMap.Add("AcpReferenceCarrierFrequencyMode", "AcpReferenceCarrierFrequencyStateArray");
            info.KeyMap.Add("AcpMeasurementType", "AcpMeasurementType");
            info.KeyMap.Add("AcpTotalPowerReference", "AcpPowerReferenceArray");
            info.KeyMap.Add("AcpPsdReference", "AcpPsdReferenceArray");
            info.KeyMap.Add("PSD Unit", "PSD Unit");
            info.KeyMap.Add("Phase Noise Opt", "Phase Noise Opt");
            info.KeyMap.Add("Phase Noise Opt Auto", "Phase Noise Opt Auto");
            info.KeyMap.Add("AcpNoiseCorrection", "AcpNoiseCorrection");
            info.KeyMap.Add("OffsetFrequencyDefine", "AcpOffsetFreqDefineArray");
            return info;
        }

        /// <summary>
        /// Add the annotation state data to the view model.
        /// </summary>
        /// <param name="measurement">The acp measurement to use when creating the view data</param>
        /// <param name="serviceContext">The service context</param>
        protected void AddAnnotationPanel(IMeasurementEx measurement, ServiceContext serviceContext)
        {
            // The meas bar gets its own child locator created with the ShowSettingsOnly flag.
            var annotationPanel = new AcpMeasBarViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.ShowSettingsOnly), serviceContext);
            this.AddChild(annotationPanel);
        }

        /// <summary>
        /// Add block diagram
        /// </summary>
        protected void AddBlockDiagram()
        {
            // The block diagram selector shares this view model's ViewData.
            var blockDiag = new SweptBlockDiagramSelector(this.ViewData, this, this.ViewLocator.CreateChild("BlockDiagram"), this.ServiceContext);
            this.AddChild(blockDiag);
        }

        /// <summary>
        /// Create an input/output hardkey panel.  This is put in ACP and not in SA because SA measures input and output, and 
        /// sometimes the measurement can calibrated away the effects of conditioning.  We don't calibrate out the input/output
        /// devices so it doesn't apply to ACPR.
        /// </summary>
        protected void AddInputOutputHardkeyPanel()
        {
            this.AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("InputOutput"), this.ServiceContext));
        }

        /// <summary>
        /// Add the hardkey panels to the view
        /// </summary>
        protected void AddHardkeyPanels()
        {
            // Panels are added in this order. Meas setup is the only virtual step here, so derived
            // classes can substitute their own meas setup panel.
            this.AddFrequencyHardkeyPanel();
            this.AddAmplitudeHardkeyPanel();
            this.AddSweepHardkeyPanel();
            this.AddBwHardkeyPanel();
            this.AddMeasSetupHardkeyPanel();
            this.AddTriggerHardkeyPanel();
            this.AddDisplayHardkeyPanel();
            this.AddMarkerHardkeyPanel();
            this.AddTraceDetectorHardkeyPanel();
            this.AddInputOutputHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            // Each fixed panel is built from its own slice of ViewData, here ViewData.Frequency.
            var frequencyHardkeyPanel = new FrequencyHardkeyPanelViewModel(this.ViewData.Frequency, this, this.ViewLocator.CreateChild("Frequency"), this.ServiceContext);

            this.AddChild(frequencyHardkeyPanel);
        }

        private void AddAmplitudeHardkeyPanel()
        {
            this.AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext));
        }

        private void AddSweepHardkeyPanel()
        {
            // The sweep config and X-scale view models are not added as children. They are stored
            // in ViewData.Sweep.ValuesInfo.ViewModels under fixed keys before the sweep panel is
            // built from the same ViewData.Sweep.
            SweepConfigPanelViewModel sweepConfigVM = new SweepConfigPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("SweepConfig"), this.ServiceContext);
            this.ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigVM);

            SweepXScalePanelViewModel sweepXScaleVM = new SweepXScalePanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("XScale"), this.ServiceContext);
            this.ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScaleVM);

            this.AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep, this, this.ViewLocator.CreateChild("Sweep"), this.ServiceContext));
        }

        private void AddBwHardkeyPanel()
        {
            this.AddChild(new BwHardkeyPanelViewModel(this.ViewData.BandWidth, this, this.ViewLocator.CreateChild("Bandwidth"), this.ServiceContext));
        }

        /// <summary>
        /// Add meas setup hardkey panel
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {
            // Starts from the common meas setup info, so derived overrides of
            // ConfigMeasSetupCommonValuesInfo (such as CALDEMEX removing units) also apply here.
            var info = this.ConfigMeasSetupCommonValuesInfo();

            // The existing entry is removed first so the key stays unique when it is mapped again
            // to the UI array name.
            info.KeyMap.Remove("AcpReferenceCarrierFrequency");
            info.KeyMap.Add("AcpReferenceCarrierFrequency", "AcpReferenceCarrierFrequencyUiArray");
            // Replaces ViewData.MeasSetup with new meas setup data built from the adjusted info.
            // The panel below reads that data.
            this.ViewData.MeasSetup = new AcpMeasSetupViewData(this.Measurement, info, this.ServiceContext);

            // These radio standards are passed to the meas setup data under the
            // "UnsupportedStandards" key.
            var unsupportedStandards = new RadioStandard[]
            {
                RadioStandard.GSM,
                RadioStandard.W_CDMA,
                RadioStandard.iDEN,
                RadioStandard.NADC,
                RadioStandard.JDC,
                RadioStandard.PDC,
                RadioStandard.PDCH,
                RadioStandard.WiBro,
                RadioStandard.PHS,
                RadioStandard.PACS,
                RadioStandard.TETRA,
                RadioStandard.DECT,
                RadioStandard.RStd5000,
                RadioStandard.RStd5002,
                RadioStandard.RStd5004,
                RadioStandard.RStd5008,
                RadioStandard.RStd5009,
                RadioStandard.RStd5010
            };
            this.ViewData.MeasSetup.ValuesInfo.MiscItems.Add(
                "UnsupportedStandards", unsupportedStandards);

            // The panel is built from the MeasSetup data created above, so that data has to be
            // assigned first.
            this.AddChild(new AcpMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext));
        }

        private void AddDisplayHardkeyPanel()
        {
            var info = new ValuesInfo();
            // Default display keys come first. The ACP bar graph and measurement method keys
            // follow, and then the derived-class hook, which is empty by default.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, false);
            info.KeyMap.Add("AcpBarGraph", "AcpBarGraph");
            info.KeyMap.Add("AcpMeasurementMethod", "AcpMeasurementMethod");
            this.AddDisplayExtraKeyMaps(info);

            // The meas display view model is not a child. It travels inside info.ViewModels to the
            // display panel, which receives the same info.
            var measDisplayVM = new AcpMeasDisplayViewModel(this.Measurement, info, this, this.ViewLocator.CreateChild("MeasDisplay"), this.ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplayVM);

            this.AddChild(new DisplayHardkeyPanelViewModel(this.ViewData.Display, info, this, this.ViewLocator.CreateChild("Display"), this.ServiceContext));
        }

        /// <summary>
        /// Add extra key map to display hardkey panel valueinfo
        /// </summary>
        /// <param name="info">Display hardkey panel value info</param>
        protected virtual void AddDisplayExtraKeyMaps(ValuesInfo info)
        {
        }

        private void AddMarkerHardkeyPanel()
        {
            // The three factories are passed as one array in settings, peak search, properties
            // order.
            MarkerSettingsPanelFactory markerSettingsFactory = this.CreateMarkerSettingsFactory();
            MarkerPeakSearchPanelFactory peakSearchPanelFactory = this.CreateMarkerPeakSearchFactory();
            MarkerPropertiesPanelFactory markerPropertiesFactory = this.CreateMarkerPropertiesFactory();

            var panelFactories = new MarkerPanelFactoryBase[] { markerSettingsFactory, peakSearchPanelFactory, markerPropertiesFactory };

            // The panel covers 12 markers and reads the selected marker and per-marker state from
            // the "SelectedMarker" and "MarkerState" keys.
            var markerHardkeyPanel = new MarkersHardkeyPanelViewModel(
                meas: this.Measurement,
                parent: this,
                viewLocator: this.ViewLocator.CreateChild("Marker"),
                serviceContext: this.ServiceContext,
                factories: panelFactories,
                selectedMarkerKey: "SelectedMarker",
                markerStateKey: "MarkerState",
                totalMarkerNumber: 12);

            markerHardkeyPanel.SetDefaultMarkerTraceBrushFunc();

            // The marker panel is added before the peak search panel that is derived from it.
            this.AddChild(markerHardkeyPanel);

            // Adding new categories to UDP's depending on measurement version means that the children are no longer known at "construction" time, so
            // the peak search panel view model needs to be dynamically constructed after we have added categories.
            this.AddChild(markerHardkeyPanel.CreatePeakSearchHardkeyPanelViewModel(this.ViewLocator.CreateChild("PeakSearch")));

            // Sets up the common marker X label using the Noise and Delta marker types.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerDepInfos.MarkerType.Noise, MarkerDepInfos.MarkerType.Delta, markerHardkeyPanel);
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The marker mode choices are On, Noise and Delta. Delta is also passed separately to
            // RegisterMarkerModeKey.
            var factory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);

            var additionalNormalTypes = new List<object>();
            additionalNormalTypes.Add(MarkerDepInfos.MarkerType.On);
            additionalNormalTypes.Add(MarkerDepInfos.MarkerType.Noise);
            additionalNormalTypes.Add(MarkerDepInfos.MarkerType.Delta);

            // The four Register calls below wire the marker X value, all-off, zero-delta and
            // coupling controls to the data keys named in them.
            factory.RegisterMarkerModeKey("MarkerTypeEnum", additionalNormalTypes, MarkerDepInfos.MarkerType.Delta, null);
            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterMarkerCouplingKey("CoupleMarkers");
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var factory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);

            // Each marker can be placed on the Total, Lower or Upper ACP trace through the
            // "MarkerTraceEnum" key.
            factory.RegisterReferenceMarkerKey("ReferenceTo");
            var traceChoices = new List<object>();
            traceChoices.Add(AcprMarkerParamStateFactory.MarkerTraceEnum.Total);
            traceChoices.Add(AcprMarkerParamStateFactory.MarkerTraceEnum.Lower);
            traceChoices.Add(AcprMarkerParamStateFactory.MarkerTraceEnum.Upper);
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", traceChoices, false, false);
            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);
            return factory;
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // The peak search factory reuses the "MarkerXValue" and "ZeroDeltaAction" keys also
            // registered by the other marker factories.
            var factory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);

            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);
            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterNextPeakKey("NextPeakAction");
            factory.RegisterNextPeakRightKey("NextPeakRightAction");
            factory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            factory.RegisterMinimumPeakKey("MinSearchAction");
            factory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return factory;
        }

        /// <summary>
        /// Add trigger hard key panel view model.
        /// </summary>
        protected void AddTriggerHardkeyPanel()
        {
            this.AddChild(new TriggerHardkeyPanelViewModel(this.ViewData.Trigger, this, this.ViewLocator.CreateChild("Trigger"), this.ServiceContext));
        }

        private void AddTraceDetectorHardkeyPanel()
        {
            var info = new ValuesInfo();
            // Trace keys use the ACPR name constants where they exist. "AcpTraceTypeArray" holds
            // the per-trace type.
            info.KeyMap.Add("SelectedTrace", AcprNameStrings.SelectedTrace);
            info.KeyMap.Add("TraceTypeArray", "AcpTraceTypeArray");
            info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
            info.KeyMap.Add("TraceUpdateArray", AcprNameStrings.TraceUpdateArray);
            info.KeyMap.Add("TraceVisibleArray", AcprNameStrings.TraceVisibleArray);
            info.KeyMap.Add("AcpMeasurementMethod", "AcpMeasurementMethod");
            {
                // Display labels for the four trace types. The dictionary built below maps the
                // same four types to their action labels, e.g. Average to restart averaging.
                var traceTypeLabels = new Dictionary<object, LabelProvider>()
                {
                    { TraceType.ClearAndWrite, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite } },
                    { TraceType.Average, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage } },
                    { TraceType.MaxHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold } },
                    { TraceType.MinHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold } },
                };
                // The labels are stored in EnumTypeDictionary under the "TraceTypeLabels" key.
                info.EnumTypeDictionary.Add("TraceTypeLabels", traceTypeLabels);
            }

            info.KeyMap.Add("Detector", "Detector");
            info.KeyMap.Add("Detector Auto", "Detector Auto");

            // The data manager reads this info, so every key and label is added before it is
            // constructed.
            var traceDetDataManager = new AcpTraceHardkeyViewDataManager(this.Measurement, info, this.ServiceContext);
            var labelProvide = new Dictionary<object, Func<string>>()
                {
                    { TraceType.ClearAndWrite, SoftpanelResources.Methods.ClearAndWrite },
                    { TraceType.Average, SoftpanelResources.Methods.RestartAveraging },
                    { TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold },
                    { TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold },
                };
            // Builds trace controls for AcprMeasurement.TRACE_NUM traces using the action labels,
            // plus detector data for one detector.
            traceDetDataManager.CreateTraceControlViewData(AcprMeasurement.TRACE_NUM, labelProvide);
            traceDetDataManager.CreateDetectorViewData(1);

            // The trace/detector panel is built from the data manager prepared above.
            var traceDetPanelVM = new TraceDetHardkeyPanelViewModel(traceDetDataManager, this, this.ViewLocator.CreateChild("Trace"), this.ServiceContext);
            this.AddChild(traceDetPanelVM);
        }

        /// <summary>
        /// Creates the Save View Model
        /// </summary>
        /// <param name="childName">The name of the child used for the view.</param>
        /// <returns>The save view model</returns>
        protected override SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            // Save and recall view models both pass false, true as their last two arguments.
            return new SaveRecall.SaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }

        /// <summary>
        /// Creates the Recall View Model
        /// </summary>
        /// <param name="childName">The name of the child used for the view.</param>
        /// <returns>The recall view model</returns>
        protected override SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new SaveRecall.RecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }
    }
}
