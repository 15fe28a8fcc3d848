// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Serialize, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Serialize
{
    [global::System.Flags]
    public enum DataContainerType
    {
        AbbreviatedEvmFile = 0,
        AmpCorGroup = 1 << 0,
        Any = 1 << 1,
        Block2048 = 1 << 2,
        Block256 = 1 << 3,
        Block512 = 1 << 4,
        CalibrationTable = 1 << 5,
        ConstellationStates = 1 << 6,
        CustDsp = 1 << 7,
        DemodInfoFile = 1 << 8,
        Emi = 1 << 9,
        ENRTable = 1 << 10,
        EvmMchipCarrierSetupSettings = 1 << 11,
        FileTypeBinaryType = 1 << 12,
        FileTypeData = 1 << 13,
        FilterCoef = 1 << 14,
        FLDDescriptionWordOnlyInformationData = 1 << 15,
        FLDIQTraceWaveform = 1 << 16,
        FLDPulseMaskData = 1 << 17,
        FLDPulseMeasData = 1 << 18,
        FLDReferenceIQData = 1 << 19,
        FormatLimit = 1 << 20,
        Global = 1 << 21,
        Histogram = 1 << 22,
        Instrument = 1 << 23,
        IntArray = 1 << 24,
        Invalid = 1 << 25,
        IQCaptureDataFile = 1 << 26,
        kBusPart = 1 << 27,
        kBusPart_Data = 1 << 28,
        kScalarMeas = 1 << 29,
        Limits = 1 << 30,
        LossComp = 32,
        Mask = 33,
        MASK = 34,
        Masks = 35,
        MATLAB = 36,
        Measurement = 37,
        NoiseFigExETableData = 38,
        NoiseFigFileUserFreqListData = 39,
        NoiseFigLimitsData = 40,
        NoiseFigLossCompData = 41,
        NoiseFigUncertCalcResult = 42,
        PageData = 43,
        PageDataMultiDimensional = 44,
        PvtLimits = 45,
        RefAndMeas = 46,
        SA5XXXMsrContainer = 47,
        Trace = 48,
        VsaEvmTrace = 49,
    }
    public partial interface ISaveRecallable
    {
        dynamic Name { get; }
    }
    public partial class LimitFileType
    {
        public const int DDemodLimitVect = 0;
    }
    public partial class MeasurementSerializerService
    {
        public MeasurementSerializerService() { }
    }
}
