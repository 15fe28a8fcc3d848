// <stubgen> Plain stand-in for the host's namespace Agilent.SA.LogicalLicenseInterfaces, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.LogicalLicenseInterfaces
{
    public enum BluetoothType
    {
        Bluetooth5 = 0,
        BluetoothBluetoothLE = 1,
        BluetoothTxTestLegacy = 2,
        BTEDR5 = 3,
        LE = 4,
    }
    public enum GSMType
    {
        Advanced = 0,
        Bts = 1,
        Carrier = 2,
        Ccubed = 3,
        EDGE = 4,
        EDGEEVM = 5,
        GsmPlusEdge = 6,
        UpgradesEnabled = 7,
    }
}
