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
        public static global::Keysight.XFramework.Common.ResourceString ActiveSetThreshold { get; set; } = "ActiveSetThreshold";
        public static global::Keysight.XFramework.Common.ResourceString ActiveSetThresholdAuto { get; set; } = "ActiveSetThresholdAuto";
        public static global::Keysight.XFramework.Common.ResourceString CaptureIntervalScpi { get; set; } = "CaptureIntervalScpi";
        public static global::Keysight.XFramework.Common.ResourceString ChipRate { get; set; } = "ChipRate";
        public static global::Keysight.XFramework.Common.ResourceString CodeNumber { get; set; } = "CodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString DemodBitsFormat { get; set; } = "DemodBitsFormat";
        public static global::Keysight.XFramework.Common.ResourceString DtxBurstDetect { get; set; } = "DtxBurstDetect";
        public static global::Keysight.XFramework.Common.ResourceString DUT { get; set; } = "DUT";
        public static global::Keysight.XFramework.Common.ResourceString FakeMarkerTrace { get; set; } = "FakeMarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyCompensation { get; set; } = "FrequencyCompensation";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyMode { get; set; } = "FrequencyMode";
        public static global::Keysight.XFramework.Common.ResourceString IqBranch { get; set; } = "IqBranch";
        public static string MarkerAbsXPosition { get; set; } = "MarkerAbsXPosition";
        public static string MarkerCoupling { get; set; } = "MarkerCoupling";
        public static string MarkerInSymbol { get; set; } = "MarkerInSymbol";
        public static string MarkerRefTrace { get; set; } = "MarkerRefTrace";
        public static string MarkerState { get; set; } = "MarkerState";
        public static string MarkerTrace { get; set; } = "MarkerTrace";
        public static string MarkerType { get; set; } = "MarkerType";
        public static string MarkerXIndex { get; set; } = "MarkerXIndex";
        public static string MarkerXPosition { get; set; } = "MarkerXPosition";
        public static string MarkerYPosition { get; set; } = "MarkerYPosition";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; set; } = "MeasInterval";
        public static global::Keysight.XFramework.Common.ResourceString MeasOffset { get; set; } = "MeasOffset";
        public static global::Keysight.XFramework.Common.ResourceString MeasType { get; set; } = "MeasType";
        public static global::Keysight.XFramework.Common.ResourceString MichCodeNumber { get; set; } = "MichCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString MichCodeNumberEnable { get; set; } = "MichCodeNumberEnable";
        public static global::Keysight.XFramework.Common.ResourceString ModScheme { get; set; } = "ModScheme";
        public static global::Keysight.XFramework.Common.ResourceString MultiChannelEstimator { get; set; } = "MultiChannelEstimator";
        public static global::Keysight.XFramework.Common.ResourceString PhaseCompensation { get; set; } = "PhaseCompensation";
        public static global::Keysight.XFramework.Common.ResourceString PichCodeNumber { get; set; } = "PichCodeNumber";
        public static string PrimaryScrambleCode { get; set; } = "PrimaryScrambleCode";
        public static string PrimaryScrambleCodeAuto { get; set; } = "PrimaryScrambleCodeAuto";
        public static global::Keysight.XFramework.Common.ResourceString SchSuppression { get; set; } = "SchSuppression";
        public static string ScrambleCodeOffset { get; set; } = "ScrambleCodeOffset";
        public static global::Keysight.XFramework.Common.ResourceString Spectrum { get; set; } = "Spectrum";
        public static string SresAvgActivePower { get; set; } = "SresAvgActivePower";
        public static string SresAvgChannelPower { get; set; } = "SresAvgChannelPower";
        public static string SresAvgInactivePower { get; set; } = "SresAvgInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresChannelType { get; set; } = "SresChannelType";
        public static string SresCodeDomainComposite { get; set; } = "SresCodeDomainComposite";
        public static global::Keysight.XFramework.Common.ResourceString SresCodeLevel { get; set; } = "SresCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresCodeNumber { get; set; } = "SresCodeNumber";
        public static string SresDpcchBetaMeasured { get; set; } = "SresDpcchBetaMeasured";
        public static string SresDpcchPower { get; set; } = "SresDpcchPower";
        public static global::Keysight.XFramework.Common.ResourceString SresDpcchSlotFormat { get; set; } = "SresDpcchSlotFormat";
        public static string SresDpdch1CodeIndex { get; set; } = "SresDpdch1CodeIndex";
        public static string SresDpdch1CodeLevel { get; set; } = "SresDpdch1CodeLevel";
        public static string SresDpdch2CodeIndex { get; set; } = "SresDpdch2CodeIndex";
        public static string SresDpdch2CodeLevel { get; set; } = "SresDpdch2CodeLevel";
        public static string SresDpdch3CodeIndex { get; set; } = "SresDpdch3CodeIndex";
        public static string SresDpdch3CodeLevel { get; set; } = "SresDpdch3CodeLevel";
        public static string SresDpdch4CodeIndex { get; set; } = "SresDpdch4CodeIndex";
        public static string SresDpdch4CodeLevel { get; set; } = "SresDpdch4CodeLevel";
        public static string SresDpdch5CodeIndex { get; set; } = "SresDpdch5CodeIndex";
        public static string SresDpdch5CodeLevel { get; set; } = "SresDpdch5CodeLevel";
        public static string SresDpdch6CodeIndex { get; set; } = "SresDpdch6CodeIndex";
        public static string SresDpdch6CodeLevel { get; set; } = "SresDpdch6CodeLevel";
        public static string SresDpdchBeta1Measured { get; set; } = "SresDpdchBeta1Measured";
        public static string SresDpdchBeta2Measured { get; set; } = "SresDpdchBeta2Measured";
        public static string SresDpdchBeta3Measured { get; set; } = "SresDpdchBeta3Measured";
        public static string SresDpdchBeta4Measured { get; set; } = "SresDpdchBeta4Measured";
        public static string SresDpdchBeta5Measured { get; set; } = "SresDpdchBeta5Measured";
        public static string SresDpdchBeta6Measured { get; set; } = "SresDpdchBeta6Measured";
        public static string SresEDpcchBetaMeasured { get; set; } = "SresEDpcchBetaMeasured";
        public static string SresEDpdch1IBetaMeasured { get; set; } = "SresEDpdch1IBetaMeasured";
        public static string SresEDpdch1ICodeIndex { get; set; } = "SresEDpdch1ICodeIndex";
        public static string SresEDpdch1ICodeLevel { get; set; } = "SresEDpdch1ICodeLevel";
        public static string SresEDpdch1QBetaMeasured { get; set; } = "SresEDpdch1QBetaMeasured";
        public static string SresEDpdch1QCodeIndex { get; set; } = "SresEDpdch1QCodeIndex";
        public static string SresEDpdch1QCodeLevel { get; set; } = "SresEDpdch1QCodeLevel";
        public static string SresEDpdch2IBetaMeasured { get; set; } = "SresEDpdch2IBetaMeasured";
        public static string SresEDpdch2ICodeIndex { get; set; } = "SresEDpdch2ICodeIndex";
        public static string SresEDpdch2ICodeLevel { get; set; } = "SresEDpdch2ICodeLevel";
        public static string SresEDpdch2QBetaMeasured { get; set; } = "SresEDpdch2QBetaMeasured";
        public static string SresEDpdch2QCodeIndex { get; set; } = "SresEDpdch2QCodeIndex";
        public static string SresEDpdch2QCodeLevel { get; set; } = "SresEDpdch2QCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresFirstSlotNumberCh { get; set; } = "SresFirstSlotNumberCh";
        public static string SresHsDpcchBetaMeasured { get; set; } = "SresHsDpcchBetaMeasured";
        public static string SresHsDpcchCodeIndex { get; set; } = "SresHsDpcchCodeIndex";
        public static string SresHsDpcchCodeIqPhase { get; set; } = "SresHsDpcchCodeIqPhase";
        public static string SresHsDpcchCodeLevel { get; set; } = "SresHsDpcchCodeLevel";
        public static string SresIChanAvgActivePower { get; set; } = "SresIChanAvgActivePower";
        public static string SresIChanMaxInactivePower { get; set; } = "SresIChanMaxInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresIqPart { get; set; } = "SresIqPart";
        public static string SresMaxActivePower { get; set; } = "SresMaxActivePower";
        public static string SresMaxInactivePower { get; set; } = "SresMaxInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresMeasInterval { get; set; } = "SresMeasInterval";
        public static global::Keysight.XFramework.Common.ResourceString SresMeasOffset { get; set; } = "SresMeasOffset";
        public static string SresMeasOffsetSlotIndex { get; set; } = "SresMeasOffsetSlotIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresModScheme { get; set; } = "SresModScheme";
        public static global::Keysight.XFramework.Common.ResourceString SresNumOfActiveChannel { get; set; } = "SresNumOfActiveChannel";
        public static global::Keysight.XFramework.Common.ResourceString SresNumPilotBits { get; set; } = "SresNumPilotBits";
        public static string SresPilotPower { get; set; } = "SresPilotPower";
        public static global::Keysight.XFramework.Common.ResourceString SresPrachPreambleSignature { get; set; } = "SresPrachPreambleSignature";
        public static string SresPSchPower { get; set; } = "SresPSchPower";
        public static string SresQChanAvgActivePower { get; set; } = "SresQChanAvgActivePower";
        public static string SresQChanMaxInactivePower { get; set; } = "SresQChanMaxInactivePower";
        public static string SresSSchPower { get; set; } = "SresSSchPower";
        public static string SresSymbolEvmPeak { get; set; } = "SresSymbolEvmPeak";
        public static string SresSymbolEvmRms { get; set; } = "SresSymbolEvmRms";
        public static string SresSymbolMagError { get; set; } = "SresSymbolMagError";
        public static string SresSymbolPhaseError { get; set; } = "SresSymbolPhaseError";
        public static global::Keysight.XFramework.Common.ResourceString SresTDpch { get; set; } = "SresTDpch";
        public static string SresTotalActivePower { get; set; } = "SresTotalActivePower";
        public static string SresTotalPowerByCdp { get; set; } = "SresTotalPowerByCdp";
        public static string SresTotalPowerByChip { get; set; } = "SresTotalPowerByChip";
        public static global::Keysight.XFramework.Common.ResourceString SymbolRate { get; set; } = "SymbolRate";
        public static global::Keysight.XFramework.Common.ResourceString SyncTypeMs { get; set; } = "SyncTypeMs";
        public static global::Keysight.XFramework.Common.ResourceString TDpch { get; set; } = "TDpch";
        public static global::Keysight.XFramework.Common.ResourceString TDpchAuto { get; set; } = "TDpchAuto";
        public static global::Keysight.XFramework.Common.ResourceString THsDpcch { get; set; } = "THsDpcch";
        public static global::Keysight.XFramework.Common.ResourceString TimingEstimation { get; set; } = "TimingEstimation";
        public static global::Keysight.XFramework.Common.ResourceString Trace1DataType { get; set; } = "Trace1DataType";
        public static global::Keysight.XFramework.Common.ResourceString TraceArray { get; set; } = "TraceArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceDemodBits { get; set; } = "TraceDemodBits";
        public static global::Keysight.XFramework.Common.ResourceString TraceSlotHArqCqi { get; set; } = "TraceSlotHArqCqi";
        public static global::Keysight.XFramework.Common.ResourceString TraceSymbolWidth { get; set; } = "TraceSymbolWidth";
        public static global::Keysight.XFramework.Common.ResourceString TxDiversityIqAxisRotationFp { get; set; } = "TxDiversityIqAxisRotationFp";
        public static global::Keysight.XFramework.Common.ResourceString ULDpchConfig { get; set; } = "ULDpchConfig";
        public NameStrings() { }
    }
}
