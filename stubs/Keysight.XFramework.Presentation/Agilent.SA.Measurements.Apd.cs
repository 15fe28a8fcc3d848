// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Apd, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Apd
{
    public partial class ApdMeasurement
    {
        public virtual global::Keysight.XFramework.Presentation.MarkerDataHandler MarkerDataHandler { get; set; } = new global::Keysight.XFramework.Presentation.MarkerDataHandler();
        public static dynamic SIGNALLIST_SIZE { get; set; }
        public virtual dynamic SignalListDataHandler { get; set; }
        public static int TRACE_NUM { get; set; } = 3;
        public ApdMeasurement(string name) : base(name) { }
    }
    public partial class Probability
    {
        public Probability() { }
    }
}
