// <stubgen> Plain stand-in for the host's namespace Agilent.SA.SystemInternal, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.SystemInternal
{
    public partial class MessageLogger
    {
        public static dynamic Instance { get; set; }
        public MessageLogger() { }
    }
}
