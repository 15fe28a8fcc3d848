// <stubgen> Plain stand-in for the host's namespace Agilent.SA.LogicalLicenseInterfaces, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.LogicalLicenseInterfaces
{
    public partial class BluetoothType
    {
        public static dynamic Bluetooth5 { get; set; }
        public static dynamic BluetoothBluetoothLE { get; set; }
        public static dynamic BluetoothTxTestLegacy { get; set; }
        public static dynamic BTEDR5 { get; set; }
        public static dynamic LE { get; set; }
        public BluetoothType() { }
    }
    public partial class GSMType
    {
        public static dynamic Advanced { get; set; }
        public static dynamic Bts { get; set; }
        public static dynamic Carrier { get; set; }
        public static dynamic Ccubed { get; set; }
        public static dynamic EDGE { get; set; }
        public static dynamic EDGEEVM { get; set; }
        public static dynamic GsmPlusEdge { get; set; }
        public static dynamic UpgradesEnabled { get; set; }
        public GSMType() { }
    }
}
