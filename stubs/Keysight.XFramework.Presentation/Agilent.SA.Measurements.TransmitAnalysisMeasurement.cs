// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.TransmitAnalysisMeasurement, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.TransmitAnalysisMeasurement
{
    public partial class CBluetoothNames
    {
        public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; set; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; set; } = "MarkerFunctionType";
        public CBluetoothNames() { }
    }
    public partial class LimitTestResult
    {
        public static global::Agilent.SA.Measurements.TransmitAnalysisMeasurement.LimitTestResult Fail { get; set; }
        public LimitTestResult() { }
    }
}
