// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.IFMonitorSpectrum, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    public partial class MonitorSpectrumMeasurement
    {
        public virtual dynamic ClearListAndRestart() => default;
        public virtual dynamic LimitHandler { get; set; }
        public virtual dynamic MeasAtCfStateFactory { get; set; }
        public virtual dynamic SignalListDataHandler { get; set; }
        public MonitorSpectrumMeasurement() { }
    }
    public partial class NameStrings
    {
        public static dynamic ATT { get; set; }
        public static dynamic CaptureTime { get; set; }
        public static dynamic CenterFreqUI { get; set; }
        public static dynamic DataTrace { get; set; }
        public static dynamic ExpandMetersFlag { get; set; }
        public static dynamic IFRBW { get; set; }
        public static dynamic InternalPreampBand { get; set; }
        public static dynamic MeasAtCfReady { get; set; }
        public static dynamic MeasAtCfToList { get; set; }
        public static dynamic MetersRBWLine { get; set; }
        public static dynamic MetersToList { get; set; }
        public static dynamic MetersToSignal { get; set; }
        public static dynamic Preamp { get; set; }
        public static dynamic Rbw { get; set; }
        public static dynamic ReferenceLevel { get; set; }
        public static dynamic ReferenceLevelFS { get; set; }
        public static dynamic ScalePerDivison { get; set; }
        public static dynamic ScalePerDivisonFS { get; set; }
        public static dynamic TraceX { get; set; }
        public NameStrings() { }
    }
}
