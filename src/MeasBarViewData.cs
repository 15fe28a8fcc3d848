/*
 * Builds the measurement bar's view data: it resolves instrument parameters from the base Data
 * store by string key, then registers display values and annotations for them. The constructor
 * fixes the order. It reads the ext-gain and gate flags from info.MiscItems, adds default KeyMap,
 * label and enum entries to info, calls InitializeParameters to fill the parameter fields, and
 * then calls AddValues, whose methods read those fields. A field stays null when its key mapping,
 * platform flag or license check is absent, and AddMixerBias checks for that null before adding
 * anything. InitializeParameters and AddValues are virtual and run from the constructor, so a
 * derived class's overrides execute before that class's constructor body.
 */
using Xsa.Measurement.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using MeasCore;
using System.Windows.Media.Media3D;
using System.Runtime.CompilerServices;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Keys under which the annotation values are registered. The string value, not the
        /// constant's name, is what a lookup matches. Several differ from their names: the Wlan
        /// keys end in "Key" and EmcStdAnnotationKey is "EMCStdAnnotation".
        /// CenterFrequencyAnnotationKey and CenterFreqAnnotationKey are two distinct strings.
        /// </summary>
        public const string InputAnnotationKey = "InputAnnotation";
        public const string CouplingAnnotationKey = "CouplingAnnotation";
        public const string ExtGainAnnotationKey = "ExtGainAnnotation";
        public const string BusOutLvdsAnnotationKey = "BusOutLvdsAnnotation";
        public const string BbiqIAndQAnnotationKey = "BbiqIAndQAnnotation";
        public const string AlignAnnotationKey = "AlignAnnotation";
        public const string ImpedanceAnnotationKey = "ImpedanceAnnotation";
        public const string MixerBiasAnnotationKey = "MixerBiasAnnotation";
        public const string AmpCorrectionAnnotationKey = "AmpCorrectionAnnotation";
        public const string AttenAnnotationKey = "AttenAnnotation";
        public const string PreampAnnotationKey = "PreampAnnotation";
        public const string LNPAnnotationKey = "LNPAnnotation";
        public const string MixerPathAnnotationKey = "MixerPathAnnotation";
        public const string PhaseAnnotationKey = "PhaseAnnotation";
        public const string IfGainAnnotationKey = "IfGainAnnotation";
        public const string SweptIfGainAnnotationKey = "SweptIfGainAnnotation";
        public const string GateAnnotationKey = "GateAnnotation";
        public const string AverageHoldAnnotationKey = "AverageHoldAnnotation";
        public const string AveragePercentAnnotationKey = "AveragePercentAnnotation";
        public const string TriggerSourceMeasBarKey = "TriggerSourceMeasBar";
        public const string PassFailAnnotationKey = "PassFailAnnotation";
        public const string FreqRefAnnotationKey = "FreqRefAnnotation";
        public const string SigTrackAnnotationKey = "SigTrackAnnotation";
        public const string AverageTypeAnnotationKey = "AverageTypeAnnotation";
        public const string RLBCCompatAnnotationKey = "RLBCCompatAnnotation";
        public const string SCPICompatAnnotationKey = "SCPICompatAnnotation";
        public const string NfeAnnotationKey = "NfeAnnotation";
        public const string SourceAnnotationKey = "SourceAnnotation";
        public const string DetectorAnnotationKey = "DetectorAnnotation";
        public const string TrigDelayAnnotationKey = "TrigDelayAnnotation";
        public const string PassFailVisible = "PassFailVisible";
        public const string AcpNoiseCorrectionAnnotationKey = "AcpNoiseCorrectionAnnotation";
        public const string CountsAnnotationKey = "CountsAnnotation";
        public const string POIAnnotationKey = "POIAnnotation";
        public const string SemChanDetectorMeasBarKey = "SemChanDetectorMeasBar";
        public const string SemOffsDetectorMeasBarKey = "SemOffsDetectorMeasBar";
        public const string RadioStandardAnnotationKey = "RadioStandardAnnotation";
        public const string WcdmaRadioDeviceAnnotationKey = "WcdmaRadioDeviceAnnotation";
        public const string WlanRadioInfoAnnotationKey = "WlanRadioInfoAnnotationKey";
        public const string WlanChannelAnnotationKey = "WlanChannelAnnotationKey";
        public const string WlanSemMaskAnnotationKey = "WlanSemMaskAnnotationKey";
        public const string WlanSegment1FrequencyAnnotationKey = "WlanSegment1FrequencyAnnotationKey";
        public const string WlanSegment2FrequencyAnnotationKey = "WlanSegment2FrequencyAnnotationKey";
        public const string CarrierRefFreqAnnotationKey = "CarrierRefFreqAnnotation";
        /// <summary>
        /// Holds a KeyMap key, not an annotation key. AddValues looks for NR5GEvmAvgKeys in the
        /// KeyMap to choose between the NR5G and LTE components.
        /// </summary>
        public const string LteaEvmAvgKeys = "LteaEvmAvgKeys";
        public const string NR5GEvmAvgKeys = "NR5GEvmAvgKeys";
        public const string CCInfoAnnotationKey = "CCInfoAnnotation";
        public const string CenterFrequencyAnnotationKey = "CenterFrequencyAnnotationKey";
        public const string CenterFreqAnnotationKey = "CenterFreqAnnotation";
        public const string CarrierFreqAnnotation = "CarrierFreqAnnotation";
        public const string ModFormatAnnotationKey = "ModFormatAnnotationKey";
        public const string SymbolRateAnnotationKey = "SymbolRateAnnotation";
        public const string InfoBwAnnotationKey = "InfoBwAnnotationKey";
        public const string MeasIntervalAnnotationKey = "MeasIntervalAnnotationKey";
        public const string FreqChannelAnnotationKey = "FreqChannelAnnotationKey";
        public const string MeasMethodAnnotationKey = "MeasMethodAnnotationKey";
        public const string PacketTypeAnnotationKey = "PacketTypeAnnotationKey";
        public const string EmcStdAnnotationKey = "EMCStdAnnotation";
        public const string ScanTypeAnnotationKey = "ScanTypeAnnotation";
        public const string ScanSeqAnnotationKey = "ScanSeqAnnotation";
        public const string DurationAnnotationKey = "DurationAnnotation";
        public const string MeasureAnnotationKey = "MeasureAnnotation";
        public const string PulseSampleRateAnnotationKey = "PulseSampleRateAnnotation";
        public const string AttenScanAnnotationKey = "AttenScanAnnotation";
        public const string PreampScanAnnotationKey = "PreampScanAnnotation";
        public const string RangeSwitchingModeAnnotationKey = "RangeSwitchingModeAnnotation";
        public const string RangeHoldStateAnnotationKey = "RangeHoldStateAnnotation";
        public const string MmrRfInputAutoRangeAnnotationKey = "MmrRfInputAutoRangeAnnotation";
        public const string RfPowerRangeAnnotationKey = "RfPowerRangeAnnotation";
        public const string MeasSourceAnnotationKey = "MeasSourceAnnotationKey";
        public const string TrackRangeAnnotationKey = "TrackRangeAnnotationKey";
        /// <summary>
        /// Platform capability table whose entries are read as bools: FreqRefSourcesAvail,
        /// AlignmentDataAvailable, SingleAttenuator and PhaseNoiseOptAvail. The first two are
        /// unboxed directly with a cast, so those keys must be present and hold bools.
        /// </summary>
        protected Hashtable _platformDatabase;
        protected IFrequencyParameter _centerFrequency;
        protected IFrequencyParameter _span;
        protected IEnumParameter _sweptTypeHw;
        protected IEnumParameter _sweptIfGain;
        protected IBooleanParameter _sweptIfGainAuto;
        protected IEnumParameter _fftIfGain;
        protected IBooleanParameter _fftIfGainAuto;
        protected IBooleanParameter _ifGain;
        protected IEnumParameter _ifGainState;
        protected IEnumParameter _ifGainLevel;
        protected IRelativeAmplitudeParameter _ifGainValue;
        protected IBooleanParameter _ifGainAuto;
        protected IBooleanParameter _intPreamp;
        protected IEnumParameter _intPreampBand;
        protected IBooleanParameter _usbPreamp;
        protected IEnumParameter _microwavePath;
        protected IBooleanParameter _lowBandSwitchBypass;
        protected IEnumParameter _mixerPath;
        protected IBooleanParameter _usbMixerReady;
        protected IEnumParameter _mixerBand;
        protected IEnumParameter _usbMixerBand;
        protected IEnumParameter _preampMode;
        protected IEnumParameter _triggerSource;
        protected ITimeParameter _triggerDelay;
        protected IBooleanParameter _triggerDelayState;
        protected IEnumParameter _fmtCriteria;
        protected IRelativeAmplitudeParameter _extGainBts;
        protected IRelativeAmplitudeParameter _extGainMs;
        protected IRelativeAmplitudeParameter _extGain;
        protected IRelativeAmplitudeParameter _bbiqExtIGain;
        protected IRelativeAmplitudeParameter _bbiqExtQGain;
        protected IEnumParameter<RadioDevice> _radioDevice;
        protected IEnumParameter _radioStandard;
        protected IRelativeAmplitudeParameter _totalAtten;
        protected IRelativeAmplitudeParameter _totalAttenTo50;
        protected IRelativeAmplitudeParameter _elecAtten;
        protected IBooleanParameter _elecAttenOn;
        protected IBooleanParameter _mechAttenAuto;
        protected IBooleanParameter _enableElecAtten;
        protected IAmplitudeParameter _rfInputPowerRange;
        protected IEnumParameter _preAdjustAtten;
        protected IEnumParameter _bbiqIRange;
        protected IEnumParameter _bbiqQRange;
        protected IOnOffParameter _bbiqRangeAuto;
        /// <summary>
        /// Copied once from the platform database's SingleAttenuator entry during
        /// InitializeParameters, not looked up again later.
        /// </summary>
        protected bool _singleAtten;
        protected IBooleanParameter _busOutLvds;
        protected IIntParameter _averageCounter;
        protected IBooleanParameter _counterSurpassed;

        protected IIntParameter _averageNumber;
        protected IBooleanParameter _averageState;
        protected IEnumParameter _averageType;
        protected IBooleanParameter _averageTypeAuto;
        protected IEnumParameter _rlbcCompat;
        protected IEnumParameter _scpiCompat;
        protected IEnumParameter _inputPort;
        protected IEnumParameter _rfSignalInput;
        protected IEnumParameter _rfInputPort;
        protected IEnumParameter _bbiqInput;
        protected IBooleanParameter _rfPreselState;
        protected IEnumParameter _inputCoupling;
        protected IEnumParameter _impedance;
        protected IImpedanceParameter _bbiqRefImpedance;
        protected IEnumParameter _bbiqInputImpedanceI;
        protected IEnumParameter _bbiqInputImpedanceQ;
        protected IEnumParameter _autoAlignMode;
        protected IEnumParameter _autoAlignParam;
        protected IBooleanParameter _sigIdState;
        protected IEnumParameter _sigIdMode;
        protected IDoubleParameter _extMixingBias;
        protected IBooleanParameter _extMixingBiasState;
        protected IBooleanParameter _gateState;
        protected IEnumParameter _gateMethod;
        protected IIntParameter _phNoiseOpt;
        protected IBooleanParameter _phNoiseAuto;
        protected IEnumParameter _freqRef;
        protected IEnumParameter _freqRefUi;
        protected IEnumParameter _sourceState;
        protected IBooleanParameter _rfOutput;
        protected IEnumParameter _emcStandard;
        protected IRelativeAmplitudeParameter _secondInputAtten;
        protected IIntParameter _selectedCorrectionSet;
        protected IBooleanParameterArray _ampCorrStates;
        protected IBooleanParameter _applyCorrections;
        /// <summary>
        /// Set from InputOutputUtility for the current Data, so it reflects the measurement's
        /// support as well as the hardware's.
        /// </summary>
        protected bool _rfInput2mmWaveSupported;
        /// <summary>
        /// Chooses which external gain fields get resolved. When true, _extGainBts and _extGainMs
        /// are filled and _extGain stays null. When false, only _extGain is filled.
        /// </summary>
        protected bool _useExtGainBtsMs;
        /// <summary>
        /// When false, _gateState and _gateMethod are never resolved and remain null.
        /// </summary>
        protected bool _useGateState;
        /// <summary>
        /// Mirrors PhaseNoiseOptAvail. _phNoiseOpt and _phNoiseAuto are resolved only when it is
        /// true.
        /// </summary>
        protected bool _phaseAllowed;
        /// <summary>
        /// MiscItems keys read by the constructor. Each stored value must be a boxed bool, because
        /// it is cast straight to bool. When a key is absent, the matching flag keeps its default
        /// of false.
        /// </summary>
        public const string UsingExtGainBtsMs = "UsingExtGainBtsMs";
        public const string UsingGateState = "UsingGateState";
        /// <summary>
        /// True when Data["WLANRadioStd"] yields an IEnumParameter. The as cast gives null for a
        /// result of any other type, which leaves this false.
        /// </summary>
        private bool _isWlan;
        private const string MIX_BIAS_POS = "Mixer Bias: +";
        private const string MIX_BIAS_NEG = "Mixer Bias: -";
        private const System.String IMPEDANCE_50OHM = "50 Ω";
        private const System.String IMPEDANCE_75OHM = "75 Ω";
        private const string SIG_ID_BIAS = "SIG ID";
        private const System.String IMPEDANCE_1MOHM_NO_SPACE = "1M Ω";
        private const System.String IMPEDANCE_50OHM_NO_SPACE = "50 Ω";

        protected double _mechAttenMaxFreq = 5e10;

        public MeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // MiscItems is cast to IDictionary<string, object> so that it can be key-checked.
            // These flags must be set before InitializeParameters runs, because that method
            // branches on them.
            if (((IDictionary<string, object>)info.MiscItems).ContainsKey(UsingExtGainBtsMs))
            {
                _useExtGainBtsMs = (bool)((IDictionary<string,object>)info.MiscItems)[UsingExtGainBtsMs];
            }
            if (((IDictionary<string, object>)info.MiscItems).ContainsKey(UsingGateState))
            {
                _useGateState = (bool)((IDictionary<string, object>)info.MiscItems)[UsingGateState];
            }
            // Fills info before InitializeParameters, which reads info.KeyMap. For example, it
            // resolves "PowerRange" through the mapping that AddRfPowerRangeInfo adds.
            AddPreampValuesInfo(info);
            AddAverageNumberInfo(info);
            AddRfPowerRangeInfo(info);
            InitializeParameters(info);
            // Must come last, because the Add methods read the fields that InitializeParameters
            // has just assigned.
            AddValues();
        }

        /// <summary>
        /// Each entry is added only when missing, so any mapping or enum table the caller already
        /// put in info takes precedence over these defaults.
        /// </summary>
        private void AddPreampValuesInfo(ValuesInfo info)
        {
            if (!info.KeyMap.ContainsKey("InternalPreamp"))
            {
                info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            }
            if (!info.KeyMap.ContainsKey("InternalPreampBand"))
            {
                info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            }

            if (!info.EnumTypeDictionary.ContainsKey("InternalPreampBand"))
            {
                Dictionary<object, LabelProvider> preampValues;

                // Builds the preamp band label table from the current Data. The call is made only
                // when no table exists yet for "InternalPreampBand".
                preampValues = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructPreampEntries(Data);

                info.EnumTypeDictionary.Add("InternalPreampBand", preampValues);
            }
        }

        private void AddAverageNumberInfo(ValuesInfo info)
        {
            // Maps the key to itself and attaches the AverageHoldNumberPipe label function, unless
            // the caller supplied either one.
            if (!info.KeyMap.ContainsKey("Average Number"))
                info.KeyMap.Add("Average Number", "Average Number");
            if (!info.LabelFuncs.ContainsKey("Average Number"))
                info.LabelFuncs.Add("Average Number", SoftpanelResources.Methods.AverageHoldNumberPipe);
        }

        private void AddRfPowerRangeInfo(ValuesInfo info)
        {
            // Default mapping used later by InitializeParameters. With it, _rfInputPowerRange is
            // looked up as Data["RangeInDbm"]. A caller that already mapped "PowerRange" elsewhere
            // has its own key used instead.
            if (!info.KeyMap.ContainsKey("PowerRange"))
                info.KeyMap.Add("PowerRange", "RangeInDbm");
        }




        /// <summary>
        /// Resolves every parameter field by key. The as casts give null when an entry is not of
        /// the expected interface type. Several groups are resolved only under a condition:
        /// frequency reference and alignment depend on platform flags, external gain and gate
        /// depend on the MiscItems flags, amplitude correction depends on config and IoUtils, the
        /// IF gain trio and center frequency depend on KeyMap entries, and phase noise depends on
        /// its platform flag.
        /// </summary>
        protected virtual void InitializeParameters(ValuesInfo info)
        {
            _platformDatabase = Data.SafeGet<Hashtable>("PlatformDatabase");
            _inputPort = Data["Input Port"] as IEnumParameter;
            _rfSignalInput = Data["RF Signal Input"] as IEnumParameter;
            _rfInputPort = Data["RF Input Port"] as IEnumParameter;
            // Unboxing requires the entry to exist and be a bool. A missing key makes the
            // Hashtable indexer return null, and the cast then throws.
            if ((bool)_platformDatabase["FreqRefSourcesAvail"])
            {
                _freqRef = Data["Reference Oscillator"] as IEnumParameter;
                _freqRefUi = Data["ReferenceOscillatorUI"] as IEnumParameter;
            }
            _bbiqInput = Data["BBIQ SignalInput"] as IEnumParameter;
            _bbiqInputImpedanceI = Data["BBIQ InputImpedance I"] as IEnumParameter;
            _bbiqInputImpedanceQ = Data["BBIQ InputImpedance Q"] as IEnumParameter;
            _bbiqRefImpedance = Data["BBIQ RefImpedance"] as IImpedanceParameter;
            _rfPreselState = Data["EMIPreselectorState"] as IBooleanParameter;
            // _impedance is resolved only when amplitude correction is available. Otherwise it
            // stays null.
            if (IoUtils.AmpCorrectionAvailable)
            {
                _impedance = Data["InputZCorrection"] as IEnumParameter;
            }
            _inputCoupling = Data["Input Coupling"] as IEnumParameter;
            _extMixingBias = Data["ExtMixBias"] as IDoubleParameter;
            _sigIdState = Data["SigID"] as IBooleanParameter;
            _sigIdMode = Data["SigIDMode"] as IEnumParameter;
            _extMixingBiasState = Data["ExtMixBiasState"] as IBooleanParameter;
            if ((bool)_platformDatabase["AlignmentDataAvailable"])
            {
                _autoAlignMode = Data["Auto Align Mode"] as IEnumParameter;
                _autoAlignParam = Data["Auto Align Type"] as IEnumParameter;
            }

            _triggerSource = Data["TriggerSource"] as IEnumParameter;
            _triggerDelay = Data["Trigger Delay"] as ITimeParameter;
            _triggerDelayState = Data["Trigger Delay State"] as IBooleanParameter;
            _fmtCriteria = Data["FmtTriggerCriteria"] as IEnumParameter;
            _mixerPath = Data["ExternalMixerIFPath"] as IEnumParameter;
            // These three use SafeGet, unlike the indexer-based lookups around them.
            _usbMixerReady = Data.SafeGet<IBooleanParameter>("External Mixer Ready");
            _mixerBand = Data.SafeGet<IEnumParameter>("ExtMixBand");
            _usbMixerBand = Data.SafeGet<IEnumParameter>("ExtMixUSBModel");
            _emcStandard = Data[Names.EmcStandard] as IEnumParameter;

            if (_useExtGainBtsMs)
            {
                _extGainBts = Data["ExtGainBtsDb"] as IRelativeAmplitudeParameter;
                _extGainMs = Data["ExtGainMsDb"] as IRelativeAmplitudeParameter;
            }
            else
                _extGain = Data["ExtGainPreampDb"] as IRelativeAmplitudeParameter;

            _bbiqExtIGain = Data["BBIQ ExtIGain"] as IRelativeAmplitudeParameter;
            _bbiqExtQGain = Data["BBIQ ExtQGain"] as IRelativeAmplitudeParameter;
            IMeasConfig cfg = Data.SafeGetIfExists<IMeasConfig>("MeasConfig");
            bool availForMeas = true;
            // availForMeas simply mirrors IoUtils.AmpCorrectionAvailable. All three
            // amplitude-correction fields need it to be true, a config entry to be present, and
            // that config to report SupportAmpcor.
            if (!IoUtils.AmpCorrectionAvailable)
            {
                availForMeas = false;
            }
            if (cfg != null && cfg.SupportAmpcor && availForMeas)
            {
                _ampCorrStates = Data["AmpcorState"] as IBooleanParameterArray;
                _selectedCorrectionSet = Data["AmpcorSelected"] as IIntParameter;
                _applyCorrections = Data["AmpcorApplyCorrections"] as IBooleanParameter;
            }

            _sourceState = Data["SourceState"] as IEnumParameter;
            _rfOutput = Data["SourceOutputOn"] as IBooleanParameter;
            _span = Data["Span"] as IFrequencyParameter;

            // The center frequency parameter's Data key comes from the caller's KeyMap. Without a
            // "CenterFrequency" mapping, _centerFrequency stays null.
            if (info.KeyMap.ContainsKey("CenterFrequency"))
            {
                _centerFrequency = Data.SafeGet<IFrequencyParameter>(info.KeyMap["CenterFrequency"]);
            }

            _sweptTypeHw = Data["Sweep Type"] as IEnumParameter;
            _sweptIfGain = Data["Swept IF Gain"] as IEnumParameter;
            _sweptIfGainAuto = Data["Swept IF Gain Auto"] as IBooleanParameter;
            _fftIfGain = Data["FftIFGain"] as IEnumParameter;
            _fftIfGainAuto = Data["FftIFGainAuto"] as IBooleanParameter;

            _ifGain = Data["IFGain"] as IBooleanParameter;
            // The IF gain state, level and value parameters are resolved by their KeyMap-mapped
            // names, so each one stays null unless the caller mapped it.
            if (info.KeyMap.ContainsKey("IfGainState"))
            {
                _ifGainState = Data[info.KeyMap["IfGainState"]] as IEnumParameter;
            }
            if (info.KeyMap.ContainsKey("IfGainLevel"))
            {
                _ifGainLevel = Data[info.KeyMap["IfGainLevel"]] as IEnumParameter;
            }
            if (info.KeyMap.ContainsKey("IfGainValue"))
            {
                _ifGainValue = Data[info.KeyMap["IfGainValue"]] as IRelativeAmplitudeParameter;
            }
            _ifGainAuto = Data["IFGainAuto"] as IBooleanParameter;
            // Runs only after all four IF gain fields are assigned, because the check reads
            // _ifGain, _ifGainState and _ifGainLevel.
            CheckIfGainState();

            _intPreamp = Data["Internal Preamp"] as IBooleanParameter;
            _intPreampBand = Data["Internal Preamp Band"] as IEnumParameter;
            _usbPreamp = Data["External Usb Preamp Connected"] as IBooleanParameter;
            _microwavePath = Data["Microwave Path Control"] as IEnumParameter;
            _lowBandSwitchBypass = Data["LowBand Switch Bypass"] as IBooleanParameter;
            _preampMode = Data["Internal Preamp Mode"] as IEnumParameter;

            // This reads the same MiscItems entry as the constructor, so the result matches the
            // constructor's unless the dictionary has changed in between.
            if (((IDictionary<string, object>)info.MiscItems).ContainsKey(UsingGateState))
            {
                _useGateState = (bool)((IDictionary<string, object>)info.MiscItems)[UsingGateState];
            }
            if (_useGateState)
            {
                _gateState = Data["GateState"] as IBooleanParameter;
                _gateMethod = Data["GateMethod"] as IEnumParameter;
            }

            _radioDevice = Data["Radio Device"] as IEnumParameter<RadioDevice>;
            _radioStandard = Data[Names.RadioStandard] as IEnumParameter;
            _totalAtten = Data["TotalAtten"] as IRelativeAmplitudeParameter;
            _totalAttenTo50 = Data["TotalAttenTo50"] as IRelativeAmplitudeParameter;
            _elecAtten = Data["Electrical Atten"] as IRelativeAmplitudeParameter;
            _mechAttenAuto = Data["Mechanical Atten Auto"] as IBooleanParameter;
            // _elecAttenOn and _enableElecAtten both come from "Electrical Atten State", so they
            // hold the same lookup result.
            _elecAttenOn = Data["Electrical Atten State"] as IBooleanParameter;
            _enableElecAtten = Data["Electrical Atten State"] as IBooleanParameter;

            // With the default mapping from AddRfPowerRangeInfo, this resolves Data["RangeInDbm"]
            // as an IAmplitudeParameter.
            if (info.KeyMap.ContainsKey("PowerRange"))
            {
                _rfInputPowerRange = Data[info.KeyMap["PowerRange"]] as IAmplitudeParameter;
            }

            _preAdjustAtten = Data["Pre-Adjust Atten"] as IEnumParameter;
            _bbiqIRange = Data["BBIQ I Range"] as IEnumParameter;
            _bbiqQRange = Data["BBIQ Q Range"] as IEnumParameter;
            _bbiqRangeAuto = Data["BBIQ Range Auto"] as IOnOffParameter;
            _singleAtten = _platformDatabase.SafeGet<bool>("SingleAttenuator");
            // SafeGetIfExists is used for this parameter and for MeasConfig. Code that reads them
            // must handle null.
            _secondInputAtten = Data.SafeGetIfExists<IRelativeAmplitudeParameter>("SecondInputAtten");


            _rfInput2mmWaveSupported = Agilent.SA.Measurements.InputOutputUtility.IsRfInput2AvailableSupportedByMeas(Data);

            _phaseAllowed = _platformDatabase.SafeGet<bool>("PhaseNoiseOptAvail");
            if (_phaseAllowed)
            {
                _phNoiseOpt = Data["Phase Noise Opt"] as IIntParameter;
                _phNoiseAuto = Data["Phase Noise Opt Auto"] as IBooleanParameter;
            }
            _busOutLvds = Data["Digital Bus LVDS Out"] as IBooleanParameter;
            _averageCounter = Data["Average Counter"] as IIntParameter;
            _counterSurpassed = Data["CounterSurpassed"] as IBooleanParameter;
            
            _averageNumber = Data["Average Number"] as IIntParameter;
            _averageState = Data["Average State"] as IBooleanParameter;
            _averageType = Data["Average Type"] as IEnumParameter;
            _averageTypeAuto = Data["Average Type Auto"] as IBooleanParameter;
            _rlbcCompat = Data["LegacyEmuMode"] as IEnumParameter;
            _scpiCompat = Data["Current RSRLC Mode"] as IEnumParameter;
            // Only the presence of this parameter matters. Its value is not kept.
            IEnumParameter isWlan = Data["WLANRadioStd"] as IEnumParameter;
            _isWlan = isWlan != null;
        }


        /// <summary>
        /// The call order fixes the order in which values are registered. AddSource and AddRfOutput
        /// run only when at least one of the three EscUtils licenses is present. NR5G and LTE
        /// components are mutually exclusive. For example, a KeyMap containing "NR5GEvmAvgKeys"
        /// adds the NR5G components and skips AddLteComponents entirely.
        /// </summary>
        protected virtual void AddValues()
        {
            AddMixerBias();
            AddInput();
            AddInputPortDep();
            AddRfInputPort();
            AddRfPreselector();
            AddImpedance();
            AddSigId();
            AddInputCoupling();
            AddSignalTrack();
            AddAttenuation();
            AddExtGain();
            AddAmpCorrections();
            AddTrigger();
            AddFmtCriteria();
            AddGate();
            AddFrequency();
            AddMicrowavePathControl();
            AddMixerPath();
            AddPreamp();
            AddNfe();
            AddBusOutLvds();
            AddAlign();
            AddFreqRef();
            AddDetector();
            AddAverage();
            AddRLBCCompat();
            AddSCPICompat();
            AddPhaseNoiseOpt();
            AddIfGain();
            AddSweptIfGain();
            AddFftIfGain();
            AddIQRange();
            AddEmcStd();

            if (EscUtils.SweptTgLicensed || EscUtils.SteppedTgLicensed ||
                EscUtils.EscLicensed)
            {
                AddSource();
                AddRfOutput();
            }
            AddWcdmaComponents();
            
            if(ValuesInfo.KeyMap.ContainsKey(NR5GEvmAvgKeys))
            {
                AddNR5GComponents();
            }
            else
            {
                AddLteComponents();
            }
            AddWlanViewData();
            AddBluetoothComponents();
            AddPulseSamplingRate();
            AddRfPowerRange();
        }

        /// <summary>
        /// Raises a debug assertion only when _ifGainState, _ifGain and _ifGainLevel are all
        /// non-null. Example: if KeyMap maps IfGainState and IfGainLevel and Data also has an
        /// "IFGain" boolean, the assertion fires. Any null among the three leaves pass true.
        /// _ifGainValue is not part of the check.
        /// </summary>
        private void CheckIfGainState()
        {
            bool pass = true;
            if (_ifGainState != null && _ifGain != null && _ifGainLevel != null)
            {
                pass = false;
                AssertUtil.DebugAssert("Cannot have _ifGain and _ifGainState , _ifGainLevel at the same time!", pass);
            }
        }

        /// <summary>
        /// Stays null when the external mixer is not licensed or the bias parameter is absent,
        /// which is why OnMixerBiasStateChanged checks it for null.
        /// </summary>
        protected internal ComputedValue<string> MixerBiasAnnotation { get; set; }
        protected void AddMixerBias()
        {
            // Without the external mixer license, no mixer bias numeric value, annotation or
            // on/off value is added.
            if (!IoUtils.ExtMixerIsLicensed)
                return;

            if (_extMixingBias != null)
            {
                // The numeric value uses amplitude unit terminations for parsing, and MixerBias
                // for its label.
                base.AddNumericValue("ExtMixBias",
                                Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations),
                                SoftpanelResources.Methods.MixerBias);
                // The computed annotation is built from both the bias value and its state. Its
                // text comes from GetMixerBias, and its modifier is tied to _extMixingBiasState so
                // that visibility can follow the state through OnMixerBiasStateChanged.
                ComputedValue<string> mixerBiasAnnotation =
                   new ComputedValue<string>(this.Data, MixerBiasAnnotationKey, true, _extMixingBias, _extMixingBiasState);
                mixerBiasAnnotation.GetFunction = GetMixerBias;
                mixerBiasAnnotation.Modifier = new ValueModifier<ComputedValue<string>>(v =>
                {
                    OnMixerBiasStateChanged();
                }, _extMixingBiasState);
                this.MixerBiasAnnotation = mixerBiasAnnotation;
                this.AddValue(this.MixerBiasAnnotation);
            }
            // Checked independently of _extMixingBias, so the on/off value can be added even when
            // the numeric value and annotation are not.
            if (_extMixingBiasState != null)
            {
                base.AddOnOffValue("ExtMixBiasState",
                          SoftpanelResources.Methods.MixerBias);
            }
        }

        //Changes the string for Mixer Bias System annotations based on value of ExtMixBias and ExtMixBias state
        protected string GetMixerBias()
        {
            // The result is empty while the bias state is off. When the state is on, it is
            // MIX_BIAS_POS for zero or positive values and MIX_BIAS_NEG only for negative ones.
            // Example: state on with bias -0.5 gives "Mixer Bias: -". State on with bias 0 gives
            // "Mixer Bias: +". State off with bias -0.5 gives an empty string.
            string biasText = string.Empty;
            if (_extMixingBiasState.Value)
            {
                biasText = MIX_BIAS_POS;
                if (_extMixingBias.Value != 0 && _extMixingBias.Value < 0)
                    biasText = MIX_BIAS_NEG;
            }
            return biasText;
        }

        protected void OnMixerBiasStateChanged()
        {
            // Does nothing until AddMixerBias has created the annotation. After that, the
            // annotation is shown exactly when the bias state is on, which matches GetMixerBias
            // returning empty text when the state is off.
            if (MixerBiasAnnotation != null && _extMixingBiasState != null)
            {
                MixerBiasAnnotation.IsVisible = _extMixingBiasState.Value;
            }
        }

        protected internal ComputedValue<string> InputAnnotation { get; set; }
    }
}
