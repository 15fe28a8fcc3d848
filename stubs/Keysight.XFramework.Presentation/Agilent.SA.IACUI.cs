// <stubgen> Plain stand-in for the host's namespace Agilent.SA.IACUI, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.IACUI
{
    public partial class Account
    {
        public static bool IsAuthorized { get; set; }
        public static bool IsFactory { get; set; }
        public Account() { }
    }
}
