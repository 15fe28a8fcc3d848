// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.IFMonitorSpectrum, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    public partial class MonitorSpectrumMeasurement
    {
        public virtual dynamic ClearListAndRestart() => default;
        public virtual dynamic LimitHandler { get; set; } = new global::Agilent.SA.Measurements.IFMonitorSpectrum.MonitorSpectrumLimitHandler();
        public virtual dynamic MeasAtCfStateFactory { get; set; }
        public virtual dynamic SignalListDataHandler { get; set; }
        public MonitorSpectrumMeasurement(string name) : base(name) { }
    }
}
