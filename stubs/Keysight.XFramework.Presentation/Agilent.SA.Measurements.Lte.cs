// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Lte, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Lte
{
    public partial class LteDLAutoDetectMode
    {
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode Added { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode Auto { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode Decoded { get; set; }
        public static dynamic Manual { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode NonPowerBased { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode PowerBased { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteDLAutoDetectMode PSCH { get; set; }
        public static dynamic UserIndex { get; set; }
        public LteDLAutoDetectMode() { }
    }
    public partial class LteInclude
    {
        public LteInclude() { }
    }
    public partial class LteModFmt
    {
        public static dynamic LteQPSK { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteModFmt Qam16 { get; set; }
        public static dynamic qam256 { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteModFmt Qam256 { get; set; }
        public static global::Agilent.SA.Measurements.Lte.LteModFmt Qam64 { get; set; }
        public static dynamic Qpsk { get; set; }
        public static dynamic t1024QAM { get; set; }
        public LteModFmt() { }
    }
    public enum LteNumTxAntenna
    {
        A0 = 0,
        A0_1 = 1,
        Ant1 = 2,
        One = 3,
        Three = 4,
        Tx1 = 5,
        TxAntenna1 = 6,
        TxAntenna2 = 7,
    }
    public enum LtePuschFreqHopMode
    {
        Inter = 0,
        InterAndFreqHop = 1,
        InterSubframesHopping = 2,
    }
    public enum LtePUSCHFreqHopping
    {
        FreqHopInterType0 = 0,
        FreqHopInterType0CtrlRbHop = 1,
        FreqHopInterType0WithCtrlFreqHop = 2,
        FreqHopInterType0WithCtrlRbAndFreqHop = 3,
        FreqHopInterType1 = 4,
        FreqHopInterType1CtrlRbHop = 5,
        FreqHopInterType1WithCtrlFreqHop = 6,
        FreqHopInterType1WithCtrlRbAndFreqHop = 7,
        FreqHopIntra = 8,
        InterSubframes = 9,
        ON = 10,
    }
    public enum LtePuschFreqHopType
    {
        Inter = 0,
        InterSubframes = 1,
        IntraAndInterSubframes = 2,
        None = 3,
        OFF = 4,
        Subband = 5,
        Type0 = 6,
        Type1 = 7,
        Type2 = 8,
        Type3 = 9,
        Type4 = 10,
    }
    public partial class LteUersAntennaPort
    {
        public static global::Agilent.SA.Measurements.Lte.LteUersAntennaPort Port6 { get; set; }
        public LteUersAntennaPort() { }
    }
    public partial class LteUserPrecodingType
    {
        public static global::Agilent.SA.Measurements.Lte.LteUserPrecodingType Multiplexing { get; set; }
        public static dynamic Spatial { get; set; }
        public LteUserPrecodingType() { }
    }
}
