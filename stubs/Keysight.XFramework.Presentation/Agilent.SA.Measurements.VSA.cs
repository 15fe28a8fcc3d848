// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.VSA, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.VSA
{
    public partial class DataRegisters
    {
        public DataRegisters() { }
        public partial class ChangedHandler
        {
            public ChangedHandler(global::System.Action<int> updateRegisterState) { }
            public ChangedHandler() { }
        }
    }
    public partial interface IMarkerView
    {
        double BandSpanValue { get; }
        dynamic CalcBandTypeValue { get; }
        bool IsRelative { get; }
        bool IsVisible { get; }
        bool IsXDataUnits { get; }
        bool IsYImag { get; }
        bool IsZ { get; }
        dynamic ModeValue { get; }
        dynamic Trace { get; }
        int TraceNumValue { get; }
        double XDataResolution { get; }
        double XRelative { get; }
        string XUnit { get; }
        dynamic YImagRelative { get; }
        dynamic YRelative { get; }
        dynamic YRelativeUnit { get; }
        double ZRelative { get; }
        double ZResolution { get; }
        string ZUnit { get; }
    }
    public partial interface IVsaMeasurementBase
    {
        dynamic DataRegisters { get; }
    }
    public enum MarkerBandType
    {
        BDensity = 0,
        BPower = 1,
        Density = 2,
        Noise = 3,
        Off = 4,
        Power = 5,
    }
    public partial class MarkerMode
    {
        public MarkerMode() { }
    }
    public partial class NameStringMarker
    {
        public static string AllOffMarker { get; set; } = "AllOffMarker";
        public static global::Keysight.XFramework.Common.ResourceString FakeMarkerTrace { get; set; } = "FakeMarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandDensityCalc { get; set; } = "MarkerBandDensityCalc";
        public static string MarkerBandLeft { get; set; } = "MarkerBandLeft";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandPowerCalc { get; set; } = "MarkerBandPowerCalc";
        public static string MarkerBandRight { get; set; } = "MarkerBandRight";
        public static string MarkerBandSpan { get; set; } = "MarkerBandSpan";
        public static global::Keysight.XFramework.Common.ResourceString MarkerBandType { get; set; } = "MarkerBandType";
        public static global::Keysight.XFramework.Common.ResourceString MarkerCount { get; set; } = "MarkerCount";
        public static string MarkerCouple { get; set; } = "MarkerCouple";
        public static string MarkerCoupleState { get; set; } = "MarkerCoupleState";
        public static string MarkerDeltaToCF { get; set; } = "MarkerDeltaToCF";
        public static string MarkerDeltaToSpan { get; set; } = "MarkerDeltaToSpan";
        public static string MarkerMode { get; set; } = "MarkerMode";
        public static string MarkerMoveHigher { get; set; } = "MarkerMoveHigher";
        public static string MarkerMoveLeft { get; set; } = "MarkerMoveLeft";
        public static string MarkerMoveLower { get; set; } = "MarkerMoveLower";
        public static string MarkerMoveMin { get; set; } = "MarkerMoveMin";
        public static string MarkerMovePeak { get; set; } = "MarkerMovePeak";
        public static string MarkerMoveRight { get; set; } = "MarkerMoveRight";
        public static global::Keysight.XFramework.Common.ResourceString MarkerPolar { get; set; } = "MarkerPolar";
        public static string MarkerRef { get; set; } = "MarkerRef";
        public static string MarkerState { get; set; } = "MarkerState";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTable { get; set; } = "MarkerTable";
        public static string MarkerToCF { get; set; } = "MarkerToCF";
        public static string MarkerToCFStep { get; set; } = "MarkerToCFStep";
        public static string MarkerToRef { get; set; } = "MarkerToRef";
        public static string MarkerToStart { get; set; } = "MarkerToStart";
        public static string MarkerToStop { get; set; } = "MarkerToStop";
        public static string MarkerTrace { get; set; } = "MarkerTrace";
        public static global::Keysight.XFramework.Common.ResourceString MarkerTraceNum { get; set; } = "MarkerTraceNum";
        public static string MarkerTrackPeak { get; set; } = "MarkerTrackPeak";
        public static string MarkerType { get; set; } = "MarkerType";
        public static string MarkerXPosition { get; set; } = "MarkerXPosition";
        public static string MarkerXScpi { get; set; } = "MarkerXScpi";
        public static string MarkerXValue { get; set; } = "MarkerXValue";
        public static string MarkerXValueAbs { get; set; } = "MarkerXValueAbs";
        public static string MarkerY { get; set; } = "MarkerY";
        public static global::Keysight.XFramework.Common.ResourceString MarkerYImag { get; set; } = "MarkerYImag";
        public static string MarkerYValue { get; set; } = "MarkerYValue";
        public static string MarkerZScpi { get; set; } = "MarkerZScpi";
        public static string RelativeTo { get; set; } = "RelativeTo";
        public static string SelectedMarker { get; set; } = "SelectedMarker";
        public static global::Keysight.XFramework.Common.ResourceString ZeroDeltaMarker { get; set; } = "ZeroDeltaMarker";
        public NameStringMarker() { }
    }
    public partial class StringUtil
    {
        public static string Format_Decimal(double value, double resolution, string unit, int p3) => default;
        public static string Format_Decimal(double value, int p1, string[] unitMpy, string unit, int p4) => default;
        public static dynamic AllMpyUnit { get; set; }
        public static dynamic NoMpyUnit { get; set; }
        public StringUtil() { }
    }
    public partial class TraceViewBase
    {
        public static bool IsDbUnit(string unit) => default;
        public TraceViewBase() { }
    }
}
