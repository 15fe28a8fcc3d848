// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC.SpuriousEmission, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC.SpuriousEmission
{
    public enum DetectorSelection
    {
        Off = 0,
    }
}
