// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC.PhysicsEnums, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC.PhysicsEnums
{
    public partial class RBWType
    {
        public static dynamic Flattop { get; set; }
        public static dynamic FlatTop { get; set; }
        public static dynamic FLATTOP { get; set; }
        public static dynamic Gauss_1_MHz { get; set; }
        public static dynamic Gauss_500_kHz { get; set; }
        public static dynamic Gaussian { get; set; }
        public static dynamic GAUSSIAN { get; set; }
        public RBWType() { }
    }
}
