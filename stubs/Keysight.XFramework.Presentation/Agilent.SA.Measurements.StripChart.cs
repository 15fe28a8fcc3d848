// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.StripChart, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.StripChart
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AcqPoints { get; set; } = "AcqPoints";
        public static global::Keysight.XFramework.Common.ResourceString ClearAllTraces { get; set; } = "ClearAllTraces";
        public static global::Keysight.XFramework.Common.ResourceString ClearTrace { get; set; } = "ClearTrace";
        public static global::Keysight.XFramework.Common.ResourceString CurrentSegment { get; set; } = "CurrentSegment";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; set; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString FullScale { get; set; } = "FullScale";
        public static global::Keysight.XFramework.Common.ResourceString IsStop { get; set; } = "IsStop";
        public static global::Keysight.XFramework.Common.ResourceString SchMaxDuration { get; set; } = "SchMaxDuration";
        public static global::Keysight.XFramework.Common.ResourceString SelectedTrace { get; set; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString StartStop { get; set; } = "StartStop";
        public static global::Keysight.XFramework.Common.ResourceString StripChartCont { get; set; } = "StripChartCont";
        public static global::Keysight.XFramework.Common.ResourceString XRefLevel { get; set; } = "XRefLevel";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public NameStrings() { }
    }
    public partial class StripChartMeasurement
    {
        public virtual dynamic LimitHandler { get; set; }
        public static int MARKER_NUM { get; set; }
        public virtual dynamic MarkerDataHandler { get; set; }
        public static int TRACE_NUM { get; set; }
        public StripChartMeasurement() { }
    }
}
