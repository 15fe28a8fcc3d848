// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Lte, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Lte
{
    /// <summary>How the LTE downlink finds its allocations: an engine enum (typed further in place); the auto mode is the
    /// power-based one and the decoded mode the non-power-based one, as the project reads them alike.</summary>
    public enum LteDLAutoDetectMode
    {
        Added = 0,
        Auto = 1,
        Decoded = 2,
        Manual = 3,
        NonPowerBased = 2,
        PowerBased = 1,
        PSCH = 4,
        UserIndex = 5,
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
        Four = 8,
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
