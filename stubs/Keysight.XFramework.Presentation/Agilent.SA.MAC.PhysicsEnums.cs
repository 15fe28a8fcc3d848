// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC.PhysicsEnums, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC.PhysicsEnums
{
    public enum RBWType
    {
        Flattop = 0,
        FlatTop = 1,
        FLATTOP = 2,
        Gauss_1_MHz = 3,
        Gauss_500_kHz = 4,
        Gaussian = 5,
        GAUSSIAN = 6,
    }
}
