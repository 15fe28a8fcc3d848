using Agilent.SA.Vsa;
using Keysight.XFramework;
namespace Xsa.Presentation.SweptSA
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;
    using Agilent.SA.Dsp;
    using Agilent.SA.GPSA;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Agilent.SA.Application.ResourceCatalog;
    using Xsa.Presentation.Utils;

    /// <summary>
    /// ViewData for SwptSA datamodel.
    /// </summary>
    internal class SweptSaViewData : SweptSharedViewData
    {
        #region Construction

        /// <summary>
        /// Creates an instance of the TopLevelViewData that corresponds to the 
        /// IMeasurementEx object passed in.
        /// </summary>
        /// <param name="meas">The data root to use for the ViewData.</param>
        /// <param name="serviceContext">Framework service context.<see cref="ServiceContext"/></param>
        public SweptSaViewData(IMeasurementEx meas, ServiceContext serviceContext) : base(meas, serviceContext)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create the child ViewData objects.
        /// </summary>
        protected override void Initialize()
        {
            // Construct child ViewData objects
            base.Initialize();
            // The panels are created in this order after the base initialization; each one builds
            // its own ValuesInfo, so no mapping carries over from one panel to the next.
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddBwViewData();
            AddInputOutputViewData();
            AddMeasSetupViewData();
            AddMeasBarViewData();
            AddTriggerViewData();
            AddSweepViewData();
            AddDisplayViewData();
            AddMiscViewData();
        }

        /// <summary>
        /// Adds the InputOutputPanel view Data and HWCheck Items needed on Panel.
        /// </summary>
        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // The I/O panel gets an empty ValuesInfo, so it relies entirely on the default
            // mappings in CreateInputOutputViewData.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo());
        }

        /// <summary>
        /// Create the Frequency panel ViewData.
        /// </summary>
        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Each key maps a panel control name to the name of its data dictionary field.
            info.KeyMap.Add("AutoTune", "m_autoTune");
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            info.KeyMap.Add("StartFrequency", "Start Frequency UI");
            info.KeyMap.Add("StopFrequency", "Stop Frequency UI");
            info.KeyMap.Add("SignalTrackState", "SignalTrackState");
            info.KeyMap.Add("FullSpan", "FullSpanAction");
            info.LabelFuncs.Add("SignalTrackState", SoftpanelResources.Methods.SignalTrack);
            info.LabelFuncs.Add("SigTrackLabelFuncNote", SoftpanelResources.Methods.SpanZoomBraced);
            var xAxisScaleList = new List<object>() { XAxisScale.Lin, XAxisScale.Log };
            // The X axis scale list restricts the choices to linear and logarithmic.
            info.EnumTypeLists.Add("X Axis Scale", xAxisScaleList);
            FrequencyViewData freqViewData = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = freqViewData;
        }

        /// <summary>
        /// Create the BW panel ViewData.
        /// </summary>
        private void AddBwViewData()
        {
            // Make a new ValuesInfo if previous one has been used
            ValuesInfo info = new ValuesInfo();

            // Add all GUI names and their associated data field names to the 
            // keymap of the info.
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("Vbw", "Video Bandwidth");
            info.KeyMap.Add("RbwMode", "RbwMode");
            info.KeyMap.Add("VbwMode", "VbwMode");
            info.KeyMap.Add("VbwRbwRatio", "Video Bandwidth Resolution Bandwidth Ratio");
            info.KeyMap.Add("VbwRbwRatioMode", "VbwRbwRatioMode");
            info.KeyMap.Add("SpanRbwRatio", "Span Rbw Ratio");
            info.KeyMap.Add("SpanRbwRatioMode", "SpanRbwRatioMode");
            info.KeyMap.Add("RbwFilterType", "Resolution Bandwidth Shape");
            info.KeyMap.Add("RbwFilterBw", "Resolution Bandwidth Filter Bandwidth");

            // The platform database is cast directly, so a missing "PlatformDatabase" entry or a
            // missing or non-boolean flag fails here with an exception rather than defaulting to
            // off.
            Hashtable platformDataBoard = (Hashtable)Data["PlatformDatabase"];
            bool wideZeroSpanAvailable = (bool)platformDataBoard["WideZerospanAvailable"];
            if (wideZeroSpanAvailable)
            {
                // The WideBandwidth control is mapped only on hardware that reports wide zero-span
                // support, so the panel shows no entry for it on other platforms.
                info.KeyMap.Add("WideBandwidth", "WideBandwidth");
            }

            Type rbwShapeType = typeof(RbwShape);
            info.EnumTypes.Add("RbwFilterType", rbwShapeType);
            Type rbwFilterBwType = typeof(RbwFilterBw);
            info.EnumTypes.Add("RbwFilterBw", rbwFilterBwType);

            List<object> rbwShapeList = new List<object> { RbwShape.Auto, RbwShape.Normal };
            info.EnumTypeLists.Add("RbwFilterType", rbwShapeList);
            // This list fixes which filter-bandwidth choices are offered and in what order; an
            // RbwFilterBw member left out of it is not selectable from the panel.
            List<object> rbwFilterBwList = new List<object> { RbwFilterBw.IsBw3dB, RbwFilterBw.Is6dBBw, RbwFilterBw.Is3dBJbw, RbwFilterBw.IsCispr6Bw };
            info.EnumTypeLists.Add("RbwFilterBw", rbwFilterBwList);

            IEnumParameter emcStandard = Data[Agilent.SA.Names.EmcStandard] as IEnumParameter;
            IBooleanParameter wideBw = Data["WideBandwidth"] as IBooleanParameter;
            IBooleanParameter zeroSpanOn = Data["ZeroSpanBoolean"] as IBooleanParameter;
            // The converter is built even when emcStandard is null, but it is only registered
            // below when the parameter exists, because ConvertToString reads its value
            // unconditionally.
            ValueConverter rbwFilterBwConverter = new SaRbwFilterBwConverter(emcStandard, wideBw);
            if (emcStandard != null)
            {
                info.MiscItems.Add("RbwFilterBw", rbwFilterBwConverter);
            }
            bool steppedBucketsAvailable = (bool)platformDataBoard["SteppedBucketsAvailable"];
            if (steppedBucketsAvailable)
            {
                // The lambda reads zeroSpanOn.Value on each evaluation, so it throws if
                // "ZeroSpanBoolean" is absent from the data dictionary; the parameter is also
                // passed as the second argument, so the visibility can be re-evaluated when zero
                // span changes. In zero span the VBW control is hidden.
                info.MiscItems.Add("Vbw", new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = !zeroSpanOn.Value, zeroSpanOn));
                info.MiscItems.Add("VbwRbwRatio", new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = !zeroSpanOn.Value, zeroSpanOn));
            }

            BandwidthViewData bwViewData = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bwViewData;
        }

        /// <summary>
        /// Create the Amplitude panel ViewData.
        /// </summary>
        private void AddAmplitudeViewData()
        {
            // Make a new ValuesInfo if previous one has been used
            ValuesInfo info = new ValuesInfo();

            // Add all GUI names and their associated data field names to the 
            // keymap of the info.
            
            bool autolevelSupported = (bool)(object)Measurement.DataDictionary["AutoLevelSupported"];
            // AutoLevel is mapped only when the measurement reports support for it; the cast from
            // object throws if the entry is missing or is not a boolean.
            if (autolevelSupported)
            {
                info.KeyMap.Add("AutoLevel", "AutoLevel");
            }
            info.KeyMap.Add("NumberOfDivisions", "NumberOfDivisions");

            // The shared GPSA amplitude mappings are added after the ones above, and the panel
            // itself is created in AddRestofAmplitudeviewData with this same info.
            AmplitudePanelUtils.AddDefaultKeyMapGpsa(info, Measurement.DataDictionary);
            AddRestofAmplitudeviewData(info);
        }

        /// <summary>
        /// Create the Measurement setup panel ViewData.
        /// </summary>
        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();

            // Add all GUI names and their associated data field names to the 
            // keymap of the info.
            info.KeyMap.Add("SimulationOnOff", "ForceSimulation");
            info.KeyMap.Add("SimulationDataType", "SimulationData");
            info.KeyMap.Add("UseGlobalEMCStd", "UseGlobalEMCStd");
            
            info.KeyMap.Add("ExtDeviceLanAddress", "SourceLanAddress");
            info.KeyMap.Add("ExtDeviceManufacturerList", "SourceListManufacturer");
            info.KeyMap.Add("ExtDeviceSerialNumberList", "SourceListSerialNumber");
            info.KeyMap.Add("ExtDeviceModelList", "SourceListModel");
            info.KeyMap.Add("ExtDeviceVisaAddressList", "SourceListAddress");
            info.KeyMap.Add("ExtDeviceCount", "SourceCount");
            info.KeyMap.Add("ExtDeviceIndex", "SourceOrder");

            // Noise Corrections
            info.VisibleState.Add("NoiseCorrectionsGui", true);

            // These advanced controls are visible only when IoUtils.IsLOCanSweep is true, and that
            // value is taken once, when the panel is built.
            info.VisibleState.Add("Adc Dither", IoUtils.IsLOCanSweep);
            info.VisibleState.Add("Swept IF Gain", IoUtils.IsLOCanSweep);
            info.VisibleState.Add("NoiseSourceType", IoUtils.IsLOCanSweep);            

            // The virtual factory lets a derived view data supply its own measurement setup panel
            // while reusing the key mappings built here.
            MeasSetup = (ViewData)CreateMeasSetupViewData(info);
        }

        /// <summary>
        /// Creates MeasurmentSetupViewData
        /// </summary>
        /// <param name="info">ValuesInfo</param>
        /// <returns>IViewDataEx</returns>
        protected virtual IViewDataEx CreateMeasSetupViewData(ValuesInfo info)
        {
            return new SweptMeasSetupViewData(Measurement, info, ServiceContext);
        }
        /// <summary>
        /// Create the Trigger panel ViewData.
        /// </summary>
        protected override void AddTriggerViewData()
        {
            // Make a new ValuesInfo if previous one has been used.
            ValuesInfo info = new ValuesInfo();

            // The trigger source list includes the TV trigger, unlike the default list.
            AddTriggerSourcesAndCheckBbiq(info, TriggerViewData.TriggerSourceListWithTv);

            // Add all GUI names and their associated data field names to the 
            // keymap of the info.
            info.MiscItems.Add("GateSource", GetValidDefaultGateSourceList());
            info.MiscItems.Add("PeriodicSyncSrc", PeriodicSyncViewData.DefaultPeriodicSyncSrcList(Data));
            info.MiscItems.Add("PeriodicRfBurstItems", new List<string>{
                "PeriodicRfBurstAbsoluteTrigLevel",
                "PeriodicRfBurstTrigDelay",
                "PeriodicRfBurstTrigSlope"});
            info.MiscItems.Add("XAxisRelativeToTriggerUi", true);

            // The following are not currently needed for GpsaTrigged.
            info.VisibleState.Add("GateFrameSyncHoldoff", false);
            info.VisibleState.Add("GateFrameSyncHoldoffState", false);
            info.VisibleState.Add("GateDelayCompensation", false);
            info.ReadOnlyState.Add("GateMethod", false);

            // The zero-span delay compensation controls are made visible for the external and RF
            // burst triggers.
            info.VisibleState.Add("External1 Trigger Zero Span Delay Comp", true);
            info.VisibleState.Add("External2 Trigger Zero Span Delay Comp", true);
            info.VisibleState.Add("RFBurst Trigger Zero Span Delay Comp", true);

            // The gate and periodic sync view data share the same info as the trigger panel, so
            // the visibility and list settings above apply to all three.
            Trigger = new TriggerViewData(Measurement, info, ServiceContext, true)
            {
                GateViewData = new GateViewData(Measurement, info, ServiceContext),
                PeriodicSyncViewData = new PeriodicSyncViewData(Measurement, info, ServiceContext)
            };
        }

        /// <summary>
        /// Create the Sweep panel ViewData.
        /// </summary>
        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();

            Hashtable platformDataBoard = (Hashtable)Data["PlatformDatabase"];
            bool steppedBucketsAvailable = (bool)platformDataBoard["SteppedBucketsAvailable"];

            // Add all GUI names and their associated data field names to the 
            // keymap of the info.
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepTimeDisplayed", "SweepTimeDisplayed");
            info.KeyMap.Add("SweepTimeAnnot", "SweepTimeAnnot");
            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart maps to no data field, so it acts as a command on the panel rather than as a
            // bound setting.
            info.KeyMap.Add("Restart", null);
            // On platforms with stepped buckets the sweep type and sweep-time rule controls are
            // left unmapped, so they do not appear; the FFT width and sweep point entries below
            // are mapped in both cases.
            if (!steppedBucketsAvailable)
            {
                info.KeyMap.Add("SweepType", "SweepTypeUI");
                info.KeyMap.Add("SweepTypeAuto", "SweepTypeMode");
                info.KeyMap.Add("SweepTypeRule", "SweepTypeRule");
                info.KeyMap.Add("SweepTypeRuleAuto", "SweepTypeRuleAuto");
                info.KeyMap.Add("SweepTimeRule", "Sweep Time Auto Rule");
                info.KeyMap.Add("SweepTimeRuleAuto", "SwpTimeAutoRuleAuto");
            }
            info.KeyMap.Add("FftWidth", "FftWidth");
            info.KeyMap.Add("FftWidthAuto", "FftWidthAuto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");

            // Only Analog and FFT are offered, even though SweepTypeUI may define other members.
            var sweetTypes = new List<object> { SweepTypeUI.Analog, SweepTypeUI.FFT };
            info.EnumTypes.Add("SweepType", typeof(SweepTypeUI));
            info.EnumTypeLists.Add("SweepType", sweetTypes);

            // Only the dynamic-range entry supplies a short label; the sweep-speed entry has just
            // the full label function.
            var ruleSweepDic = new Dictionary<object, LabelProvider>()
                {
                    {SwpTypeAutoRule.DynamicRange, new LabelProvider()
                    {
                        EnumToLabelFunc = EnumDisplayNames.Methods.SweepDynamicRangeUxa,
                        ShortLabelFunc = () => EnumDisplayNames.SweepDynamicRangeUxaShortLabel
                    }},
                    {SwpTypeAutoRule.SweepSpeed, new LabelProvider()
                    {
                        EnumToLabelFunc = EnumDisplayNames.Methods.SweepSpeedUxa,
                    }}
                };

            info.EnumTypes.Add("SweepTypeRule", typeof(SwpTypeAutoRule));
            info.EnumTypeDictionary.Add("SweepTypeRule", ruleSweepDic);

            Dictionary<object, LabelProvider> fftWidthEntries = SweepPanelUtils.ConstructFftWidthEntries(
                HardwareAvailabilityUtils.GetPlatformDatabase(Measurement.DataDictionary));

            // FFT width choices are keyed by double values, taken from the platform database, so
            // the offered widths depend on the installed hardware.
            info.EnumTypes.Add("FftWidth", typeof(double));
            info.EnumTypeDictionary.Add("FftWidth", fftWidthEntries);

            if (steppedBucketsAvailable)
            {
                // SafeGet is used here, but the lambda below still dereferences zeroSpanOn, so the
                // parameter must exist whenever stepped buckets are available.
                var zeroSpanOn = Data.SafeGet<IBooleanParameter>("ZeroSpanBoolean");
                info.MiscItems.Add("IF Dithering", new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = !zeroSpanOn.Value, zeroSpanOn));
                info.MiscItems.Add("Image Protection", new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = !zeroSpanOn.Value, zeroSpanOn));
            }

            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Create the Display panel ViewData.
        /// </summary>
        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();

            Display = new SweptDisplayViewData(Measurement, info, ServiceContext);
        }
        #endregion
        #region Nested Classes
        /// <summary>
        /// Converts the internal value of RbwFilterBw enum type into the string UI representation of the string.
        /// The Rbw Filter option was added by a additional conditions. The additional conditions of WBandwidth and 
        /// descriptor of Rbw Filter name changed based on the EMC measurement mode.
        /// </summary>
        internal class SaRbwFilterBwConverter : ValueConverter
        {
            #region Fields

            private IEnumParameter _emcStandard = null;
            private IBooleanParameter _zeroSpanWbw = null;
            private EnumConverter _realConverter = null;

            #endregion Fileds

            #region Constructor

            /// <summary>
            /// Constructor for the SaRbwFilterBwConverter.
            /// </summary>
            /// <param name="emcStandard"> Contains current EMC Standard </param>
            public SaRbwFilterBwConverter(IEnumParameter emcStandard, IBooleanParameter zeroSpanWbw)
            {
                _emcStandard = emcStandard;
                _zeroSpanWbw = zeroSpanWbw;
                _realConverter = EnumConverter.GetConverter(typeof(RbwFilterBw));
            }

            #endregion Constructor

            #region Methods

            /// <summary>
            /// Converts the internal value of RbwFilterBw enum type into the string UI representation of the string.
            /// </summary>
            public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
            {                
                // The CISPR standard takes precedence over the wide-bandwidth state: under CISPR
                // the label is always the 6 dB bandwidth name, whatever value is passed in.
                // _emcStandard is dereferenced without a null check, so this converter must only
                // be used when an EMC standard parameter exists, as AddBwViewData ensures before
                // registering it.
                if ((Agilent.SA.Types.EmcStandard)_emcStandard.Value == Agilent.SA.Types.EmcStandard.Cispr)
                    return EnumUtils.GetGuiName(RbwFilterBw.Is6dBBw);
                else if ((_zeroSpanWbw != null) && _zeroSpanWbw.Value)
                    return SoftpanelResources.ThreeDB;
                else
                    return EnumUtils.GetGuiName((RbwFilterBw)value);
            }

            /// <summary>
            /// Converts the string representation of RbwFilterBw into the internal value
            /// of the enum type.
            /// </summary>
            public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Current, object parameter = null)
            {
                // Parsing is passed straight to the plain enum converter, so the CISPR and
                // wide-bandwidth label substitutions in ConvertToString do not apply in this
                // direction.
                return _realConverter.ConvertFromString(value, type, culture, parameter);
            }
            #endregion Methods
        }
        #endregion
    }

    /// <summary>
    /// Swept SA Setting ViewData
    /// </summary>
    internal class SweptSettingsViewData : MeasSetupSettingsViewData
    {
        /// <summary>
        /// Construct a SweptSettingsViewData object
        /// </summary>
        /// <param name="meas">The measurement for which this ViewData object is providing data</param>
        /// <param name="info">ValueInfo stores.</param>
        /// <param name="serviceContext">Framework service context.<see cref="ServiceContext"/></param>
        public SweptSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Averaging group

            // Average Type
            AddValue(SaUtils.GetAverageTypeValue(Data, info));
            // Each setting with an auto mode is followed by its matching auto value, here the
            // average type and then its auto state.
            AddValue(ValueUtils.GetAutoValue(Data, "Average Type Auto"));
            LocalLabel measStd = new LocalLabel(Agilent.SA.Names.MeasStd)
            {
                LabelFunc = SoftpanelResources.Methods.MeasStd
            };
            AddValue(measStd);
            LocalLabel avgingTitle = new LocalLabel("Averaging")
            {
                LabelFunc = SoftpanelResources.Methods.Averaging
            };
            AddValue(avgingTitle);
            // Legacy Compatibility Group
            LocalLabel legacyxTitle = new LocalLabel("LegacyCompatibility")
            {
            LabelFunc = SoftpanelResources.Methods.LegacyCompatibility
            };
            AddValue(legacyxTitle);
            // Auxiliary Functions Group
            LocalLabel auxFuncTitle = new LocalLabel("AuxFunctions")
            {
                LabelFunc = SoftpanelResources.Methods.AuxFunctions
            };
            AddValue(auxFuncTitle);
            LocalLabel advanced = new LocalLabel("Advanced")
            {
                LabelFunc = SoftpanelResources.Methods.Advanced
            };
            AddValue(advanced);

            LocalLabel globalSettingsTitle = new LocalLabel("GlobalSettings")
            {
                LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle
            };
            AddValue(globalSettingsTitle);

            LocalStringValue touchSetting = new LocalStringValue("TouchSetting")
            {
                Value = SoftpanelResources.Methods.TouchSetting()
            };
            AddValue(touchSetting);
        }
    }

    /// <summary>
    /// Swept SA MeasSetup ViewData
    /// </summary>
    internal class SweptMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// Construct a SweptMeasSetupViewData object
        /// </summary>
        /// <param name="meas">The measurement for which this ViewData object is providing data</param>
        /// <param name="info">ValuesInfo object providing extra information to be used 
        /// in creating this ViewData object</param>
        /// <param name="serviceContext">Framework service context.<see cref="ServiceContext"/></param>
        public SweptMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // The tabs are added in this order, and the legacy and tune-and-listen tabs are keyed
            // by literal names rather than by base class constants.
            AddChild(SettingsTab, new SweptSettingsViewData(meas, info, serviceContext));

            AddChild(GlobalTab, new GlobalViewData(Measurement, info, ServiceContext));

            AddChild(MeasStandardTab, new SweptSAMeasStandardViewData(Measurement, info, ServiceContext));

            AddChild(LimitsTab, new SweptSaLimitViewData(Measurement, info, ServiceContext));

            AddChild("Legacy Compat", new LegacySetupViewData(Measurement, info, ServiceContext));
            AddChild("Tune & Listen", new TuneListenViewData(Measurement, info, ServiceContext, true));
            AddChild(AdvancedTab, new AdvancedViewData(Measurement, info, ServiceContext));
            AddChild(SourceTab, new SourceViewData(Measurement, info, ServiceContext));
        }
    }

    /// <summary>
    /// Swept SA MeasStandard ViewData    
    /// </summary>
    internal class SweptSAMeasStandardViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of the ViewData class with measurement data.
        /// </summary>
        /// <param name="meas">Measurement data for which ViewData is being created.</param>
        /// <param name="info">Additional data that can be used to customize the ViewData creation.</param> 
        /// <param name="context">Framework service context.<see cref="ServiceContext"/></param>
        public SweptSAMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // The non-standard-measurement switch is shown only when the measurement defines that
            // parameter.
            IEnumParameter param = Data[Agilent.SA.Names.EnableNonStdMeasurements] as IEnumParameter;
            if (param != null)
            {
                var enableNonStdMeasValue = new EnumParamValue(param, null, Agilent.SA.Names.EnableNonStdMeasurements)
                {
                    LabelFunc = SoftpanelResources.Methods.EnableNonStdMeasurementsOneLine
                };
                AddValue(enableNonStdMeasValue);
            }

            var platformData = Data.SafeGet<Hashtable>("PlatformDatabase");
            // The flag is cast directly, so a platform database without "EMCSupportAvail" throws
            // here instead of hiding the EMC controls.
            bool emcSupportFeatureAvailable = (bool)platformData["EMCSupportAvail"];
            if (emcSupportFeatureAvailable)
            {
                AddOnOffValue("UseGlobalEMCStd", SoftpanelResources.Methods.GlobalEMCStd, info: ValuesInfo);
                param = Data[Agilent.SA.Names.EmcStandard] as IEnumParameter;
                if (param != null)
                {
                    AddEnumValue(Agilent.SA.Names.EmcStandard, typeof(Agilent.SA.Types.EmcStandard), SoftpanelResources.Methods.EmcStandard);
                }

                param = Data[Agilent.SA.Names.CisprPreset] as IEnumParameter;
                if (param != null)
                {
                    // One action button is added for each CISPR preset, from A through E, all
                    // bound to the same preset parameter.
                    AddEnumActionValue(param, nameof(CisprPresets.CisprA), typeof(CisprPresets), CisprPresets.CisprA, SoftpanelResources.Methods.CISPRA, SoftpanelResources.Methods.CISPRASupp, null, true);
                    AddEnumActionValue(param, nameof(CisprPresets.CisprB), typeof(CisprPresets), CisprPresets.CisprB, SoftpanelResources.Methods.CISPRB, SoftpanelResources.Methods.CISPRBSupp, null, true);
                    AddEnumActionValue(param, nameof(CisprPresets.CisprC), typeof(CisprPresets), CisprPresets.CisprC, SoftpanelResources.Methods.CISPRC, SoftpanelResources.Methods.CISPRCSupp, null, true);
                    AddEnumActionValue(param, nameof(CisprPresets.CisprCD), typeof(CisprPresets), CisprPresets.CisprCD, SoftpanelResources.Methods.CISPRCD, SoftpanelResources.Methods.CISPRCDSupp, null, true);
                    AddEnumActionValue(param, nameof(CisprPresets.CisprD), typeof(CisprPresets), CisprPresets.CisprD, SoftpanelResources.Methods.CISPRD, SoftpanelResources.Methods.CISPRDSupp, null, true);
                    AddEnumActionValue(param, nameof(CisprPresets.CisprE), typeof(CisprPresets), CisprPresets.CisprE, SoftpanelResources.Methods.CISPRE, SoftpanelResources.Methods.CISPRESupp, null, true);
                }
                // The preset group label is added even when the preset parameter is absent, as
                // long as EMC support is available.
                var cisprPresetLabel = new LocalLabel(Agilent.SA.Names.CisprPreset)
                {
                    LabelFunc = SoftpanelResources.Methods.CisprPresets
                };
                AddValue(cisprPresetLabel);
            }
        }
    }

    /// <summary>
    /// The ViewData for the Legacy MeasSetup tab
    /// </summary>
    internal class LegacySetupViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of LegacySetupViewData class with measurement data.
        /// </summary>
        /// <param name="meas">Measurement data for which ViewData is being created.</param>
        /// <param name="info">Additional data that can be used to customize the ViewData creation.</param> 
        public LegacySetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddOnOffValue("LegacyAverageHold", SoftpanelResources.Methods.AverageHold);
            AddOnOffValue("LegacyPeakDetector", SoftpanelResources.Methods.Detector);
            AddOnOffValue("LegacyRST", SoftpanelResources.Methods.RST);
        }
    }

    /// <summary>
    /// The ViewData for the Advanced MeasSetup tab
    /// </summary>
    internal class AdvancedViewData : ViewData
    {
        /// <summary>
        /// Initializes a new instance of AdvancedViewData class with measurement data.
        /// </summary>
        /// <param name="meas">Measurement data for which ViewData is being created.</param>
        /// <param name="info">Additional data that can be used to customize the ViewData creation.</param> 
        public AdvancedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddValue(PhaseNoiseOptimizationUtils.GetPhaseNoiseOptValue(Data));
            AddValue(ValueUtils.GetAutoValue(Data, "Phase Noise Opt Auto"));

            AddValue(SaUtils.GetAdcDitherValue(Data, info));
            AddValue(ValueUtils.GetAutoValue(Data, "Adc Dither Auto"));

            AddValue(SaUtils.GetSweptIFGainValue(Data, info));
            AddValue(ValueUtils.GetAutoValue(Data, "Swept IF Gain Auto"));

            AddValue(SaUtils.GetFFTIFGainValue(Data, info));
            AddValue(ValueUtils.GetAutoValue(Data, "FftIFGainAuto"));

            AddValue(MeasSetupUtils.GetNoiseFloorExtensionValue(Data, info));

            AddValue(SaUtils.GetNoiseSourceValue(Data, info));
            // The noise source on/off state is added as a separate enum entry after the noise
            // source selection.
            AddEnumValue("NoiseSourceState", typeof(OnOffValue), null, null, info);

            AddValue(SaUtils.GetACPEnhancedDynamicRange(Data, info));

            // The WBDIF duplex entry is added by the helper directly onto this view data rather
            // than being returned as a value.
            MeasSetupUtils.AddWBDIFDuplexValue(Data, this);
        }
    }

    /// <summary>
    /// The ViewData for the Limit MeasSetup tab
    /// </summary>
    internal class SweptSaLimitViewData : LimitViewData
    {
        /// <summary>
        /// Initializes SweptSaLimitViewData class.
        /// </summary>
        /// <param name="meas">Measurement data for which ViewData is being created.</param>
        /// <param name="info">Additional data that can be used to customize the ViewData creation.</param> 
        public SweptSaLimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override EnumFreqTime GetCurrentXAxisUnit()
        {
            // The limit X axis unit is read from the LimitXUnits value of this view data and cast
            // directly, so that value must hold an EnumFreqTime.
            return (EnumFreqTime)Values["LimitXUnits"].Value;
        }
    }
}
