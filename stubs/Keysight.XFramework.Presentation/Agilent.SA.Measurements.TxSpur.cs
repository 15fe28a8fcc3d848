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
    /// <summary>
    /// Where a region's trace stands in the result trace array (typed further in place): each region's trace is followed by
    /// its limit, the lowermost region's pair from 4 on (region r at 4 + 2r); the worst view takes its pair from the worst
    /// region's index.
    /// </summary>
    public enum ResultTraceIndex
    {
        Worst = 0,
        Lowermost = 4,
        LowerAdjacent = 6,
        UpperAdjacent = 8,
        Uppermost = 10,
    }
    public partial class TxBandKey
    {
        public TxBandKey() { }
    }
    /// <summary>
    /// The region of the setup's region lists that a segment view shows (typed further in place): the lowermost region first
    /// (the worst view's own member), then the lower adjacent, upper adjacent and uppermost ones.
    /// </summary>
    public enum ViewSelect
    {
        Worst = 0,
        Lower = 1,
        Upper = 2,
        Uppermost = 3,
    }
}
