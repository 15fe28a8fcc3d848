// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.DDemod, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.DDemod
{
    public partial class MeasFilterType
    {
        public static dynamic Cosine { get; set; }
        public static dynamic Edge { get; set; }
        public static dynamic Gaussian { get; set; }
        public static dynamic IS95BasebandPhaseComp { get; set; }
        public static dynamic LowPass { get; set; }
        public static dynamic None { get; set; }
        public static dynamic Rect { get; set; }
        public static dynamic UserDefined { get; set; }
        public static dynamic UserDefinedFilter { get; set; }
        public MeasFilterType() { }
    }
    public partial class RefFilterType
    {
        public static dynamic ApcoRCosine_Phase2 { get; set; }
        public static dynamic Cosine { get; set; }
        public static dynamic EDGE { get; set; }
        public static dynamic Gaussian { get; set; }
        public static dynamic Half_Sine { get; set; }
        public static dynamic IS95 { get; set; }
        public static dynamic RCos_3Symbols { get; set; }
        public static dynamic RCos_4Symbols { get; set; }
        public static dynamic Rect { get; set; }
        public static dynamic RootCos { get; set; }
        public static dynamic SOQPSK_TG { get; set; }
        public static dynamic UserDefined { get; set; }
        public static dynamic UserDefinedFilter { get; set; }
        public static dynamic ZigBee2450Mhz { get; set; }
        public RefFilterType() { }
    }
    public partial class ScaleImmediate
    {
        public static void DoYAutoScale(dynamic dataDictionary, dynamic currentWindow) { }
        public ScaleImmediate() { }
    }
    public enum TraceDataType
    {
        AmplitudeError = 0,
        AmState = 1,
        ChannelDecode = 2,
        ChannelFrequencyResponse = 3,
        ChannelImpulseResponse = 4,
        Constellation = 5,
        Decode = 6,
        DecodeTable = 7,
        ErrorSummary = 8,
        ErrorVectorSpectrum = 9,
        ErrorVectorTimeData = 10,
        EVMConstellation = 11,
        EvmRmsAverage = 12,
        EvmRmsMax = 13,
        FmState = 14,
        ImaginaryPreview = 15,
        Invalid = 16,
        IQMeasSpectrum = 17,
        IQMeasTime = 18,
        IQRefSpectrum = 19,
        IQRefTime = 20,
        MagnitudeErrorAverage = 21,
        MagnitudeErrorMax = 22,
        MeasurementData = 23,
        PhaseError = 24,
        PhaseErrorMax = 25,
        QuadratureTrace = 26,
        RawData = 27,
        RawMainTimeData = 28,
        RealPreview = 29,
        SearchTimeData = 30,
        Spectrum = 31,
        SymbolTable = 32,
        TimeData = 33,
        TotalPowerState = 34,
    }
}
