// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.TxPower, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.TxPower
{
    public enum MarkerTraceType
    {
        Max = 0,
        Min = 1,
        Normal = 2,
    }
}
