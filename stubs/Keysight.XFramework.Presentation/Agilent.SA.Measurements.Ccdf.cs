// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Ccdf, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Ccdf
{
    public partial class NameStrings
    {
        public static dynamic AveragePowDbm { get; set; }
        public static dynamic AveragePowPercent { get; set; }
        public static dynamic CurrentCounts { get; set; }
        public static dynamic GaussTraceVisible { get; set; }
        public static dynamic InformationBw { get; set; }
        public static dynamic MeasCycles { get; set; }
        public static dynamic MeasInterval { get; set; }
        public static string OneHundredthPerValue { get; set; }
        public static string OnePerValue { get; set; }
        public static string OneTenthPerValue { get; set; }
        public static string OneThousandthPerValue { get; set; }
        public static string PeakAbsValue { get; set; }
        public static string PeakRelValue { get; set; }
        public static dynamic RefTraceVisible { get; set; }
        public static dynamic RfEnvelopeTrace { get; set; }
        public static dynamic SlotViewSampleTime { get; set; }
        public static dynamic SlotViewState { get; set; }
        public static dynamic TargetCounts { get; set; }
        public static string TenPerValue { get; set; }
        public static string TenThousandthPerValue { get; set; }
        public static dynamic XScalePerDiv { get; set; }
        public NameStrings() { }
    }
}
