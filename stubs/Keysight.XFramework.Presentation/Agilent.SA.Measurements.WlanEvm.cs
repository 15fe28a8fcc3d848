// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.WlanEvm, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.WlanEvm
{
    public partial class Constants
    {
        public static string InvalidResult { get; set; }
        public Constants() { }
    }
    public partial class HdrState11nHTSig
    {
        public static dynamic Ok { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig Pass { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig SigOK { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nHTSig True { get; set; }
        public HdrState11nHTSig() { }
    }
    public partial class HdrState11nLSig
    {
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nLSig Pass { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nLSig SigOK { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.HdrState11nLSig True { get; set; }
        public HdrState11nLSig() { }
    }
    public partial class Hz1MFormatSigInfo
    {
        public virtual string Ack { get; set; }
        public virtual string Aggregation { get; set; }
        public virtual string Coding { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string Length { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Ndp { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string ShortGi { get; set; }
        public virtual string Smoothing { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public Hz1MFormatSigInfo() { }
    }
    public partial class LongFormatMuSigAInfo
    {
        public virtual string Ack { get; set; }
        public virtual string Bw { get; set; }
        public virtual string Coding1 { get; set; }
        public virtual string Coding2 { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string GId { get; set; }
        public virtual string Length { get; set; }
        public virtual string MuSu { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Reserved2 { get; set; }
        public virtual string ShortGi { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public LongFormatMuSigAInfo() { }
    }
    public partial class LongFormatMuSigBInfo
    {
        public virtual string Crc { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Tail { get; set; }
        public LongFormatMuSigBInfo() { }
    }
    public partial class LongFormatSuSigAInfo
    {
        public virtual string Ack { get; set; }
        public virtual string Aggregation { get; set; }
        public virtual string BeamChange { get; set; }
        public virtual string Bw { get; set; }
        public virtual string Coding { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string Length { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string MuSu { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string PaId { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Reserved2 { get; set; }
        public virtual string ShortGi { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public LongFormatSuSigAInfo() { }
    }
    public partial class Ofdm11ahStd
    {
        public static global::Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd Len1Mhz8User { get; set; }
        public static global::Agilent.SA.Measurements.WlanEvm.Ofdm11ahStd Len2Mhz4User { get; set; }
        public static dynamic Op2Format1MHz { get; set; }
        public static dynamic Op2Format2Or4Or8or16MHz { get; set; }
        public static dynamic Type1 { get; set; }
        public static dynamic Type2 { get; set; }
        public Ofdm11ahStd() { }
    }
    public partial class ShortFormatSigInfo
    {
        public virtual string Ack { get; set; }
        public virtual string Aggregation { get; set; }
        public virtual string Bw { get; set; }
        public virtual string Coding { get; set; }
        public virtual string Crc { get; set; }
        public virtual string Doppler { get; set; }
        public virtual string Length { get; set; }
        public virtual string Mcs { get; set; }
        public virtual string Ndp { get; set; }
        public virtual string Nsts { get; set; }
        public virtual string PaId { get; set; }
        public virtual string Reserved { get; set; }
        public virtual string Reserved2 { get; set; }
        public virtual string ShortGi { get; set; }
        public virtual string Smoothing { get; set; }
        public virtual string Stbc { get; set; }
        public virtual string Tail { get; set; }
        public ShortFormatSigInfo() { }
    }
    public partial class Utilities
    {
        public static string ArrayElements2Bin(float[] p0, int p1, int p2) => default;
        public static global::Agilent.SA.Measurements.WlanEvm.Hz1MFormatSigInfo Decode1MHzSig(dynamic value) => default;
        public static global::Keysight.XFramework.Presentation.HESigAInfo_Mu DecodeHEMuSigA(dynamic value) => default;
        public static global::Keysight.XFramework.Presentation.HESigAInfo_SuAndExtendedRangeSu DecodeHESuAndExtendedRangeSuSigA(dynamic value, global::Keysight.SA.Data.IEnumParameter p1) => default;
        public static global::Keysight.XFramework.Presentation.HESigAInfo_TriggerBased DecodeHETriggerBasedSigA(dynamic value) => default;
        public static global::Agilent.SA.Measurements.WlanEvm.LongFormatMuSigAInfo DecodeMuSigA(dynamic value) => default;
        public static global::Agilent.SA.Measurements.WlanEvm.LongFormatMuSigBInfo DecodeMuSigB(dynamic value, global::Keysight.SA.Data.IEnumParameter p1) => default;
        public static global::Agilent.SA.Measurements.WlanEvm.ShortFormatSigInfo DecodeShortSig(dynamic value) => default;
        public static global::Agilent.SA.Measurements.WlanEvm.LongFormatSuSigAInfo DecodeSuSigA(dynamic value) => default;
        public static global::Keysight.XFramework.Presentation.OfdmVhtSigAInfo DecodeVhtSigA(dynamic value, global::Keysight.SA.Data.IEnumParameter p1) => default;
        public static global::Keysight.XFramework.Presentation.OfdmVhtSigBInfo DecodeVhtSigB(dynamic value, dynamic isMu, global::Keysight.SA.Data.IEnumParameter p2) => default;
        public static dynamic GetCodingRate(int i) => default;
        public static string GetFormattedHexValue(dynamic data, string name, string p2, int p3) => default;
        public static dynamic GetFormattedHexValue(dynamic data, string name, string p2) => default;
        public static string GetFormattedHexValue(dynamic data, string name) => default;
        public static string GetFormattedValue(dynamic data, dynamic oFDM11nStd) => default;
        public static string GetFormattedValue(dynamic data, dynamic name, string p2, int p3) => default;
        public static dynamic GetFormattedValue(dynamic data, string name, string p2) => default;
        public static int GetMaxRuSize(global::Agilent.SA.Types.WLANRadioStandard p0) => default;
        public static string GetModType(int n) => default;
        public static int GetPFEByPassPoints(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static double GetPFESampleTime(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static int GetTotalRuSize(dynamic p0) => default;
        public static bool Is11ac(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11af(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11ag_OFDM(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11ah(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11ax(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11bg_DSSS(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool Is11n(global::Keysight.SA.Data.IEnumParameter p0) => default;
        public static bool IsTwo80(global::Keysight.SA.Data.IEnumParameter wlanRadStd) => default;
        public static dynamic McsVsModFormat { get; set; }
        public static dynamic RuArrangements { get; set; }
        public Utilities() { }
    }
    public partial class WlanEVMMarkerDataHandler : global::Keysight.SA.Data.MarkerDataHandlerBase
    {
        public virtual dynamic GetMarkerAbsYPosList(int index) => default;
        public virtual double GetMarkerTime(int index) => default;
        public virtual dynamic GetMarkerYList(int index) => default;
        public WlanEVMMarkerDataHandler() { }
    }
}
