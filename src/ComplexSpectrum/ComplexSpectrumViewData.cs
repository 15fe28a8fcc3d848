/*
 * Builds the view data for a complex spectrum measurement. Three panel classes each wrap named
 * measurement parameters from the inherited Data dictionary into a fixed-order list of labelled
 * view values. The construction order of each list is the order its items appear.
 * ComplexSpectrumViewData runs the base initialization first and then one Add method per area.
 * Most of these fill a ValuesInfo that maps UI keys to parameter names and assign the result to an
 * inherited property. Two entries depend on runtime conditions: the LO dither item needs a
 * platform database flag, and the mixing mode item needs its parameter to be enabled.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Measurements;
using System;
using Agilent.SA.Utils;
using Agilent.SA.Measurements.ComplexSpectrum;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.XFramework;
namespace Xsa.Presentation.ComplexSpectrum
{
    /// <summary>
    /// Presents the filter parameters: pre-FFT bandwidth, IF bandwidth mode, IF filter shape,
    /// channel filter bandwidth with its auto flag, and filter alpha. Each value is bound to its
    /// parameter by a string key into Data.
    /// </summary>
    internal class FilterSettingsViewData : ViewData
    {

        /// <summary>
        /// Assigned once in the constructor and never changed after, because the setter is private.
        /// Anyone walking the list sees exactly the six items in the order built below.
        /// </summary>
        public List<IViewValue> ViewValueList { get; private set; }

        public FilterSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            // Parsed once and shared by both bandwidth values, so the pre-FFT and channel filter
            // bandwidths accept the same set of frequency unit terminations.
            var bandwidthUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            // Bound to the "SPEC_Pre-FFT BW" parameter. The label text comes from the resource
            // method rather than the key.
            NumericParamValue pre_fft_BW = new NumericParamValue(Data, "SPEC_Pre-FFT BW", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.DigitalIFBw,
                Units = bandwidthUnits
            };

           
            // Each ChannelFilterType member in the dictionary is paired with its display label,
            // which gives six filter shape choices for "SPEC_IFFilterShape". The enum value is the
            // key used to find the label for the parameter's current setting.
            EnumParamValue ifShape = new EnumParamValue(Data, "SPEC_IFFilterShape",
                                                          new Dictionary<object, LabelProvider>()
                                                          {
                                                             {ChannelFilterType.Gaussian, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Gaussian}},
                                                             {ChannelFilterType.FlatTop, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Flattop}},
                                                             {ChannelFilterType.RaisedCosine, new LabelProvider{LabelFunc = SoftpanelResources.Methods.RaisedCosine}},
                                                             {ChannelFilterType.RootRaisedCosine, new LabelProvider{LabelFunc = SoftpanelResources.Methods.RootRaisedCosine}},
                                                             {ChannelFilterType.ShortNyquist, new LabelProvider{LabelFunc = SoftpanelResources.Methods.ShortNyquist}},
                                                             {ChannelFilterType.RootShortNyquist, new LabelProvider{LabelFunc = SoftpanelResources.Methods.RootShortNyquist}}
                                                          }, null)
            { LabelFunc = SoftpanelResources.Methods.FilterType };

            // Uses the same Swap label style as the channel filter auto flag below. No LabelFunc
            // is assigned to it, unlike the other values in this panel.
            BooleanParamValue ifBwMode = new BooleanParamValue(Data, "SPEC_IFBWAutoMan", BoolLabelType.Swap);

            NumericParamValue filter_BW = new NumericParamValue(Data, "SPEC_ChannelFilterBw", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.FilterBandwidth,
                Units = bandwidthUnits
            };
            // Auto flag for the channel filter bandwidth. The list places it directly after
            // filter_BW.
            BooleanParamValue filterBwAuto = new BooleanParamValue(Data, "SPEC_ChannelFilterBwAuto", BoolLabelType.Swap);
            // Has no Units assigned, so unlike the two bandwidths it accepts no frequency
            // terminations.
            NumericParamValue filterAlpha = new NumericParamValue(Data, "FilterAlpha", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.FilterAlpha
            };
            // Resulting order: pre-FFT bandwidth, IF bandwidth mode, filter shape, channel filter
            // bandwidth, its auto flag, filter alpha. Reordering these entries changes the order
            // in which they are listed.
            ViewValueList = new List<IViewValue>()
            {
                pre_fft_BW, 
                ifBwMode, 
                ifShape,
                filter_BW,
                filterBwAuto,
                filterAlpha
            };
        }
    }

    /// <summary>
    /// Presents the FFT parameters: window type, length auto flag, window length and FFT length in
    /// points. The two length values share one modifier that makes them read-only whenever the auto
    /// flag is true.
    /// </summary>
    internal class FftSettingsViewData : ViewData
    {

        public List<IViewValue> ViewValueList { get; private set; }

        public FftSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            
            // Ten WindowShape members are mapped to labels here. A window shape missing from this
            // dictionary would have no label entry.
            EnumParamValue fftWindowTypeParameter = new EnumParamValue(Data, "SPEC_FftWindowType",
                                                          new Dictionary<object, LabelProvider>()
                                                          {
                                                              {WindowShape.FlatTop, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Flattop}},
                                                              {WindowShape.Uniform, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Uniform}},
                                                              {WindowShape.Hanning, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Hanning}},
                                                              {WindowShape.Hamming, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Hamming}},
                                                              {WindowShape.Gaussian, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Gaussian}},
                                                              {WindowShape.Blackman, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Blackman}},
                                                              {WindowShape.BlackmanHarris, new LabelProvider{LabelFunc = SoftpanelResources.Methods.BlackmanHarris}},
                                                              {WindowShape.Kb70db, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Kb70db}},
                                                              {WindowShape.Kb90db, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Kb90dB}},
                                                              {WindowShape.Kb110db, new LabelProvider{LabelFunc = SoftpanelResources.Methods.Kb110Db}}
                                                          }, null)
            { LabelFunc = SoftpanelResources.Methods.FftWindow };

            // This is the UI toggle for "SPEC_FftLengthAuto". The same parameter is also fetched
            // as a typed object below, so that its Value can drive the read-only state of the
            // length values.
            BooleanParamValue fftWindowLengthAuto = new BooleanParamValue(Data, "SPEC_FftLengthAuto",
                                                                          BoolLabelType.Swap)
            { LabelFunc = SoftpanelResources.Methods.LengthControl };

            // Holds the length-auto parameter itself, not a copy of its value. The modifier
            // delegate therefore reads measMethod.Value at the time it runs.
            var measMethod = base.Data.SafeGet<IBooleanParameter>("SPEC_FftLengthAuto");

            //Delegate to set checker to make fft window length read-only if in auto mode
            ValueModifier<ParamValue> modifier
                = new ValueModifier<ParamValue>(pv => { pv.IsReadOnly = measMethod.Value; }, measMethod);

            // The single modifier instance is attached to both length values, so they lock and
            // unlock together. For example, when the modifier runs with auto true, IsReadOnly is
            // set to true on both the window length and the points value; with auto false, both
            // become editable.
            NumericParamValue fftWindowLength = new NumericParamValue(Data, "SPEC_FftWindowLength", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.WindowLengthSingleLine,
                Modifier = modifier
            };

            // Shares the same modifier as the window length, so the two length entries cannot
            // disagree on their read-only state.
            NumericParamValue fftLengthInPoints = new NumericParamValue(Data, "SPEC_FftLengthInPoints", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.FftLength,
                Modifier = modifier
            };

        
            // Resulting order: window type, length auto flag, window length, length in points.
            ViewValueList = new List<IViewValue>()
            {
                fftWindowTypeParameter,
                fftWindowLengthAuto, 
                fftWindowLength, 
                fftLengthInPoints
            };
            
        }
    }

    /// <summary>
    /// Presents the advanced parameters: phase noise optimization, ADC dither, LO dither, IF gain
    /// and LO mixing mode. Unlike the other panels, the list length varies, depending on a platform
    /// database flag and on whether the mixing mode parameter is enabled.
    /// </summary>
    internal class AdvancedSettingsViewData : ViewData
    {

        public List<IViewValue> ViewValueList { get; private set; }

        public AdvancedSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
              : base(meas, info, serviceContext)
        {
            // Both phase noise values come from a shared utility that reads the same Data
            // dictionary, instead of being built inline like the other values.
            EnumParamValue phaseNoiseOptValue = PhaseNoiseOptimizationUtils.GetPhaseNoiseOptValue(base.Data);
            BooleanParamValue phaseNoiseOptModeValue = PhaseNoiseOptimizationUtils.GetPhaseNoiseOptAutoValue(base.Data);
            // The explicit TrueLabelFunc and FalseLabelFunc replace the plain on/off text with the
            // combined strings from AdcDitherOn and AdcDitherOff.
            BooleanParamValue adcDither = new BooleanParamValue(Data, "SPEC_AdcDitherState", null, BoolLabelType.Normal)
            {
                LabelFunc = SoftpanelResources.Methods.AdcDither,
                TrueLabelFunc = AdcDitherOn,
                FalseLabelFunc = AdcDitherOff
            };

            // This overload receives the parameter object fetched with SafeGet instead of Data
            // plus a key.
            BooleanParamValue adcDitherAutoMode = new BooleanParamValue(Data.SafeGet<IBooleanParameter>("SPEC_AdcDitherAuto"), BoolLabelType.Swap);
            // This value is always constructed, but it only reaches ViewValueList when wbdifEnable
            // is true.
            BooleanParamValue loDitherAutoMode = new BooleanParamValue(Data, "LoDither", BoolLabelType.OnOff) { LabelFunc = SoftpanelResources.Methods.LoDither };


            // Each of the three IF gain states has both a label and a note line, supplied through
            // LabelNoteFunc.
            EnumParamValue autoIfGainState = new EnumParamValue(Data, "SPEC_IFGainState",
                                                                new Dictionary<object, LabelProvider>()
                                                                {
                                                                    {
                                                                        AutoIfGainState.Normal,
                                                                        new LabelProvider
                                                                            {
                                                                                LabelFunc = SoftpanelResources.Methods.Autorange, 
                                                                                LabelNoteFunc = SoftpanelResources.Methods.SlowerFollowsSignals1
                                                                            }
                                                                    },
                                                                    {
                                                                        AutoIfGainState.LowGain,
                                                                        new LabelProvider
                                                                            {
                                                                                LabelFunc = SoftpanelResources.Methods.LowGain, 
                                                                                LabelNoteFunc = SoftpanelResources.Methods.BestforLargeSignals1
                                                                            }
                                                                    },
                                                                    {
                                                                        AutoIfGainState.HighGain,
                                                                        new LabelProvider
                                                                            {
                                                                                LabelFunc = SoftpanelResources.Methods.HighGain, 
                                                                                LabelNoteFunc = SoftpanelResources.Methods.BestNoiseLevelSupp
                                                                            }
                                                                    }
                                                                }, null) { LabelFunc = SoftpanelResources.Methods.IfGain };

            BooleanParamValue ifGainEditMode = new BooleanParamValue(Data, "IFGainAuto", BoolLabelType.Swap);

            // Takes dB terminations, whereas the filter panel uses frequency terminations.
            NumericParamValue ifGainOffsetValue = new NumericParamValue(Data, "IFGainOffset", null, true)
            {
                LabelFunc = SoftpanelResources.Methods.IFGainOffset,
                Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination)
            };

            // Stays null unless the "LoMixingMode" parameter is enabled. The null is what the
            // check before adding it to the list relies on.
            EnumParamValue mixingModeValue = null;
            var LoMixingModeEnable = base.Data.SafeGet<EnumParameter>("LoMixingMode");
            if (LoMixingModeEnable.Enabled)
            {
                // These entries set EnumToLabelFunc rather than LabelFunc, which matches the
                // Average Type helper at the end of this class.
                mixingModeValue = new EnumParamValue(Data, "LoMixingMode",
                                                        new Dictionary<object, LabelProvider>()
                                                        {
                                                            {
                                                                ImageShiftMixingLockEnum.Normal,
                                                                new LabelProvider
                                                                    {
                                                                        EnumToLabelFunc = EnumDisplayNames.Methods.Normal, 
                                                                    }
                                                            },
                                                            {
                                                                ImageShiftMixingLockEnum.Alternate,
                                                                new LabelProvider
                                                                    {
                                                                        EnumToLabelFunc = EnumDisplayNames.Methods.Alternate, 
                                                                    }
                                                            }
                                                        }, null) { LabelFunc = SoftpanelResources.Methods.MixingMode };
            }

            // The service may be absent. In that case platformDb stays null, and the null check on
            // the next line covers it.
            ISystemDataService service = InstrumentServiceProvider.GetService<ISystemDataService>();

            IDictionary platformDb = (service != null) ? service.DataDictionary.SafeGet<Hashtable>("PlatformDatabase") : null;
            // "AuxWBDIFAvailable" must hold a boxed bool, because the cast unboxes it directly. No
            // database counts as the auxiliary path being unavailable.
            bool wbdifEnable = platformDb != null && (bool)platformDb["AuxWBDIFAvailable"];

            // The first four entries are always present. With wbdif off and mixing mode disabled
            // the list holds 7 items (4 + 3 IF gain items); with both present it holds 9.
            ViewValueList = new List<IViewValue>()
            {
                phaseNoiseOptValue,
                phaseNoiseOptModeValue,
                adcDither,
                adcDitherAutoMode
            };

            // The LO dither item goes between the ADC dither values and the IF gain values, so
            // inserting it here keeps that position.
            if (wbdifEnable)
            {
                ViewValueList.Add(loDitherAutoMode);
            }
            
            // The IF gain state, edit mode and offset values are added unconditionally after the
            // optional LO dither item.
            ViewValueList.Add(autoIfGainState);
            ViewValueList.Add(ifGainEditMode);
            ViewValueList.Add(ifGainOffsetValue);
            // The mixing mode item is added last and only when it was built, that is, when
            // "LoMixingMode" was enabled at construction time.
            if (mixingModeValue != null)
            {
                ViewValueList.Add(mixingModeValue);
            }

        }

        /// <summary>
        /// Joins the localized "On" text and the log accuracy text with a single space, giving the
        /// true-state label for ADC dither.
        /// </summary>
        private static string AdcDitherOn()
        {
            return SoftpanelResources.Methods.On() + " " + SoftpanelResources.Methods.BestLogAccy();
        }

        /// <summary>
        /// Joins the localized "Off" text and the noise text with a single space, giving the
        /// false-state label for ADC dither.
        /// </summary>
        private static string AdcDitherOff()
        {
            return SoftpanelResources.Methods.Off() + " " + SoftpanelResources.Methods.BestNoise();
        }
    }

    /// <summary>
    /// Measurement-level view data. Initialize fills the inherited panel properties, one Add method
    /// per area.
    /// </summary>
    internal class ComplexSpectrumViewData : MeasurementViewDataEx
    {
        /// <summary>
        /// The constructor only forwards to the base class; all panel creation happens in
        /// Initialize.
        /// </summary>
        public ComplexSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
         : base (meas, info, serviceContext)
        { }

        protected override void Initialize()
        {
            // Runs before any Add method, so the base setup is already done when the panels are
            // created.
            base.Initialize();

            // Each call assigns a different inherited property: Frequency, Amplitude, Sweep,
            // BandWidth, trigger, InputOutput, MeasSetup, Display and MeasBar.
            AddFrequencyViewData();
            AddAmplitudeViewData();
            AddSweepXScaleViewData();
            AddBwViewData();
            AddTraceViewData();
            AddTriggerViewData();
            AddInputOutputViewData();
            AddMeasSetupViewData();
            AddDisplayViewData();
            AddMeasBarViewData();

        }

        private void AddMeasSetupViewData()
        {
            // Passes null for the ValuesInfo, unlike the other panels, which pass a populated or
            // empty instance.
            MeasSetup = new ComplexSpectrumMeasSetupViewData(Measurement, null, ServiceContext);
        }

        private void AddFrequencyViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // Each KeyMap entry maps a UI-side key to a measurement parameter name. For example,
            // "Span" resolves to "SPEC_Span".
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("Span", "SPEC_Span");

            FrequencyViewData frequency = new FrequencyViewData(Measurement, info, ServiceContext);
            Frequency = frequency;
        }

        private void AddAmplitudeViewData()
        {
            ValuesInfo amplitudeInfo = new ValuesInfo();
            amplitudeInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            amplitudeInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            amplitudeInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            amplitudeInfo.KeyMap.Add("YAutoScaling", "SPEC_YAutoScale");

            // These four baseband IQ range keys are mapped again in AddMeasBarViewData with the
            // same parameter names.
            amplitudeInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            amplitudeInfo.KeyMap.Add("IRange", "BBIQ I Range");
            amplitudeInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            amplitudeInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");

            // The two branches differ only in the final argument, which always equals
            // IoUtils.IsIfioAsRfio.
            if (IoUtils.IsIfioAsRfio)
            {
                AmplitudePanelUtils.AddDefaultKeyMap(amplitudeInfo, Measurement.DataDictionary, true);
            }
            else
            {
                AmplitudePanelUtils.AddDefaultKeyMap(amplitudeInfo, Measurement.DataDictionary, false);
            }

            // EnumTypeLists registers the allowed members in order under the key "YRefPosition":
            // Top, Center, Bottom.
            List<object> yRefPositionList = new List<object>();
            yRefPositionList.Add(YRefPositionEnum.Top);
            yRefPositionList.Add(YRefPositionEnum.Center);
            yRefPositionList.Add(YRefPositionEnum.Bottom);
            amplitudeInfo.EnumTypeLists.Add("YRefPosition", yRefPositionList);

            // Two mechanical attenuation step choices are registered under
            // "MechanicalAttenStepEnum".
            List<object> mechAttenList = new List<object>();
            mechAttenList.Add(MechAttenStep.Normal);
            mechAttenList.Add(MechAttenStep.Maximum);
            amplitudeInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenList);

            Amplitude = new AmplitudeViewData(Measurement, amplitudeInfo, ServiceContext);
         }
 
        private void AddSweepXScaleViewData()
        {
            ValuesInfo info = new ValuesInfo();
            
            // Restart and Pause are mapped to null, so they have no backing parameter name here.
            info.KeyMap.Add("Restart", null);
            info.KeyMap.Add("Pause", null);
            
            // The X scale keys map to the IQ variants of the scale parameters.
            info.KeyMap.Add("XScaleRef", "SPEC_XRefLevelIQ");
            info.KeyMap.Add("XScalePerDiv", "SPEC_XScalePerDivIQ");
            info.KeyMap.Add("XScaleRefPos", "SPEC_XRefPositionIQ");
            info.KeyMap.Add("XScaleAuto", "SPEC_XAutoScaleIQ");

            // Time terminations are attached only to the reference and per-division values, not to
            // the position or auto keys.
            info.MiscItems.Add("XScaleRef", UnitTerminations.TimeTerminations);
            info.MiscItems.Add("XScalePerDiv", UnitTerminations.TimeTerminations);

            Sweep = new SweepViewData(Measurement, info, ServiceContext);
        }

        private void AddBwViewData()
        {

            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Rbw", "SPEC_ResBw");
            info.KeyMap.Add("RbwMode", "SPEC_ResBwAutoMan");

            BandwidthViewData bandwidth = new BandwidthViewData(Measurement, info, ServiceContext);
            BandWidth = bandwidth;
        }

        private void AddTraceViewData()
        {
            ValuesInfo info = new ValuesInfo();
            // The UI key and the parameter name are the same string.
            info.KeyMap.Add("SPEC_SpectrumTraceOnOff", "SPEC_SpectrumTraceOnOff");

            TraceViewData trace = new TraceViewData(Measurement, info, ServiceContext);
            Trace = trace;
        }

        protected override void AddTriggerViewData()
        {
            Hashtable platformDataBase = Data.SafeGet<Hashtable>("PlatformDatabase");
            // Holdoff type support depends only on whether the key exists in Data.
            bool hasTriggerHoldoffType = Data.Contains("Trigger Holdoff Type", false);
            bool external3Available = (bool)platformDataBase["External3 Trigger Available"];

            // Of the five flags, only the third and fifth vary at runtime; the rest are fixed for
            // this measurement.
            AddCommonTriggerViewData(false, true, hasTriggerHoldoffType, true, external3Available);
        }

        private void AddDisplayViewData()
        {
            ValuesInfo info = new ValuesInfo();
            DisplayViewData display = new DisplayViewData(Measurement, info, ServiceContext);
            Display = display;
        }

        protected override void AddInputOutputViewData(bool readOnlyState = true)
        {
            // Uses a fresh, empty ValuesInfo and three false flags. readOnlyState defaults to true
            // unless a caller supplies otherwise.
            InputOutput = CreateInputOutputViewData(readOnlyState, new ValuesInfo(), false, false, false);
        }

        private void AddMeasBarViewData()
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("CenterFrequency", "Center Frequency");
            info.KeyMap.Add("IfGainState", "SPEC_IFGainState");
            info.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
         
            // EnumTypes records the enum type for "Average Type". The list order is LogPower,
            // RmsPower, Voltage, Maximum, Minimum, which differs from the dictionary order in
            // AverageTypeEnumParamValue, where RmsPower comes first.
            info.EnumTypes.Add("Average Type", typeof(AverageStateFactory.AverageType));
            info.EnumTypeLists.Add("Average Type", new List<object>()
            {
                AverageStateFactory.AverageType.LogPower,
                AverageStateFactory.AverageType.RmsPower,
                AverageStateFactory.AverageType.Voltage,
                AverageStateFactory.AverageType.Maximum,
                AverageStateFactory.AverageType.Minimum
            });

            info.EnumTypes.Add("Detector", typeof(Detector));
            // Pause is mapped to null here, as it is in the sweep panel.
            info.KeyMap.Add("Pause", null);
            // Repeats the baseband IQ range mappings from the amplitude panel.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            InputExtViewData.AddSigIdVisibleState(info, false, false);
            SpecMeasBarViewData measBar = new SpecMeasBarViewData(Measurement, info, ServiceContext);
            
            MeasBar = measBar;
        }

        /// <summary>
        /// Builds a new Average Type value for whatever dictionary is passed in, with five labelled
        /// members. Each call returns a separate instance.
        /// </summary>
        public static EnumParamValue AverageTypeEnumParamValue(IDataDictionary data)
        {
            // Bound to the "Average Type" key in the given dictionary, not in this object's Data.
            EnumParamValue averageType = new EnumParamValue(data, "Average Type",
                new Dictionary<object, LabelProvider>
                                            {
                                                {
                                                    AverageStateFactory.AverageType.RmsPower,
                                                    new LabelProvider                                  
                                                        {                                                    
                                                            EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeRmsPwrLabel
                                                        }
                                                },
                                                {
                                                    AverageStateFactory.AverageType.LogPower,
                                                    new LabelProvider                                    
                                                        {                                                    
                                                            EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeLogPwrLabel
                                                        }
                                                },
                                                {
                                                    AverageStateFactory.AverageType.Voltage,
                                                    new LabelProvider                                  
                                                        {                                                           
                                                            EnumToLabelFunc = EnumDisplayNames.Methods.AvgTypeVoltageLabel
                                                        }
                                                },
                                                {
                                                    AverageStateFactory.AverageType.Maximum,
                                                    new LabelProvider                            
                                                        {                                                            
                                                            EnumToLabelFunc = EnumDisplayNames.Methods.CommonMaximum
                                                        }
                                                },
                                                {
                                                    AverageStateFactory.AverageType.Minimum,
                                                    new LabelProvider                            
                                                        {                                                            
                                                            EnumToLabelFunc = EnumDisplayNames.Methods.CommonMinimum
                                                        }
                                                }
                                            }, null)            
            { LabelFunc = SoftpanelResources.Methods.AvgType };

            return averageType;
        }

    }


}
