// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.FrequencyScan, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.FrequencyScan
{
    public partial class FreqScanMeasurement
    {
        public virtual void SignalInitiateMeas() { }
        public virtual void TurnOnMeterDirtyMarker() { }
        public virtual dynamic DataDictionary { get; set; }
        public virtual dynamic DataSerializers { get; set; }
        public static int DETECTOR_NUM { get; set; }
        public virtual dynamic LimitHandler { get; set; }
        public virtual dynamic MAMarker { get; set; }
        public static dynamic MeasBarPanel { get; set; }
        public static dynamic MeasResultHtmlDataContainerType { get; set; }
        public static dynamic MeasResultPdfDataContainerType { get; set; }
        public virtual dynamic ParentApplication { get; set; }
        public virtual dynamic ResultTraceHolder { get; set; }
        public static dynamic ScanTableDataContainerType { get; set; }
        public static dynamic SignalListDataContainerType { get; set; }
        public virtual dynamic SignalListDataHandler { get; set; }
        public virtual dynamic SyncRoot { get; set; }
        public static int TRACE_NUM { get; set; }
        public FreqScanMeasurement() { }
    }
    public partial class MarkerToStateFactory
    {
        public virtual void AddMarkerToList(dynamic value) { }
        public virtual void AddMarkerToMeters(dynamic value) { }
        public virtual void AddMetersToMarker(dynamic value) { }
        public virtual void MarkerToList(dynamic value) { }
        public MarkerToStateFactory() { }
    }
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AbortRestart { get; set; } = "AbortRestart";
        public static global::Keysight.XFramework.Common.ResourceString BargraphCont { get; set; } = "BargraphCont";
        public static global::Keysight.XFramework.Common.ResourceString BargraphFreqLineOn { get; set; } = "BargraphFreqLineOn";
        public static string CisprA { get; set; } = "CisprA";
        public static string CisprB { get; set; } = "CisprB";
        public static string CisprC { get; set; } = "CisprC";
        public static string CisprCD { get; set; } = "CisprCD";
        public static string CisprD { get; set; } = "CisprD";
        public static string CisprE { get; set; } = "CisprE";
        public static global::Keysight.XFramework.Common.ResourceString CopyTrace { get; set; } = "CopyTrace";
        public static global::Keysight.XFramework.Common.ResourceString DetecteorBarOn { get; set; } = "DetecteorBarOn";
        public static global::Keysight.XFramework.Common.ResourceString DetecteorBarVisible { get; set; } = "DetecteorBarVisible";
        public static global::Keysight.XFramework.Common.ResourceString DisplayLine { get; set; } = "DisplayLine";
        public static global::Keysight.XFramework.Common.ResourceString ExchangeTrace { get; set; } = "ExchangeTrace";
        public static global::Keysight.XFramework.Common.ResourceString FinalHighPassFilterMode { get; set; } = "FinalHighPassFilterMode";
        public static global::Keysight.XFramework.Common.ResourceString FinalMeasAutoPreamp { get; set; } = "FinalMeasAutoPreamp";
        public static global::Keysight.XFramework.Common.ResourceString FinalMeasAutoRange { get; set; } = "FinalMeasAutoRange";
        public static global::Keysight.XFramework.Common.ResourceString FinalPEFLO { get; set; } = "FinalPEFLO";
        public static global::Keysight.XFramework.Common.ResourceString FinalPEGRO { get; set; } = "FinalPEGRO";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL1 { get; set; } = "FinalPhaseL1";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL2 { get; set; } = "FinalPhaseL2";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseL3 { get; set; } = "FinalPhaseL3";
        public static global::Keysight.XFramework.Common.ResourceString FinalPhaseN { get; set; } = "FinalPhaseN";
        public static global::Keysight.XFramework.Common.ResourceString FreqScanExportDataType { get; set; } = "FreqScanExportDataType";
        public static global::Keysight.XFramework.Common.ResourceString FreqScanImportDataType { get; set; } = "FreqScanImportDataType";
        public static global::Keysight.XFramework.Common.ResourceString FromTrace { get; set; } = "FromTrace";
        public static global::Keysight.XFramework.Common.ResourceString IsFMPaused { get; set; } = "IsFMPaused";
        public static global::Keysight.XFramework.Common.ResourceString IsFMStopped { get; set; } = "IsFMStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsPauseTriggered { get; set; } = "IsPauseTriggered";
        public static global::Keysight.XFramework.Common.ResourceString IsRemeasStopped { get; set; } = "IsRemeasStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsScanPaused { get; set; } = "IsScanPaused";
        public static global::Keysight.XFramework.Common.ResourceString IsScanStopped { get; set; } = "IsScanStopped";
        public static global::Keysight.XFramework.Common.ResourceString IsSearchStopped { get; set; } = "IsSearchStopped";
        public static global::Keysight.XFramework.Common.ResourceString MAMToList { get; set; } = "MAMToList";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToList { get; set; } = "MarkerToList";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToMeters { get; set; } = "MarkerToMeters";
        public static global::Keysight.XFramework.Common.ResourceString MarkerToParamFactory { get; set; } = "MarkerToParamFactory";
        public static global::Keysight.XFramework.Common.ResourceString MarkerXNormal { get; set; } = "MarkerXNormal";
        public static string MarkerZoomOut { get; set; } = "MarkerZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultAmpCorrMode { get; set; } = "MeasResultAmpCorrMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultLimitMode { get; set; } = "MeasResultLimitMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultOutputFormat { get; set; } = "MeasResultOutputFormat";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultScanTableState { get; set; } = "MeasResultScanTableState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultScreenMode { get; set; } = "MeasResultScreenMode";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultSignalListState { get; set; } = "MeasResultSignalListState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceDataState { get; set; } = "MeasResultTraceDataState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceHeaderState { get; set; } = "MeasResultTraceHeaderState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultTraceSettingState { get; set; } = "MeasResultTraceSettingState";
        public static global::Keysight.XFramework.Common.ResourceString MeterDirtyMarkerFlag { get; set; } = "MeterDirtyMarkerFlag";
        public static global::Keysight.XFramework.Common.ResourceString MetersToList { get; set; } = "MetersToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersToMarker { get; set; } = "MetersToMarker";
        public static global::Keysight.XFramework.Common.ResourceString MetersToSignal { get; set; } = "MetersToSignal";
        public static global::Keysight.XFramework.Common.ResourceString MidSpanFrequency { get; set; } = "MidSpanFrequency";
        public static string MILStd_10kHz { get; set; } = "MILStd_10kHz";
        public static string MILStd_150kHz { get; set; } = "MILStd_150kHz";
        public static string MILStd_1GHz { get; set; } = "MILStd_1GHz";
        public static string MILStd_1kHz { get; set; } = "MILStd_1kHz";
        public static string MILStd_30MHz { get; set; } = "MILStd_30MHz";
        public static string MILStd_More1GHz { get; set; } = "MILStd_More1GHz";
        public static global::Keysight.XFramework.Common.ResourceString MinMaxDecimatedSpectrum { get; set; } = "MinMaxDecimatedSpectrum";
        public static global::Keysight.XFramework.Common.ResourceString MinMaxDecimatedTraceX { get; set; } = "MinMaxDecimatedTraceX";
        public static global::Keysight.XFramework.Common.ResourceString NextRange { get; set; } = "NextRange";
        public static global::Keysight.XFramework.Common.ResourceString NextRangeOutlineState { get; set; } = "NextRangeOutlineState";
        public static global::Keysight.XFramework.Common.ResourceString NumberOfScans { get; set; } = "NumberOfScans";
        public static global::Keysight.XFramework.Common.ResourceString NumOfSubranges { get; set; } = "NumOfSubranges";
        public static global::Keysight.XFramework.Common.ResourceString PauseResume { get; set; } = "PauseResume";
        public static global::Keysight.XFramework.Common.ResourceString PlatformDatabase { get; set; } = "PlatformDatabase";
        public static global::Keysight.XFramework.Common.ResourceString RangeAtten { get; set; } = "RangeAtten";
        public static global::Keysight.XFramework.Common.ResourceString RangeAutoPreamp { get; set; } = "RangeAutoPreamp";
        public static global::Keysight.XFramework.Common.ResourceString RangeAutorange { get; set; } = "RangeAutorange";
        public static global::Keysight.XFramework.Common.ResourceString RangeInput { get; set; } = "RangeInput";
        public static global::Keysight.XFramework.Common.ResourceString RangeIntPreampBand { get; set; } = "RangeIntPreampBand";
        public static global::Keysight.XFramework.Common.ResourceString RangeIntPreampState { get; set; } = "RangeIntPreampState";
        public static global::Keysight.XFramework.Common.ResourceString RangeLogPercent { get; set; } = "RangeLogPercent";
        public static global::Keysight.XFramework.Common.ResourceString RangeLogPercentMode { get; set; } = "RangeLogPercentMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeMeasTime { get; set; } = "RangeMeasTime";
        public static global::Keysight.XFramework.Common.ResourceString RangeMeasTimeMode { get; set; } = "RangeMeasTimeMode";
        public static global::Keysight.XFramework.Common.ResourceString RangePPRBW { get; set; } = "RangePPRBW";
        public static global::Keysight.XFramework.Common.ResourceString RangePPRBWMode { get; set; } = "RangePPRBWMode";
        public static global::Keysight.XFramework.Common.ResourceString RangePreset { get; set; } = "RangePreset";
        public static global::Keysight.XFramework.Common.ResourceString RangeRBW { get; set; } = "RangeRBW";
        public static global::Keysight.XFramework.Common.ResourceString RangeRBWMode { get; set; } = "RangeRBWMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanPoints { get; set; } = "RangeScanPoints";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanPointsMode { get; set; } = "RangeScanPointsMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanTime { get; set; } = "RangeScanTime";
        public static global::Keysight.XFramework.Common.ResourceString RangeScanTimeMode { get; set; } = "RangeScanTimeMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeStartFreq { get; set; } = "RangeStartFreq";
        public static global::Keysight.XFramework.Common.ResourceString RangeState { get; set; } = "RangeState";
        public static global::Keysight.XFramework.Common.ResourceString RangeStep { get; set; } = "RangeStep";
        public static global::Keysight.XFramework.Common.ResourceString RangeStepMode { get; set; } = "RangeStepMode";
        public static global::Keysight.XFramework.Common.ResourceString RangeStopFreq { get; set; } = "RangeStopFreq";
        public static global::Keysight.XFramework.Common.ResourceString RemeasureType { get; set; } = "RemeasureType";
        public static global::Keysight.XFramework.Common.ResourceString ScanCont { get; set; } = "ScanCont";
        public static global::Keysight.XFramework.Common.ResourceString ScanPauseResume { get; set; } = "ScanPauseResume";
        public static global::Keysight.XFramework.Common.ResourceString ScanSequence { get; set; } = "ScanSequence";
        public static global::Keysight.XFramework.Common.ResourceString ScanType { get; set; } = "ScanType";
        public static global::Keysight.XFramework.Common.ResourceString SearchCriteria { get; set; } = "SearchCriteria";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDetector { get; set; } = "SelectedDetector";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDisplayRange { get; set; } = "SelectedDisplayRange";
        public static string SelectedMarkerZoom { get; set; } = "SelectedMarkerZoom";
        public static global::Keysight.XFramework.Common.ResourceString SelectedRange { get; set; } = "SelectedRange";
        public static global::Keysight.XFramework.Common.ResourceString SelectedRangeToSA { get; set; } = "SelectedRangeToSA";
        public static global::Keysight.XFramework.Common.ResourceString SelectedSignalZoom { get; set; } = "SelectedSignalZoom";
        public static global::Keysight.XFramework.Common.ResourceString SeqTriggerByClearListStart { get; set; } = "SeqTriggerByClearListStart";
        public static global::Keysight.XFramework.Common.ResourceString SeqTriggerByStart { get; set; } = "SeqTriggerByStart";
        public static global::Keysight.XFramework.Common.ResourceString SignalAtFullZoom { get; set; } = "SignalAtFullZoom";
        public static global::Keysight.XFramework.Common.ResourceString SignalZoomNum { get; set; } = "SignalZoomNum";
        public static global::Keysight.XFramework.Common.ResourceString SignalZoomOut { get; set; } = "SignalZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString SnapToMeters { get; set; } = "SnapToMeters";
        public static global::Keysight.XFramework.Common.ResourceString StartFrequencyState { get; set; } = "StartFrequencyState";
        public static global::Keysight.XFramework.Common.ResourceString StepTimeControl { get; set; } = "StepTimeControl";
        public static global::Keysight.XFramework.Common.ResourceString StopFrequencyState { get; set; } = "StopFrequencyState";
        public static global::Keysight.XFramework.Common.ResourceString SweepBlockPanelName { get; set; } = "SweepBlockPanelName";
        public static global::Keysight.XFramework.Common.ResourceString ToTrace { get; set; } = "ToTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderClient { get; set; } = "TraceHeaderClient";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderClientState { get; set; } = "TraceHeaderClientState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderLogo { get; set; } = "TraceHeaderLogo";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderLogoState { get; set; } = "TraceHeaderLogoState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderOperator { get; set; } = "TraceHeaderOperator";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderOperatorState { get; set; } = "TraceHeaderOperatorState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderProductDesc { get; set; } = "TraceHeaderProductDesc";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderProductDescState { get; set; } = "TraceHeaderProductDescState";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderTitle { get; set; } = "TraceHeaderTitle";
        public static global::Keysight.XFramework.Common.ResourceString TraceHeaderTitleState { get; set; } = "TraceHeaderTitleState";
        public static global::Keysight.XFramework.Common.ResourceString TraceX { get; set; } = "TraceX";
        public static global::Keysight.XFramework.Common.ResourceString UIAttenuation { get; set; } = "UIAttenuation";
        public NameStrings() { }
    }
}
