// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Graph.DrawEngine.Wpf, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    public partial class Annotation
    {
        public virtual bool IsLinesTopAuto { get; set; }
        public Annotation() { }
    }
    public enum BarDrawType
    {
        Solid = 0,
    }
    public enum BorderType
    {
        Flat = 0,
        ThinLine = 1,
    }
    public partial class DisposableUserControlBase : global::System.Windows.Controls.UserControl, global::System.IDisposable
    {
        protected virtual void Dispose(bool disposing) { }
        public DisposableUserControlBase() { }
    }
    public partial class DrawEngineCtl : global::System.Windows.Controls.Control
    {
        public virtual event global::System.EventHandler<global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs> DrawAfterBackground;
        public virtual event global::System.EventHandler<global::Agilent.SA.Graph.DrawEngine.Wpf.DrawTraceEventArgs> DrawAfterDataTrace;
        public virtual void Dispose() { }
        public virtual void Refresh(dynamic redraw) { }
        public virtual void Refresh() { }
        public virtual void RefreshIfChanged() { }
        public virtual bool AnnIsLinesTopAuto { get; set; }
        public virtual global::System.Windows.Media.Color AnnXColor { get; set; }
        public virtual dynamic AnnXNumberType { get; set; }
        public virtual bool AnnXVisible { get; set; }
        public virtual bool AnnXYIsForeColor { get; set; }
        public virtual global::System.Windows.Media.Color AnnYColor { get; set; }
        public virtual dynamic AnnYNumberType { get; set; }
        public virtual bool AnnYVisible { get; set; }
        public virtual dynamic BorderStyle { get; set; }
        public virtual global::System.Windows.Media.Color DrawAltColor { get; set; }
        public virtual global::System.Windows.Media.Color DrawColor { get; set; }
        public virtual dynamic DrawGraphType { get; set; }
        public virtual dynamic DrawLimit { get; set; }
        public virtual float DrawLineWidth { get; set; }
        public virtual dynamic DrawPointType { get; set; }
        public virtual global::System.Windows.Media.Color GridBackColor { get; set; }
        public virtual global::System.Windows.Media.Color GridBorderColor { get; set; }
        public virtual float GridBorderLineWidth { get; set; }
        public virtual float GridLineWidth { get; set; }
        public virtual bool GridVisible { get; set; }
        public virtual dynamic GridXLineType { get; set; }
        public virtual int GridXMaxDecades { get; set; }
        public virtual dynamic GridYLineType { get; set; }
        public virtual bool IsRefreshOnChanged { get; set; }
        public virtual global::System.Windows.Media.Color MkrColor { get; set; }
        public virtual dynamic MkrShape { get; set; }
        public virtual float MkrsLineWidth { get; set; }
        public virtual bool MkrVisible { get; set; }
        public virtual dynamic SclXCoordinate { get; set; }
        public virtual dynamic SclXStyle { get; set; }
        public virtual dynamic SclYStyle { get; set; }
        public DrawEngineCtl() { }
    }
    public enum DrawLimitType
    {
        AltColor = 0,
        Hide_invalid_data = 1,
    }
    public partial class DrawTraceEventArgs
    {
        public DrawTraceEventArgs(global::System.Drawing.Graphics g, global::System.Drawing.Font p1, double p2, bool p3) { }
        public virtual global::System.Drawing.Graphics Graphics { get; set; }
        public virtual int Index { get; set; }
        public DrawTraceEventArgs() { }
    }
    public partial class GraphDrawType
    {
        public static implicit operator global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType(int value) => default;
        public static implicit operator int(global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType value) => default;
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Bar { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType BarGraph { get; set; }
        public static dynamic ConnectingLines { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType ConstantDistance { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Cont { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType DensityPlot { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Discrete { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType DrawLine { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType FilledCircle { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Graph { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Line { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType LINE { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType LineDrawType { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType LineListData { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType LinePoint { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Lines { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Normal { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Overlay { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType PlusMinusNonSymmetric { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType PlusMinusSymmetric { get; set; }
        public static dynamic Point { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Points { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Quick { get; set; }
        public static dynamic Rectangular { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Relative { get; set; }
        public static dynamic SignalBar { get; set; }
        public static dynamic SignalSymbol { get; set; }
        public static dynamic SignalXY { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType SINGLE_Y_AXIS_WITH_MARKERS { get; set; }
        public static dynamic SymbAlongLines { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType Symbol { get; set; }
        public static dynamic SymbolOnly { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType TdVsRfEnvelope { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType TimeContinuous { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType TransformalYLin { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.GraphDrawType TrIMAGEAV { get; set; }
        public GraphDrawType() { }
    }
    public enum GridDrawType
    {
        Fine = 0,
        Line = 1,
        Log = 2,
        Solid = 3,
    }
    public partial interface IDataScan
    {
    }
    public partial interface IScanCollection
    {
        dynamic GetData(int iScan);
        double GetDurationForScans(int iScan, int nScans);
        int GetScanIndexAtDuration(ref double dDuration, int iScan, int nMaxScans);
        int GetScanIndexAtId(int iScanId);
        int GetScanIndexAtTime(double timeSec);
        int GetScanIndexAtTimeNear(double timeSec, int scanFirst, int scanLast, int scanNear);
        double GetTime(int iScan);
        bool Cleared { get; set; }
        int CurrentScanId { get; }
        dynamic NumberOfScans { get; }
        dynamic XDelta { get; }
        dynamic XFirst { get; }
    }
    public enum MkrShapeType
    {
        None = 0,
    }
    public enum NumberType
    {
        Automatic = 0,
        AutoRange = 1,
        Double = 2,
    }
    public partial class Perimeter
    {
        public Perimeter(int p0, object gridTopPerimeterPercentage, int p2, int p3, object pct) { }
        public Perimeter() { }
    }
    public enum PerimeterUnit
    {
        Divs = 0,
        Pct = 1,
        Percent = 2,
        Pixel = 3,
    }
    public enum PointDrawType
    {
        Ruled = 0,
        Small = 1,
    }
    public partial class PulseHighlightInfo
    {
        public virtual int BarkerState { get; set; }
        public virtual int EmitterId { get; set; }
        public virtual bool IsNumberVisible { get; set; }
        public virtual int Number { get; set; }
        public virtual double StartTime { get; set; }
        public virtual double StopTime { get; set; }
        public PulseHighlightInfo() { }
    }
    public enum RefreshType
    {
        All = 0,
        Background = 1,
        Display = 2,
        Redraw = 3,
    }
    public partial class ScaleConvert
    {
        public ScaleConvert() { }
    }
    public enum StateType
    {
        Circle = 0,
        Default = 7,
        Cross = 1,
        Free = 2,
        None = 3,
        PlaneWave = 4,
        Square = 5,
        Triangle = 6,
    }
    public partial class SymbolDrawType
    {
        public static dynamic AmptHorizontal { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Blob_1 { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Circle { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType CircleFilled { get; set; }
        public static dynamic CircleSolid { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Crosshair1 { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Dot { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType HollowSquare { get; set; }
        public static dynamic None { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Pixel { get; set; }
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.SymbolDrawType Square { get; set; }
        public static dynamic X { get; set; }
        public SymbolDrawType() { }
    }
    public partial class VsaDrawEngineCtl : global::Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl
    {
        public VsaDrawEngineCtl() { }
    }
    public enum XAxisType
    {
        Boundaries = 0,
        Center = 1,
        Manual = 2,
    }
    public enum XCoordType
    {
        Lin = 0,
        Linear = 1,
        Log = 2,
    }
    public enum YAxisType
    {
        Boundaries = 0,
        Center = 1,
        LeftWithLabel = 2,
        Manual = 3,
        RightWithLabel = 4,
    }
    public partial class YCoordType
    {
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType Constellation { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType Eye { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType Linear { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType LogGraticule { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType Time { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType YLinear { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public static global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType YLogLinear { get; set; } = new global::Agilent.SA.Graph.DrawEngine.Wpf.YCoordType();
        public YCoordType() { }
    }
}
