// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.IbemMeasurement, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.IbemMeasurement
{
    public partial class IbemNames
    {
        public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
        public static string MarkerBandRight { get; set; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
        public static string MarkerFunctionType { get; set; } = "MarkerFunctionType";
        public IbemNames() { }
    }
}
