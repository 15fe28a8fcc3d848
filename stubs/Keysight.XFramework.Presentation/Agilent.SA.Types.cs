// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Types, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Types
{
    public enum AfSpectrumUnitAM
    {
        dBam = 0,
        dBAm = 1,
        DbAm = 2,
        dBc = 3,
        dBcPerHz = 4,
        DbcPerHz = 5,
        Hz = 6,
        Linear = 7,
        LogDbc = 8,
        LogDbv = 9,
        Pct = 10,
        percent = 11,
        Percent = 12,
        Watt = 13,
    }
    public enum AutoIfGainState
    {
        Auto = 0,
        AutoGain = 1,
        ForceHighIfGain = 2,
        ForceLowIfGain = 3,
        High = 4,
        HighGain = 5,
        Low = 6,
        LowGain = 7,
        Normal = 8,
    }
    public enum BandPassFilter
    {
        None = 0,
        CCITT = 1,
    }
    public partial class BbiqInputConfig
    {
        public BbiqInputConfig() { }
    }
    public enum BbiqInputImpedance
    {
        Ohm1M = 0,
        Ohm50 = 1,
    }
    public enum BluetoothPacketType
    {
        DH1 = 0,
        DH3 = 1,
        DH5 = 2,
    }
    public enum ChannelFilterType
    {
        Cosine = 0,
        Flattop = 1,
        FlatTop = 2,
        Gaussian = 3,
        RaisedCosine = 4,
        RectChannel = 5,
        RootCos = 6,
        RootNyquist = 7,
        RootRaisedCosine = 8,
        RootShortNyquist = 9,
        ShortNyquist = 10,
    }
    public partial class Colors3d
    {
        public Colors3d() { }
    }
    public partial class CoordMap
    {
        public CoordMap(object xAxisMin, object xAxisMax, object yMax, object yMin, object scale, global::Agilent.SA.Graph.UnitConversion p5, object grid) { }
        public virtual void UpdateRanges(dynamic scale, dynamic gridRectangle) { }
        public virtual global::Agilent.SA.Types.IntRange HorzIntRange { get; set; }
        public virtual global::Agilent.SA.Types.IntRange VertIntRange { get; set; }
        public CoordMap() { }
    }
    public enum CustomOfdmStandard
    {
        FIVE_GTF_192MHZ = 0,
        FIVE_GTF_384MHz = 1,
        None = 2,
    }
    public partial class DataKeyConstants
    {
        public static string IfPathSelectable { get; } = "IfPathSelectable";
    }
    public partial class DataNames
    {
        public static global::Keysight.XFramework.Common.ResourceString BluetoothPacketType { get; set; } = "BluetoothPacketType";
        public static global::Keysight.XFramework.Common.ResourceString Impedance { get; set; } = "Impedance";
        public static global::Keysight.XFramework.Common.ResourceString Is97d98dBandClass { get; set; } = "Is97d98dBandClass";
        public static global::Keysight.XFramework.Common.ResourceString LPS_ActualAcqPoints { get; set; } = "LPS_ActualAcqPoints";
        public static global::Keysight.XFramework.Common.ResourceString LPS_BarStateArray { get; set; } = "LPS_BarStateArray";
        public static global::Keysight.XFramework.Common.ResourceString LPS_BarWidth { get; set; } = "LPS_BarWidth";
        public static global::Keysight.XFramework.Common.ResourceString LPS_BarXStartArray { get; set; } = "LPS_BarXStartArray";
        public static global::Keysight.XFramework.Common.ResourceString LPS_CaptureTime { get; set; } = "LPS_CaptureTime";
        public static global::Keysight.XFramework.Common.ResourceString LPS_InfoBw { get; set; } = "LPS_InfoBw";
        public static global::Keysight.XFramework.Common.ResourceString LPS_RfEnvelopeTrace { get; set; } = "LPS_RfEnvelopeTrace";
        public static global::Keysight.XFramework.Common.ResourceString LPS_SampleInterval { get; set; } = "LPS_SampleInterval";
        public static global::Keysight.XFramework.Common.ResourceString LPS_XAutoScale_RfEnv { get; set; } = "LPS_XAutoScale_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_XRefLevel_RfEnv { get; set; } = "LPS_XRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_XRefPosition_RfEnv { get; set; } = "LPS_XRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_XScalePerDiv_RfEnv { get; set; } = "LPS_XScalePerDiv_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_YAutoScale_RfEnv { get; set; } = "LPS_YAutoScale_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_YRefLevel_RfEnv { get; set; } = "LPS_YRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_YRefPosition_RfEnv { get; set; } = "LPS_YRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString LPS_YScalePerDiv_RfEnv { get; set; } = "LPS_YScalePerDiv_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString RadioStandard { get; set; } = "RadioStandard";
        public DataNames() { }
    }
    public enum DataSourceGeneralPurpose
    {
        LiveUncorrected = 0,
        Recorded = 1,
        Replay = 2,
    }
    /// <summary>The analog demod types: the engine gives each of its names for the AM, FM, PM and FM stereo demodulation
    /// one value (typed further in place; the screens read the one measurement's type under each of them).</summary>
    public enum DemodType
    {
        AFSpectrum = 0,
        Am = 1,
        AM = 1,
        AmAccuracy = 1,
        AMPeak = 4,
        AVGAMPM = 5,
        FelDeviation = 6,
        Fm = 7,
        FM = 7,
        FM_Ratio = 9,
        FM_Stereo = 23,
        FmAccuracy = 7,
        FmPlusFm = 12,
        FMStereo = 23,
        FMWideNarrow = 14,
        FSK = 15,
        Legacy = 16,
        MPXMetrics = 17,
        Off = 18,
        PhaseNoise = 19,
        Pm = 20,
        PM = 20,
        PmAccuracy = 20,
        Stereo = 23,
        Undefined = 24,
        Wfm = 25,
        Uninitialized = 26,
        Unknown = 27,
    }
    public enum Detector
    {
        Average = 0,
        AverageRms = 1,
        BbPower = 2,
        Current_Peak = 3,
        Emi_Average = 4,
        EmiAverage = 5,
        EmiCISPRAverage = 6,
        EmiRMSAverage = 7,
        Mqp = 8,
        NegativePeak = 9,
        NegativeVoltage_Peak = 10,
        NegPeak = 11,
        None = 12,
        Normal = 13,
        Peak = 14,
        PeakAverageRatio = 15,
        Positive = 16,
        Power = 17,
        Quasipeak = 18,
        QuasiPeak = 19,
        Rms = 20,
        RMS = 21,
        Rms_Average = 22,
        RmsAverage = 23,
        Sample = 24,
        Voltage_Peak = 25,
    }
    public enum DetectorMAM
    {
        Average_RMS = 0,
        Avg = 1,
        BandpassPeak = 2,
        Cispr = 3,
        CISPRAverage = 4,
        CISPRRMS = 5,
        Emi_Avg = 6,
        NegPeak = 7,
        None = 8,
        Normal = 9,
        Off = 10,
        Peak = 11,
        QuasiPeak = 12,
        Rms_Avg = 13,
    }
    public enum DigitalDemodMeasConfig
    {
        ZIGBEE_17_1_V_6_1_0 = 0,
        ZIGBEE_17_2_V_7_2_0 = 1,
        ZIGBEE_17_3_V_7_2_0 = 2,
        ZigbeePreset1 = 3,
        ZigbeePreset2 = 4,
        ZigbeePreset3 = 5,
        ZWAVE_17_10_1 = 6,
        ZWAVE_17_10_2 = 7,
        ZWAVE_17_10_3 = 8,
        ZWavePreset1 = 9,
        ZWavePreset2 = 10,
        ZWavePreset3 = 11,
    }
    public enum DigitalDemodRadioStandard
    {
        NONE = 0,
        NoneStandard = 1,
        Std802_15_4_2450 = 2,
        TDSCDMA = 3,
        TWO_FSK = 4,
        Zigbee = 5,
        ZIGBEE = 6,
        ZWave = 7,
        ZWAVE = 8,
    }
    public enum EmcStandard
    {
        Cispr = 0,
        CISPR = 1,
        Mil = 2,
        None = 3,
        OFF = 4,
    }
    public enum EnableNonStdMeasurements
    {
        Off = 0,
        Enabled = 1,
        OnAbs = 2,
    }
    public enum EnumYRefPosition
    {
        Bottom = 0,
        Center = 1,
        Top = 2,
    }
    public enum FmtGraphicalControl
    {
        DRAGGING = 0,
    }
    public partial class FmtTriggerMask
    {
        public static global::Agilent.SA.Types.FmtTriggerMask FMT_TRIGGER_NONE { get; set; }
        public static global::Agilent.SA.Types.FmtTriggerMask Inside { get; set; }
        public static global::Agilent.SA.Types.FmtTriggerMask Outside { get; set; }
        public FmtTriggerMask() { }
    }
    public enum HighPassFilter
    {
        None = 0,
        HPF_300Hz = 1,
        HPF_400Hz = 2,
        HPF_50Hz = 3,
    }
    public enum ImageShiftMixingLockEnum
    {
        Alternate = 0,
        Normal = 1,
        NormalLock = 2,
    }
    public partial class IntRange
    {
        public IntRange(object left, object right) { }
        public IntRange() { }
    }
    public enum Is97d98dBandClass
    {
        Class_0 = 0,
        Class_1 = 1,
    }
    public partial interface IYSideAnnotGenerator
    {
        void UpdateAnnotations(double yScalePerDiv, int numOfAnnotations, global::Agilent.SA.Types.ScaleType yScaleType, bool support4Digits, bool support2DigitsVolt);
        global::System.Func<int, double> GetYAnnotFunc { get; set; }
        global::Agilent.SA.Graph.UnitConversion UnitConversion { get; set; }
        global::System.Action<int, string> UpdateResultAction { get; set; }
    }
    public partial class KnownViewItemKeys
    {
        public static global::Keysight.XFramework.Common.ResourceString CenterFrequency { get; set; } = "CenterFrequency";
        public static global::Keysight.XFramework.Common.ResourceString ElectricalAtten { get; set; } = "ElectricalAtten";
        public static global::Keysight.XFramework.Common.ResourceString ElectricalAttenState { get; set; } = "ElectricalAttenState";
        public static global::Keysight.XFramework.Common.ResourceString IfGainState { get; set; } = "IfGainState";
        public static global::Keysight.XFramework.Common.ResourceString InputZ { get; set; } = "InputZ";
        public static global::Keysight.XFramework.Common.ResourceString MechanicalAttenWithoutAuto { get; set; } = "MechanicalAttenWithoutAuto";
        public static global::Keysight.XFramework.Common.ResourceString NfeAnnotation { get; set; } = "NfeAnnotation";
        public static global::Keysight.XFramework.Common.ResourceString Pause { get; set; } = "Pause";
        public static global::Keysight.XFramework.Common.ResourceString ReferenceLevel { get; set; } = "ReferenceLevel";
        public static global::Keysight.XFramework.Common.ResourceString Restart { get; set; } = "Restart";
        public static global::Keysight.XFramework.Common.ResourceString ResultType { get; set; } = "ResultType";
        public static global::Keysight.XFramework.Common.ResourceString ScalePerDivision { get; set; } = "ScalePerDivision";
        public static global::Keysight.XFramework.Common.ResourceString SweepMeasure { get; set; } = "SweepMeasure";
        public static global::Keysight.XFramework.Common.ResourceString XCenterPopup1 { get; set; } = "XCenterPopup1";
        public static global::Keysight.XFramework.Common.ResourceString XCenterRow1Value { get; set; } = "XCenterRow1Value";
        public static global::Keysight.XFramework.Common.ResourceString XLeftPopup1 { get; set; } = "XLeftPopup1";
        public static global::Keysight.XFramework.Common.ResourceString XLeftPopup2 { get; set; } = "XLeftPopup2";
        public static global::Keysight.XFramework.Common.ResourceString XLeftRow2Value { get; set; } = "XLeftRow2Value";
        public static global::Keysight.XFramework.Common.ResourceString XRightPopup1 { get; set; } = "XRightPopup1";
        public static global::Keysight.XFramework.Common.ResourceString XRightPopup2 { get; set; } = "XRightPopup2";
        public static global::Keysight.XFramework.Common.ResourceString XRightRow2_1Value { get; set; } = "XRightRow2_1Value";
        public static global::Keysight.XFramework.Common.ResourceString XRightRow2_2Value { get; set; } = "XRightRow2_2Value";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
        public static global::Keysight.XFramework.Common.ResourceString YAutoScaling { get; set; } = "YAutoScaling";
        public static global::Keysight.XFramework.Common.ResourceString YAxisUnit { get; set; } = "YAxisUnit";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosition { get; set; } = "YRefPosition";
        public KnownViewItemKeys() { }
    }
    public enum LimitControlMode
    {
        Absolute = 0,
        Axis = 1,
        Fixed = 2,
        LimitFixed = 3,
        LimitRRL = 4,
        Relative = 5,
    }
    public partial class ListSequencerRadioBand
    {
        public ListSequencerRadioBand() { }
    }
    public partial class ListSequencerRadioStandard
    {
        public static global::Agilent.SA.Types.ListSequencerRadioStandard LteFdd { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard LteTdd { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard TdScdma { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard WcdmaHspa { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard CdmaCdma2000 { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard GsmEdge { get; set; }
        public static global::Agilent.SA.Types.ListSequencerRadioStandard None { get; set; }
        public ListSequencerRadioStandard() { }
    }
    public enum LowPassFilter
    {
        None = 0,
        LPF_15kHz = 1,
        LPF_30kHz = 2,
        LPF_3kHz = 3,
        LPF_80kHz = 4,
    }
    public enum LteBWType
    {
        _50_M = 0,
        B10MHzLowBand = 1,
        BW_FFS_6_MHz = 2,
        BW10 = 3,
        BW15 = 4,
        BW1p4 = 5,
        BW20 = 6,
        Bw200MHz = 7,
        BW3 = 8,
        BW5 = 9,
        Hz1_4M = 10,
        Hz10M = 11,
        Hz15M = 12,
        Hz20M = 13,
        Hz3M = 14,
        Hz5M = 15,
        LTE_1_4_MHz = 16,
        LTE_10_MHz = 17,
        LTE_15_MHz = 18,
        LTE_20_MHz = 19,
        LTE_3_MHz = 20,
        LTE_5_MHz = 21,
        LteBW10 = 22,
        LteBW3 = 23,
        LteBW5 = 24,
        MHz_1_4 = 25,
        NB = 26,
        NbIot = 27,
        NBIoT = 28,
        Nbiot200kHz = 29,
    }
    public partial class LteDuplexDivisionMode
    {
        public static global::Agilent.SA.Types.LteDuplexDivisionMode FDD { get; set; }
        public LteDuplexDivisionMode() { }
    }
    /// <summary>
    /// An LTE link's direction (typed further in place: an engine enum, which the screens cast an enumerated parameter's
    /// value to). The project's code names the downlink and the uplink in several spellings: each is the same member.
    /// </summary>
    public enum LteLinkType
    {
        Downlink = 0,
        Uplink = 1,
        NBIoT = 2,
        Tdd = 4,
        AT_LTE_LINK_DL = Downlink,
        Down = Downlink,
        DOWN = Downlink,
        DownLink = Downlink,
        LteLinkTypeDownlink = Downlink,
        MeasureDownlink = Downlink,
        VALUE_SA_PHYSICS_LTEDEMOD_LTELINKTYPE_DOWNLINK = Downlink,
        UP = Uplink,
        LteLinkTypeUplink = Uplink,
        MeasureUplink = Uplink,
    }
    public partial class LtePrachCyclicShiftSet
    {
        public LtePrachCyclicShiftSet() { }
    }
    public enum ManualAuto
    {
        Auto = 0,
    }
    public enum MarkerMode
    {
        Actual = 0,
        BandPower = 1,
        Delta = 2,
        DELTa = 3,
        DeltaPair = 4,
        DisplayTrace = 5,
        Fixed = 6,
        FIXed = 7,
        FixedDelta = 8,
        MaxTrace = 9,
        Noise = 10,
        Normal = 11,
        NORMal = 12,
        Off = 13,
        OFF = 14,
        op_from_int = 15,
        Point = 16,
        PointDelta = 17,
        Polar = 18,
        PolarDelta = 19,
        Position = 20,
        Single = 21,
        Span = 22,
    }
    public partial class Mask
    {
        public virtual void Dispose() { }
        public virtual void UpdateMaskData(double[] p0, double[] p1, double[] p2, double[] p3) { }
        public virtual void UpdateMaskDisplay(global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs p0) { }
        public virtual global::Agilent.SA.Types.CoordMap Coordinate { get; set; }
        public virtual dynamic FmtGraphControl { get; set; }
        public virtual double MaskDensityEditorOpacity { get; set; }
        public virtual double MaskDensityHue { get; set; }
        public virtual double MaskDensityOpacity { get; set; }
        public virtual bool MaskOpacityPreview { get; set; }
        public virtual bool MaskTrigger { get; set; }
        public virtual global::Agilent.SA.Types.FmtTriggerMask TriggerMask { get; set; }
        public Mask() { }
    }
    public enum Mcs
    {
        Mcs0 = 0,
    }
    public partial class MechAttenStep
    {
        public static implicit operator global::Agilent.SA.Types.MechAttenStep(int value) => default;
        public static dynamic ASync { get; set; }
        public static dynamic AttCouplingRatio { get; set; }
        public static dynamic Attn2dB { get; set; }
        public static dynamic Attn5dB { get; set; }
        public static dynamic AttStatusOneByteCode { get; set; }
        public static dynamic Auto { get; set; }
        public static dynamic Ch { get; set; }
        public static dynamic coarse { get; set; }
        public static dynamic Coupled { get; set; }
        public static dynamic Disabled { get; set; }
        public static dynamic EightyDb { get; set; }
        public static dynamic fine { get; set; }
        public static dynamic FiveDb { get; set; }
        public static dynamic FiveDbStep { get; set; }
        public static dynamic Fixed { get; set; }
        public static dynamic Fixed10dB { get; set; }
        public static dynamic Fixed2dB { get; set; }
        public static dynamic Fmt_1dB { get; set; }
        public static dynamic Fmt_5dB { get; set; }
        public static dynamic HalfStep { get; set; }
        public static dynamic Hold { get; set; }
        public static dynamic Large { get; set; }
        public static dynamic Low { get; set; }
        public static dynamic Manual { get; set; }
        public static dynamic MaxAttenBelowMax { get; set; }
        public static dynamic Maximum { get; set; }
        public static dynamic MechAtten_0dB_ItemIndex { get; set; }
        public static dynamic MechAtten_10dB_ItemIndex { get; set; }
        public static dynamic MechAttenCoarseStep { get; set; }
        public static dynamic MechAttenFineStep { get; set; }
        public static dynamic MechAttenStepHaveAuto { get; set; }
        public static dynamic MechAttenStepHaveAutoNo01 { get; set; }
        public static dynamic Medium { get; set; }
        public static dynamic MinAttenAboveMin { get; set; }
        public static dynamic Normal { get; set; }
        public static dynamic OneDb { get; set; }
        public static dynamic OneDbStep { get; set; }
        public static dynamic OneStep { get; set; }
        public static dynamic Optimize { get; set; }
        public static dynamic Recommended { get; set; }
        public static dynamic Run { get; set; }
        public static dynamic S10DB { get; set; }
        public static dynamic S1DB { get; set; }
        public static dynamic Small { get; set; }
        public static dynamic Standard { get; set; }
        public static dynamic Step1 { get; set; }
        public static dynamic Step10 { get; set; }
        public static dynamic Step10dB { get; set; }
        public static dynamic Step15 { get; set; }
        public static dynamic Step1dB { get; set; }
        public static dynamic Step1Db { get; set; }
        public static dynamic Step2 { get; set; }
        public static dynamic Step2dB { get; set; }
        public static dynamic Step5 { get; set; }
        public static dynamic Step5dB { get; set; }
        public static dynamic Step5Db { get; set; }
        public static dynamic Stepped1Db { get; set; }
        public static dynamic Stepped2Db { get; set; }
        public static dynamic Sync10dB { get; set; }
        public static dynamic TenDb { get; set; }
        public static dynamic TwoDb { get; set; }
        public static dynamic Uncoupled { get; set; }
        public static dynamic ZeroDb { get; set; }
        public MechAttenStep() { }
    }
    public enum MmrDeEmphasis
    {
        Off = 0,
        Deemphasis25us = 1,
        Deemphasis50us = 2,
        Deemphasis750us = 3,
        Deemphasis75us = 4,
    }
    public partial class ObservableCollectionEx<T0>
    {
        public virtual void AddRange(dynamic items) { foreach (T0 item in items) Add(item); }
        public ObservableCollectionEx() { }
    }
    public enum PeriodTrigSyncSource
    {
        BbiqEvtr1 = 0,
        Evtr1 = 1,
        Evtr2 = 2,
        Ext1 = 3,
        Ext2 = 4,
        Ext3Balanced = 5,
        External1 = 6,
        External2 = 7,
        ExternalOne = 8,
        ExternalTwo = 9,
        Internal = 10,
        None = 11,
        Off = 12,
        PxiBackplane = 13,
        RearPanelExt3 = 14,
        RfBurst = 15,
        RFBurst = 16,
        Unbalanced3 = 17,
    }
    public enum RadioStandard
    {
        APCO25 = 0,
        bluetooth = 1,
        Bluetooth = 2,
        bluetooth_reduced = 3,
        CDMA = 4,
        Cdma2000 = 5,
        CDMA2000 = 6,
        Cdma2000Ev = 7,
        CdmaFwRev = 8,
        cdmaOne_Mod1_IS95A_dyn_range = 9,
        cdmaOne_Mod1_IS98A_dyn_range = 10,
        cdmaOne_Mod2_IS95A_dyn_range = 11,
        cdmaOne_Mod2_IS98A_dyn_range = 12,
        cdmaOne_RC1_EVM = 13,
        cdmaOne_RC1_MER = 14,
        cdmaOne_RC10_EVM = 15,
        cdmaOne_RC11_EVM = 16,
        cdmaOne_RC2_EVM = 17,
        cdmaOne_RC2_MER = 18,
        cdmaOne_RC3_EVM = 19,
        cdmaOne_RC3_MER = 20,
        cdmaOne_RC4_EVM = 21,
        cdmaOne_RC5_EVM = 22,
        cdmaOne_RC6_EVM = 23,
        cdmaOne_RC7_EVM = 24,
        cdmaOne_RC8_EVM = 25,
        cdmaOne_RC9_EVM = 26,
        CdmaRevRev = 27,
        CFMeasrc = 28,
        DAB = 29,
        DECT = 30,
        DTMB = 31,
        Dvbt = 32,
        DVBT_6MHz = 33,
        DVBT_7MHz = 34,
        DVBT_8MHz = 35,
        Edge = 36,
        EDGE = 37,
        EUTRA_20MHZ = 38,
        EUTRA_5MHZ = 39,
        FCC15 = 40,
        FccPart15 = 41,
        Fcdpa_1_28_d = 42,
        FOMA_UMTS_5 = 43,
        GSM = 44,
        GsmPhs = 45,
        Hiperlan2 = 46,
        HiperLan2 = 47,
        HsdpaUeRxTest = 48,
        HsdpaUeTxTest = 49,
        iDEN = 50,
        IDEN_SSR5Ref = 51,
        IEC_61000_4_3 = 52,
        IEEE802_11aj = 53,
        IEEE802_11p = 54,
        IEEE802_16 = 55,
        Ieee80211A = 56,
        Ieee80211B = 57,
        Ieee80211G = 58,
        IS_95 = 59,
        IS_97_98_D = 60,
        IS2000_3GPP2 = 61,
        Is95A = 62,
        Is95C = 63,
        J_STD_008 = 64,
        JDC = 65,
        Jstd008 = 66,
        LTE_1_4_MHz = 67,
        LTE_10_MHz = 68,
        LTE_15_MHz = 69,
        LTE_20_MHz = 70,
        LTE_3_MHz = 71,
        LTE_5_MHz = 72,
        LTE_FDD = 73,
        MBOA = 74,
        MIL_STD_461G_RE_102 = 75,
        Nadc = 76,
        NADC = 77,
        New3G = 78,
        New4G = 79,
        New4G_5G1 = 80,
        New4G_5G2 = 81,
        New4G_5G3 = 82,
        New4G_5G4 = 83,
        New4G_5GMR = 84,
        New5G_UCONFORMANCE = 85,
        NF_T11220 = 86,
        NFC = 87,
        NicamGPalB = 88,
        NicamIPalB = 89,
        NicamLSecAm = 90,
        None = 91,
        NoStandard = 92,
        NRMmW5G_ACP_IEEE = 93,
        NRMmW5G_CCDF_IEEE = 94,
        NRMmW5G_CONDITIONTXQUALCOHO = 95,
        NRMmW5G_CONDITIONTXQUALCOLH = 96,
        NRMmW5G_CW_3GPP_FR2 = 97,
        NRMmW5G_CW_IEEE = 98,
        NRMmW5G_EVM_IEEE = 99,
        NRMmW5G_OBW_IEEE = 100,
        NRMmW5G_PHASENOISE_IEEE = 101,
        NRMmW5G_PWR_IEEE = 102,
        NRMmW5G_SEM_IEEE = 103,
        NRMmW5G_SPUR_IEEE = 104,
        PACS = 105,
        Pdc = 106,
        PDC = 107,
        PDCH = 108,
        PHS = 109,
        RadioStandardNone = 110,
        RadioStdHighAlarm = 111,
        RadioStdLowAlarm = 112,
        RadioStdNonstandard = 113,
        RadioStdOffLineHi = 114,
        RadioStdOffLineLo = 115,
        RadioStdOffLineMax = 116,
        RadioStdOffLineMid = 117,
        RadioStdOnlineHi = 118,
        RadioStdOnlineLo = 119,
        RadioStdOnlineMax = 120,
        RadioStdOnlineMid = 121,
        RadioStdOnlineUserDef = 122,
        RStd5000 = 123,
        RStd5002 = 124,
        RStd5004 = 125,
        RStd5008 = 126,
        RStd5009 = 127,
        RStd5010 = 128,
        S_DMB_1_54M_MODE = 129,
        SdmbSystemE = 130,
        TD_SCDMA_E = 131,
        TD_SCDMA_EUTRA_FDD_E_TM_1_1 = 132,
        TD_SCDMA_EUTRA_FDD_E_TM_2 = 133,
        TD_SCDMA_EUTRA_FDD_E_TM_3_1 = 134,
        TD_SCDMA_EUTRA_FDD_E_TM_3_2 = 135,
        TD_SCDMA_Test_Model_1 = 136,
        TD_SCDMA_Test_Model_1_64DPCH = 137,
        TdScdma = 138,
        tdscdma_1_28_d = 139,
        tdscdma_1_28_u = 140,
        Tetra = 141,
        TETRA = 142,
        UWBindoor = 143,
        W_CDMA = 144,
        WCDMA = 145,
        WCDMA_3GPP = 146,
        WCDMA_3GPP2 = 147,
        Wcdma3Gpp = 148,
        WCdmaBtsTest = 149,
        WCdmaUeTest = 150,
        WiBro = 151,
        Wlan_802_11a = 152,
        Wlan_802_11ac_160MHZ = 153,
        Wlan_802_11ac_20MHZ = 154,
        Wlan_802_11ac_40MHZ = 155,
        Wlan_802_11ac_80MHZ = 156,
        Wlan_802_11ad = 157,
        Wlan_802_11b = 158,
        Wlan_802_11g = 159,
        Wlan_802_11n_20MHZ = 160,
        Wlan_802_11n_40MHZ = 161,
        Wlan11Ax = 162,
        Wlan11Be = 163,
        Wlan11Nac = 164,
        Wlan9a = 165,
        Wlan9b = 166,
        Wlan9c = 167,
    }
    public enum RfBurstTriggerLevelType
    {
        Absolute = 0,
        UsingAbsoluteTriggerLevel = 0,
        Relative = 1,
    }
    [global::System.Flags]
    public enum SaveRecallKind
    {
        CalTable = 0,
        DemodInfo = 1 << 0,
        DigDemodInfo = 1 << 1,
        EvmMeasTrace = 1 << 2,
        EvmResultsCarrierSetup = 1 << 3,
        kTraceData = 1 << 4,
        MeasResultReport = 1 << 5,
        MeasurementReport = 1 << 6,
        Nfig = 1 << 7,
        PulseMeasData = 1 << 8,
        Recall = 1 << 9,
        SAParameterSet = 1 << 10,
        Save = 1 << 11,
        Xml = 1 << 12,
    }
    /// <summary>
    /// A Y (or X) scale: logarithmic or linear. The project names each one more than one way (the swept amplitude panel
    /// offers Log and Lin for the parameter its trace compares to LogScale and LinScale, and reads a linear scale as
    /// volts, Vrms), so those names are the same members; LogVoltage stands apart.
    /// </summary>
    public enum ScaleType
    {
        Log = 0,
        LogScale = Log,
        Lin = 1,
        LinScale = Lin,
        Linear = Lin,
        Vrms = Lin,
        LogVoltage = 2,
    }
    public enum Slope
    {
        Negative = 0,
        Positive = 1,
    }
    public enum StepTimeControl
    {
        STEP = 0,
        TIMEBASE = 1,
    }
    public enum TraceViewBlank
    {
        Active = 0,
        Average = 1,
        Background = 2,
        Blank = 3,
        BlankTrace = 4,
        Live = 5,
        On = 6,
        Show = 7,
        Upd = 8,
        Update = 9,
        View = 10,
        ViewAndWrite = 11,
        ViewAverage = 12,
        ViewOnly = 13,
        WriteOnly = 14,
        Writing = 15,
    }
    public enum TriggerSource
    {
        AmPmPower = 0,
        AuxMag = 1,
        BACKPLANE = 2,
        BandPower = 3,
        Burst = 4,
        DemodI = 5,
        DemodQ = 6,
        Ext1 = 7,
        Ext2 = 8,
        Ext3Balanced = 9,
        Ext3Unbalanced = 10,
        External = 11,
        External1 = 12,
        External2 = 13,
        External3 = 14,
        ExtIn = 15,
        ExtInMulti = 16,
        ExtTrig1 = 17,
        ExtTrig2 = 18,
        ExtTrig3 = 19,
        FastFrame = 20,
        Fmt = 21,
        FMT = 22,
        FmtTrigger = 23,
        Frame = 24,
        Free = 25,
        FreeRun = 26,
        FreeRunVideo = 27,
        FrequencyMask = 28,
        GateTrigger = 29,
        HwIqMag = 30,
        IDemodulated = 31,
        IF = 32,
        IFMask = 33,
        IFPower = 34,
        Immediate = 35,
        InputI = 36,
        InputQ = 37,
        Internal = 38,
        IqMag = 39,
        K_Measurement = 40,
        Level = 41,
        Line = 42,
        LineAc = 43,
        LineTrigger = 44,
        MagnitudeFE = 45,
        MeasHwAuxMag = 46,
        MeasHwI = 47,
        MeasHwIInput = 48,
        MeasHwMag = 49,
        MeasHwQ = 50,
        MeasHwQInput = 51,
        MeasStop = 52,
        MTG_FIRST = 53,
        MTG_PEAK = 54,
        MTG_SLOT = 55,
        MTG_SUBFRAME = 56,
        MTG_SYMBOL = 57,
        Period = 58,
        Periodic = 59,
        PeriodicSync = 60,
        PeriodicTimer = 61,
        PrExtEvent = 62,
        PrExtFrame = 63,
        PrExtSlotDetection = 64,
        ProtChanDetect = 65,
        ProtEvent = 66,
        ProtFrameAlign = 67,
        Protocol_ChanDetection = 68,
        Protocol_Event = 69,
        Protocol_FrameAligned = 70,
        ProtocolChanDetection = 71,
        ProtocolChannelDetection = 72,
        ProtocolDecoder = 73,
        ProtocolEvent = 74,
        ProtocolFrameAligned = 75,
        Pxi = 76,
        Pxi_Digital = 77,
        PxiBackplane = 78,
        QDemodulated = 79,
        RealI = 80,
        RealQ = 81,
        RearPanelExt3 = 82,
        RfBurst = 83,
        RFBurst = 84,
        RFBurstNegative = 85,
        RfEnvelope = 86,
        StreamMark = 87,
        TriggerIn = 88,
        Tv = 89,
        TV = 90,
        TvTrigger = 91,
        URAM = 92,
        VectorIQGateTrigger = 93,
        Video = 94,
        VideoBandwidthEnvelope = 95,
        VideoTrigger = 96,
    }
    public enum VmaStandard
    {
        Dect = 0,
        Dmr = 1,
        Dpmr = 2,
        Edge = 3,
        MilStdCpm = 4,
        Nadc = 5,
        None = 6,
        Pdc = 7,
        Phs = 8,
        SoqpskTg = 9,
        Tetra = 10,
        VdlMode3 = 11,
        Vmad_DDAPCO25 = 12,
        Vmad_DDAPCO25EVM = 13,
        Vmad_DDAPCO25HCPM = 14,
        Vmad_DDAPCO25HDQPSK = 15,
        Vmad_DDAPCO25HDQPSKEVM = 16,
        Vmad_DDDVB16APSK = 17,
        Vmad_DDDVB16APSKL = 18,
        Vmad_DDDVB16APSKS2X = 19,
        Vmad_DDDVB16NAPSK = 20,
        Vmad_DDDVB16NAPSKL = 21,
        Vmad_DDDVB16NAPSKS2X = 22,
        Vmad_DDDVB32APSK = 23,
        Vmad_DDDVB32APSKL = 24,
        Vmad_DDDVB32APSKS2X = 25,
        Vmad_DDDVB32NAPSK = 26,
        Vmad_DDDVB32NAPSKL = 27,
        Vmad_DDMILSTD188181CCPM = 28,
        Vmad_DDSOQPSKTG = 29,
        Vmad_Wi_SUNFSK = 30,
        Vmad_Wi_SUNFSKFEC = 31,
        Vmad_Wi_SUNOFDM = 32,
        Vmad_Wi_SUNOFDMFEC = 33,
        Vmad_Wi_SUNOQPSK = 34,
        Vmad_Wi_SUNOQPSKFEC = 35,
        Vmad_Wi_SUNQAM = 36,
    }
    public enum WlanHeLtfSize
    {
        Other = 0,
        X1 = 1,
        X2 = 2,
        X4 = 3,
    }
    public enum WLANRadioStandard
    {
        Accessdot11a = 0,
        dot11a = 1,
        dot11g = 2,
        dot11j = 3,
        dot11p10M = 4,
        dot11p20M = 5,
        Lte6M = 6,
        Lte7M = 7,
        Lte8M = 8,
        o11a = 9,
        o11b = 10,
        o11g = 11,
        o11n20 = 12,
        o11n40 = 13,
        o11p = 14,
        W11b = 15,
        Wlan80211ac160 = 16,
        Wlan80211ac20 = 17,
        Wlan80211ac40 = 18,
        Wlan80211ac80 = 19,
        Wlan80211ac80plus80 = 20,
        Wlan80211af6M = 21,
        Wlan80211af7M = 22,
        Wlan80211af8M = 23,
        Wlan80211ag = 24,
        Wlan80211agjp = 25,
        Wlan80211ah16M = 26,
        Wlan80211ah1M = 27,
        Wlan80211ah2M = 28,
        Wlan80211ah4M = 29,
        Wlan80211ah8M = 30,
        Wlan80211ax160 = 31,
        Wlan80211ax20 = 32,
        Wlan80211ax40 = 33,
        Wlan80211ax80 = 34,
        Wlan80211ax80plus80 = 35,
        Wlan80211bg = 36,
        Wlan80211DsssOfdm = 37,
        Wlan80211g = 38,
        Wlan80211jp = 39,
        Wlan80211jpDsss = 40,
        Wlan80211jpOfdm = 41,
        Wlan80211n20M = 42,
        Wlan80211n40M = 43,
        Wlan80211nHT20 = 44,
        Wlan80211p = 45,
        WLANRadioStdTV6MHz = 46,
        WLANRadioStdTV7MHz = 47,
        WLANRadioStdTV8MHz = 48,
    }
    public partial class WlanRuSize
    {
        public WlanRuSize() { }
    }
    /// <summary>Where the reference value sits on a graph: the engine gives each of its names for the bottom, the
    /// center and the top one value of the three (typed further in place).</summary>
    public enum YRefPosition
    {
        AlignExpandFromBottom = 0,
        Bottom = 0,
        Bottom_0Div = 0,
        BottomRC = 0,
        BottomRef = 0,
        BottomScaled = 0,
        BottomValue = 0,
        Center = 1,
        CENTER = 1,
        Centered = 1,
        CenterValue = 1,
        FiftyPercent = 1,
        Lower = 0,
        MaxAbove = 2,
        Middle = 1,
        MiddleRC = 1,
        Posistion0 = 0,
        Posistion10 = 2,
        Posistion5 = 1,
        RefValueAtBottom = 0,
        RefValueAtCenter = 1,
        RefValueAtTop = 2,
        Top = 2,
        Top_10Div = 2,
        TopRC = 2,
        TopScaled = 2,
        TopValue = 2,
        Upper = 2,
        YLower = 0,
        YUpper = 2,
    }
}
