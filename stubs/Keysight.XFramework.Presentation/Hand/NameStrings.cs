// Hand-written plain stand-ins (core): the engine's parameter names of each measurement, one NameStrings per
// measurement namespace that the project imports; each name holds its own key.
namespace Agilent.SA.Measurements.Apd
{
    public partial class NameStrings
    {
        public static string ApdExportDataType { get; } = "ApdExportDataType";
        public static string ApdImportDataType { get; } = "ApdImportDataType";
        public static string IsStopped { get; } = "IsStopped";
        public static string MarkerToParamFactory { get; } = "MarkerToParamFactory";
        public static string MarkerXNormal { get; } = "MarkerXNormal";
        public static string PauseResume { get; } = "PauseResume";
        public static string StartStop { get; } = "StartStop";
        public static string XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.Ccdf
{
    public partial class NameStrings
    {
        public static string AveragePowDbm { get; } = "AveragePowDbm";
        public static string AveragePowPercent { get; } = "AveragePowPercent";
        public static string CurrentCounts { get; } = "CurrentCounts";
        public static string GaussTraceVisible { get; } = "GaussTraceVisible";
        public static string InformationBw { get; } = "InformationBw";
        public static string MeasCycles { get; } = "MeasCycles";
        public static string MeasInterval { get; } = "MeasInterval";
        public static string OneHundredthPerValue { get; } = "OneHundredthPerValue";
        public static string OnePerValue { get; } = "OnePerValue";
        public static string OneTenthPerValue { get; } = "OneTenthPerValue";
        public static string OneThousandthPerValue { get; } = "OneThousandthPerValue";
        public static string PeakAbsValue { get; } = "PeakAbsValue";
        public static string PeakRelValue { get; } = "PeakRelValue";
        public static string RefTraceVisible { get; } = "RefTraceVisible";
        public static string RfEnvelopeTrace { get; } = "RfEnvelopeTrace";
        public static string SlotViewSampleTime { get; } = "SlotViewSampleTime";
        public static string SlotViewState { get; } = "SlotViewState";
        public static string TargetCounts { get; } = "TargetCounts";
        public static string TenPerValue { get; } = "TenPerValue";
        public static string TenThousandthPerValue { get; } = "TenThousandthPerValue";
        public static string XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.CodeDomainWcdma
{
    public partial class NameStrings
    {
        public static string ActiveSetThreshold { get; } = "ActiveSetThreshold";
        public static string ActiveSetThresholdAuto { get; } = "ActiveSetThresholdAuto";
        public static string CaptureIntervalScpi { get; } = "CaptureIntervalScpi";
        public static string ChipRate { get; } = "ChipRate";
        public static string CodeNumber { get; } = "CodeNumber";
        public static string DemodBitsFormat { get; } = "DemodBitsFormat";
        public static string DtxBurstDetect { get; } = "DtxBurstDetect";
        public static string FakeMarkerTrace { get; } = "FakeMarkerTrace";
        public static string FrequencyCompensation { get; } = "FrequencyCompensation";
        public static string IqBranch { get; } = "IqBranch";
        public static string MarkerAbsXPosition { get; } = "MarkerAbsXPosition";
        public static string MarkerCoupling { get; } = "MarkerCoupling";
        public static string MarkerInSymbol { get; } = "MarkerInSymbol";
        public static string MarkerRefTrace { get; } = "MarkerRefTrace";
        public static string MarkerState { get; } = "MarkerState";
        public static string MarkerTrace { get; } = "MarkerTrace";
        public static string MarkerType { get; } = "MarkerType";
        public static string MarkerXIndex { get; } = "MarkerXIndex";
        public static string MarkerXPosition { get; } = "MarkerXPosition";
        public static string MarkerYPosition { get; } = "MarkerYPosition";
        public static string MeasInterval { get; } = "MeasInterval";
        public static string MeasOffset { get; } = "MeasOffset";
        public static string MeasType { get; } = "MeasType";
        public static string MichCodeNumber { get; } = "MichCodeNumber";
        public static string MichCodeNumberEnable { get; } = "MichCodeNumberEnable";
        public static string ModScheme { get; } = "ModScheme";
        public static string MultiChannelEstimator { get; } = "MultiChannelEstimator";
        public static string PhaseCompensation { get; } = "PhaseCompensation";
        public static string PichCodeNumber { get; } = "PichCodeNumber";
        public static string PrimaryScrambleCode { get; } = "PrimaryScrambleCode";
        public static string PrimaryScrambleCodeAuto { get; } = "PrimaryScrambleCodeAuto";
        public static string SchSuppression { get; } = "SchSuppression";
        public static string ScrambleCodeOffset { get; } = "ScrambleCodeOffset";
        public static string Spectrum { get; } = "Spectrum";
        public static string SresAvgActivePower { get; } = "SresAvgActivePower";
        public static string SresAvgChannelPower { get; } = "SresAvgChannelPower";
        public static string SresAvgInactivePower { get; } = "SresAvgInactivePower";
        public static string SresChannelType { get; } = "SresChannelType";
        public static string SresCodeDomainComposite { get; } = "SresCodeDomainComposite";
        public static string SresCodeLevel { get; } = "SresCodeLevel";
        public static string SresCodeNumber { get; } = "SresCodeNumber";
        public static string SresDpcchBetaMeasured { get; } = "SresDpcchBetaMeasured";
        public static string SresDpcchPower { get; } = "SresDpcchPower";
        public static string SresDpcchSlotFormat { get; } = "SresDpcchSlotFormat";
        public static string SresDpdch1CodeIndex { get; } = "SresDpdch1CodeIndex";
        public static string SresDpdch1CodeLevel { get; } = "SresDpdch1CodeLevel";
        public static string SresDpdch2CodeIndex { get; } = "SresDpdch2CodeIndex";
        public static string SresDpdch2CodeLevel { get; } = "SresDpdch2CodeLevel";
        public static string SresDpdch3CodeIndex { get; } = "SresDpdch3CodeIndex";
        public static string SresDpdch3CodeLevel { get; } = "SresDpdch3CodeLevel";
        public static string SresDpdch4CodeIndex { get; } = "SresDpdch4CodeIndex";
        public static string SresDpdch4CodeLevel { get; } = "SresDpdch4CodeLevel";
        public static string SresDpdch5CodeIndex { get; } = "SresDpdch5CodeIndex";
        public static string SresDpdch5CodeLevel { get; } = "SresDpdch5CodeLevel";
        public static string SresDpdch6CodeIndex { get; } = "SresDpdch6CodeIndex";
        public static string SresDpdch6CodeLevel { get; } = "SresDpdch6CodeLevel";
        public static string SresDpdchBeta1Measured { get; } = "SresDpdchBeta1Measured";
        public static string SresDpdchBeta2Measured { get; } = "SresDpdchBeta2Measured";
        public static string SresDpdchBeta3Measured { get; } = "SresDpdchBeta3Measured";
        public static string SresDpdchBeta4Measured { get; } = "SresDpdchBeta4Measured";
        public static string SresDpdchBeta5Measured { get; } = "SresDpdchBeta5Measured";
        public static string SresDpdchBeta6Measured { get; } = "SresDpdchBeta6Measured";
        public static string SresEDpcchBetaMeasured { get; } = "SresEDpcchBetaMeasured";
        public static string SresEDpdch1IBetaMeasured { get; } = "SresEDpdch1IBetaMeasured";
        public static string SresEDpdch1ICodeIndex { get; } = "SresEDpdch1ICodeIndex";
        public static string SresEDpdch1ICodeLevel { get; } = "SresEDpdch1ICodeLevel";
        public static string SresEDpdch1QBetaMeasured { get; } = "SresEDpdch1QBetaMeasured";
        public static string SresEDpdch1QCodeIndex { get; } = "SresEDpdch1QCodeIndex";
        public static string SresEDpdch1QCodeLevel { get; } = "SresEDpdch1QCodeLevel";
        public static string SresEDpdch2IBetaMeasured { get; } = "SresEDpdch2IBetaMeasured";
        public static string SresEDpdch2ICodeIndex { get; } = "SresEDpdch2ICodeIndex";
        public static string SresEDpdch2ICodeLevel { get; } = "SresEDpdch2ICodeLevel";
        public static string SresEDpdch2QBetaMeasured { get; } = "SresEDpdch2QBetaMeasured";
        public static string SresEDpdch2QCodeIndex { get; } = "SresEDpdch2QCodeIndex";
        public static string SresEDpdch2QCodeLevel { get; } = "SresEDpdch2QCodeLevel";
        public static string SresFirstSlotNumberCh { get; } = "SresFirstSlotNumberCh";
        public static string SresHsDpcchBetaMeasured { get; } = "SresHsDpcchBetaMeasured";
        public static string SresHsDpcchCodeIndex { get; } = "SresHsDpcchCodeIndex";
        public static string SresHsDpcchCodeIqPhase { get; } = "SresHsDpcchCodeIqPhase";
        public static string SresHsDpcchCodeLevel { get; } = "SresHsDpcchCodeLevel";
        public static string SresIChanAvgActivePower { get; } = "SresIChanAvgActivePower";
        public static string SresIChanMaxInactivePower { get; } = "SresIChanMaxInactivePower";
        public static string SresIqPart { get; } = "SresIqPart";
        public static string SresMaxActivePower { get; } = "SresMaxActivePower";
        public static string SresMaxInactivePower { get; } = "SresMaxInactivePower";
        public static string SresMeasInterval { get; } = "SresMeasInterval";
        public static string SresMeasOffset { get; } = "SresMeasOffset";
        public static string SresMeasOffsetSlotIndex { get; } = "SresMeasOffsetSlotIndex";
        public static string SresModScheme { get; } = "SresModScheme";
        public static string SresNumOfActiveChannel { get; } = "SresNumOfActiveChannel";
        public static string SresNumPilotBits { get; } = "SresNumPilotBits";
        public static string SresPSchPower { get; } = "SresPSchPower";
        public static string SresPilotPower { get; } = "SresPilotPower";
        public static string SresPrachPreambleSignature { get; } = "SresPrachPreambleSignature";
        public static string SresQChanAvgActivePower { get; } = "SresQChanAvgActivePower";
        public static string SresQChanMaxInactivePower { get; } = "SresQChanMaxInactivePower";
        public static string SresSSchPower { get; } = "SresSSchPower";
        public static string SresSymbolEvmPeak { get; } = "SresSymbolEvmPeak";
        public static string SresSymbolEvmRms { get; } = "SresSymbolEvmRms";
        public static string SresSymbolMagError { get; } = "SresSymbolMagError";
        public static string SresSymbolPhaseError { get; } = "SresSymbolPhaseError";
        public static string SresTDpch { get; } = "SresTDpch";
        public static string SresTotalActivePower { get; } = "SresTotalActivePower";
        public static string SresTotalPowerByCdp { get; } = "SresTotalPowerByCdp";
        public static string SresTotalPowerByChip { get; } = "SresTotalPowerByChip";
        public static string SymbolRate { get; } = "SymbolRate";
        public static string SyncTypeMs { get; } = "SyncTypeMs";
        public static string TDpch { get; } = "TDpch";
        public static string TDpchAuto { get; } = "TDpchAuto";
        public static string THsDpcch { get; } = "THsDpcch";
        public static string TimingEstimation { get; } = "TimingEstimation";
        public static string TraceArray { get; } = "TraceArray";
        public static string TraceDemodBits { get; } = "TraceDemodBits";
        public static string TraceSlotHArqCqi { get; } = "TraceSlotHArqCqi";
        public static string TraceSymbolWidth { get; } = "TraceSymbolWidth";
        public static string TxDiversityIqAxisRotationFp { get; } = "TxDiversityIqAxisRotationFp";
        public static string ULDpchConfig { get; } = "ULDpchConfig";
    }
}
namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    public partial class NameStrings
    {
        public static string AcqPoints { get; } = "AcqPoints";
        public static string Attenuation { get; } = "Attenuation";
        public static string AttenuationState { get; } = "AttenuationState";
        public static string AutoSort { get; } = "AutoSort";
        public static string ClickLimit { get; } = "ClickLimit";
        public static string ClickLimitState { get; } = "ClickLimitState";
        public static string ClickRateLq { get; } = "ClickRateLq";
        public static string ClickRateLqType { get; } = "ClickRateLqType";
        public static string Correction { get; } = "Correction";
        public static string CurrentSegment { get; } = "CurrentSegment";
        public static string DANExportDataType { get; } = "DANExportDataType";
        public static string DANImportDataType { get; } = "DANImportDataType";
        public static string DataTrace { get; } = "DataTrace";
        public static string DeleteAllDists { get; } = "DeleteAllDists";
        public static string DistAtFullZoom { get; } = "DistAtFullZoom";
        public static string DistDuration { get; } = "DistDuration";
        public static string DistIndicatorLine { get; } = "DistIndicatorLine";
        public static string DistListComment { get; } = "DistListComment";
        public static string DistListDate { get; } = "DistListDate";
        public static string DistListPkAmptd { get; } = "DistListPkAmptd";
        public static string DistListQpdAmptd { get; } = "DistListQpdAmptd";
        public static string DistListTime { get; } = "DistListTime";
        public static string DistZoomNum { get; } = "DistZoomNum";
        public static string DistZoomOut { get; } = "DistZoomOut";
        public static string Duration { get; } = "Duration";
        public static string Factorf { get; } = "Factorf";
        public static string Frequency { get; } = "Frequency";
        public static string FrequencyRange { get; } = "FrequencyRange";
        public static string FullScale { get; } = "FullScale";
        public static string Hours { get; } = "Hours";
        public static string Limit { get; } = "Limit";
        public static string LimitState { get; } = "LimitState";
        public static string MeasResultDisturbanceListState { get; } = "MeasResultDisturbanceListState";
        public static string MeasResultDisturbanceTraceState { get; } = "MeasResultDisturbanceTraceState";
        public static string MeasResultHeaderClient { get; } = "MeasResultHeaderClient";
        public static string MeasResultHeaderComment { get; } = "MeasResultHeaderComment";
        public static string MeasResultHeaderOperator { get; } = "MeasResultHeaderOperator";
        public static string MeasResultHeaderProductDesc { get; } = "MeasResultHeaderProductDesc";
        public static string MeasResultHeaderTitle { get; } = "MeasResultHeaderTitle";
        public static string MeasResultMeasSetupState { get; } = "MeasResultMeasSetupState";
        public static string MeasTime { get; } = "MeasTime";
        public static string Minutes { get; } = "Minutes";
        public static string NumberOfDists { get; } = "NumberOfDists";
        public static string ResumePause { get; } = "ResumePause";
        public static string Seconds { get; } = "Seconds";
        public static string SelectedDist { get; } = "SelectedDist";
        public static string SelectedDistZoom { get; } = "SelectedDistZoom";
        public static string ShowAnalysisGraph { get; } = "ShowAnalysisGraph";
        public static string SortByDetectorAmptd { get; } = "SortByDetectorAmptd";
        public static string SortDisturbances { get; } = "SortDisturbances";
        public static string SortOrder { get; } = "SortOrder";
        public static string StartAnalysis { get; } = "StartAnalysis";
        public static string StartStop { get; } = "StartStop";
        public static string TerminalType { get; } = "TerminalType";
        public static string TypeOfDist { get; } = "TypeOfDist";
        public static string XRefLevel { get; } = "XRefLevel";
        public static string XScalePerDiv { get; } = "XScalePerDiv";
        public static string m_isResume { get; } = "m_isResume";
        public static string m_isStart { get; } = "m_isStart";
    }
}
namespace Agilent.SA.Measurements.FrequencyScan
{
    public partial class NameStrings
    {
        public static string AbortRestart { get; } = "AbortRestart";
        public static string BargraphCont { get; } = "BargraphCont";
        public static string BargraphFreqLineOn { get; } = "BargraphFreqLineOn";
        public static string CisprA { get; } = "CisprA";
        public static string CisprB { get; } = "CisprB";
        public static string CisprC { get; } = "CisprC";
        public static string CisprCD { get; } = "CisprCD";
        public static string CisprD { get; } = "CisprD";
        public static string CisprE { get; } = "CisprE";
        public static string CopyTrace { get; } = "CopyTrace";
        public static string DetecteorBarOn { get; } = "DetecteorBarOn";
        public static string DetecteorBarVisible { get; } = "DetecteorBarVisible";
        public static string ExchangeTrace { get; } = "ExchangeTrace";
        public static string FinalHighPassFilterMode { get; } = "FinalHighPassFilterMode";
        public static string FinalMeasAutoPreamp { get; } = "FinalMeasAutoPreamp";
        public static string FinalMeasAutoRange { get; } = "FinalMeasAutoRange";
        public static string FinalPEFLO { get; } = "FinalPEFLO";
        public static string FinalPEGRO { get; } = "FinalPEGRO";
        public static string FinalPhaseL1 { get; } = "FinalPhaseL1";
        public static string FinalPhaseL2 { get; } = "FinalPhaseL2";
        public static string FinalPhaseL3 { get; } = "FinalPhaseL3";
        public static string FinalPhaseN { get; } = "FinalPhaseN";
        public static string FreqScanExportDataType { get; } = "FreqScanExportDataType";
        public static string FreqScanImportDataType { get; } = "FreqScanImportDataType";
        public static string FromTrace { get; } = "FromTrace";
        public static string IsFMPaused { get; } = "IsFMPaused";
        public static string IsFMStopped { get; } = "IsFMStopped";
        public static string IsPauseTriggered { get; } = "IsPauseTriggered";
        public static string IsRemeasStopped { get; } = "IsRemeasStopped";
        public static string IsScanPaused { get; } = "IsScanPaused";
        public static string IsScanStopped { get; } = "IsScanStopped";
        public static string IsSearchStopped { get; } = "IsSearchStopped";
        public static string MAMToList { get; } = "MAMToList";
        public static string MILStd_10kHz { get; } = "MILStd_10kHz";
        public static string MILStd_150kHz { get; } = "MILStd_150kHz";
        public static string MILStd_1GHz { get; } = "MILStd_1GHz";
        public static string MILStd_1kHz { get; } = "MILStd_1kHz";
        public static string MILStd_30MHz { get; } = "MILStd_30MHz";
        public static string MILStd_More1GHz { get; } = "MILStd_More1GHz";
        public static string MarkerToList { get; } = "MarkerToList";
        public static string MarkerToMeters { get; } = "MarkerToMeters";
        public static string MarkerToParamFactory { get; } = "MarkerToParamFactory";
        public static string MarkerZoomOut { get; } = "MarkerZoomOut";
        public static string MeasResultAmpCorrMode { get; } = "MeasResultAmpCorrMode";
        public static string MeasResultLimitMode { get; } = "MeasResultLimitMode";
        public static string MeasResultOutputFormat { get; } = "MeasResultOutputFormat";
        public static string MeasResultScanTableState { get; } = "MeasResultScanTableState";
        public static string MeasResultScreenMode { get; } = "MeasResultScreenMode";
        public static string MeasResultSignalListState { get; } = "MeasResultSignalListState";
        public static string MeasResultTraceDataState { get; } = "MeasResultTraceDataState";
        public static string MeasResultTraceHeaderState { get; } = "MeasResultTraceHeaderState";
        public static string MeasResultTraceSettingState { get; } = "MeasResultTraceSettingState";
        public static string MeterDirtyMarkerFlag { get; } = "MeterDirtyMarkerFlag";
        public static string MetersToList { get; } = "MetersToList";
        public static string MetersToMarker { get; } = "MetersToMarker";
        public static string MetersToSignal { get; } = "MetersToSignal";
        public static string MidSpanFrequency { get; } = "MidSpanFrequency";
        public static string MinMaxDecimatedSpectrum { get; } = "MinMaxDecimatedSpectrum";
        public static string MinMaxDecimatedTraceX { get; } = "MinMaxDecimatedTraceX";
        public static string NextRange { get; } = "NextRange";
        public static string NextRangeOutlineState { get; } = "NextRangeOutlineState";
        public static string NumOfSubranges { get; } = "NumOfSubranges";
        public static string NumberOfScans { get; } = "NumberOfScans";
        public static string PauseResume { get; } = "PauseResume";
        public static string PlatformDatabase { get; } = "PlatformDatabase";
        public static string RangeAtten { get; } = "RangeAtten";
        public static string RangeAutoPreamp { get; } = "RangeAutoPreamp";
        public static string RangeAutorange { get; } = "RangeAutorange";
        public static string RangeInput { get; } = "RangeInput";
        public static string RangeIntPreampBand { get; } = "RangeIntPreampBand";
        public static string RangeIntPreampState { get; } = "RangeIntPreampState";
        public static string RangeLogPercent { get; } = "RangeLogPercent";
        public static string RangeLogPercentMode { get; } = "RangeLogPercentMode";
        public static string RangeMeasTime { get; } = "RangeMeasTime";
        public static string RangeMeasTimeMode { get; } = "RangeMeasTimeMode";
        public static string RangePPRBW { get; } = "RangePPRBW";
        public static string RangePPRBWMode { get; } = "RangePPRBWMode";
        public static string RangePreset { get; } = "RangePreset";
        public static string RangeRBW { get; } = "RangeRBW";
        public static string RangeRBWMode { get; } = "RangeRBWMode";
        public static string RangeScanPoints { get; } = "RangeScanPoints";
        public static string RangeScanPointsMode { get; } = "RangeScanPointsMode";
        public static string RangeScanTime { get; } = "RangeScanTime";
        public static string RangeScanTimeMode { get; } = "RangeScanTimeMode";
        public static string RangeStartFreq { get; } = "RangeStartFreq";
        public static string RangeState { get; } = "RangeState";
        public static string RangeStep { get; } = "RangeStep";
        public static string RangeStepMode { get; } = "RangeStepMode";
        public static string RangeStopFreq { get; } = "RangeStopFreq";
        public static string RemeasureType { get; } = "RemeasureType";
        public static string ScanCont { get; } = "ScanCont";
        public static string ScanPauseResume { get; } = "ScanPauseResume";
        public static string ScanSequence { get; } = "ScanSequence";
        public static string ScanType { get; } = "ScanType";
        public static string SearchCriteria { get; } = "SearchCriteria";
        public static string SelectedDetector { get; } = "SelectedDetector";
        public static string SelectedDisplayRange { get; } = "SelectedDisplayRange";
        public static string SelectedMarkerZoom { get; } = "SelectedMarkerZoom";
        public static string SelectedRange { get; } = "SelectedRange";
        public static string SelectedRangeToSA { get; } = "SelectedRangeToSA";
        public static string SelectedSignalZoom { get; } = "SelectedSignalZoom";
        public static string SeqTriggerByClearListStart { get; } = "SeqTriggerByClearListStart";
        public static string SeqTriggerByStart { get; } = "SeqTriggerByStart";
        public static string SignalAtFullZoom { get; } = "SignalAtFullZoom";
        public static string SignalZoomNum { get; } = "SignalZoomNum";
        public static string SignalZoomOut { get; } = "SignalZoomOut";
        public static string SnapToMeters { get; } = "SnapToMeters";
        public static string StartFrequencyState { get; } = "StartFrequencyState";
        public static string StepTimeControl { get; } = "StepTimeControl";
        public static string StopFrequencyState { get; } = "StopFrequencyState";
        public static string SweepBlockPanelName { get; } = "SweepBlockPanelName";
        public static string ToTrace { get; } = "ToTrace";
        public static string TraceHeaderClient { get; } = "TraceHeaderClient";
        public static string TraceHeaderClientState { get; } = "TraceHeaderClientState";
        public static string TraceHeaderLogo { get; } = "TraceHeaderLogo";
        public static string TraceHeaderLogoState { get; } = "TraceHeaderLogoState";
        public static string TraceHeaderOperator { get; } = "TraceHeaderOperator";
        public static string TraceHeaderOperatorState { get; } = "TraceHeaderOperatorState";
        public static string TraceHeaderProductDesc { get; } = "TraceHeaderProductDesc";
        public static string TraceHeaderProductDescState { get; } = "TraceHeaderProductDescState";
        public static string TraceHeaderTitle { get; } = "TraceHeaderTitle";
        public static string TraceHeaderTitleState { get; } = "TraceHeaderTitleState";
        public static string TraceX { get; } = "TraceX";
        public static string UIAttenuation { get; } = "UIAttenuation";
    }
}
namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    public partial class NameStrings
    {
        public static string ATT { get; } = "ATT";
        public static string CaptureTime { get; } = "CaptureTime";
        public static string CenterFreqUI { get; } = "CenterFreqUI";
        public static string DataTrace { get; } = "DataTrace";
        public static string ExpandMetersFlag { get; } = "ExpandMetersFlag";
        public static string FSSpectrumTraceArray { get; } = "FSSpectrumTraceArray";
        public static string FSTraceX { get; } = "FSTraceX";
        public static string IFRBW { get; } = "IFRBW";
        public static string InternalPreampBand { get; } = "InternalPreampBand";
        public static string MeasAtCfReady { get; } = "MeasAtCfReady";
        public static string MeasAtCfToList { get; } = "MeasAtCfToList";
        public static string MetersRBWLine { get; } = "MetersRBWLine";
        public static string MetersToList { get; } = "MetersToList";
        public static string MetersToSignal { get; } = "MetersToSignal";
        public static string Preamp { get; } = "Preamp";
        public static string Rbw { get; } = "Rbw";
        public static string ReferenceLevel { get; } = "ReferenceLevel";
        public static string ReferenceLevelFS { get; } = "ReferenceLevelFS";
        public static string ScalePerDivison { get; } = "ScalePerDivison";
        public static string ScalePerDivisonFS { get; } = "ScalePerDivisonFS";
        public static string TraceDisplayFS { get; } = "TraceDisplayFS";
        public static string TraceX { get; } = "TraceX";
    }
}
namespace Agilent.SA.Measurements.LogPlot
{
    public partial class NameStrings
    {
        public static string AllowZeroAtten { get; } = "AllowZeroAtten";
        public static string AmRejectionOffset { get; } = "AmRejectionOffset";
        public static string Cancellation { get; } = "Cancellation";
        public static string CarrierPower { get; } = "CarrierPower";
        public static string DeltaMarkerScale { get; } = "DeltaMarkerScale";
        public static string EnableAMRejection { get; } = "EnableAMRejection";
        public static string FromTrace { get; } = "FromTrace";
        public static string LimitTraceArray { get; } = "LimitTraceArray";
        public static string MarkerBandLeft { get; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; } = "MarkerFunctionType";
        public static string MarkerRmsNoiseType { get; } = "MarkerRmsNoiseType";
        public static string MarkerTable { get; } = "MarkerTable";
        public static string MeasType { get; } = "MeasType";
        public static string MultiplierHandler { get; } = "MultiplierHandler";
        public static string NextSpurLeft { get; } = "NextSpurLeft";
        public static string NextSpurRight { get; } = "NextSpurRight";
        public static string NextSpurSearch { get; } = "NextSpurSearch";
        public static string Overdrive { get; } = "Overdrive";
        public static string PeakSpurSearch { get; } = "PeakSpurSearch";
        public static string RefLockBwCrossover { get; } = "RefLockBwCrossover";
        public static string RefTrace { get; } = "RefTrace";
        public static string SelectedTrace { get; } = "SelectedTrace";
        public static string Smoothing { get; } = "Smoothing";
        public static string SpurTable { get; } = "SpurTable";
        public static string SpuriousJitterList { get; } = "SpuriousJitterList";
        public static string SpuriousOffsetFrequencyList { get; } = "SpuriousOffsetFrequencyList";
        public static string SpuriousPowerList { get; } = "SpuriousPowerList";
        public static string SpuriousTableSelectedRowIndex { get; } = "SpuriousTableSelectedRowIndex";
        public static string SpuriousYPositionList { get; } = "SpuriousYPositionList";
        public static string StartOffset { get; } = "StartOffset";
        public static string StopOffset { get; } = "StopOffset";
        public static string Threshold { get; } = "Threshold";
        public static string ToTrace { get; } = "ToTrace";
        public static string TraceCopy { get; } = "TraceCopy";
        public static string TraceExchange { get; } = "TraceExchange";
        public static string TracePointsUI { get; } = "TracePointsUI";
        public static string TraceType { get; } = "TraceType";
    }
}
namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public partial class NameStrings
    {
        public static string AutoScale { get; } = "AutoScale";
        public static string CenterFrequencyAuto { get; } = "CenterFrequencyAuto";
        public static string ClearAllTracesAction { get; } = "ClearAllTracesAction";
        public static string DetectorArray { get; } = "DetectorArray";
        public static string DetectorAutoArray { get; } = "DetectorAutoArray";
        public static string MarkerBandLeft { get; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; } = "MarkerFunctionType";
        public static string MarkerIntTraceArray { get; } = "MarkerIntTraceArray";
        public static string MonAdjustSpan { get; } = "MonAdjustSpan";
        public static string SelectedTrace { get; } = "SelectedTrace";
        public static string SpanRbwRatio { get; } = "SpanRbwRatio";
        public static string SpanRbwRatioAuto { get; } = "SpanRbwRatioAuto";
        public static string TraceTypeArray { get; } = "TraceTypeArray";
        public static string TraceUpdateArray { get; } = "TraceUpdateArray";
        public static string TraceVisibleArray { get; } = "TraceVisibleArray";
        public static string VbwRbwRatio { get; } = "VbwRbwRatio";
        public static string VbwRbwRatioAuto { get; } = "VbwRbwRatioAuto";
    }
}
namespace Agilent.SA.Measurements.NoiseFigure
{
    public partial class NameStrings
    {
        public static string AutoLoadENR { get; } = "AutoLoadENR";
        public static string AutoScaling1 { get; } = "AutoScaling1";
        public static string AutoScaling2 { get; } = "AutoScaling2";
        public static string AutoScalingMeterView { get; } = "AutoScalingMeterView";
        public static string Auxiliary { get; } = "Auxiliary";
        public static string AxTriggerBasedMcs { get; } = "AxTriggerBasedMcs";
        public static string CalENRFrequencies { get; } = "CalENRFrequencies";
        public static string CalENRModelID { get; } = "CalENRModelID";
        public static string CalENRSerialNumer { get; } = "CalENRSerialNumer";
        public static string CalENRValues { get; } = "CalENRValues";
        public static string CalibrationStatus { get; } = "CalibrationStatus";
        public static string CalibrationType { get; } = "CalibrationType";
        public static string CommandSet { get; } = "CommandSet";
        public static string ContinuousPkSearch { get; } = "ContinuousPkSearch";
        public static string DUT { get; } = "DUT";
        public static string DataDisplay { get; } = "DataDisplay";
        public static string DisplayFreqList { get; } = "DisplayFreqList";
        public static string ENRMode { get; } = "ENRMode";
        public static string FreqPrefix { get; } = "FreqPrefix";
        public static string FreqSuffix { get; } = "FreqSuffix";
        public static string FrequencyMode { get; } = "FrequencyMode";
        public static string IFFrequencyList { get; } = "IFFrequencyList";
        public static string IFSpan { get; } = "IFSpan";
        public static string IFUserFreqList { get; } = "IFUserFreqList";
        public static string ImportENRDataType { get; } = "ImportENRDataType";
        public static string ImportLossDataType { get; } = "ImportLossDataType";
        public static string LOFrequencyList { get; } = "LOFrequencyList";
        public static string LOMaxFreq { get; } = "LOMaxFreq";
        public static string LOMinFreq { get; } = "LOMinFreq";
        public static string LOPower { get; } = "LOPower";
        public static string LOSettlingTime { get; } = "LOSettlingTime";
        public static string LOSpan { get; } = "LOSpan";
        public static string LOUserFreqList { get; } = "LOUserFreqList";
        public static string Layout { get; } = "Layout";
        public static string LayoutAuto { get; } = "LayoutAuto";
        public static string ListModeLocalStartFreq { get; } = "ListModeLocalStartFreq";
        public static string ListModeLocalStopFreq { get; } = "ListModeLocalStopFreq";
        public static string LossAfterDUTFixedValue { get; } = "LossAfterDUTFixedValue";
        public static string LossAfterDUTFrequencies { get; } = "LossAfterDUTFrequencies";
        public static string LossAfterDUTTemperature { get; } = "LossAfterDUTTemperature";
        public static string LossAfterDUTValues { get; } = "LossAfterDUTValues";
        public static string LossBeforeDUTFixedValue { get; } = "LossBeforeDUTFixedValue";
        public static string LossBeforeDUTFrequencies { get; } = "LossBeforeDUTFrequencies";
        public static string LossBeforeDUTTemperature { get; } = "LossBeforeDUTTemperature";
        public static string LossBeforeDUTValues { get; } = "LossBeforeDUTValues";
        public static string MarkerTable { get; } = "MarkerTable";
        public static string MarkerYType { get; } = "MarkerYType";
        public static string MaxPowerofMcs7 { get; } = "MaxPowerofMcs7";
        public static string MaxUserCalAttenuation { get; } = "MaxUserCalAttenuation";
        public static string MeasENRFrequencies { get; } = "MeasENRFrequencies";
        public static string MeasENRModelID { get; } = "MeasENRModelID";
        public static string MeasENRSerialNumer { get; } = "MeasENRSerialNumer";
        public static string MeasENRValues { get; } = "MeasENRValues";
        public static string MeasFreqList { get; } = "MeasFreqList";
        public static string MeasValid { get; } = "MeasValid";
        public static string MeterViewTraceDataType { get; } = "MeterViewTraceDataType";
        public static string MeterViewTraceDisplay { get; } = "MeterViewTraceDisplay";
        public static string MeterViewTraceUpdate { get; } = "MeterViewTraceUpdate";
        public static string MinUserCalAttenuation { get; } = "MinUserCalAttenuation";
        public static string MultiplierDenominator { get; } = "MultiplierDenominator";
        public static string MultiplierNumerator { get; } = "MultiplierNumerator";
        public static string NF2FPLicense { get; } = "NF2FPLicense";
        public static string NFManualCal { get; } = "NFManualCal";
        public static string NFManualMeas { get; } = "NFManualMeas";
        public static string NFManualStatus { get; } = "NFManualStatus";
        public static string NfigMeterTrace { get; } = "NfigMeterTrace";
        public static string NoiseFigureExtLOAddressList { get; } = "NoiseFigureExtLOAddressList";
        public static string NoiseFigureExtLOCount { get; } = "NoiseFigureExtLOCount";
        public static string NoiseFigureExtLOGpibAddress { get; } = "NoiseFigureExtLOGpibAddress";
        public static string NoiseFigureExtLOLanAddress { get; } = "NoiseFigureExtLOLanAddress";
        public static string NoiseFigureExtLOManufactorList { get; } = "NoiseFigureExtLOManufactorList";
        public static string NoiseFigureExtLOModelList { get; } = "NoiseFigureExtLOModelList";
        public static string NoiseFigureExtLOSerialNumberList { get; } = "NoiseFigureExtLOSerialNumberList";
        public static string NoiseSourcePreference { get; } = "NoiseSourcePreference";
        public static string NoiseSourceSettlingTime { get; } = "NoiseSourceSettlingTime";
        public static string NoiseSourceState { get; } = "NoiseSourceState";
        public static string OFDM11acUserInfoV { get; } = "OFDM11acUserInfoV";
        public static string OverlayedTraces { get; } = "OverlayedTraces";
        public static string PeakSearchType { get; } = "PeakSearchType";
        public static string PowerPrefix { get; } = "PowerPrefix";
        public static string PowerSuffix { get; } = "PowerSuffix";
        public static string ProfileCalOnOff { get; } = "ProfileCalOnOff";
        public static string RFFrequencyList { get; } = "RFFrequencyList";
        public static string RFSpan { get; } = "RFSpan";
        public static string RFUserFreqList { get; } = "RFUserFreqList";
        public static string ResultsReady { get; } = "ResultsReady";
        public static string SNSTColdMode { get; } = "SNSTColdMode";
        public static string SNSTColdValue { get; } = "SNSTColdValue";
        public static string SelectDutProfile { get; } = "SelectDutProfile";
        public static string SelectLoss { get; } = "SelectLoss";
        public static string SelectedFreqList { get; } = "SelectedFreqList";
        public static string SelectedTrace { get; } = "SelectedTrace";
        public static string ShowGain { get; } = "ShowGain";
        public static string ShowNFac { get; } = "ShowNFac";
        public static string ShowNfig { get; } = "ShowNfig";
        public static string ShowPCold { get; } = "ShowPCold";
        public static string ShowPHot { get; } = "ShowPHot";
        public static string ShowTeff { get; } = "ShowTeff";
        public static string ShowYFac { get; } = "ShowYFac";
        public static string SignalPathConfig { get; } = "SignalPathConfig";
        public static string SignalPathConfigAttenResults { get; } = "SignalPathConfigAttenResults";
        public static string SignalPathConfigUncertaintyResults { get; } = "SignalPathConfigUncertaintyResults";
        public static string SpotENR { get; } = "SpotENR";
        public static string SpotENRMode { get; } = "SpotENRMode";
        public static string SpotTHot { get; } = "SpotTHot";
        public static string SysAuxiliary { get; } = "SysAuxiliary";
        public static string SysCommandSet { get; } = "SysCommandSet";
        public static string SysFreqPrefix { get; } = "SysFreqPrefix";
        public static string SysFreqSuffix { get; } = "SysFreqSuffix";
        public static string SysLOControlOnOff { get; } = "SysLOControlOnOff";
        public static string SysLOMaxFreq { get; } = "SysLOMaxFreq";
        public static string SysLOMinFreq { get; } = "SysLOMinFreq";
        public static string SysLOPower { get; } = "SysLOPower";
        public static string SysLOSettlingTime { get; } = "SysLOSettlingTime";
        public static string SysMultiplierDenominator { get; } = "SysMultiplierDenominator";
        public static string SysMultiplierNumerator { get; } = "SysMultiplierNumerator";
        public static string SysPowerPrefix { get; } = "SysPowerPrefix";
        public static string SysPowerSuffix { get; } = "SysPowerSuffix";
        public static string TCold { get; } = "TCold";
        public static string TColdMode { get; } = "TColdMode";
        public static string TablePosition { get; } = "TablePosition";
        public static string Trace1DataType { get; } = "Trace1DataType";
        public static string Trace2DataType { get; } = "Trace2DataType";
        public static string TraceDisplayState { get; } = "TraceDisplayState";
        public static string TraceUpdateState { get; } = "TraceUpdateState";
        public static string UncertaintyCalcAutoInitialize { get; } = "UncertaintyCalcAutoInitialize";
        public static string UncertaintyCalcCenterFreq { get; } = "UncertaintyCalcCenterFreq";
        public static string UncertaintyCalcDut { get; } = "UncertaintyCalcDut";
        public static string UncertaintyCalcExtPreamp { get; } = "UncertaintyCalcExtPreamp";
        public static string UncertaintyCalcInstrument { get; } = "UncertaintyCalcInstrument";
        public static string UncertaintyCalcInstrumentFreq { get; } = "UncertaintyCalcInstrumentFreq";
        public static string UncertaintyCalcIntCalUncertaintyTrace { get; } = "UncertaintyCalcIntCalUncertaintyTrace";
        public static string UncertaintyCalcNoiseSource { get; } = "UncertaintyCalcNoiseSource";
        public static string UncertaintyCalcNoiseSourceFreq { get; } = "UncertaintyCalcNoiseSourceFreq";
        public static string UncertaintyCalcShowIntCalTrace { get; } = "UncertaintyCalcShowIntCalTrace";
        public static string UncertaintyCalcShowUncalTrace { get; } = "UncertaintyCalcShowUncalTrace";
        public static string UncertaintyCalcShowUserCalTrace { get; } = "UncertaintyCalcShowUserCalTrace";
        public static string UncertaintyCalcSweepParamLower { get; } = "UncertaintyCalcSweepParamLower";
        public static string UncertaintyCalcSweepParamUpper { get; } = "UncertaintyCalcSweepParamUpper";
        public static string UncertaintyCalcSweepPoints { get; } = "UncertaintyCalcSweepPoints";
        public static string UncertaintyCalcUnCalUncertaintyTrace { get; } = "UncertaintyCalcUnCalUncertaintyTrace";
        public static string UncertaintyCalcUserCalUncertaintyTrace { get; } = "UncertaintyCalcUserCalUncertaintyTrace";
        public static string UseCommonENRTable { get; } = "UseCommonENRTable";
        public static string UserDefinedUncert { get; } = "UserDefinedUncert";
        public static string UserFrequencyList { get; } = "UserFrequencyList";
        public static string UserTColdFromSNS { get; } = "UserTColdFromSNS";
        public static string YScaleBottomValueUi { get; } = "YScaleBottomValueUi";
        public static string YScaleTopValueUi { get; } = "YScaleTopValueUi";
        public static string gainRefPosition { get; } = "gainRefPosition";
        public static string gainYRefValue { get; } = "gainYRefValue";
        public static string gainYScalePerDiv { get; } = "gainYScalePerDiv";
        public static string meterViewGainYRefValue { get; } = "meterViewGainYRefValue";
        public static string meterViewGainYScalePerDiv { get; } = "meterViewGainYScalePerDiv";
        public static string meterViewNfacYRefValue { get; } = "meterViewNfacYRefValue";
        public static string meterViewNfacYScalePerDiv { get; } = "meterViewNfacYScalePerDiv";
        public static string meterViewNfigYRefValue { get; } = "meterViewNfigYRefValue";
        public static string meterViewNfigYScalePerDiv { get; } = "meterViewNfigYScalePerDiv";
        public static string meterViewPColdYRefValue { get; } = "meterViewPColdYRefValue";
        public static string meterViewPColdYScalePerDiv { get; } = "meterViewPColdYScalePerDiv";
        public static string meterViewPHotYRefValue { get; } = "meterViewPHotYRefValue";
        public static string meterViewPHotYScalePerDiv { get; } = "meterViewPHotYScalePerDiv";
        public static string meterViewTeffYRefValue { get; } = "meterViewTeffYRefValue";
        public static string meterViewTeffYScalePerDiv { get; } = "meterViewTeffYScalePerDiv";
        public static string meterViewYfacYRefValue { get; } = "meterViewYfacYRefValue";
        public static string meterViewYfacYScalePerDiv { get; } = "meterViewYfacYScalePerDiv";
        public static string noiseFactorRefPosition { get; } = "noiseFactorRefPosition";
        public static string noiseFactorYRefValue { get; } = "noiseFactorYRefValue";
        public static string noiseFactorYScalePerDiv { get; } = "noiseFactorYScalePerDiv";
        public static string noiseFigureRefPosition { get; } = "noiseFigureRefPosition";
        public static string noiseFigureYRefValue { get; } = "noiseFigureYRefValue";
        public static string noiseFigureYScalePerDiv { get; } = "noiseFigureYScalePerDiv";
        public static string pColdRefPosition { get; } = "pColdRefPosition";
        public static string pColdYRefValue { get; } = "pColdYRefValue";
        public static string pColdYScalePerDiv { get; } = "pColdYScalePerDiv";
        public static string pHotRefPosition { get; } = "pHotRefPosition";
        public static string pHotYRefValue { get; } = "pHotYRefValue";
        public static string pHotYScalePerDiv { get; } = "pHotYScalePerDiv";
        public static string tEffectiveRefPosition { get; } = "tEffectiveRefPosition";
        public static string tEffectiveYRefValue { get; } = "tEffectiveYRefValue";
        public static string tEffectiveYScalePerDiv { get; } = "tEffectiveYScalePerDiv";
        public static string yFactorRefPosition { get; } = "yFactorRefPosition";
        public static string yFactorYRefValue { get; } = "yFactorYRefValue";
        public static string yFactorYScalePerDiv { get; } = "yFactorYScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.SpectralFlatness
{
    public partial class NameStrings
    {
        public static string FilterType { get; } = "FilterType";
        public static string GuardInterval { get; } = "GuardInterval";
        public static string IFGainAuto { get; } = "IFGainAuto";
        public static string InfoBW { get; } = "InfoBW";
        public static string InfoBw { get; } = "InfoBw";
        public static string LimitLineName { get; } = "LimitLineName";
        public static string LoDither { get; } = "LoDither";
        public static string LowerLimitA { get; } = "LowerLimitA";
        public static string LowerLimitB { get; } = "LowerLimitB";
        public static string MaxAPass { get; } = "MaxAPass";
        public static string MaxBPass { get; } = "MaxBPass";
        public static string MaxDeltaToUpperA { get; } = "MaxDeltaToUpperA";
        public static string MaxDeltaToUpperB { get; } = "MaxDeltaToUpperB";
        public static string MaxDeviation { get; } = "MaxDeviation";
        public static string MaxIndexInUpperA { get; } = "MaxIndexInUpperA";
        public static string MaxIndexInUpperB { get; } = "MaxIndexInUpperB";
        public static string MaxValueInUpperA { get; } = "MaxValueInUpperA";
        public static string MaxValueInUpperB { get; } = "MaxValueInUpperB";
        public static string MinAPass { get; } = "MinAPass";
        public static string MinBPass { get; } = "MinBPass";
        public static string MinDeltaToLowerA { get; } = "MinDeltaToLowerA";
        public static string MinDeltaToLowerB { get; } = "MinDeltaToLowerB";
        public static string MinIndexInLowerA { get; } = "MinIndexInLowerA";
        public static string MinIndexInLowerB { get; } = "MinIndexInLowerB";
        public static string MinValueInLowerA { get; } = "MinValueInLowerA";
        public static string MinValueInLowerB { get; } = "MinValueInLowerB";
        public static string MirrorSpectrum { get; } = "MirrorSpectrum";
        public static string ModFormat { get; } = "ModFormat";
        public static string OFDMRaidoInfo { get; } = "OFDMRaidoInfo";
        public static string OtherGuardInterval { get; } = "OtherGuardInterval";
        public static string PhaseNoiseOpt { get; } = "PhaseNoiseOpt";
        public static string RbwFilterType { get; } = "RbwFilterType";
        public static string SpectralFlatnessResult { get; } = "SpectralFlatnessResult";
        public static string SubCarrierSpacing { get; } = "SubCarrierSpacing";
        public static string SycnSequence { get; } = "SycnSequence";
        public static string TimeAdj { get; } = "TimeAdj";
        public static string TimeSearchLength { get; } = "TimeSearchLength";
        public static string UpperLimitA { get; } = "UpperLimitA";
        public static string UpperLimitB { get; } = "UpperLimitB";
        public static string XAutoScale_RfEnv { get; } = "XAutoScale_RfEnv";
        public static string XRefLevel_RfEnv { get; } = "XRefLevel_RfEnv";
        public static string XRefPosition_RfEnv { get; } = "XRefPosition_RfEnv";
        public static string XScalePerDiv_RfEnv { get; } = "XScalePerDiv_RfEnv";
        public static string YAutoScale_RfEnv { get; } = "YAutoScale_RfEnv";
        public static string YRefLevel_RfEnv { get; } = "YRefLevel_RfEnv";
        public static string YRefPosition_RfEnv { get; } = "YRefPosition_RfEnv";
        public static string YScalePerDiv_RfEnv { get; } = "YScalePerDiv_RfEnv";
    }
}
namespace Agilent.SA.Measurements.SpotFrequency
{
    public partial class NameStrings
    {
        public static string AutoScalingDeltaFreq { get; } = "AutoScalingDeltaFreq";
        public static string AutoScalingSSB { get; } = "AutoScalingSSB";
        public static string CarrierPower { get; } = "CarrierPower";
        public static string DeltaFrequency { get; } = "DeltaFrequency";
        public static string FreqDeltaScalePerDiv { get; } = "FreqDeltaScalePerDiv";
        public static string FreqDeltaYRefValue { get; } = "FreqDeltaYRefValue";
        public static string InitialFrequency { get; } = "InitialFrequency";
        public static string MeasType { get; } = "MeasType";
        public static string PhaseNoiseScalePerDiv { get; } = "PhaseNoiseScalePerDiv";
        public static string PhaseNoiseYRefValue { get; } = "PhaseNoiseYRefValue";
        public static string Rbw { get; } = "Rbw";
        public static string RbwSpotOffsetRatio { get; } = "RbwSpotOffsetRatio";
        public static string ResultAvgTrace { get; } = "ResultAvgTrace";
        public static string ResultDeltaTrace { get; } = "ResultDeltaTrace";
        public static string ResultTrace { get; } = "ResultTrace";
        public static string SpotOffset { get; } = "SpotOffset";
        public static string SsbAvgResult { get; } = "SsbAvgResult";
        public static string SsbResult { get; } = "SsbResult";
        public static string Vbw { get; } = "Vbw";
        public static string VbwRbwRatio { get; } = "VbwRbwRatio";
        public static string VbwRbwRatioAuto { get; } = "VbwRbwRatioAuto";
        public static string VbwRbwRatioMode { get; } = "VbwRbwRatioMode";
    }
}
namespace Agilent.SA.Measurements.StripChart
{
    public partial class NameStrings
    {
        public static string AcqPoints { get; } = "AcqPoints";
        public static string ClearAllTraces { get; } = "ClearAllTraces";
        public static string ClearTrace { get; } = "ClearTrace";
        public static string CurrentSegment { get; } = "CurrentSegment";
        public static string DataTrace { get; } = "DataTrace";
        public static string FullScale { get; } = "FullScale";
        public static string IsStop { get; } = "IsStop";
        public static string SchMaxDuration { get; } = "SchMaxDuration";
        public static string SelectedTrace { get; } = "SelectedTrace";
        public static string StartStop { get; } = "StartStop";
        public static string StripChartCont { get; } = "StripChartCont";
        public static string XRefLevel { get; } = "XRefLevel";
        public static string XScalePerDiv { get; } = "XScalePerDiv";
    }
}
namespace Agilent.SA.Measurements.WcdmaRho
{
    public partial class NameStrings
    {
        public static string FakeMarkerTrace { get; } = "FakeMarkerTrace";
        public static string MarkerAbsXPosition { get; } = "MarkerAbsXPosition";
        public static string TraceArray { get; } = "TraceArray";
    }
}
namespace Agilent.SA.Measurements.WlanEvm
{
    public partial class NameStrings
    {
    }
}
