// <stubgen> Plain stand-in for the host's namespace Keysight.SA.InstConfInterfaces, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.SA.InstConfInterfaces
{
    public partial class IxSAConfiguration
    {
        public virtual dynamic CurrentFamilyConfig { get; set; }
        public virtual global::Keysight.SA.InstConfInterfaces.ProductFamilyEnum CurrentFamilyConfigName { get; set; }
        public IxSAConfiguration() { }
    }
    public partial class ProductFamilyEnum
    {
        public static dynamic Elpm { get; set; }
        public static global::Keysight.SA.InstConfInterfaces.ProductFamilyEnum HSA { get; set; }
        public static dynamic M9391A { get; set; }
        public static dynamic M9392A { get; set; }
        public static global::Keysight.SA.InstConfInterfaces.ProductFamilyEnum N5182EXT { get; set; }
        public static dynamic X { get; set; }
        public ProductFamilyEnum() { }
    }
}
