// <stubgen> Plain stand-in for the host's namespace Keysight.SA.Hooks, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.SA.Hooks
{
    public partial class SystemServices
    {
        public SystemServices() { }
    }
}
