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
        public static global::Keysight.XFramework.Common.ResourceString ATT { get; set; } = "ATT";
        public static global::Keysight.XFramework.Common.ResourceString CaptureTime { get; set; } = "CaptureTime";
        public static global::Keysight.XFramework.Common.ResourceString CenterFreqUI { get; set; } = "CenterFreqUI";
        public static global::Keysight.XFramework.Common.ResourceString DataTrace { get; set; } = "DataTrace";
        public static global::Keysight.XFramework.Common.ResourceString ExpandMetersFlag { get; set; } = "ExpandMetersFlag";
        public static global::Keysight.XFramework.Common.ResourceString IFRBW { get; set; } = "IFRBW";
        public static global::Keysight.XFramework.Common.ResourceString InternalPreampBand { get; set; } = "InternalPreampBand";
        public static global::Keysight.XFramework.Common.ResourceString MeasAtCfReady { get; set; } = "MeasAtCfReady";
        public static global::Keysight.XFramework.Common.ResourceString MeasAtCfToList { get; set; } = "MeasAtCfToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersRBWLine { get; set; } = "MetersRBWLine";
        public static global::Keysight.XFramework.Common.ResourceString MetersToList { get; set; } = "MetersToList";
        public static global::Keysight.XFramework.Common.ResourceString MetersToSignal { get; set; } = "MetersToSignal";
        public static global::Keysight.XFramework.Common.ResourceString Preamp { get; set; } = "Preamp";
        public static global::Keysight.XFramework.Common.ResourceString Rbw { get; set; } = "Rbw";
        public static global::Keysight.XFramework.Common.ResourceString ReferenceLevel { get; set; } = "ReferenceLevel";
        public static global::Keysight.XFramework.Common.ResourceString ReferenceLevelFS { get; set; } = "ReferenceLevelFS";
        public static global::Keysight.XFramework.Common.ResourceString ScalePerDivison { get; set; } = "ScalePerDivison";
        public static global::Keysight.XFramework.Common.ResourceString ScalePerDivisonFS { get; set; } = "ScalePerDivisonFS";
        public static global::Keysight.XFramework.Common.ResourceString TraceX { get; set; } = "TraceX";
        public NameStrings() { }
    }
}
