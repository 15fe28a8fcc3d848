// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.LtePvT, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.LtePvT
{
    public enum MarkerTraceType
    {
        AbsIQ = 0,
        Iq = 1,
        RfEnvelope = 2,
        Spec = 3,
        SpecAvg = 4,
        Spectrogram = 5,
        Trace_70us_RMS = 6,
        Trace_BurstPower = 7,
        Trace_MaxHold = 8,
        Trace_MinHold = 9,
        WfmMath = 10,
    }
    public enum YRefPosition
    {
        VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFBOTTOM = 0,
        VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFCENTER = 1,
        VALUE_SA_PHYSICS_LTEPVT_YREFPOSITION_REFTOP = 2,
    }
}
