// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.DDemod, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.DDemod
{
    public enum MeasFilterType
    {
        Cosine = 0,
        Edge = 1,
        Gaussian = 2,
        IS95BasebandPhaseComp = 3,
        LowPass = 4,
        None = 5,
        Rect = 6,
        UserDefined = 7,
        UserDefinedFilter = 8,
    }
    public enum RefFilterType
    {
        ApcoRCosine_Phase2 = 0,
        Cosine = 1,
        EDGE = 2,
        Gaussian = 3,
        Half_Sine = 4,
        IS95 = 5,
        RCos_3Symbols = 6,
        RCos_4Symbols = 7,
        Rect = 8,
        RootCos = 9,
        SOQPSK_TG = 10,
        UserDefined = 11,
        UserDefinedFilter = 12,
        ZigBee2450Mhz = 13,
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
