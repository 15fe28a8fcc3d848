// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Collections, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Collections
{
    public partial class Enumerable
    {
        public Enumerable() { }
    }
}
