// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.MonitorSpectrum, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public enum MarkerFunctionType
    {
        ACPR = 0,
        AdjacentChannelPower = 1,
        AVERAGEPOWER = 2,
        Band = 3,
        BandDensity = 4,
        BandDensityTotal = 5,
        BandPower = 6,
        BANDPOWER = 7,
        BandSpan = 8,
        ChannelPower = 9,
        IntegNoise = 10,
        NFactor = 11,
        Noise = 12,
        NONE = 13,
        Off = 14,
        PeakExcursion = 15,
        PEAKTOAVERAGE = 16,
        ResidualFM = 17,
        RmsNoise = 18,
        SSB_Phase_Noise = 19,
        ZSpan = 20,
    }
    public partial class NameStrings
    {
        public static string SelectedTrace { get; set; } = "SelectedTrace";
        public static global::Keysight.XFramework.Common.ResourceString AutoScale { get; set; } = "AutoScale";
        public static global::Keysight.XFramework.Common.ResourceString CarrierPower { get; set; } = "CarrierPower";
        public static global::Keysight.XFramework.Common.ResourceString CenterFrequencyAuto { get; set; } = "CenterFrequencyAuto";
        public static global::Keysight.XFramework.Common.ResourceString ClearAllTracesAction { get; set; } = "ClearAllTracesAction";
        public static global::Keysight.XFramework.Common.ResourceString DeltaMarkerScale { get; set; } = "DeltaMarkerScale";
        public static global::Keysight.XFramework.Common.ResourceString DetectorArray { get; set; } = "DetectorArray";
        public static global::Keysight.XFramework.Common.ResourceString DetectorAutoArray { get; set; } = "DetectorAutoArray";
        public static global::Keysight.XFramework.Common.ResourceString FromTrace { get; set; } = "FromTrace";
        public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; set; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; set; } = "MarkerFunctionType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerIntTraceArray { get; set; } = "MarkerIntTraceArray";
        public static global::Keysight.XFramework.Common.ResourceString MarkerRmsNoiseType { get; set; } = "MarkerRmsNoiseType";
        public static string MarkerTable { get; set; } = "MarkerTable";
        public static global::Keysight.XFramework.Common.ResourceString MonAdjustSpan { get; set; } = "MonAdjustSpan";
        public static string NextSpurLeft { get; set; } = "NextSpurLeft";
        public static string NextSpurRight { get; set; } = "NextSpurRight";
        public static string NextSpurSearch { get; set; } = "NextSpurSearch";
        public static string PeakSpurSearch { get; set; } = "PeakSpurSearch";
        public static global::Keysight.XFramework.Common.ResourceString SpanRbwRatio { get; set; } = "SpanRbwRatio";
        public static global::Keysight.XFramework.Common.ResourceString SpanRbwRatioAuto { get; set; } = "SpanRbwRatioAuto";
        public static global::Keysight.XFramework.Common.ResourceString StartOffset { get; set; } = "StartOffset";
        public static global::Keysight.XFramework.Common.ResourceString StopOffset { get; set; } = "StopOffset";
        public static global::Keysight.XFramework.Common.ResourceString ToTrace { get; set; } = "ToTrace";
        public static global::Keysight.XFramework.Common.ResourceString TraceCopy { get; set; } = "TraceCopy";
        public static global::Keysight.XFramework.Common.ResourceString TraceExchange { get; set; } = "TraceExchange";
        public static global::Keysight.XFramework.Common.ResourceString TraceType { get; set; } = "TraceType";
        public static global::Keysight.XFramework.Common.ResourceString TraceTypeArray { get; set; } = "TraceTypeArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceUpdateArray { get; set; } = "TraceUpdateArray";
        public static global::Keysight.XFramework.Common.ResourceString TraceVisibleArray { get; set; } = "TraceVisibleArray";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatio { get; set; } = "VbwRbwRatio";
        public static global::Keysight.XFramework.Common.ResourceString VbwRbwRatioAuto { get; set; } = "VbwRbwRatioAuto";
        public NameStrings() { }
    }
}
