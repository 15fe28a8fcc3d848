// <stubgen> Plain stand-in for the host's namespace Xsa, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Xsa
{
    public partial class Views
    {
        public Views() { }
        public partial class Hardkeys
        {
            public Hardkeys() { }
            public partial class GswtSA
            {
                public GswtSA() { }
            }
        }
    }
}
