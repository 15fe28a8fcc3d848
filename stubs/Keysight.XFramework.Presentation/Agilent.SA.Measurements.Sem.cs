// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Sem, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Sem
{
    public enum SemFilterType
    {
        EMC = 0,
        FlatTopRrc = 1,
        Gauss = 2,
    }
}
