// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.IbspMeasurement, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.IbspMeasurement
{
    public enum MarkerTrace
    {
        TraceOne = 0,
        TraceTwo = 1,
    }
    public partial class SenseStateFactory
    {
        public static dynamic StandSetting() => default;
        public SenseStateFactory() { }
    }
}
