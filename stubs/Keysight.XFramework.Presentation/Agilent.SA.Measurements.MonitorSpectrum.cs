// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.MonitorSpectrum, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.MonitorSpectrum
{
    public enum MarkerFunctionType
    {
        ACPR = 0,
        AdjacentChannelPower = 1,
        AVERAGEPOWER = 2,
        Band = 3,
        BandDensity = 4,
        BandDensityTotal = 5,
        BandPower = 6,
        BANDPOWER = 7,
        BandSpan = 8,
        ChannelPower = 9,
        IntegNoise = 10,
        NFactor = 11,
        Noise = 12,
        NONE = 13,
        Off = 14,
        PeakExcursion = 15,
        PEAKTOAVERAGE = 16,
        ResidualFM = 17,
        RmsNoise = 18,
        SSB_Phase_Noise = 19,
        ZSpan = 20,
    }
}
