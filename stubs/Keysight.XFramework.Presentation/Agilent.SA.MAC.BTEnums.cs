// <stubgen> Plain stand-in for the host's namespace Agilent.SA.MAC.BTEnums, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.MAC.BTEnums
{
    public partial class PacketTypeEnum
    {
        public static dynamic AutoDetect { get; set; }
        public static dynamic DH1 { get; set; }
        public static dynamic DH1EDR2 { get; set; }
        public static dynamic DH1EDR3 { get; set; }
        public static dynamic DH3 { get; set; }
        public static dynamic DH3EDR2 { get; set; }
        public static dynamic DH3EDR3 { get; set; }
        public static dynamic DH5 { get; set; }
        public static dynamic DH5EDR2 { get; set; }
        public static dynamic DH5EDR3 { get; set; }
        public static dynamic DM1 { get; set; }
        public static dynamic DM3 { get; set; }
        public static dynamic DM5 { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum eAuxA_2DH1_ATT { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum eAuxA_DH3_ATT { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum eAuxA_DH5_ATT { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum EDR2Long { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum EDR2Poll { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum EDR2Short { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum EDR3Long { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum EDR3Short { get; set; }
        public static dynamic EV3EDR2 { get; set; }
        public static dynamic EV3EDR3 { get; set; }
        public static dynamic EV5EDR2 { get; set; }
        public static dynamic EV5EDR3 { get; set; }
        public static global::Agilent.SA.MAC.BTEnums.PacketTypeEnum LE_6251 { get; set; }
        public static dynamic LE1MRef { get; set; }
        public static dynamic LE2MRef { get; set; }
        public static dynamic LECodeRef { get; set; }
        public static dynamic LERef { get; set; }
        public PacketTypeEnum() { }
    }
}
