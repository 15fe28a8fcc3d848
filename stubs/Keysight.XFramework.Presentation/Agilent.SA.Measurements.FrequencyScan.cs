// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.FrequencyScan, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.FrequencyScan
{
    public partial class FreqScanMeasurement
    {
        public virtual void SignalInitiateMeas() { }
        public virtual void TurnOnMeterDirtyMarker() { }
        public virtual dynamic DataSerializers { get; set; }
        public static int DETECTOR_NUM { get; set; }
        public virtual dynamic LimitHandler { get; set; } = new global::Keysight.XFramework.Presentation.FreqScanLimitHandler();
        public virtual dynamic MAMarker { get; set; }
        public static dynamic MeasBarPanel { get; set; }
        public virtual dynamic ParentApplication { get; set; }
        public virtual dynamic ResultTraceHolder { get; set; } = new global::Agilent.SA.Measurements.FrequencyScan.FreqScanResultTraceHolder();
        public virtual dynamic SignalListDataHandler { get; set; }
        public virtual dynamic SyncRoot { get; set; }
        public static int TRACE_NUM { get; set; } = 3;
        public FreqScanMeasurement(string name) : base(name) { }
    }
    public partial class MarkerToStateFactory
    {
        public virtual void AddMarkerToList(dynamic value) { }
        public virtual void AddMarkerToMeters(dynamic value) { }
        public virtual void AddMetersToMarker(dynamic value) { }
        public virtual void MarkerToList(dynamic value) { }
        public MarkerToStateFactory() { }
    }
}
