// <stubgen> Plain stand-in for the host's namespace Keysight.SA.Presentation, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.SA.Presentation
{
    public partial class ResourceCatalog
    {
        public static dynamic files { get; set; }
        public ResourceCatalog() { }
        public partial class SoftpanelResources
        {
            public SoftpanelResources() { }
        }
    }
}
