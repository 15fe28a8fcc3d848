// Hand-written plain stand-ins (core): the engine's parameter names of each measurement, one NameStrings per
// measurement namespace that the project imports; each name holds its own key.
namespace Agilent.SA.Measurements.Apd
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ApdExportDataType { get; } = "ApdExportDataType";
        public static global::Keysight.XFramework.Common.ResourceString ApdImportDataType { get; } = "ApdImportDataType";
        public static global::Keysight.XFramework.Common.ResourceString IsStopped { get; } = "IsStopped";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToParamFactory { get; } = "MarkerToParamFactory";
        public static global::Keysight.XFramework.Common.ResourceString MarkerXNormal { get; } = "MarkerXNormal";
        public static global::Keysight.XFramework.Common.ResourceString PauseResume { get; } = "PauseResume";
        public static global::Keysight.XFramework.Common.ResourceString StartStop { get; } = "StartStop";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.Ccdf
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AveragePowDbm { get; } = "AveragePowDbm";
        public static global::Keysight.XFramework.Common.ResourceString AveragePowPercent { get; } = "AveragePowPercent";
        public static global::Keysight.XFramework.Common.ResourceString CurrentCounts { get; } = "CurrentCounts";
        public static global::Keysight.XFramework.Common.ResourceString GaussTraceVisible { get; } = "GaussTraceVisible";
        public static global::Keysight.XFramework.Common.ResourceString InformationBw { get; } = "InformationBw";
        public static global::Keysight.XFramework.Common.ResourceString MeasCycles { get; } = "MeasCycles";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; } = "MeasInterval";
        public static global::Keysight.XFramework.Common.ResourceString OneHundredthPerValue { get; } = "OneHundredthPerValue";
        public static global::Keysight.XFramework.Common.ResourceString OnePerValue { get; } = "OnePerValue";
        public static global::Keysight.XFramework.Common.ResourceString OneTenthPerValue { get; } = "OneTenthPerValue";
        public static global::Keysight.XFramework.Common.ResourceString OneThousandthPerValue { get; } = "OneThousandthPerValue";
        public static global::Keysight.XFramework.Common.ResourceString PeakAbsValue { get; } = "PeakAbsValue";
        public static global::Keysight.XFramework.Common.ResourceString PeakRelValue { get; } = "PeakRelValue";
        public static global::Keysight.XFramework.Common.ResourceString RefTraceVisible { get; } = "RefTraceVisible";
        public static global::Keysight.XFramework.Common.ResourceString RfEnvelopeTrace { get; } = "RfEnvelopeTrace";
        public static global::Keysight.XFramework.Common.ResourceString SlotViewSampleTime { get; } = "SlotViewSampleTime";
        public static global::Keysight.XFramework.Common.ResourceString SlotViewState { get; } = "SlotViewState";
        public static global::Keysight.XFramework.Common.ResourceString TargetCounts { get; } = "TargetCounts";
        public static global::Keysight.XFramework.Common.ResourceString TenPerValue { get; } = "TenPerValue";
        public static global::Keysight.XFramework.Common.ResourceString TenThousandthPerValue { get; } = "TenThousandthPerValue";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.CodeDomainWcdma
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ActiveSetThreshold { get; } = "ActiveSetThreshold";
        public static global::Keysight.XFramework.Common.ResourceString ActiveSetThresholdAuto { get; } = "ActiveSetThresholdAuto";
        public static global::Keysight.XFramework.Common.ResourceString CaptureIntervalScpi { get; } = "CaptureIntervalScpi";
        public static global::Keysight.XFramework.Common.ResourceString ChipRate { get; } = "ChipRate";
        public static global::Keysight.XFramework.Common.ResourceString CodeNumber { get; } = "CodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString DemodBitsFormat { get; } = "DemodBitsFormat";
        public static global::Keysight.XFramework.Common.ResourceString DtxBurstDetect { get; } = "DtxBurstDetect";
        public static global::Keysight.XFramework.Common.ResourceString FakeMarkerTrace { get; } = "FakeMarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyCompensation { get; } = "FrequencyCompensation";
        public static global::Keysight.XFramework.Common.ResourceString IqBranch { get; } = "IqBranch";
        public static global::Keysight.XFramework.Common.ResourceString MarkerAbsXPosition { get; } = "MarkerAbsXPosition";
        public static global::Keysight.XFramework.Common.ResourceString MarkerCoupling { get; } = "MarkerCoupling";
        public static global::Keysight.XFramework.Common.ResourceString MarkerInSymbol { get; } = "MarkerInSymbol";
        public static global::Keysight.XFramework.Common.ResourceString MarkerRefTrace { get; } = "MarkerRefTrace";
        public static global::Keysight.XFramework.Common.ResourceString MarkerState { get; } = "MarkerState";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTrace { get; } = "MarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString MarkerType { get; } = "MarkerType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerXIndex { get; } = "MarkerXIndex";
        public static global::Keysight.XFramework.Common.ResourceString MarkerXPosition { get; } = "MarkerXPosition";
        public static global::Keysight.XFramework.Common.ResourceString MarkerYPosition { get; } = "MarkerYPosition";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; } = "MeasInterval";
        public static global::Keysight.XFramework.Common.ResourceString MeasOffset { get; } = "MeasOffset";
        public static global::Keysight.XFramework.Common.ResourceString MeasType { get; } = "MeasType";
        public static global::Keysight.XFramework.Common.ResourceString MichCodeNumber { get; } = "MichCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString MichCodeNumberEnable { get; } = "MichCodeNumberEnable";
        public static global::Keysight.XFramework.Common.ResourceString ModScheme { get; } = "ModScheme";
        public static global::Keysight.XFramework.Common.ResourceString MultiChannelEstimator { get; } = "MultiChannelEstimator";
        public static global::Keysight.XFramework.Common.ResourceString PhaseCompensation { get; } = "PhaseCompensation";
        public static global::Keysight.XFramework.Common.ResourceString PichCodeNumber { get; } = "PichCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString PrimaryScrambleCode { get; } = "PrimaryScrambleCode";
        public static global::Keysight.XFramework.Common.ResourceString PrimaryScrambleCodeAuto { get; } = "PrimaryScrambleCodeAuto";
        public static global::Keysight.XFramework.Common.ResourceString SchSuppression { get; } = "SchSuppression";
        public static global::Keysight.XFramework.Common.ResourceString ScrambleCodeOffset { get; } = "ScrambleCodeOffset";
        public static global::Keysight.XFramework.Common.ResourceString Spectrum { get; } = "Spectrum";
        public static global::Keysight.XFramework.Common.ResourceString SresAvgActivePower { get; } = "SresAvgActivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresAvgChannelPower { get; } = "SresAvgChannelPower";
        public static global::Keysight.XFramework.Common.ResourceString SresAvgInactivePower { get; } = "SresAvgInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresChannelType { get; } = "SresChannelType";
        public static global::Keysight.XFramework.Common.ResourceString SresCodeDomainComposite { get; } = "SresCodeDomainComposite";
        public static global::Keysight.XFramework.Common.ResourceString SresCodeLevel { get; } = "SresCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresCodeNumber { get; } = "SresCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString SresDpcchBetaMeasured { get; } = "SresDpcchBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpcchPower { get; } = "SresDpcchPower";
        public static global::Keysight.XFramework.Common.ResourceString SresDpcchSlotFormat { get; } = "SresDpcchSlotFormat";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch1CodeIndex { get; } = "SresDpdch1CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch1CodeLevel { get; } = "SresDpdch1CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch2CodeIndex { get; } = "SresDpdch2CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch2CodeLevel { get; } = "SresDpdch2CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch3CodeIndex { get; } = "SresDpdch3CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch3CodeLevel { get; } = "SresDpdch3CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch4CodeIndex { get; } = "SresDpdch4CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch4CodeLevel { get; } = "SresDpdch4CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch5CodeIndex { get; } = "SresDpdch5CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch5CodeLevel { get; } = "SresDpdch5CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch6CodeIndex { get; } = "SresDpdch6CodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdch6CodeLevel { get; } = "SresDpdch6CodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta1Measured { get; } = "SresDpdchBeta1Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta2Measured { get; } = "SresDpdchBeta2Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta3Measured { get; } = "SresDpdchBeta3Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta4Measured { get; } = "SresDpdchBeta4Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta5Measured { get; } = "SresDpdchBeta5Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresDpdchBeta6Measured { get; } = "SresDpdchBeta6Measured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpcchBetaMeasured { get; } = "SresEDpcchBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1IBetaMeasured { get; } = "SresEDpdch1IBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1ICodeIndex { get; } = "SresEDpdch1ICodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1ICodeLevel { get; } = "SresEDpdch1ICodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1QBetaMeasured { get; } = "SresEDpdch1QBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1QCodeIndex { get; } = "SresEDpdch1QCodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch1QCodeLevel { get; } = "SresEDpdch1QCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2IBetaMeasured { get; } = "SresEDpdch2IBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2ICodeIndex { get; } = "SresEDpdch2ICodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2ICodeLevel { get; } = "SresEDpdch2ICodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2QBetaMeasured { get; } = "SresEDpdch2QBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2QCodeIndex { get; } = "SresEDpdch2QCodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresEDpdch2QCodeLevel { get; } = "SresEDpdch2QCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresFirstSlotNumberCh { get; } = "SresFirstSlotNumberCh";
        public static global::Keysight.XFramework.Common.ResourceString SresHsDpcchBetaMeasured { get; } = "SresHsDpcchBetaMeasured";
        public static global::Keysight.XFramework.Common.ResourceString SresHsDpcchCodeIndex { get; } = "SresHsDpcchCodeIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresHsDpcchCodeIqPhase { get; } = "SresHsDpcchCodeIqPhase";
        public static global::Keysight.XFramework.Common.ResourceString SresHsDpcchCodeLevel { get; } = "SresHsDpcchCodeLevel";
        public static global::Keysight.XFramework.Common.ResourceString SresIChanAvgActivePower { get; } = "SresIChanAvgActivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresIChanMaxInactivePower { get; } = "SresIChanMaxInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresIqPart { get; } = "SresIqPart";
        public static global::Keysight.XFramework.Common.ResourceString SresMaxActivePower { get; } = "SresMaxActivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresMaxInactivePower { get; } = "SresMaxInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresMeasInterval { get; } = "SresMeasInterval";
        public static global::Keysight.XFramework.Common.ResourceString SresMeasOffset { get; } = "SresMeasOffset";
        public static global::Keysight.XFramework.Common.ResourceString SresMeasOffsetSlotIndex { get; } = "SresMeasOffsetSlotIndex";
        public static global::Keysight.XFramework.Common.ResourceString SresModScheme { get; } = "SresModScheme";
        public static global::Keysight.XFramework.Common.ResourceString SresNumOfActiveChannel { get; } = "SresNumOfActiveChannel";
        public static global::Keysight.XFramework.Common.ResourceString SresNumPilotBits { get; } = "SresNumPilotBits";
        public static global::Keysight.XFramework.Common.ResourceString SresPSchPower { get; } = "SresPSchPower";
        public static global::Keysight.XFramework.Common.ResourceString SresPilotPower { get; } = "SresPilotPower";
        public static global::Keysight.XFramework.Common.ResourceString SresPrachPreambleSignature { get; } = "SresPrachPreambleSignature";
        public static global::Keysight.XFramework.Common.ResourceString SresQChanAvgActivePower { get; } = "SresQChanAvgActivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresQChanMaxInactivePower { get; } = "SresQChanMaxInactivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresSSchPower { get; } = "SresSSchPower";
        public static global::Keysight.XFramework.Common.ResourceString SresSymbolEvmPeak { get; } = "SresSymbolEvmPeak";
        public static global::Keysight.XFramework.Common.ResourceString SresSymbolEvmRms { get; } = "SresSymbolEvmRms";
        public static global::Keysight.XFramework.Common.ResourceString SresSymbolMagError { get; } = "SresSymbolMagError";
        public static global::Keysight.XFramework.Common.ResourceString SresSymbolPhaseError { get; } = "SresSymbolPhaseError";
        public static global::Keysight.XFramework.Common.ResourceString SresTDpch { get; } = "SresTDpch";
        public static global::Keysight.XFramework.Common.ResourceString SresTotalActivePower { get; } = "SresTotalActivePower";
        public static global::Keysight.XFramework.Common.ResourceString SresTotalPowerByCdp { get; } = "SresTotalPowerByCdp";
        public static global::Keysight.XFramework.Common.ResourceString SresTotalPowerByChip { get; } = "SresTotalPowerByChip";
        public static global::Keysight.XFramework.Common.ResourceString SymbolRate { get; } = "SymbolRate";
        public static global::Keysight.XFramework.Common.ResourceString SyncTypeMs { get; } = "SyncTypeMs";
        public static global::Keysight.XFramework.Common.ResourceString TDpch { get; } = "TDpch";
        public static global::Keysight.XFramework.Common.ResourceString TDpchAuto { get; } = "TDpchAuto";
        public static global::Keysight.XFramework.Common.ResourceString THsDpcch { get; } = "THsDpcch";
        public static global::Keysight.XFramework.Common.ResourceString TimingEstimation { get; } = "TimingEstimation";
        public static global::Keysight.XFramework.Common.ResourceString TraceArray { get; } = "TraceArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceDemodBits { get; } = "TraceDemodBits";
        public static global::Keysight.XFramework.Common.ResourceString TraceSlotHArqCqi { get; } = "TraceSlotHArqCqi";
        public static global::Keysight.XFramework.Common.ResourceString TraceSymbolWidth { get; } = "TraceSymbolWidth";
        public static global::Keysight.XFramework.Common.ResourceString TxDiversityIqAxisRotationFp { get; } = "TxDiversityIqAxisRotationFp";
        public static global::Keysight.XFramework.Common.ResourceString ULDpchConfig { get; } = "ULDpchConfig";
    }
}
namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqPoints { get; } = "AcqPoints";
        public static global::Keysight.XFramework.Common.ResourceString Attenuation { get; } = "Attenuation";
        public static global::Keysight.XFramework.Common.ResourceString AttenuationState { get; } = "AttenuationState";
        public static global::Keysight.XFramework.Common.ResourceString AutoSort { get; } = "AutoSort";
        public static global::Keysight.XFramework.Common.ResourceString ClickLimit { get; } = "ClickLimit";
        public static global::Keysight.XFramework.Common.ResourceString ClickLimitState { get; } = "ClickLimitState";
        public static global::Keysight.XFramework.Common.ResourceString ClickRateLq { get; } = "ClickRateLq";
        public static global::Keysight.XFramework.Common.ResourceString ClickRateLqType { get; } = "ClickRateLqType";
        public static global::Keysight.XFramework.Common.ResourceString Correction { get; } = "Correction";
        public static global::Keysight.XFramework.Common.ResourceString CurrentSegment { get; } = "CurrentSegment";
        public static global::Keysight.XFramework.Common.ResourceString DANExportDataType { get; } = "DANExportDataType";
        public static global::Keysight.XFramework.Common.ResourceString DANImportDataType { get; } = "DANImportDataType";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString DeleteAllDists { get; } = "DeleteAllDists";
        public static global::Keysight.XFramework.Common.ResourceString DistAtFullZoom { get; } = "DistAtFullZoom";
        public static global::Keysight.XFramework.Common.ResourceString DistDuration { get; } = "DistDuration";
        public static global::Keysight.XFramework.Common.ResourceString DistIndicatorLine { get; } = "DistIndicatorLine";
        public static global::Keysight.XFramework.Common.ResourceString DistListComment { get; } = "DistListComment";
        public static global::Keysight.XFramework.Common.ResourceString DistListDate { get; } = "DistListDate";
        public static global::Keysight.XFramework.Common.ResourceString DistListPkAmptd { get; } = "DistListPkAmptd";
        public static global::Keysight.XFramework.Common.ResourceString DistListQpdAmptd { get; } = "DistListQpdAmptd";
        public static global::Keysight.XFramework.Common.ResourceString DistListTime { get; } = "DistListTime";
        public static global::Keysight.XFramework.Common.ResourceString DistZoomNum { get; } = "DistZoomNum";
        public static global::Keysight.XFramework.Common.ResourceString DistZoomOut { get; } = "DistZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString Duration { get; } = "Duration";
        public static global::Keysight.XFramework.Common.ResourceString Factorf { get; } = "Factorf";
        public static global::Keysight.XFramework.Common.ResourceString Frequency { get; } = "Frequency";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyRange { get; } = "FrequencyRange";
        public static global::Keysight.XFramework.Common.ResourceString FullScale { get; } = "FullScale";
        public static global::Keysight.XFramework.Common.ResourceString Hours { get; } = "Hours";
        public static global::Keysight.XFramework.Common.ResourceString Limit { get; } = "Limit";
        public static global::Keysight.XFramework.Common.ResourceString LimitState { get; } = "LimitState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultDisturbanceListState { get; } = "MeasResultDisturbanceListState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultDisturbanceTraceState { get; } = "MeasResultDisturbanceTraceState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderClient { get; } = "MeasResultHeaderClient";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderComment { get; } = "MeasResultHeaderComment";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderOperator { get; } = "MeasResultHeaderOperator";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderProductDesc { get; } = "MeasResultHeaderProductDesc";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderTitle { get; } = "MeasResultHeaderTitle";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultMeasSetupState { get; } = "MeasResultMeasSetupState";
        public static global::Keysight.XFramework.Common.ResourceString MeasTime { get; } = "MeasTime";
        public static global::Keysight.XFramework.Common.ResourceString Minutes { get; } = "Minutes";
        public static global::Keysight.XFramework.Common.ResourceString NumberOfDists { get; } = "NumberOfDists";
        public static global::Keysight.XFramework.Common.ResourceString ResumePause { get; } = "ResumePause";
        public static global::Keysight.XFramework.Common.ResourceString Seconds { get; } = "Seconds";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDist { get; } = "SelectedDist";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDistZoom { get; } = "SelectedDistZoom";
        public static global::Keysight.XFramework.Common.ResourceString ShowAnalysisGraph { get; } = "ShowAnalysisGraph";
        public static global::Keysight.XFramework.Common.ResourceString SortByDetectorAmptd { get; } = "SortByDetectorAmptd";
        public static global::Keysight.XFramework.Common.ResourceString SortDisturbances { get; } = "SortDisturbances";
        public static global::Keysight.XFramework.Common.ResourceString SortOrder { get; } = "SortOrder";
        public static global::Keysight.XFramework.Common.ResourceString StartAnalysis { get; } = "StartAnalysis";
        public static global::Keysight.XFramework.Common.ResourceString StartStop { get; } = "StartStop";
        public static global::Keysight.XFramework.Common.ResourceString TerminalType { get; } = "TerminalType";
        public static global::Keysight.XFramework.Common.ResourceString TypeOfDist { get; } = "TypeOfDist";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel { get; } = "XRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString m_isResume { get; } = "m_isResume";
        public static global::Keysight.XFramework.Common.ResourceString m_isStart { get; } = "m_isStart";
    }
}
namespace Agilent.SA.Measurements.FrequencyScan
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AbortRestart { get; } = "AbortRestart";
        public static global::Keysight.XFramework.Common.ResourceString BargraphCont { get; } = "BargraphCont";
        public static global::Keysight.XFramework.Common.ResourceString BargraphFreqLineOn { get; } = "BargraphFreqLineOn";
        public static global::Keysight.XFramework.Common.ResourceString CisprA { get; } = "CisprA";
        public static global::Keysight.XFramework.Common.ResourceString CisprB { get; } = "CisprB";
        public static global::Keysight.XFramework.Common.ResourceString CisprC { get; } = "CisprC";
        public static global::Keysight.XFramework.Common.ResourceString CisprCD { get; } = "CisprCD";
        public static global::Keysight.XFramework.Common.ResourceString CisprD { get; } = "CisprD";
        public static global::Keysight.XFramework.Common.ResourceString CisprE { get; } = "CisprE";
        public static global::Keysight.XFramework.Common.ResourceString CopyTrace { get; } = "CopyTrace";
        public static global::Keysight.XFramework.Common.ResourceString DetecteorBarOn { get; } = "DetecteorBarOn";
        public static global::Keysight.XFramework.Common.ResourceString DetecteorBarVisible { get; } = "DetecteorBarVisible";
        public static global::Keysight.XFramework.Common.ResourceString DisplayLine { get; } = "DisplayLine";
        public static global::Keysight.XFramework.Common.ResourceString ExchangeTrace { get; } = "ExchangeTrace";
        public static global::Keysight.XFramework.Common.ResourceString FinalHighPassFilterMode { get; } = "FinalHighPassFilterMode";
        public static global::Keysight.XFramework.Common.ResourceString FinalMeasAutoPreamp { get; } = "FinalMeasAutoPreamp";
        public static global::Keysight.XFramework.Common.ResourceString FinalMeasAutoRange { get; } = "FinalMeasAutoRange";
        public static global::Keysight.XFramework.Common.ResourceString FinalPEFLO { get; } = "FinalPEFLO";
        public static global::Keysight.XFramework.Common.ResourceString FinalPEGRO { get; } = "FinalPEGRO";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL1 { get; } = "FinalPhaseL1";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL2 { get; } = "FinalPhaseL2";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL3 { get; } = "FinalPhaseL3";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseN { get; } = "FinalPhaseN";
        public static global::Keysight.XFramework.Common.ResourceString FreqScanExportDataType { get; } = "FreqScanExportDataType";
        public static global::Keysight.XFramework.Common.ResourceString FreqScanImportDataType { get; } = "FreqScanImportDataType";
        public static global::Keysight.XFramework.Common.ResourceString FromTrace { get; } = "FromTrace";
        public static global::Keysight.XFramework.Common.ResourceString IsFMPaused { get; } = "IsFMPaused";
        public static global::Keysight.XFramework.Common.ResourceString IsFMStopped { get; } = "IsFMStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsPauseTriggered { get; } = "IsPauseTriggered";
        public static global::Keysight.XFramework.Common.ResourceString IsRemeasStopped { get; } = "IsRemeasStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsScanPaused { get; } = "IsScanPaused";
        public static global::Keysight.XFramework.Common.ResourceString IsScanStopped { get; } = "IsScanStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsSearchStopped { get; } = "IsSearchStopped";
        public static global::Keysight.XFramework.Common.ResourceString MAMToList { get; } = "MAMToList";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_10kHz { get; } = "MILStd_10kHz";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_150kHz { get; } = "MILStd_150kHz";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_1GHz { get; } = "MILStd_1GHz";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_1kHz { get; } = "MILStd_1kHz";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_30MHz { get; } = "MILStd_30MHz";
        public static global::Keysight.XFramework.Common.ResourceString MILStd_More1GHz { get; } = "MILStd_More1GHz";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToList { get; } = "MarkerToList";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToMeters { get; } = "MarkerToMeters";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToParamFactory { get; } = "MarkerToParamFactory";
        public static global::Keysight.XFramework.Common.ResourceString MarkerZoomOut { get; } = "MarkerZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultAmpCorrMode { get; } = "MeasResultAmpCorrMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultLimitMode { get; } = "MeasResultLimitMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultOutputFormat { get; } = "MeasResultOutputFormat";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultScanTableState { get; } = "MeasResultScanTableState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultScreenMode { get; } = "MeasResultScreenMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultSignalListState { get; } = "MeasResultSignalListState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceDataState { get; } = "MeasResultTraceDataState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceHeaderState { get; } = "MeasResultTraceHeaderState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceSettingState { get; } = "MeasResultTraceSettingState";
        public static global::Keysight.XFramework.Common.ResourceString MeterDirtyMarkerFlag { get; } = "MeterDirtyMarkerFlag";
        public static global::Keysight.XFramework.Common.ResourceString MetersToList { get; } = "MetersToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersToMarker { get; } = "MetersToMarker";
        public static global::Keysight.XFramework.Common.ResourceString MetersToSignal { get; } = "MetersToSignal";
        public static global::Keysight.XFramework.Common.ResourceString MidSpanFrequency { get; } = "MidSpanFrequency";
        public static global::Keysight.XFramework.Common.ResourceString MinMaxDecimatedSpectrum { get; } = "MinMaxDecimatedSpectrum";
        public static global::Keysight.XFramework.Common.ResourceString MinMaxDecimatedTraceX { get; } = "MinMaxDecimatedTraceX";
        public static global::Keysight.XFramework.Common.ResourceString NextRange { get; } = "NextRange";
        public static global::Keysight.XFramework.Common.ResourceString NextRangeOutlineState { get; } = "NextRangeOutlineState";
        public static global::Keysight.XFramework.Common.ResourceString NumOfSubranges { get; } = "NumOfSubranges";
        public static global::Keysight.XFramework.Common.ResourceString NumberOfScans { get; } = "NumberOfScans";
        public static global::Keysight.XFramework.Common.ResourceString PauseResume { get; } = "PauseResume";
        public static global::Keysight.XFramework.Common.ResourceString PlatformDatabase { get; } = "PlatformDatabase";
        public static global::Keysight.XFramework.Common.ResourceString RangeAtten { get; } = "RangeAtten";
        public static global::Keysight.XFramework.Common.ResourceString RangeAutoPreamp { get; } = "RangeAutoPreamp";
        public static global::Keysight.XFramework.Common.ResourceString RangeAutorange { get; } = "RangeAutorange";
        public static global::Keysight.XFramework.Common.ResourceString RangeInput { get; } = "RangeInput";
        public static global::Keysight.XFramework.Common.ResourceString RangeIntPreampBand { get; } = "RangeIntPreampBand";
        public static global::Keysight.XFramework.Common.ResourceString RangeIntPreampState { get; } = "RangeIntPreampState";
        public static global::Keysight.XFramework.Common.ResourceString RangeLogPercent { get; } = "RangeLogPercent";
        public static global::Keysight.XFramework.Common.ResourceString RangeLogPercentMode { get; } = "RangeLogPercentMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeMeasTime { get; } = "RangeMeasTime";
        public static global::Keysight.XFramework.Common.ResourceString RangeMeasTimeMode { get; } = "RangeMeasTimeMode";
        public static global::Keysight.XFramework.Common.ResourceString RangePPRBW { get; } = "RangePPRBW";
        public static global::Keysight.XFramework.Common.ResourceString RangePPRBWMode { get; } = "RangePPRBWMode";
        public static global::Keysight.XFramework.Common.ResourceString RangePreset { get; } = "RangePreset";
        public static global::Keysight.XFramework.Common.ResourceString RangeRBW { get; } = "RangeRBW";
        public static global::Keysight.XFramework.Common.ResourceString RangeRBWMode { get; } = "RangeRBWMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanPoints { get; } = "RangeScanPoints";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanPointsMode { get; } = "RangeScanPointsMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanTime { get; } = "RangeScanTime";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanTimeMode { get; } = "RangeScanTimeMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeStartFreq { get; } = "RangeStartFreq";
        public static global::Keysight.XFramework.Common.ResourceString RangeState { get; } = "RangeState";
        public static global::Keysight.XFramework.Common.ResourceString RangeStep { get; } = "RangeStep";
        public static global::Keysight.XFramework.Common.ResourceString RangeStepMode { get; } = "RangeStepMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeStopFreq { get; } = "RangeStopFreq";
        public static global::Keysight.XFramework.Common.ResourceString RemeasureType { get; } = "RemeasureType";
        public static global::Keysight.XFramework.Common.ResourceString ScanCont { get; } = "ScanCont";
        public static global::Keysight.XFramework.Common.ResourceString ScanPauseResume { get; } = "ScanPauseResume";
        public static global::Keysight.XFramework.Common.ResourceString ScanSequence { get; } = "ScanSequence";
        public static global::Keysight.XFramework.Common.ResourceString ScanType { get; } = "ScanType";
        public static global::Keysight.XFramework.Common.ResourceString SearchCriteria { get; } = "SearchCriteria";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDetector { get; } = "SelectedDetector";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDisplayRange { get; } = "SelectedDisplayRange";
        public static global::Keysight.XFramework.Common.ResourceString SelectedMarkerZoom { get; } = "SelectedMarkerZoom";
        public static global::Keysight.XFramework.Common.ResourceString SelectedRange { get; } = "SelectedRange";
        public static global::Keysight.XFramework.Common.ResourceString SelectedRangeToSA { get; } = "SelectedRangeToSA";
        public static global::Keysight.XFramework.Common.ResourceString SelectedSignalZoom { get; } = "SelectedSignalZoom";
        public static global::Keysight.XFramework.Common.ResourceString SeqTriggerByClearListStart { get; } = "SeqTriggerByClearListStart";
        public static global::Keysight.XFramework.Common.ResourceString SeqTriggerByStart { get; } = "SeqTriggerByStart";
        public static global::Keysight.XFramework.Common.ResourceString SignalAtFullZoom { get; } = "SignalAtFullZoom";
        public static global::Keysight.XFramework.Common.ResourceString SignalZoomNum { get; } = "SignalZoomNum";
        public static global::Keysight.XFramework.Common.ResourceString SignalZoomOut { get; } = "SignalZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString SnapToMeters { get; } = "SnapToMeters";
        public static global::Keysight.XFramework.Common.ResourceString StartFrequencyState { get; } = "StartFrequencyState";
        public static global::Keysight.XFramework.Common.ResourceString StepTimeControl { get; } = "StepTimeControl";
        public static global::Keysight.XFramework.Common.ResourceString StopFrequencyState { get; } = "StopFrequencyState";
        public static global::Keysight.XFramework.Common.ResourceString SweepBlockPanelName { get; } = "SweepBlockPanelName";
        public static global::Keysight.XFramework.Common.ResourceString ToTrace { get; } = "ToTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderClient { get; } = "TraceHeaderClient";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderClientState { get; } = "TraceHeaderClientState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderLogo { get; } = "TraceHeaderLogo";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderLogoState { get; } = "TraceHeaderLogoState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderOperator { get; } = "TraceHeaderOperator";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderOperatorState { get; } = "TraceHeaderOperatorState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderProductDesc { get; } = "TraceHeaderProductDesc";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderProductDescState { get; } = "TraceHeaderProductDescState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderTitle { get; } = "TraceHeaderTitle";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderTitleState { get; } = "TraceHeaderTitleState";
        public static global::Keysight.XFramework.Common.ResourceString TraceX { get; } = "TraceX";
        public static global::Keysight.XFramework.Common.ResourceString UIAttenuation { get; } = "UIAttenuation";
    }
}
namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ATT { get; } = "ATT";
        public static global::Keysight.XFramework.Common.ResourceString CaptureTime { get; } = "CaptureTime";
        public static global::Keysight.XFramework.Common.ResourceString CenterFreqUI { get; } = "CenterFreqUI";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString ExpandMetersFlag { get; } = "ExpandMetersFlag";
        public static global::Keysight.XFramework.Common.ResourceString FSSpectrumTraceArray { get; } = "FSSpectrumTraceArray";
        public static global::Keysight.XFramework.Common.ResourceString FSTraceX { get; } = "FSTraceX";
        public static global::Keysight.XFramework.Common.ResourceString IFRBW { get; } = "IFRBW";
        public static global::Keysight.XFramework.Common.ResourceString InternalPreampBand { get; } = "InternalPreampBand";
        public static global::Keysight.XFramework.Common.ResourceString MeasAtCfReady { get; } = "MeasAtCfReady";
        public static global::Keysight.XFramework.Common.ResourceString MeasAtCfToList { get; } = "MeasAtCfToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersRBWLine { get; } = "MetersRBWLine";
        public static global::Keysight.XFramework.Common.ResourceString MetersToList { get; } = "MetersToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersToSignal { get; } = "MetersToSignal";
        public static global::Keysight.XFramework.Common.ResourceString Preamp { get; } = "Preamp";
        public static global::Keysight.XFramework.Common.ResourceString Rbw { get; } = "Rbw";
        public static global::Keysight.XFramework.Common.ResourceString ReferenceLevel { get; } = "ReferenceLevel";
        public static global::Keysight.XFramework.Common.ResourceString ReferenceLevelFS { get; } = "ReferenceLevelFS";
        public static global::Keysight.XFramework.Common.ResourceString ScalePerDivison { get; } = "ScalePerDivison";
        public static global::Keysight.XFramework.Common.ResourceString ScalePerDivisonFS { get; } = "ScalePerDivisonFS";
        public static global::Keysight.XFramework.Common.ResourceString TraceDisplayFS { get; } = "TraceDisplayFS";
        public static global::Keysight.XFramework.Common.ResourceString TraceX { get; } = "TraceX";
    }
}
namespace Agilent.SA.Measurements.LogPlot
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AllowZeroAtten { get; } = "AllowZeroAtten";
        public static global::Keysight.XFramework.Common.ResourceString AmRejectionOffset { get; } = "AmRejectionOffset";
        public static global::Keysight.XFramework.Common.ResourceString Cancellation { get; } = "Cancellation";
        public static global::Keysight.XFramework.Common.ResourceString CarrierPower { get; } = "CarrierPower";
        public static global::Keysight.XFramework.Common.ResourceString DeltaMarkerScale { get; } = "DeltaMarkerScale";
        public static global::Keysight.XFramework.Common.ResourceString EnableAMRejection { get; } = "EnableAMRejection";
        public static global::Keysight.XFramework.Common.ResourceString FromTrace { get; } = "FromTrace";
        public static global::Keysight.XFramework.Common.ResourceString LimitTraceArray { get; } = "LimitTraceArray";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandLeft { get; } = "MarkerBandLeft";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandRight { get; } = "MarkerBandRight";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandSpan { get; } = "MarkerBandSpan";
        public static global::Keysight.XFramework.Common.ResourceString MarkerFunctionType { get; } = "MarkerFunctionType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerRmsNoiseType { get; } = "MarkerRmsNoiseType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTable { get; } = "MarkerTable";
        public static global::Keysight.XFramework.Common.ResourceString MeasType { get; } = "MeasType";
        public static global::Keysight.XFramework.Common.ResourceString MultiplierHandler { get; } = "MultiplierHandler";
        public static global::Keysight.XFramework.Common.ResourceString NextSpurLeft { get; } = "NextSpurLeft";
        public static global::Keysight.XFramework.Common.ResourceString NextSpurRight { get; } = "NextSpurRight";
        public static global::Keysight.XFramework.Common.ResourceString NextSpurSearch { get; } = "NextSpurSearch";
        public static global::Keysight.XFramework.Common.ResourceString Overdrive { get; } = "Overdrive";
        public static global::Keysight.XFramework.Common.ResourceString PeakSpurSearch { get; } = "PeakSpurSearch";
        public static global::Keysight.XFramework.Common.ResourceString RefLockBwCrossover { get; } = "RefLockBwCrossover";
        public static global::Keysight.XFramework.Common.ResourceString RefTrace { get; } = "RefTrace";
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString Smoothing { get; } = "Smoothing";
        public static global::Keysight.XFramework.Common.ResourceString SpurTable { get; } = "SpurTable";
        public static global::Keysight.XFramework.Common.ResourceString SpuriousJitterList { get; } = "SpuriousJitterList";
        public static global::Keysight.XFramework.Common.ResourceString SpuriousOffsetFrequencyList { get; } = "SpuriousOffsetFrequencyList";
        public static global::Keysight.XFramework.Common.ResourceString SpuriousPowerList { get; } = "SpuriousPowerList";
        public static global::Keysight.XFramework.Common.ResourceString SpuriousTableSelectedRowIndex { get; } = "SpuriousTableSelectedRowIndex";
        public static global::Keysight.XFramework.Common.ResourceString SpuriousYPositionList { get; } = "SpuriousYPositionList";
        public static global::Keysight.XFramework.Common.ResourceString StartOffset { get; } = "StartOffset";
        public static global::Keysight.XFramework.Common.ResourceString StopOffset { get; } = "StopOffset";
        public static global::Keysight.XFramework.Common.ResourceString Threshold { get; } = "Threshold";
        public static global::Keysight.XFramework.Common.ResourceString ToTrace { get; } = "ToTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceCopy { get; } = "TraceCopy";
        public static global::Keysight.XFramework.Common.ResourceString TraceExchange { get; } = "TraceExchange";
        public static global::Keysight.XFramework.Common.ResourceString TracePointsUI { get; } = "TracePointsUI";
        public static global::Keysight.XFramework.Common.ResourceString TraceType { get; } = "TraceType";
    }
}
namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AutoScale { get; } = "AutoScale";
        public static global::Keysight.XFramework.Common.ResourceString CenterFrequencyAuto { get; } = "CenterFrequencyAuto";
        public static global::Keysight.XFramework.Common.ResourceString ClearAllTracesAction { get; } = "ClearAllTracesAction";
        public static global::Keysight.XFramework.Common.ResourceString DetectorArray { get; } = "DetectorArray";
        public static global::Keysight.XFramework.Common.ResourceString DetectorAutoArray { get; } = "DetectorAutoArray";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandLeft { get; } = "MarkerBandLeft";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandRight { get; } = "MarkerBandRight";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandSpan { get; } = "MarkerBandSpan";
        public static global::Keysight.XFramework.Common.ResourceString MarkerFunctionType { get; } = "MarkerFunctionType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerIntTraceArray { get; } = "MarkerIntTraceArray";
        public static global::Keysight.XFramework.Common.ResourceString MonAdjustSpan { get; } = "MonAdjustSpan";
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString SpanRbwRatio { get; } = "SpanRbwRatio";
        public static global::Keysight.XFramework.Common.ResourceString SpanRbwRatioAuto { get; } = "SpanRbwRatioAuto";
        public static global::Keysight.XFramework.Common.ResourceString TraceTypeArray { get; } = "TraceTypeArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceUpdateArray { get; } = "TraceUpdateArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceVisibleArray { get; } = "TraceVisibleArray";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatio { get; } = "VbwRbwRatio";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatioAuto { get; } = "VbwRbwRatioAuto";
    }
}
namespace Agilent.SA.Measurements.NoiseFigure
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AutoLoadENR { get; } = "AutoLoadENR";
        public static global::Keysight.XFramework.Common.ResourceString AutoScaling1 { get; } = "AutoScaling1";
        public static global::Keysight.XFramework.Common.ResourceString AutoScaling2 { get; } = "AutoScaling2";
        public static global::Keysight.XFramework.Common.ResourceString AutoScalingMeterView { get; } = "AutoScalingMeterView";
        public static global::Keysight.XFramework.Common.ResourceString Auxiliary { get; } = "Auxiliary";
        public static global::Keysight.XFramework.Common.ResourceString AxTriggerBasedMcs { get; } = "AxTriggerBasedMcs";
        public static global::Keysight.XFramework.Common.ResourceString CalENRFrequencies { get; } = "CalENRFrequencies";
        public static global::Keysight.XFramework.Common.ResourceString CalENRModelID { get; } = "CalENRModelID";
        public static global::Keysight.XFramework.Common.ResourceString CalENRSerialNumer { get; } = "CalENRSerialNumer";
        public static global::Keysight.XFramework.Common.ResourceString CalENRValues { get; } = "CalENRValues";
        public static global::Keysight.XFramework.Common.ResourceString CalibrationStatus { get; } = "CalibrationStatus";
        public static global::Keysight.XFramework.Common.ResourceString CalibrationType { get; } = "CalibrationType";
        public static global::Keysight.XFramework.Common.ResourceString CommandSet { get; } = "CommandSet";
        public static global::Keysight.XFramework.Common.ResourceString ContinuousPkSearch { get; } = "ContinuousPkSearch";
        public static global::Keysight.XFramework.Common.ResourceString DUT { get; } = "DUT";
        public static global::Keysight.XFramework.Common.ResourceString DataDisplay { get; } = "DataDisplay";
        public static global::Keysight.XFramework.Common.ResourceString DisplayFreqList { get; } = "DisplayFreqList";
        public static global::Keysight.XFramework.Common.ResourceString ENRMode { get; } = "ENRMode";
        public static global::Keysight.XFramework.Common.ResourceString FreqPrefix { get; } = "FreqPrefix";
        public static global::Keysight.XFramework.Common.ResourceString FreqSuffix { get; } = "FreqSuffix";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyMode { get; } = "FrequencyMode";
        public static global::Keysight.XFramework.Common.ResourceString IFFrequencyList { get; } = "IFFrequencyList";
        public static global::Keysight.XFramework.Common.ResourceString IFSpan { get; } = "IFSpan";
        public static global::Keysight.XFramework.Common.ResourceString IFUserFreqList { get; } = "IFUserFreqList";
        public static global::Keysight.XFramework.Common.ResourceString ImportENRDataType { get; } = "ImportENRDataType";
        public static global::Keysight.XFramework.Common.ResourceString ImportLossDataType { get; } = "ImportLossDataType";
        public static global::Keysight.XFramework.Common.ResourceString LOFrequencyList { get; } = "LOFrequencyList";
        public static global::Keysight.XFramework.Common.ResourceString LOMaxFreq { get; } = "LOMaxFreq";
        public static global::Keysight.XFramework.Common.ResourceString LOMinFreq { get; } = "LOMinFreq";
        public static global::Keysight.XFramework.Common.ResourceString LOPower { get; } = "LOPower";
        public static global::Keysight.XFramework.Common.ResourceString LOSettlingTime { get; } = "LOSettlingTime";
        public static global::Keysight.XFramework.Common.ResourceString LOSpan { get; } = "LOSpan";
        public static global::Keysight.XFramework.Common.ResourceString LOUserFreqList { get; } = "LOUserFreqList";
        public static global::Keysight.XFramework.Common.ResourceString Layout { get; } = "Layout";
        public static global::Keysight.XFramework.Common.ResourceString LayoutAuto { get; } = "LayoutAuto";
        public static global::Keysight.XFramework.Common.ResourceString ListModeLocalStartFreq { get; } = "ListModeLocalStartFreq";
        public static global::Keysight.XFramework.Common.ResourceString ListModeLocalStopFreq { get; } = "ListModeLocalStopFreq";
        public static global::Keysight.XFramework.Common.ResourceString LossAfterDUTFixedValue { get; } = "LossAfterDUTFixedValue";
        public static global::Keysight.XFramework.Common.ResourceString LossAfterDUTFrequencies { get; } = "LossAfterDUTFrequencies";
        public static global::Keysight.XFramework.Common.ResourceString LossAfterDUTTemperature { get; } = "LossAfterDUTTemperature";
        public static global::Keysight.XFramework.Common.ResourceString LossAfterDUTValues { get; } = "LossAfterDUTValues";
        public static global::Keysight.XFramework.Common.ResourceString LossBeforeDUTFixedValue { get; } = "LossBeforeDUTFixedValue";
        public static global::Keysight.XFramework.Common.ResourceString LossBeforeDUTFrequencies { get; } = "LossBeforeDUTFrequencies";
        public static global::Keysight.XFramework.Common.ResourceString LossBeforeDUTTemperature { get; } = "LossBeforeDUTTemperature";
        public static global::Keysight.XFramework.Common.ResourceString LossBeforeDUTValues { get; } = "LossBeforeDUTValues";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTable { get; } = "MarkerTable";
        public static global::Keysight.XFramework.Common.ResourceString MarkerYType { get; } = "MarkerYType";
        public static global::Keysight.XFramework.Common.ResourceString MaxPowerofMcs7 { get; } = "MaxPowerofMcs7";
        public static global::Keysight.XFramework.Common.ResourceString MaxUserCalAttenuation { get; } = "MaxUserCalAttenuation";
        public static global::Keysight.XFramework.Common.ResourceString MeasENRFrequencies { get; } = "MeasENRFrequencies";
        public static global::Keysight.XFramework.Common.ResourceString MeasENRModelID { get; } = "MeasENRModelID";
        public static global::Keysight.XFramework.Common.ResourceString MeasENRSerialNumer { get; } = "MeasENRSerialNumer";
        public static global::Keysight.XFramework.Common.ResourceString MeasENRValues { get; } = "MeasENRValues";
        public static global::Keysight.XFramework.Common.ResourceString MeasFreqList { get; } = "MeasFreqList";
        public static global::Keysight.XFramework.Common.ResourceString MeasValid { get; } = "MeasValid";
        public static global::Keysight.XFramework.Common.ResourceString MeterViewTraceDataType { get; } = "MeterViewTraceDataType";
        public static global::Keysight.XFramework.Common.ResourceString MeterViewTraceDisplay { get; } = "MeterViewTraceDisplay";
        public static global::Keysight.XFramework.Common.ResourceString MeterViewTraceUpdate { get; } = "MeterViewTraceUpdate";
        public static global::Keysight.XFramework.Common.ResourceString MinUserCalAttenuation { get; } = "MinUserCalAttenuation";
        public static global::Keysight.XFramework.Common.ResourceString MultiplierDenominator { get; } = "MultiplierDenominator";
        public static global::Keysight.XFramework.Common.ResourceString MultiplierNumerator { get; } = "MultiplierNumerator";
        public static global::Keysight.XFramework.Common.ResourceString NF2FPLicense { get; } = "NF2FPLicense";
        public static global::Keysight.XFramework.Common.ResourceString NFManualCal { get; } = "NFManualCal";
        public static global::Keysight.XFramework.Common.ResourceString NFManualMeas { get; } = "NFManualMeas";
        public static global::Keysight.XFramework.Common.ResourceString NFManualStatus { get; } = "NFManualStatus";
        public static global::Keysight.XFramework.Common.ResourceString NfigMeterTrace { get; } = "NfigMeterTrace";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOAddressList { get; } = "NoiseFigureExtLOAddressList";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOCount { get; } = "NoiseFigureExtLOCount";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOGpibAddress { get; } = "NoiseFigureExtLOGpibAddress";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOLanAddress { get; } = "NoiseFigureExtLOLanAddress";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOManufactorList { get; } = "NoiseFigureExtLOManufactorList";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOModelList { get; } = "NoiseFigureExtLOModelList";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureExtLOSerialNumberList { get; } = "NoiseFigureExtLOSerialNumberList";
        public static global::Keysight.XFramework.Common.ResourceString NoiseSourcePreference { get; } = "NoiseSourcePreference";
        public static global::Keysight.XFramework.Common.ResourceString NoiseSourceSettlingTime { get; } = "NoiseSourceSettlingTime";
        public static global::Keysight.XFramework.Common.ResourceString NoiseSourceState { get; } = "NoiseSourceState";
        public static global::Keysight.XFramework.Common.ResourceString OFDM11acUserInfoV { get; } = "OFDM11acUserInfoV";
        public static global::Keysight.XFramework.Common.ResourceString OverlayedTraces { get; } = "OverlayedTraces";
        public static global::Keysight.XFramework.Common.ResourceString PeakSearchType { get; } = "PeakSearchType";
        public static global::Keysight.XFramework.Common.ResourceString PowerPrefix { get; } = "PowerPrefix";
        public static global::Keysight.XFramework.Common.ResourceString PowerSuffix { get; } = "PowerSuffix";
        public static global::Keysight.XFramework.Common.ResourceString ProfileCalOnOff { get; } = "ProfileCalOnOff";
        public static global::Keysight.XFramework.Common.ResourceString RFFrequencyList { get; } = "RFFrequencyList";
        public static global::Keysight.XFramework.Common.ResourceString RFSpan { get; } = "RFSpan";
        public static global::Keysight.XFramework.Common.ResourceString RFUserFreqList { get; } = "RFUserFreqList";
        public static global::Keysight.XFramework.Common.ResourceString ResultsReady { get; } = "ResultsReady";
        public static global::Keysight.XFramework.Common.ResourceString SNSTColdMode { get; } = "SNSTColdMode";
        public static global::Keysight.XFramework.Common.ResourceString SNSTColdValue { get; } = "SNSTColdValue";
        public static global::Keysight.XFramework.Common.ResourceString SelectDutProfile { get; } = "SelectDutProfile";
        public static global::Keysight.XFramework.Common.ResourceString SelectLoss { get; } = "SelectLoss";
        public static global::Keysight.XFramework.Common.ResourceString SelectedFreqList { get; } = "SelectedFreqList";
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString ShowGain { get; } = "ShowGain";
        public static global::Keysight.XFramework.Common.ResourceString ShowNFac { get; } = "ShowNFac";
        public static global::Keysight.XFramework.Common.ResourceString ShowNfig { get; } = "ShowNfig";
        public static global::Keysight.XFramework.Common.ResourceString ShowPCold { get; } = "ShowPCold";
        public static global::Keysight.XFramework.Common.ResourceString ShowPHot { get; } = "ShowPHot";
        public static global::Keysight.XFramework.Common.ResourceString ShowTeff { get; } = "ShowTeff";
        public static global::Keysight.XFramework.Common.ResourceString ShowYFac { get; } = "ShowYFac";
        public static global::Keysight.XFramework.Common.ResourceString SignalPathConfig { get; } = "SignalPathConfig";
        public static global::Keysight.XFramework.Common.ResourceString SignalPathConfigAttenResults { get; } = "SignalPathConfigAttenResults";
        public static global::Keysight.XFramework.Common.ResourceString SignalPathConfigUncertaintyResults { get; } = "SignalPathConfigUncertaintyResults";
        public static global::Keysight.XFramework.Common.ResourceString SpotENR { get; } = "SpotENR";
        public static global::Keysight.XFramework.Common.ResourceString SpotENRMode { get; } = "SpotENRMode";
        public static global::Keysight.XFramework.Common.ResourceString SpotTHot { get; } = "SpotTHot";
        public static global::Keysight.XFramework.Common.ResourceString SysAuxiliary { get; } = "SysAuxiliary";
        public static global::Keysight.XFramework.Common.ResourceString SysCommandSet { get; } = "SysCommandSet";
        public static global::Keysight.XFramework.Common.ResourceString SysFreqPrefix { get; } = "SysFreqPrefix";
        public static global::Keysight.XFramework.Common.ResourceString SysFreqSuffix { get; } = "SysFreqSuffix";
        public static global::Keysight.XFramework.Common.ResourceString SysLOControlOnOff { get; } = "SysLOControlOnOff";
        public static global::Keysight.XFramework.Common.ResourceString SysLOMaxFreq { get; } = "SysLOMaxFreq";
        public static global::Keysight.XFramework.Common.ResourceString SysLOMinFreq { get; } = "SysLOMinFreq";
        public static global::Keysight.XFramework.Common.ResourceString SysLOPower { get; } = "SysLOPower";
        public static global::Keysight.XFramework.Common.ResourceString SysLOSettlingTime { get; } = "SysLOSettlingTime";
        public static global::Keysight.XFramework.Common.ResourceString SysMultiplierDenominator { get; } = "SysMultiplierDenominator";
        public static global::Keysight.XFramework.Common.ResourceString SysMultiplierNumerator { get; } = "SysMultiplierNumerator";
        public static global::Keysight.XFramework.Common.ResourceString SysPowerPrefix { get; } = "SysPowerPrefix";
        public static global::Keysight.XFramework.Common.ResourceString SysPowerSuffix { get; } = "SysPowerSuffix";
        public static global::Keysight.XFramework.Common.ResourceString TCold { get; } = "TCold";
        public static global::Keysight.XFramework.Common.ResourceString TColdMode { get; } = "TColdMode";
        public static global::Keysight.XFramework.Common.ResourceString TablePosition { get; } = "TablePosition";
        public static global::Keysight.XFramework.Common.ResourceString Trace1DataType { get; } = "Trace1DataType";
        public static global::Keysight.XFramework.Common.ResourceString Trace2DataType { get; } = "Trace2DataType";
        public static global::Keysight.XFramework.Common.ResourceString TraceDisplayState { get; } = "TraceDisplayState";
        public static global::Keysight.XFramework.Common.ResourceString TraceUpdateState { get; } = "TraceUpdateState";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcAutoInitialize { get; } = "UncertaintyCalcAutoInitialize";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcCenterFreq { get; } = "UncertaintyCalcCenterFreq";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcDut { get; } = "UncertaintyCalcDut";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcExtPreamp { get; } = "UncertaintyCalcExtPreamp";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcInstrument { get; } = "UncertaintyCalcInstrument";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcInstrumentFreq { get; } = "UncertaintyCalcInstrumentFreq";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcIntCalUncertaintyTrace { get; } = "UncertaintyCalcIntCalUncertaintyTrace";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcNoiseSource { get; } = "UncertaintyCalcNoiseSource";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcNoiseSourceFreq { get; } = "UncertaintyCalcNoiseSourceFreq";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcShowIntCalTrace { get; } = "UncertaintyCalcShowIntCalTrace";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcShowUncalTrace { get; } = "UncertaintyCalcShowUncalTrace";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcShowUserCalTrace { get; } = "UncertaintyCalcShowUserCalTrace";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcSweepParamLower { get; } = "UncertaintyCalcSweepParamLower";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcSweepParamUpper { get; } = "UncertaintyCalcSweepParamUpper";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcSweepPoints { get; } = "UncertaintyCalcSweepPoints";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcUnCalUncertaintyTrace { get; } = "UncertaintyCalcUnCalUncertaintyTrace";
        public static global::Keysight.XFramework.Common.ResourceString UncertaintyCalcUserCalUncertaintyTrace { get; } = "UncertaintyCalcUserCalUncertaintyTrace";
        public static global::Keysight.XFramework.Common.ResourceString UseCommonENRTable { get; } = "UseCommonENRTable";
        public static global::Keysight.XFramework.Common.ResourceString UserDefinedUncert { get; } = "UserDefinedUncert";
        public static global::Keysight.XFramework.Common.ResourceString UserFrequencyList { get; } = "UserFrequencyList";
        public static global::Keysight.XFramework.Common.ResourceString UserTColdFromSNS { get; } = "UserTColdFromSNS";
        public static global::Keysight.XFramework.Common.ResourceString YScaleBottomValueUi { get; } = "YScaleBottomValueUi";
        public static global::Keysight.XFramework.Common.ResourceString YScaleTopValueUi { get; } = "YScaleTopValueUi";
        public static global::Keysight.XFramework.Common.ResourceString gainRefPosition { get; } = "gainRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString gainYRefValue { get; } = "gainYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString gainYScalePerDiv { get; } = "gainYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewGainYRefValue { get; } = "meterViewGainYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewGainYScalePerDiv { get; } = "meterViewGainYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewNfacYRefValue { get; } = "meterViewNfacYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewNfacYScalePerDiv { get; } = "meterViewNfacYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewNfigYRefValue { get; } = "meterViewNfigYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewNfigYScalePerDiv { get; } = "meterViewNfigYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewPColdYRefValue { get; } = "meterViewPColdYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewPColdYScalePerDiv { get; } = "meterViewPColdYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewPHotYRefValue { get; } = "meterViewPHotYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewPHotYScalePerDiv { get; } = "meterViewPHotYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewTeffYRefValue { get; } = "meterViewTeffYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewTeffYScalePerDiv { get; } = "meterViewTeffYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString meterViewYfacYRefValue { get; } = "meterViewYfacYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString meterViewYfacYScalePerDiv { get; } = "meterViewYfacYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString noiseFactorRefPosition { get; } = "noiseFactorRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString noiseFactorYRefValue { get; } = "noiseFactorYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString noiseFactorYScalePerDiv { get; } = "noiseFactorYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString noiseFigureRefPosition { get; } = "noiseFigureRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString noiseFigureYRefValue { get; } = "noiseFigureYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString noiseFigureYScalePerDiv { get; } = "noiseFigureYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString pColdRefPosition { get; } = "pColdRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString pColdYRefValue { get; } = "pColdYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString pColdYScalePerDiv { get; } = "pColdYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString pHotRefPosition { get; } = "pHotRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString pHotYRefValue { get; } = "pHotYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString pHotYScalePerDiv { get; } = "pHotYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString tEffectiveRefPosition { get; } = "tEffectiveRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString tEffectiveYRefValue { get; } = "tEffectiveYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString tEffectiveYScalePerDiv { get; } = "tEffectiveYScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString yFactorRefPosition { get; } = "yFactorRefPosition";
        public static global::Keysight.XFramework.Common.ResourceString yFactorYRefValue { get; } = "yFactorYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString yFactorYScalePerDiv { get; } = "yFactorYScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.SpectralFlatness
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString FilterType { get; } = "FilterType";
        public static global::Keysight.XFramework.Common.ResourceString GuardInterval { get; } = "GuardInterval";
        public static global::Keysight.XFramework.Common.ResourceString IFGainAuto { get; } = "IFGainAuto";
        public static global::Keysight.XFramework.Common.ResourceString InfoBW { get; } = "InfoBW";
        public static global::Keysight.XFramework.Common.ResourceString InfoBw { get; } = "InfoBw";
        public static global::Keysight.XFramework.Common.ResourceString LimitLineName { get; } = "LimitLineName";
        public static global::Keysight.XFramework.Common.ResourceString LoDither { get; } = "LoDither";
        public static global::Keysight.XFramework.Common.ResourceString LowerLimitA { get; } = "LowerLimitA";
        public static global::Keysight.XFramework.Common.ResourceString LowerLimitB { get; } = "LowerLimitB";
        public static global::Keysight.XFramework.Common.ResourceString MaxAPass { get; } = "MaxAPass";
        public static global::Keysight.XFramework.Common.ResourceString MaxBPass { get; } = "MaxBPass";
        public static global::Keysight.XFramework.Common.ResourceString MaxDeltaToUpperA { get; } = "MaxDeltaToUpperA";
        public static global::Keysight.XFramework.Common.ResourceString MaxDeltaToUpperB { get; } = "MaxDeltaToUpperB";
        public static global::Keysight.XFramework.Common.ResourceString MaxDeviation { get; } = "MaxDeviation";
        public static global::Keysight.XFramework.Common.ResourceString MaxIndexInUpperA { get; } = "MaxIndexInUpperA";
        public static global::Keysight.XFramework.Common.ResourceString MaxIndexInUpperB { get; } = "MaxIndexInUpperB";
        public static global::Keysight.XFramework.Common.ResourceString MaxValueInUpperA { get; } = "MaxValueInUpperA";
        public static global::Keysight.XFramework.Common.ResourceString MaxValueInUpperB { get; } = "MaxValueInUpperB";
        public static global::Keysight.XFramework.Common.ResourceString MinAPass { get; } = "MinAPass";
        public static global::Keysight.XFramework.Common.ResourceString MinBPass { get; } = "MinBPass";
        public static global::Keysight.XFramework.Common.ResourceString MinDeltaToLowerA { get; } = "MinDeltaToLowerA";
        public static global::Keysight.XFramework.Common.ResourceString MinDeltaToLowerB { get; } = "MinDeltaToLowerB";
        public static global::Keysight.XFramework.Common.ResourceString MinIndexInLowerA { get; } = "MinIndexInLowerA";
        public static global::Keysight.XFramework.Common.ResourceString MinIndexInLowerB { get; } = "MinIndexInLowerB";
        public static global::Keysight.XFramework.Common.ResourceString MinValueInLowerA { get; } = "MinValueInLowerA";
        public static global::Keysight.XFramework.Common.ResourceString MinValueInLowerB { get; } = "MinValueInLowerB";
        public static global::Keysight.XFramework.Common.ResourceString MirrorSpectrum { get; } = "MirrorSpectrum";
        public static global::Keysight.XFramework.Common.ResourceString ModFormat { get; } = "ModFormat";
        public static global::Keysight.XFramework.Common.ResourceString OFDMRaidoInfo { get; } = "OFDMRaidoInfo";
        public static global::Keysight.XFramework.Common.ResourceString OtherGuardInterval { get; } = "OtherGuardInterval";
        public static global::Keysight.XFramework.Common.ResourceString PhaseNoiseOpt { get; } = "PhaseNoiseOpt";
        public static global::Keysight.XFramework.Common.ResourceString RbwFilterType { get; } = "RbwFilterType";
        public static global::Keysight.XFramework.Common.ResourceString SpectralFlatnessResult { get; } = "SpectralFlatnessResult";
        public static global::Keysight.XFramework.Common.ResourceString SubCarrierSpacing { get; } = "SubCarrierSpacing";
        public static global::Keysight.XFramework.Common.ResourceString SycnSequence { get; } = "SycnSequence";
        public static global::Keysight.XFramework.Common.ResourceString TimeAdj { get; } = "TimeAdj";
        public static global::Keysight.XFramework.Common.ResourceString TimeSearchLength { get; } = "TimeSearchLength";
        public static global::Keysight.XFramework.Common.ResourceString UpperLimitA { get; } = "UpperLimitA";
        public static global::Keysight.XFramework.Common.ResourceString UpperLimitB { get; } = "UpperLimitB";
        public static global::Keysight.XFramework.Common.ResourceString XAutoScale_RfEnv { get; } = "XAutoScale_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel_RfEnv { get; } = "XRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString XRefPosition_RfEnv { get; } = "XRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv_RfEnv { get; } = "XScalePerDiv_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YAutoScale_RfEnv { get; } = "YAutoScale_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefLevel_RfEnv { get; } = "YRefLevel_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosition_RfEnv { get; } = "YRefPosition_RfEnv";
        public static global::Keysight.XFramework.Common.ResourceString YScalePerDiv_RfEnv { get; } = "YScalePerDiv_RfEnv";
    }
}
namespace Agilent.SA.Measurements.SpotFrequency
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AutoScalingDeltaFreq { get; } = "AutoScalingDeltaFreq";
        public static global::Keysight.XFramework.Common.ResourceString AutoScalingSSB { get; } = "AutoScalingSSB";
        public static global::Keysight.XFramework.Common.ResourceString CarrierPower { get; } = "CarrierPower";
        public static global::Keysight.XFramework.Common.ResourceString DeltaFrequency { get; } = "DeltaFrequency";
        public static global::Keysight.XFramework.Common.ResourceString FreqDeltaScalePerDiv { get; } = "FreqDeltaScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString FreqDeltaYRefValue { get; } = "FreqDeltaYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString InitialFrequency { get; } = "InitialFrequency";
        public static global::Keysight.XFramework.Common.ResourceString MeasType { get; } = "MeasType";
        public static global::Keysight.XFramework.Common.ResourceString PhaseNoiseScalePerDiv { get; } = "PhaseNoiseScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString PhaseNoiseYRefValue { get; } = "PhaseNoiseYRefValue";
        public static global::Keysight.XFramework.Common.ResourceString Rbw { get; } = "Rbw";
        public static global::Keysight.XFramework.Common.ResourceString RbwSpotOffsetRatio { get; } = "RbwSpotOffsetRatio";
        public static global::Keysight.XFramework.Common.ResourceString ResultAvgTrace { get; } = "ResultAvgTrace";
        public static global::Keysight.XFramework.Common.ResourceString ResultDeltaTrace { get; } = "ResultDeltaTrace";
        public static global::Keysight.XFramework.Common.ResourceString ResultTrace { get; } = "ResultTrace";
        public static global::Keysight.XFramework.Common.ResourceString SpotOffset { get; } = "SpotOffset";
        public static global::Keysight.XFramework.Common.ResourceString SsbAvgResult { get; } = "SsbAvgResult";
        public static global::Keysight.XFramework.Common.ResourceString SsbResult { get; } = "SsbResult";
        public static global::Keysight.XFramework.Common.ResourceString Vbw { get; } = "Vbw";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatio { get; } = "VbwRbwRatio";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatioAuto { get; } = "VbwRbwRatioAuto";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatioMode { get; } = "VbwRbwRatioMode";
    }
}
namespace Agilent.SA.Measurements.StripChart
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqPoints { get; } = "AcqPoints";
        public static global::Keysight.XFramework.Common.ResourceString ClearAllTraces { get; } = "ClearAllTraces";
        public static global::Keysight.XFramework.Common.ResourceString ClearTrace { get; } = "ClearTrace";
        public static global::Keysight.XFramework.Common.ResourceString CurrentSegment { get; } = "CurrentSegment";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString FullScale { get; } = "FullScale";
        public static global::Keysight.XFramework.Common.ResourceString IsStop { get; } = "IsStop";
        public static global::Keysight.XFramework.Common.ResourceString SchMaxDuration { get; } = "SchMaxDuration";
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString StartStop { get; } = "StartStop";
        public static global::Keysight.XFramework.Common.ResourceString StripChartCont { get; } = "StripChartCont";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel { get; } = "XRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.WcdmaRho
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString FakeMarkerTrace { get; } = "FakeMarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString MarkerAbsXPosition { get; } = "MarkerAbsXPosition";
        public static global::Keysight.XFramework.Common.ResourceString TraceArray { get; } = "TraceArray";
    }
}
namespace Agilent.SA.Measurements.WlanEvm
{
    public partial class NameStrings
    {
    }
}
