// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Waveform, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Waveform
{
    public enum eMarkerMode
    {
        DELT = 0,
        Delta = 1,
        DeltaPair = 2,
        NORM = 3,
        Normal = 4,
        Off = 5,
        OFF = 6,
        Time = 7,
    }
}
