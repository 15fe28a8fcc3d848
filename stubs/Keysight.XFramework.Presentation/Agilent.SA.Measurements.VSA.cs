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
        public static string AllOffMarker { get; set; }
        public static dynamic FakeMarkerTrace { get; set; }
        public static dynamic MarkerBandDensityCalc { get; set; }
        public static string MarkerBandLeft { get; set; }
        public static dynamic MarkerBandPowerCalc { get; set; }
        public static string MarkerBandRight { get; set; }
        public static string MarkerBandSpan { get; set; }
        public static dynamic MarkerBandType { get; set; }
        public static dynamic MarkerCount { get; set; }
        public static string MarkerCouple { get; set; }
        public static string MarkerCoupleState { get; set; }
        public static string MarkerDeltaToCF { get; set; }
        public static string MarkerDeltaToSpan { get; set; }
        public static string MarkerMode { get; set; }
        public static string MarkerMoveHigher { get; set; }
        public static string MarkerMoveLeft { get; set; }
        public static string MarkerMoveLower { get; set; }
        public static string MarkerMoveMin { get; set; }
        public static string MarkerMovePeak { get; set; }
        public static string MarkerMoveRight { get; set; }
        public static dynamic MarkerPolar { get; set; }
        public static string MarkerRef { get; set; }
        public static string MarkerState { get; set; }
        public static dynamic MarkerTable { get; set; }
        public static string MarkerToCF { get; set; }
        public static string MarkerToCFStep { get; set; }
        public static string MarkerToRef { get; set; }
        public static string MarkerToStart { get; set; }
        public static string MarkerToStop { get; set; }
        public static string MarkerTrace { get; set; }
        public static dynamic MarkerTraceNum { get; set; }
        public static string MarkerTrackPeak { get; set; }
        public static string MarkerType { get; set; }
        public static string MarkerXPosition { get; set; }
        public static string MarkerXScpi { get; set; }
        public static string MarkerXValue { get; set; }
        public static string MarkerXValueAbs { get; set; }
        public static string MarkerY { get; set; }
        public static dynamic MarkerYImag { get; set; }
        public static string MarkerYValue { get; set; }
        public static string MarkerZScpi { get; set; }
        public static string RelativeTo { get; set; }
        public static string SelectedMarker { get; set; }
        public static dynamic ZeroDeltaMarker { get; set; }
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
