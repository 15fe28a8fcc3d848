// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.WcdmaEnums, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.WcdmaEnums
{
    public enum YRefPosition
    {
        Bottom = 0,
        Center = 1,
        Lower = 2,
        RefValueAtBottom = 3,
        RefValueAtCenter = 4,
        RefValueAtTop = 5,
        Top = 6,
        Upper = 7,
    }
}
