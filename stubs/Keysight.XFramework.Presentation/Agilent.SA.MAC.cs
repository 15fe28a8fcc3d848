// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC
{
    public partial class WcdmaDemodCommon
    {
        public static int GetSymbolRate(dynamic value) => default;
        public WcdmaDemodCommon() { }
    }
}
