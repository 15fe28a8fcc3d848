// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.DisturbanceAnalyzer, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.DisturbanceAnalyzer
{
    public partial class DanMeasurement
    {
        public virtual bool ConfirmToProceed() => default;
        public virtual void HandleContinuousModeChange(bool p0, bool p1) { }
        public virtual bool UseValidInputCoupling() => default;
        public virtual dynamic DanClickAnalysis { get; set; }
        public virtual dynamic DistListDataHandler { get; set; }
        public static dynamic DisturbanceListDataContainerType { get; set; }
        public static int MARKER_NUM { get; set; }
        public virtual dynamic MarkerDataHandler { get; set; }
        public static dynamic MeasResultDataContainerType { get; set; }
        public static int TRACE_NUM { get; set; }
        public DanMeasurement() { }
    }
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqPoints { get; set; } = "AcqPoints";
        public static string Attenuation { get; set; } = "Attenuation";
        public static global::Keysight.XFramework.Common.ResourceString AttenuationState { get; set; } = "AttenuationState";
        public static global::Keysight.XFramework.Common.ResourceString AutoSort { get; set; } = "AutoSort";
        public static global::Keysight.XFramework.Common.ResourceString ClickLimit { get; set; } = "ClickLimit";
        public static global::Keysight.XFramework.Common.ResourceString ClickLimitState { get; set; } = "ClickLimitState";
        public static global::Keysight.XFramework.Common.ResourceString ClickRateLq { get; set; } = "ClickRateLq";
        public static global::Keysight.XFramework.Common.ResourceString ClickRateLqType { get; set; } = "ClickRateLqType";
        public static global::Keysight.XFramework.Common.ResourceString Correction { get; set; } = "Correction";
        public static global::Keysight.XFramework.Common.ResourceString CurrentSegment { get; set; } = "CurrentSegment";
        public static global::Keysight.XFramework.Common.ResourceString DANExportDataType { get; set; } = "DANExportDataType";
        public static global::Keysight.XFramework.Common.ResourceString DANImportDataType { get; set; } = "DANImportDataType";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; set; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString DeleteAllDists { get; set; } = "DeleteAllDists";
        public static global::Keysight.XFramework.Common.ResourceString DistAtFullZoom { get; set; } = "DistAtFullZoom";
        public static global::Keysight.XFramework.Common.ResourceString DistDuration { get; set; } = "DistDuration";
        public static global::Keysight.XFramework.Common.ResourceString DistIndicatorLine { get; set; } = "DistIndicatorLine";
        public static global::Keysight.XFramework.Common.ResourceString DistListComment { get; set; } = "DistListComment";
        public static global::Keysight.XFramework.Common.ResourceString DistListDate { get; set; } = "DistListDate";
        public static global::Keysight.XFramework.Common.ResourceString DistListPkAmptd { get; set; } = "DistListPkAmptd";
        public static global::Keysight.XFramework.Common.ResourceString DistListQpdAmptd { get; set; } = "DistListQpdAmptd";
        public static global::Keysight.XFramework.Common.ResourceString DistListTime { get; set; } = "DistListTime";
        public static global::Keysight.XFramework.Common.ResourceString DisturbanceAnalyzerCont { get; set; } = "DisturbanceAnalyzerCont";
        public static global::Keysight.XFramework.Common.ResourceString DistZoomNum { get; set; } = "DistZoomNum";
        public static global::Keysight.XFramework.Common.ResourceString DistZoomOut { get; set; } = "DistZoomOut";
        public static global::Keysight.XFramework.Common.ResourceString Duration { get; set; } = "Duration";
        public static global::Keysight.XFramework.Common.ResourceString Factorf { get; set; } = "Factorf";
        public static global::Keysight.XFramework.Common.ResourceString Frequency { get; set; } = "Frequency";
        public static global::Keysight.XFramework.Common.ResourceString FrequencyRange { get; set; } = "FrequencyRange";
        public static global::Keysight.XFramework.Common.ResourceString FullScale { get; set; } = "FullScale";
        public static global::Keysight.XFramework.Common.ResourceString Hours { get; set; } = "Hours";
        public static global::Keysight.XFramework.Common.ResourceString Limit { get; set; } = "Limit";
        public static global::Keysight.XFramework.Common.ResourceString LimitState { get; set; } = "LimitState";
        public static global::Keysight.XFramework.Common.ResourceString m_isResume { get; set; } = "m_isResume";
        public static global::Keysight.XFramework.Common.ResourceString m_isStart { get; set; } = "m_isStart";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultDisturbanceListState { get; set; } = "MeasResultDisturbanceListState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultDisturbanceTraceState { get; set; } = "MeasResultDisturbanceTraceState";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderClient { get; set; } = "MeasResultHeaderClient";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderComment { get; set; } = "MeasResultHeaderComment";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderOperator { get; set; } = "MeasResultHeaderOperator";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderProductDesc { get; set; } = "MeasResultHeaderProductDesc";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultHeaderTitle { get; set; } = "MeasResultHeaderTitle";
        public static global::Keysight.XFramework.Common.ResourceString MeasResultMeasSetupState { get; set; } = "MeasResultMeasSetupState";
        public static global::Keysight.XFramework.Common.ResourceString MeasTime { get; set; } = "MeasTime";
        public static global::Keysight.XFramework.Common.ResourceString Minutes { get; set; } = "Minutes";
        public static global::Keysight.XFramework.Common.ResourceString NumberOfDists { get; set; } = "NumberOfDists";
        public static global::Keysight.XFramework.Common.ResourceString ResumePause { get; set; } = "ResumePause";
        public static global::Keysight.XFramework.Common.ResourceString Seconds { get; set; } = "Seconds";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDist { get; set; } = "SelectedDist";
        public static global::Keysight.XFramework.Common.ResourceString SelectedDistZoom { get; set; } = "SelectedDistZoom";
        public static global::Keysight.XFramework.Common.ResourceString ShowAnalysisGraph { get; set; } = "ShowAnalysisGraph";
        public static global::Keysight.XFramework.Common.ResourceString SortByDetectorAmptd { get; set; } = "SortByDetectorAmptd";
        public static global::Keysight.XFramework.Common.ResourceString SortDisturbances { get; set; } = "SortDisturbances";
        public static global::Keysight.XFramework.Common.ResourceString SortOrder { get; set; } = "SortOrder";
        public static global::Keysight.XFramework.Common.ResourceString StartAnalysis { get; set; } = "StartAnalysis";
        public static global::Keysight.XFramework.Common.ResourceString StartStop { get; set; } = "StartStop";
        public static global::Keysight.XFramework.Common.ResourceString TerminalType { get; set; } = "TerminalType";
        public static global::Keysight.XFramework.Common.ResourceString TypeOfDist { get; set; } = "TypeOfDist";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel { get; set; } = "XRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public NameStrings() { }
    }
}
