// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Ccdf, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Ccdf
{
    public partial class NameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString AveragePowDbm { get; set; } = "AveragePowDbm";
        public static global::Keysight.XFramework.Common.ResourceString AveragePowPercent { get; set; } = "AveragePowPercent";
        public static global::Keysight.XFramework.Common.ResourceString CurrentCounts { get; set; } = "CurrentCounts";
        public static global::Keysight.XFramework.Common.ResourceString GaussTraceVisible { get; set; } = "GaussTraceVisible";
        public static global::Keysight.XFramework.Common.ResourceString InformationBw { get; set; } = "InformationBw";
        public static global::Keysight.XFramework.Common.ResourceString MeasCycles { get; set; } = "MeasCycles";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; set; } = "MeasInterval";
        public static string OneHundredthPerValue { get; set; } = "OneHundredthPerValue";
        public static string OnePerValue { get; set; } = "OnePerValue";
        public static string OneTenthPerValue { get; set; } = "OneTenthPerValue";
        public static string OneThousandthPerValue { get; set; } = "OneThousandthPerValue";
        public static string PeakAbsValue { get; set; } = "PeakAbsValue";
        public static string PeakRelValue { get; set; } = "PeakRelValue";
        public static global::Keysight.XFramework.Common.ResourceString RefTraceVisible { get; set; } = "RefTraceVisible";
        public static global::Keysight.XFramework.Common.ResourceString RfEnvelopeTrace { get; set; } = "RfEnvelopeTrace";
        public static global::Keysight.XFramework.Common.ResourceString SlotViewSampleTime { get; set; } = "SlotViewSampleTime";
        public static global::Keysight.XFramework.Common.ResourceString SlotViewState { get; set; } = "SlotViewState";
        public static global::Keysight.XFramework.Common.ResourceString TargetCounts { get; set; } = "TargetCounts";
        public static string TenPerValue { get; set; } = "TenPerValue";
        public static string TenThousandthPerValue { get; set; } = "TenThousandthPerValue";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public NameStrings() { }
    }
}
