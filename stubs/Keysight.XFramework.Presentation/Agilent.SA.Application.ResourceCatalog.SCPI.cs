// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Application.ResourceCatalog.SCPI, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Application.ResourceCatalog.SCPI
{
    public partial class Subsys
    {
        public Subsys() { }
        public partial class VSA
        {
            public VSA() { }
            public partial class Signal
            {
                public Signal() { }
                public partial class Input5G
                {
                    public Input5G() { }
                    public partial class FastFrame
                    {
                        public FastFrame() { }
                    }
                }
            }
        }
    }
}
