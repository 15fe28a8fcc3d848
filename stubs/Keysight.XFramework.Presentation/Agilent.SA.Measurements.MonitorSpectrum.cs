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
        public static string SelectedTrace { get; set; }
        public static dynamic AutoScale { get; set; }
        public static dynamic CarrierPower { get; set; }
        public static dynamic CenterFrequencyAuto { get; set; }
        public static dynamic ClearAllTracesAction { get; set; }
        public static dynamic DeltaMarkerScale { get; set; }
        public static dynamic DetectorArray { get; set; }
        public static dynamic DetectorAutoArray { get; set; }
        public static dynamic FromTrace { get; set; }
        public static string MarkerBandLeft { get; set; }
        public static string MarkerBandRight { get; set; }
        public static string MarkerBandSpan { get; set; }
        public static string MarkerFunctionType { get; set; }
        public static dynamic MarkerIntTraceArray { get; set; }
        public static dynamic MarkerRmsNoiseType { get; set; }
        public static string MarkerTable { get; set; }
        public static dynamic MonAdjustSpan { get; set; }
        public static string NextSpurLeft { get; set; }
        public static string NextSpurRight { get; set; }
        public static string NextSpurSearch { get; set; }
        public static string PeakSpurSearch { get; set; }
        public static dynamic SpanRbwRatio { get; set; }
        public static dynamic SpanRbwRatioAuto { get; set; }
        public static dynamic StartOffset { get; set; }
        public static dynamic StopOffset { get; set; }
        public static dynamic ToTrace { get; set; }
        public static dynamic TraceCopy { get; set; }
        public static dynamic TraceExchange { get; set; }
        public static dynamic TraceType { get; set; }
        public static dynamic TraceTypeArray { get; set; }
        public static dynamic TraceUpdateArray { get; set; }
        public static dynamic TraceVisibleArray { get; set; }
        public static dynamic VbwRbwRatio { get; set; }
        public static dynamic VbwRbwRatioAuto { get; set; }
        public NameStrings() { }
    }
}
