// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.CodeDomainWcdma, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.CodeDomainWcdma
{
    public partial class DemodModSchemeType
    {
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType _4PAMD { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType _4PAMU { get; set; }
        public static dynamic Auto { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKI4PAMQ4PAM { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKI4PAMQBPSK { get; set; }
        public static global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType HSPKIBPSKQ4PAM { get; set; }
        public static dynamic Qam16 { get; set; }
        public static dynamic Qam64 { get; set; }
        public static dynamic Qpsk { get; set; }
        public DemodModSchemeType() { }
    }
    public partial class NameStrings
    {
        public static dynamic ActiveSetThreshold { get; set; }
        public static dynamic ActiveSetThresholdAuto { get; set; }
        public static dynamic CaptureIntervalScpi { get; set; }
        public static dynamic ChipRate { get; set; }
        public static dynamic CodeNumber { get; set; }
        public static dynamic DemodBitsFormat { get; set; }
        public static dynamic DtxBurstDetect { get; set; }
        public static dynamic DUT { get; set; }
        public static dynamic FakeMarkerTrace { get; set; }
        public static dynamic FrequencyCompensation { get; set; }
        public static dynamic FrequencyMode { get; set; }
        public static dynamic IqBranch { get; set; }
        public static string MarkerAbsXPosition { get; set; }
        public static string MarkerCoupling { get; set; }
        public static string MarkerInSymbol { get; set; }
        public static string MarkerRefTrace { get; set; }
        public static string MarkerState { get; set; }
        public static string MarkerTrace { get; set; }
        public static string MarkerType { get; set; }
        public static string MarkerXIndex { get; set; }
        public static string MarkerXPosition { get; set; }
        public static string MarkerYPosition { get; set; }
        public static dynamic MeasInterval { get; set; }
        public static dynamic MeasOffset { get; set; }
        public static dynamic MeasType { get; set; }
        public static dynamic MichCodeNumber { get; set; }
        public static dynamic MichCodeNumberEnable { get; set; }
        public static dynamic ModScheme { get; set; }
        public static dynamic MultiChannelEstimator { get; set; }
        public static dynamic PhaseCompensation { get; set; }
        public static dynamic PichCodeNumber { get; set; }
        public static string PrimaryScrambleCode { get; set; }
        public static string PrimaryScrambleCodeAuto { get; set; }
        public static dynamic SchSuppression { get; set; }
        public static string ScrambleCodeOffset { get; set; }
        public static dynamic Spectrum { get; set; }
        public static string SresAvgActivePower { get; set; }
        public static string SresAvgChannelPower { get; set; }
        public static string SresAvgInactivePower { get; set; }
        public static dynamic SresChannelType { get; set; }
        public static string SresCodeDomainComposite { get; set; }
        public static dynamic SresCodeLevel { get; set; }
        public static dynamic SresCodeNumber { get; set; }
        public static string SresDpcchBetaMeasured { get; set; }
        public static string SresDpcchPower { get; set; }
        public static dynamic SresDpcchSlotFormat { get; set; }
        public static string SresDpdch1CodeIndex { get; set; }
        public static string SresDpdch1CodeLevel { get; set; }
        public static string SresDpdch2CodeIndex { get; set; }
        public static string SresDpdch2CodeLevel { get; set; }
        public static string SresDpdch3CodeIndex { get; set; }
        public static string SresDpdch3CodeLevel { get; set; }
        public static string SresDpdch4CodeIndex { get; set; }
        public static string SresDpdch4CodeLevel { get; set; }
        public static string SresDpdch5CodeIndex { get; set; }
        public static string SresDpdch5CodeLevel { get; set; }
        public static string SresDpdch6CodeIndex { get; set; }
        public static string SresDpdch6CodeLevel { get; set; }
        public static string SresDpdchBeta1Measured { get; set; }
        public static string SresDpdchBeta2Measured { get; set; }
        public static string SresDpdchBeta3Measured { get; set; }
        public static string SresDpdchBeta4Measured { get; set; }
        public static string SresDpdchBeta5Measured { get; set; }
        public static string SresDpdchBeta6Measured { get; set; }
        public static string SresEDpcchBetaMeasured { get; set; }
        public static string SresEDpdch1IBetaMeasured { get; set; }
        public static string SresEDpdch1ICodeIndex { get; set; }
        public static string SresEDpdch1ICodeLevel { get; set; }
        public static string SresEDpdch1QBetaMeasured { get; set; }
        public static string SresEDpdch1QCodeIndex { get; set; }
        public static string SresEDpdch1QCodeLevel { get; set; }
        public static string SresEDpdch2IBetaMeasured { get; set; }
        public static string SresEDpdch2ICodeIndex { get; set; }
        public static string SresEDpdch2ICodeLevel { get; set; }
        public static string SresEDpdch2QBetaMeasured { get; set; }
        public static string SresEDpdch2QCodeIndex { get; set; }
        public static string SresEDpdch2QCodeLevel { get; set; }
        public static dynamic SresFirstSlotNumberCh { get; set; }
        public static string SresHsDpcchBetaMeasured { get; set; }
        public static string SresHsDpcchCodeIndex { get; set; }
        public static string SresHsDpcchCodeIqPhase { get; set; }
        public static string SresHsDpcchCodeLevel { get; set; }
        public static string SresIChanAvgActivePower { get; set; }
        public static string SresIChanMaxInactivePower { get; set; }
        public static dynamic SresIqPart { get; set; }
        public static string SresMaxActivePower { get; set; }
        public static string SresMaxInactivePower { get; set; }
        public static dynamic SresMeasInterval { get; set; }
        public static dynamic SresMeasOffset { get; set; }
        public static string SresMeasOffsetSlotIndex { get; set; }
        public static dynamic SresModScheme { get; set; }
        public static dynamic SresNumOfActiveChannel { get; set; }
        public static dynamic SresNumPilotBits { get; set; }
        public static string SresPilotPower { get; set; }
        public static dynamic SresPrachPreambleSignature { get; set; }
        public static string SresPSchPower { get; set; }
        public static string SresQChanAvgActivePower { get; set; }
        public static string SresQChanMaxInactivePower { get; set; }
        public static string SresSSchPower { get; set; }
        public static string SresSymbolEvmPeak { get; set; }
        public static string SresSymbolEvmRms { get; set; }
        public static string SresSymbolMagError { get; set; }
        public static string SresSymbolPhaseError { get; set; }
        public static dynamic SresTDpch { get; set; }
        public static string SresTotalActivePower { get; set; }
        public static string SresTotalPowerByCdp { get; set; }
        public static string SresTotalPowerByChip { get; set; }
        public static dynamic SymbolRate { get; set; }
        public static dynamic SyncTypeMs { get; set; }
        public static dynamic TDpch { get; set; }
        public static dynamic TDpchAuto { get; set; }
        public static dynamic THsDpcch { get; set; }
        public static dynamic TimingEstimation { get; set; }
        public static dynamic Trace1DataType { get; set; }
        public static dynamic TraceArray { get; set; }
        public static dynamic TraceDemodBits { get; set; }
        public static dynamic TraceSlotHArqCqi { get; set; }
        public static dynamic TraceSymbolWidth { get; set; }
        public static dynamic TxDiversityIqAxisRotationFp { get; set; }
        public static dynamic ULDpchConfig { get; set; }
        public NameStrings() { }
    }
}
