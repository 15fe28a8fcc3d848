// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.TxSpur, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.TxSpur
{
    public enum AverageType
    {
        LinPower = 0,
        Log = 1,
        LogPower = 2,
        LogPowerVideo = 3,
        LogPwrAvg = 4,
        LogPwrVideo = 5,
        MaxHold = 6,
        NegPeak = 7,
        PosPeak = 8,
        PowerRms = 9,
        PowerRMS = 10,
        PwrAvg = 11,
        RMS = 12,
        RmsAverage = 13,
        RmsPower = 14,
        RmsVoltage = 15,
        Scalar = 16,
        Video = 17,
        Voltage = 18,
    }
    public enum LimitValueType
    {
        Absolute = 0,
        Db = 1,
        Dbm = 2,
        Relative = 3,
    }
    public partial class ResultTraceIndex
    {
        public static implicit operator int(global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex value) => default;
        public static global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex LowerAdjacent { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex Lowermost { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex UpperAdjacent { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex Uppermost { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ResultTraceIndex Worst { get; set; }
        public ResultTraceIndex() { }
    }
    public partial class TxBandKey
    {
        public TxBandKey() { }
    }
    public partial class ViewSelect
    {
        public static implicit operator int(global::Agilent.SA.Measurements.TxSpur.ViewSelect value) => default;
        public static global::Agilent.SA.Measurements.TxSpur.ViewSelect Lower { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ViewSelect Upper { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ViewSelect Uppermost { get; set; }
        public static global::Agilent.SA.Measurements.TxSpur.ViewSelect Worst { get; set; }
        public ViewSelect() { }
    }
}
