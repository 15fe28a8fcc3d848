// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.StripChart, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.StripChart
{
    public partial class NameStrings
    {
        public static dynamic AcqPoints { get; set; }
        public static dynamic ClearAllTraces { get; set; }
        public static dynamic ClearTrace { get; set; }
        public static dynamic CurrentSegment { get; set; }
        public static dynamic DataTrace { get; set; }
        public static dynamic FullScale { get; set; }
        public static dynamic IsStop { get; set; }
        public static dynamic SchMaxDuration { get; set; }
        public static dynamic SelectedTrace { get; set; }
        public static dynamic StartStop { get; set; }
        public static dynamic StripChartCont { get; set; }
        public static dynamic XRefLevel { get; set; }
        public static dynamic XScalePerDiv { get; set; }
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
