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
        public static dynamic AcqPoints { get; set; }
        public static string Attenuation { get; set; }
        public static dynamic AttenuationState { get; set; }
        public static dynamic AutoSort { get; set; }
        public static dynamic ClickLimit { get; set; }
        public static dynamic ClickLimitState { get; set; }
        public static dynamic ClickRateLq { get; set; }
        public static dynamic ClickRateLqType { get; set; }
        public static dynamic Correction { get; set; }
        public static dynamic CurrentSegment { get; set; }
        public static dynamic DANExportDataType { get; set; }
        public static dynamic DANImportDataType { get; set; }
        public static dynamic DataTrace { get; set; }
        public static dynamic DeleteAllDists { get; set; }
        public static dynamic DistAtFullZoom { get; set; }
        public static dynamic DistDuration { get; set; }
        public static dynamic DistIndicatorLine { get; set; }
        public static dynamic DistListComment { get; set; }
        public static dynamic DistListDate { get; set; }
        public static dynamic DistListPkAmptd { get; set; }
        public static dynamic DistListQpdAmptd { get; set; }
        public static dynamic DistListTime { get; set; }
        public static dynamic DisturbanceAnalyzerCont { get; set; }
        public static dynamic DistZoomNum { get; set; }
        public static dynamic DistZoomOut { get; set; }
        public static dynamic Duration { get; set; }
        public static dynamic Factorf { get; set; }
        public static dynamic Frequency { get; set; }
        public static dynamic FrequencyRange { get; set; }
        public static dynamic FullScale { get; set; }
        public static dynamic Hours { get; set; }
        public static dynamic Limit { get; set; }
        public static dynamic LimitState { get; set; }
        public static dynamic m_isResume { get; set; }
        public static dynamic m_isStart { get; set; }
        public static dynamic MeasResultDisturbanceListState { get; set; }
        public static dynamic MeasResultDisturbanceTraceState { get; set; }
        public static dynamic MeasResultHeaderClient { get; set; }
        public static dynamic MeasResultHeaderComment { get; set; }
        public static dynamic MeasResultHeaderOperator { get; set; }
        public static dynamic MeasResultHeaderProductDesc { get; set; }
        public static dynamic MeasResultHeaderTitle { get; set; }
        public static dynamic MeasResultMeasSetupState { get; set; }
        public static dynamic MeasTime { get; set; }
        public static dynamic Minutes { get; set; }
        public static dynamic NumberOfDists { get; set; }
        public static dynamic ResumePause { get; set; }
        public static dynamic Seconds { get; set; }
        public static dynamic SelectedDist { get; set; }
        public static dynamic SelectedDistZoom { get; set; }
        public static dynamic ShowAnalysisGraph { get; set; }
        public static dynamic SortByDetectorAmptd { get; set; }
        public static dynamic SortDisturbances { get; set; }
        public static dynamic SortOrder { get; set; }
        public static dynamic StartAnalysis { get; set; }
        public static dynamic StartStop { get; set; }
        public static dynamic TerminalType { get; set; }
        public static dynamic TypeOfDist { get; set; }
        public static dynamic XRefLevel { get; set; }
        public static dynamic XScalePerDiv { get; set; }
        public NameStrings() { }
    }
}
