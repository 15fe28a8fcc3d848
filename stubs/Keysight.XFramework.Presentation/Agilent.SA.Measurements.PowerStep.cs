// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.PowerStep, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.PowerStep
{
    public enum EnumViewType
    {
        Adv1PCG = 0,
        AdvPEPCG = 1,
        All = 2,
        EnvPwr = 3,
        Freq = 4,
        PhaseErr = 5,
        Prach = 6,
        PrachPower = 7,
        PrachPwr = 8,
        SlotPhase = 9,
        SlotPhasePhase = 10,
        SlotPhasePwrGraph = 11,
        SlotPower = 12,
        SlotPwr = 13,
        SlotSync = 14,
    }
}
