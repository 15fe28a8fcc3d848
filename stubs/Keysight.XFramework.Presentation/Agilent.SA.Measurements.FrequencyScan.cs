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
        public static dynamic AbortRestart { get; set; }
        public static dynamic BargraphCont { get; set; }
        public static dynamic BargraphFreqLineOn { get; set; }
        public static string CisprA { get; set; }
        public static string CisprB { get; set; }
        public static string CisprC { get; set; }
        public static string CisprCD { get; set; }
        public static string CisprD { get; set; }
        public static string CisprE { get; set; }
        public static dynamic CopyTrace { get; set; }
        public static dynamic DetecteorBarOn { get; set; }
        public static dynamic DetecteorBarVisible { get; set; }
        public static dynamic DisplayLine { get; set; }
        public static dynamic ExchangeTrace { get; set; }
        public static dynamic FinalHighPassFilterMode { get; set; }
        public static dynamic FinalMeasAutoPreamp { get; set; }
        public static dynamic FinalMeasAutoRange { get; set; }
        public static dynamic FinalPEFLO { get; set; }
        public static dynamic FinalPEGRO { get; set; }
        public static dynamic FinalPhaseL1 { get; set; }
        public static dynamic FinalPhaseL2 { get; set; }
        public static dynamic FinalPhaseL3 { get; set; }
        public static dynamic FinalPhaseN { get; set; }
        public static dynamic FreqScanExportDataType { get; set; }
        public static dynamic FreqScanImportDataType { get; set; }
        public static dynamic FromTrace { get; set; }
        public static dynamic IsFMPaused { get; set; }
        public static dynamic IsFMStopped { get; set; }
        public static dynamic IsPauseTriggered { get; set; }
        public static dynamic IsRemeasStopped { get; set; }
        public static dynamic IsScanPaused { get; set; }
        public static dynamic IsScanStopped { get; set; }
        public static dynamic IsSearchStopped { get; set; }
        public static dynamic MAMToList { get; set; }
        public static dynamic MarkerToList { get; set; }
        public static dynamic MarkerToMeters { get; set; }
        public static dynamic MarkerToParamFactory { get; set; }
        public static dynamic MarkerXNormal { get; set; }
        public static string MarkerZoomOut { get; set; }
        public static dynamic MeasResultAmpCorrMode { get; set; }
        public static dynamic MeasResultLimitMode { get; set; }
        public static dynamic MeasResultOutputFormat { get; set; }
        public static dynamic MeasResultScanTableState { get; set; }
        public static dynamic MeasResultScreenMode { get; set; }
        public static dynamic MeasResultSignalListState { get; set; }
        public static dynamic MeasResultTraceDataState { get; set; }
        public static dynamic MeasResultTraceHeaderState { get; set; }
        public static dynamic MeasResultTraceSettingState { get; set; }
        public static dynamic MeterDirtyMarkerFlag { get; set; }
        public static dynamic MetersToList { get; set; }
        public static dynamic MetersToMarker { get; set; }
        public static dynamic MetersToSignal { get; set; }
        public static dynamic MidSpanFrequency { get; set; }
        public static string MILStd_10kHz { get; set; }
        public static string MILStd_150kHz { get; set; }
        public static string MILStd_1GHz { get; set; }
        public static string MILStd_1kHz { get; set; }
        public static string MILStd_30MHz { get; set; }
        public static string MILStd_More1GHz { get; set; }
        public static dynamic MinMaxDecimatedSpectrum { get; set; }
        public static dynamic MinMaxDecimatedTraceX { get; set; }
        public static dynamic NextRange { get; set; }
        public static dynamic NextRangeOutlineState { get; set; }
        public static dynamic NumberOfScans { get; set; }
        public static dynamic NumOfSubranges { get; set; }
        public static dynamic PauseResume { get; set; }
        public static dynamic PlatformDatabase { get; set; }
        public static dynamic RangeAtten { get; set; }
        public static dynamic RangeAutoPreamp { get; set; }
        public static dynamic RangeAutorange { get; set; }
        public static dynamic RangeInput { get; set; }
        public static dynamic RangeIntPreampBand { get; set; }
        public static dynamic RangeIntPreampState { get; set; }
        public static dynamic RangeLogPercent { get; set; }
        public static dynamic RangeLogPercentMode { get; set; }
        public static dynamic RangeMeasTime { get; set; }
        public static dynamic RangeMeasTimeMode { get; set; }
        public static dynamic RangePPRBW { get; set; }
        public static dynamic RangePPRBWMode { get; set; }
        public static dynamic RangePreset { get; set; }
        public static dynamic RangeRBW { get; set; }
        public static dynamic RangeRBWMode { get; set; }
        public static dynamic RangeScanPoints { get; set; }
        public static dynamic RangeScanPointsMode { get; set; }
        public static dynamic RangeScanTime { get; set; }
        public static dynamic RangeScanTimeMode { get; set; }
        public static dynamic RangeStartFreq { get; set; }
        public static dynamic RangeState { get; set; }
        public static dynamic RangeStep { get; set; }
        public static dynamic RangeStepMode { get; set; }
        public static dynamic RangeStopFreq { get; set; }
        public static dynamic RemeasureType { get; set; }
        public static dynamic ScanCont { get; set; }
        public static dynamic ScanPauseResume { get; set; }
        public static dynamic ScanSequence { get; set; }
        public static dynamic ScanType { get; set; }
        public static dynamic SearchCriteria { get; set; }
        public static dynamic SelectedDetector { get; set; }
        public static dynamic SelectedDisplayRange { get; set; }
        public static string SelectedMarkerZoom { get; set; }
        public static dynamic SelectedRange { get; set; }
        public static dynamic SelectedRangeToSA { get; set; }
        public static dynamic SelectedSignalZoom { get; set; }
        public static dynamic SeqTriggerByClearListStart { get; set; }
        public static dynamic SeqTriggerByStart { get; set; }
        public static dynamic SignalAtFullZoom { get; set; }
        public static dynamic SignalZoomNum { get; set; }
        public static dynamic SignalZoomOut { get; set; }
        public static dynamic SnapToMeters { get; set; }
        public static dynamic StartFrequencyState { get; set; }
        public static dynamic StepTimeControl { get; set; }
        public static dynamic StopFrequencyState { get; set; }
        public static dynamic SweepBlockPanelName { get; set; }
        public static dynamic ToTrace { get; set; }
        public static dynamic TraceHeaderClient { get; set; }
        public static dynamic TraceHeaderClientState { get; set; }
        public static dynamic TraceHeaderLogo { get; set; }
        public static dynamic TraceHeaderLogoState { get; set; }
        public static dynamic TraceHeaderOperator { get; set; }
        public static dynamic TraceHeaderOperatorState { get; set; }
        public static dynamic TraceHeaderProductDesc { get; set; }
        public static dynamic TraceHeaderProductDescState { get; set; }
        public static dynamic TraceHeaderTitle { get; set; }
        public static dynamic TraceHeaderTitleState { get; set; }
        public static dynamic TraceX { get; set; }
        public static dynamic UIAttenuation { get; set; }
        public NameStrings() { }
    }
}
