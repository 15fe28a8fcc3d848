// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.WlanPvT, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.WlanPvT
{
    public enum YRefPosition
    {
        VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFBOTTOM = 0,
        VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFCENTER = 1,
        VALUE_SA_MEASUREMENTS_WLANPVT_YREFPOSITION_REFTOP = 2,
    }
}
