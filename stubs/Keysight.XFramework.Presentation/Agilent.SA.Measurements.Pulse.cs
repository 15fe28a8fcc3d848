// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Pulse, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Pulse
{
    public partial class DescriptionWordOnlyInformaiton
    {
        public DescriptionWordOnlyInformaiton() { }
    }
    public partial class PulseMeasurement
    {
        public static double ConvertToTraceTime(global::Agilent.SA.InstInterfaces.IDataDictionary dictionary, double p1, global::Keysight.XFramework.Presentation.TraceData traceData, bool p3) => default;
        public static double ConvertToUITime(dynamic dictionary, double value, dynamic traceData) => default;
        public static dynamic GetAcquisitionTimeOffset(dynamic dictionary, dynamic longPowerVersusTime) => default;
        public static dynamic GetPrimaryTrace(global::Agilent.SA.Measurements.Pulse.ResultData resultData) => default;
        public static dynamic GetScatterIndex(dynamic resultData) => default;
        public static dynamic GetTableMetric(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        public static dynamic GetTrace(dynamic traceData, dynamic data) => default;
        public static dynamic GetTraceIndex(global::Keysight.XFramework.Presentation.TraceData p0, global::Agilent.SA.Measurements.Pulse.ResultData p1) => default;
        public static bool Is2FpLicenseAvailable() => default;
        public static bool IsHistogram(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        public static bool IsScatter(dynamic traceData) => default;
        public static bool IsSegmentedCaptureLicensed() => default;
        public static bool IsSegmentedCaptureSupportedTrace(dynamic traceData) => default;
        public static dynamic IsTable(global::Agilent.SA.Measurements.Pulse.ResultData resultData) => default;
        public static bool IsTrendLine(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        public static bool SupportsAutoGrouping() => default;
        public static dynamic SupportsRecordAndPlayback(dynamic data) => default;
        public PulseMeasurement() { }
    }
    public enum ResultData
    {
        AmplitudeMeHist = 0,
        AvgDroop = 1,
        BottomAtMin = 2,
        BottomDroop = 3,
        BottomMeHist = 4,
        Carrier = 5,
        CarrierHist = 6,
        Chirp = 7,
        ChirpHist = 8,
        ChirpVsFrequency = 9,
        ChirpVsSample = 10,
        ClassicViewTable = 11,
        DecayHist = 12,
        DecodeHist = 13,
        DecodeTrend = 14,
        DeltaCarrier = 15,
        DeltaCarrierHist = 16,
        DeltaPhase = 17,
        DeltaPhaseHist = 18,
        Droop = 19,
        DroopHist = 20,
        DSE_av = 21,
        DSE_avHist = 22,
        DSE_max = 23,
        DSE_maxHist = 24,
        DSE_min = 25,
        DSE_minHist = 26,
        Duty = 27,
        DutyCycle = 28,
        DutyCycleHist = 29,
        DutyHist = 30,
        FallOvershoot = 31,
        FallOvershootHist = 32,
        FallPercent = 33,
        FallPercentHist = 34,
        FallTime = 35,
        FallTimeHist = 36,
        FallUncertainty = 37,
        FallUncertaintyHist = 38,
        FreqDeviationP2P = 39,
        FreqDeviationP2PHist = 40,
        FreqDeviationRMS = 41,
        FreqDeviationRMSHist = 42,
        FreqOnLine = 43,
        MagEvm = 44,
        MarkerFrequency = 45,
        MarkerFrequencyHist = 46,
        MarkerTable = 47,
        MaxOffPower = 48,
        OffEvm = 49,
        OutputHist = 50,
        OutputTrend = 51,
        PdwHist = 52,
        PdwTrend = 53,
        PeakOffPower = 54,
        Period = 55,
        PeriodHist = 56,
        PeriodPRD = 57,
        PeriodPRDHist = 58,
        Phase = 59,
        PhaseError = 60,
        PhaseErrorHist = 61,
        PhaseErrorPP = 62,
        PhaseErrorPPHist = 63,
        PhaseErrorRMS = 64,
        PhaseErrorRMSHist = 65,
        PhaseOffset = 66,
        PhaseOffsetBegin = 67,
        PhaseOffsetBeginHist = 68,
        PhaseOffsetHist = 69,
        PkRippleTimeHist = 70,
        PowerOnCont = 71,
        PowerOnLine = 72,
        PowerOnPdw = 73,
        PowerOnPulse = 74,
        PowerOnScan = 75,
        PRFUncertainty = 76,
        PRFUncertaintyHist = 77,
        Pulse = 78,
        PulseAmpData = 79,
        PulseBuilderVsSample = 80,
        PulsePhaseData = 81,
        PulseVsSample = 82,
        ResultTable = 83,
        RippleHist = 84,
        RippleP2P = 85,
        RipplePk_00_10 = 86,
        RipplePk_00_10Hist = 87,
        RipplePk_10_90 = 88,
        RipplePk_10_90Hist = 89,
        RipplePk_90_100 = 90,
        RipplePk_90_100Hist = 91,
        RiseOvershoot = 92,
        RiseOvershootHist = 93,
        RMS_00_10 = 94,
        RMS_00_10Hist = 95,
        RMS_10_90 = 96,
        RMS_10_90Hist = 97,
        RMS_90_100 = 98,
        RMS_90_100Hist = 99,
        RMS_Max = 100,
        RMS_MaxHist = 101,
        RMS_Mean = 102,
        RMS_MeanHist = 103,
        RMS_Min = 104,
        RMS_MinHist = 105,
        ScatterIntraPulseErr2Dfm = 106,
        ScatterIntraPulseRecovered2Dfm = 107,
        ScatterIntraPulseTrue2Dfm = 108,
        Spectrum = 109,
        StatisticalWaveform = 110,
        TableGeneralSettingDisplay = 111,
        TopAtMax = 112,
        TopAtMaxHist = 113,
        TopAtMinHist = 114,
        TopAtPctHist = 115,
        TopDroop = 116,
        TraceData = 117,
        Vid = 118,
        VidDecay = 119,
        VidFall = 120,
        VidRise = 121,
        VidSettled = 122,
        VidTop = 123,
        VidWidth = 124,
        VtopHist = 125,
        Width = 126,
        WidthHist = 127,
    }
}
