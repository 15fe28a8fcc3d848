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
        public static global::Keysight.XFramework.Common.ResourceString AutoScaling { get; set; } = "AutoScaling";
        public static global::Keysight.XFramework.Common.ResourceString AutoSweepTimeRules { get; set; } = "AutoSweepTimeRules";
        public static string DisplayRangeNumber { get; set; } = "DisplayRangeNumber";
        public static global::Keysight.XFramework.Common.ResourceString DisplayResultRangeNumber { get; set; } = "DisplayResultRangeNumber";
        public static string ExecutingRangeNumber { get; set; } = "ExecutingRangeNumber";
        public static global::Keysight.XFramework.Common.ResourceString LimitLineArray { get; set; } = "LimitLineArray";
        public static global::Keysight.XFramework.Common.ResourceString MaxStopFrequency { get; set; } = "MaxStopFrequency";
        public static global::Keysight.XFramework.Common.ResourceString MeasType { get; set; } = "MeasType";
        public static global::Keysight.XFramework.Common.ResourceString MergedLimitLine { get; set; } = "MergedLimitLine";
        public static global::Keysight.XFramework.Common.ResourceString MergedTrace { get; set; } = "MergedTrace";
        public static global::Keysight.XFramework.Common.ResourceString MinStartFrequency { get; set; } = "MinStartFrequency";
        public static global::Keysight.XFramework.Common.ResourceString RangeCenterFrequencyArray { get; set; } = "RangeCenterFrequencyArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeCenterFrequencyUIArray { get; set; } = "RangeCenterFrequencyUIArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeDetector1Array { get; set; } = "RangeDetector1Array";
        public static global::Keysight.XFramework.Common.ResourceString RangeDetector2Array { get; set; } = "RangeDetector2Array";
        public static global::Keysight.XFramework.Common.ResourceString RangeFilterTypeArray { get; set; } = "RangeFilterTypeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeLimitModeArray { get; set; } = "RangeLimitModeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeNumberOfValidPointsArray { get; set; } = "RangeNumberOfValidPointsArray";
        public static global::Keysight.XFramework.Common.ResourceString RangePeakExcursionArray { get; set; } = "RangePeakExcursionArray";
        public static global::Keysight.XFramework.Common.ResourceString RangePeakThresholdArray { get; set; } = "RangePeakThresholdArray";
        public static global::Keysight.XFramework.Common.ResourceString RangePointsArray { get; set; } = "RangePointsArray";
        public static global::Keysight.XFramework.Common.ResourceString RangePointsModeArray { get; set; } = "RangePointsModeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeResBwArray { get; set; } = "RangeResBwArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeResBwModeArray { get; set; } = "RangeResBwModeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeSpanArray { get; set; } = "RangeSpanArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStartFrequencyArray { get; set; } = "RangeStartFrequencyArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStartFrequencyUIArray { get; set; } = "RangeStartFrequencyUIArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStartLimitArray { get; set; } = "RangeStartLimitArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStateArray { get; set; } = "RangeStateArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStopFrequencyArray { get; set; } = "RangeStopFrequencyArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStopFrequencyUIArray { get; set; } = "RangeStopFrequencyUIArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeStopLimitArray { get; set; } = "RangeStopLimitArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeSweepTimeArray { get; set; } = "RangeSweepTimeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeSweepTimeModeArray { get; set; } = "RangeSweepTimeModeArray";
        public static global::Keysight.XFramework.Common.ResourceString RangeVideoBwModeArray { get; set; } = "RangeVideoBwModeArray";
        public static global::Keysight.XFramework.Common.ResourceString ReportModeSelection { get; set; } = "ReportModeSelection";
        public static global::Keysight.XFramework.Common.ResourceString ResultTrace1Array { get; set; } = "ResultTrace1Array";
        public static global::Keysight.XFramework.Common.ResourceString ResultTrace2Array { get; set; } = "ResultTrace2Array";
        public static global::Keysight.XFramework.Common.ResourceString RnageVideoBwArray { get; set; } = "RnageVideoBwArray";
        public static global::Keysight.XFramework.Common.ResourceString Spur { get; set; } = "Spur";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeActualArray { get; set; } = "SweepTypeActualArray";
        public static global::Keysight.XFramework.Common.ResourceString SweepTypeAuto { get; set; } = "SweepTypeAuto";
        public static global::Keysight.XFramework.Common.ResourceString ZeroSpanSyncTrace { get; set; } = "ZeroSpanSyncTrace";
        public static global::Keysight.XFramework.Common.ResourceString ZeroSpanTrace { get; set; } = "ZeroSpanTrace";
        public SpuriousEmissionNameStrings() { }
    }
}
