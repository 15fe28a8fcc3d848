// <stubgen> Plain stand-in for the host's namespace Agilent.SA.GPSA, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.GPSA
{
    public partial class AmpcorGroupHandler : global::Agilent.SA.GPSA.IAmpcorGroupHandler
    {
        public AmpcorGroupHandler(int p0) { }
        public AmpcorGroupHandler() { }
        void global::Agilent.SA.GPSA.IAmpcorGroupHandler.SetNumPointsAll(int numberOfSweepPointsAmpCor) { }
        bool global::Agilent.SA.GPSA.IAmpcorGroupHandler.ApplyCorrections { get => default; set { } }
        dynamic global::Agilent.SA.GPSA.IAmpcorGroupHandler.this[int file] { get => default; set { } }
    }
    public partial class GpsaGraphUtils
    {
        public static dynamic GetFrequencyFormatString(dynamic startFrequency, double span) => default;
        public static string GetStartFrequencyAnnotation(double startFrequency, double span) => default;
        public GpsaGraphUtils() { }
    }
    public partial interface IAmpcorGroupHandler
    {
        dynamic this[int file] { get; set; }
        void SetNumPointsAll(int numberOfSweepPointsAmpCor);
        bool ApplyCorrections { get; set; }
    }
    public partial class InsertWhiteSpace
    {
        public static string Format(dynamic formattedValue) => default;
        public InsertWhiteSpace() { }
    }
    public enum MarkerMode
    {
        Bucket = 0,
        Delta = 1,
        Fixed = 2,
        Normal = 3,
        Off = 4,
    }
    public enum MarkerReadOutType
    {
        Channel = 0,
        Frequency = 1,
        InvertedFrequency = 2,
        InvertedTime = 3,
        Lambda = 4,
        Time = 5,
    }
    public partial class RtsaResults
    {
        public RtsaResults() { }
    }
    public partial class SpectrogramResultData
    {
        public SpectrogramResultData(object measurement, global::Keysight.XFramework.Presentation.GpsaSpectCtl p1, global::Keysight.XFramework.Presentation.ISynchronizedSADisplay p2, global::Keysight.XFramework.Presentation.StoredGramType p3) { }
        public virtual event global::System.EventHandler HeightChanged;
        public virtual void Activate() { }
        public virtual void ConnectEvents() { }
        public virtual void DisconnectEvents() { }
        public virtual void Dispose() { }
        public virtual void DrawResults() { }
        public virtual dynamic GetFocusXValue() => default;
        public virtual dynamic GetFocusZPosition() => default;
        public virtual dynamic GetMarkerZIndexFromPosition(double yValue, bool p1) => default;
        public virtual double GetMarkerZIndexFromTime(dynamic value) => default;
        public virtual dynamic GetPositionFromMarkerZIndex(double top) => default;
        public virtual dynamic GetTimeFromMarkerZIndex(int p0) => default;
        public virtual void MoveDataReference(dynamic p0) { }
        public virtual void SetFocusPoints(double xValue, double yPosition) { }
        public virtual void SetMarkerToSpectrogramTrace(int markerIndex) { }
        public virtual void SetXMarginDefault(int p0, int p1) { }
        public virtual void TranslateX(double deltaPosition) { }
        public virtual void UpdateAndChangeColors() { }
        public virtual double DisplayBottom { get; set; }
        public virtual double DisplayTop { get; set; }
        public virtual double DisplayTracePosition { get; set; }
        public virtual bool DoPlayback { get; set; }
        public virtual double Height { get; set; }
        public virtual bool IsZoomed { get; set; }
        public virtual bool ShowGraphMarginAnnotation { get; set; }
        public virtual dynamic TraceMarker { get; set; }
        public virtual dynamic TraceMarkerMax { get; set; }
        public virtual dynamic TraceMarkerMin { get; set; }
        public SpectrogramResultData() { }
    }
    public enum TraceMathMode
    {
        LogarithmicDifference = 0,
        LogarithmicOffset = 1,
        LogDifference = 2,
        LogOffset = 3,
        None = 4,
        Off = 5,
        PowerDifference = 6,
        PowerSum = 7,
    }
    /// <summary>A trace by number, counted from 0 (the project casts 0 to 11 onto it), then the choices that are not traces.</summary>
    public enum WhichTrace
    {
        Trace1 = 0,
        Trace3 = 2,
        Trace4 = 3,
        Trace5 = 4,
        Trace6 = 5,
        Trace7 = 6,
        TraceA = Trace1,
        TraceB = 1,
        TraceC = Trace3,
        TraceD = Trace4,
        TraceE = Trace5,
        TraceF = Trace6,
        TraceA3 = 12,
        TraceA4 = 13,
        TraceA5 = 14,
        Hide = 15,
        Clear = 16,
        AmClear = 17,
        FmClear = 18,
        PmClear = 19,
        AfSpecPhaseClear = 20,
    }
}
