// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.StripChart, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.StripChart
{
    public partial class StripChartMeasurement
    {
        public virtual dynamic LimitHandler { get; set; } = new global::Agilent.SA.Measurements.StripChart.StripChartLimitHandler();
        public static int MARKER_NUM { get; set; }
        public static int TRACE_NUM { get; set; } = 3;
        public StripChartMeasurement(string name) : base(name) { }
    }
}
