// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC.Sem, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC.Sem
{
    public enum RefType
    {
        Channel = 0,
        Peak = 1,
        PeakRef = 2,
        Psd = 3,
        PSD = 4,
        PsdRef = 5,
        SigChannelPeak = 6,
        SigChannelPSD = 7,
        SigTotalPower = 8,
        SpectrumPeak = 9,
        TotalPowerRef = 10,
    }
}
