// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.OccupiedBW, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.OccupiedBW
{
    public enum BoundaryFrequencyType
    {
        Absolute = 0,
        Offset = 1,
    }
}
