// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.SpuriousEmission, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.SpuriousEmission
{
    public partial class SpurEmissionUtil
    {
        public static dynamic GetAppropirateKeyName(dynamic data, dynamic rangeStartFrequencyUIArray, dynamic rangeStartFrequencyArray) => default;
        public SpurEmissionUtil() { }
    }
    public partial class SpuriousEmissionNameStrings
    {
        public static dynamic AutoScaling { get; set; }
        public static dynamic AutoSweepTimeRules { get; set; }
        public static string DisplayRangeNumber { get; set; }
        public static dynamic DisplayResultRangeNumber { get; set; }
        public static string ExecutingRangeNumber { get; set; }
        public static dynamic LimitLineArray { get; set; }
        public static dynamic MaxStopFrequency { get; set; }
        public static dynamic MeasType { get; set; }
        public static dynamic MergedLimitLine { get; set; }
        public static dynamic MergedTrace { get; set; }
        public static dynamic MinStartFrequency { get; set; }
        public static dynamic RangeCenterFrequencyArray { get; set; }
        public static dynamic RangeCenterFrequencyUIArray { get; set; }
        public static dynamic RangeDetector1Array { get; set; }
        public static dynamic RangeDetector2Array { get; set; }
        public static dynamic RangeFilterTypeArray { get; set; }
        public static dynamic RangeLimitModeArray { get; set; }
        public static dynamic RangeNumberOfValidPointsArray { get; set; }
        public static dynamic RangePeakExcursionArray { get; set; }
        public static dynamic RangePeakThresholdArray { get; set; }
        public static dynamic RangePointsArray { get; set; }
        public static dynamic RangePointsModeArray { get; set; }
        public static dynamic RangeResBwArray { get; set; }
        public static dynamic RangeResBwModeArray { get; set; }
        public static dynamic RangeSpanArray { get; set; }
        public static dynamic RangeStartFrequencyArray { get; set; }
        public static dynamic RangeStartFrequencyUIArray { get; set; }
        public static dynamic RangeStartLimitArray { get; set; }
        public static dynamic RangeStateArray { get; set; }
        public static dynamic RangeStopFrequencyArray { get; set; }
        public static dynamic RangeStopFrequencyUIArray { get; set; }
        public static dynamic RangeStopLimitArray { get; set; }
        public static dynamic RangeSweepTimeArray { get; set; }
        public static dynamic RangeSweepTimeModeArray { get; set; }
        public static dynamic RangeVideoBwModeArray { get; set; }
        public static dynamic ReportModeSelection { get; set; }
        public static dynamic ResultTrace1Array { get; set; }
        public static dynamic ResultTrace2Array { get; set; }
        public static dynamic RnageVideoBwArray { get; set; }
        public static dynamic SelectedRangeNumber { get; set; }
        public static dynamic Spur { get; set; }
        public static dynamic SweepTypeActualArray { get; set; }
        public static dynamic SweepTypeAuto { get; set; }
        public static dynamic ZeroSpanSyncTrace { get; set; }
        public static dynamic ZeroSpanTrace { get; set; }
        public SpuriousEmissionNameStrings() { }
    }
}
