// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Pulse, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Pulse
{
    public partial class DescriptionWordOnlyInformaiton
    {
        public DescriptionWordOnlyInformaiton() { }
    }
    public partial class PulseMeasurement
    {
        public static double ConvertToTraceTime(global::Agilent.SA.InstInterfaces.IDataDictionary dictionary, double p1, global::Keysight.XFramework.Presentation.TraceData traceData, bool p3) => default;
        public static double ConvertToUITime(dynamic dictionary, double value, dynamic traceData) => default;
        public static double GetAcquisitionTimeOffset(dynamic dictionary, dynamic longPowerVersusTime) => default;
        public static global::Keysight.XFramework.Presentation.TableMetric GetTableMetric(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        /// <summary>The trace of a trace kind: the SA list value (of floats) the data holds under "TraceData." and the
        /// kind's name, empty until one is put there (typed further in place).</summary>
        public static dynamic GetTrace(dynamic traceData, dynamic data) => data.SafeGet<global::Keysight.SA.Data.SAListParameter<float>>("TraceData." + traceData).Value;
        public static int GetTraceIndex(global::Keysight.XFramework.Presentation.TraceData p0, global::Agilent.SA.Measurements.Pulse.ResultData p1) => default;
        public static bool Is2FpLicenseAvailable() => default;
        public static bool IsHistogram(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        public static bool IsScatter(dynamic traceData) => default;
        public static bool IsSegmentedCaptureLicensed() => default;
        public static bool IsSegmentedCaptureSupportedTrace(dynamic traceData) => default;
        public static bool IsTable(global::Agilent.SA.Measurements.Pulse.ResultData resultData) => default;
        public static bool IsTrendLine(global::Keysight.XFramework.Presentation.TraceData traceData) => default;
        public static bool SupportsAutoGrouping() => default;
        public static dynamic SupportsRecordAndPlayback(dynamic data) => false;
        public PulseMeasurement() { }
    }
}
