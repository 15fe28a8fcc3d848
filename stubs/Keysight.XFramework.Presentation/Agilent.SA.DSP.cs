// <stubgen> Plain stand-in for the host's namespace Agilent.SA.DSP, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.DSP
{
    public partial class Common
    {
        public Common() { }
        public partial class ElementFramework
        {
            public ElementFramework() { }
        }
    }
    public partial class ProcessingServices
    {
        public ProcessingServices() { }
    }
}
