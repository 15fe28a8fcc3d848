// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.PowerRefTypeStateFactory, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.PowerRefTypeStateFactory
{
    public enum PowerRefType
    {
        CarrierIndex = 0,
        Manual = 1,
        ManualPower = 2,
        MaxPwrCarrier = 3,
        MaxPwrCarrierInSubBlock = 4,
        ReferenceCarrier = 5,
        RfBw = 6,
        RrcCarrier = 7,
        TotalMulticarriers = 8,
    }
}
