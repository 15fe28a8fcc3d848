// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Graph, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Graph
{
    public partial class GraphUtils
    {
        public static void DrawFrame(dynamic graphics, global::System.Drawing.Pen p1, int p2, dynamic p3, dynamic p4, int p5, int p6, double gridTopPerimeterPercentage) { }
        public static void DrawGraticuleGrid(global::System.Drawing.Graphics graphics, global::System.Drawing.Pen p1, int p2, int p3, dynamic p4, dynamic p5, int p6, int p7, double xAxisMin, double xAxisMax, double yAxisMin, double yAxisMax, int numberOfYAxisDivisions, bool bLogScaling, bool bLogScalingY, bool bLabelScale, double gridTopPerimeterPercentage) { }
        public static dynamic GetDecimationParameters(double xFirst, double xDelta, int totalNumberOfPoints, double xAxisMin, double xRange) => default;
        public GraphUtils() { }
        public partial class DecimationParameters
        {
            public virtual dynamic ActualNumPoints { get; set; }
            public virtual dynamic DecimationOffset { get; set; }
            public DecimationParameters() { }
        }
    }
    public partial interface ICarrierAnnotationsDrawingInfo
    {
        string GetAnnotationText(int index);
        global::System.Drawing.Color GetFillingColor(int index);
        global::System.Drawing.Color GetTextColor(int index);
        global::System.Drawing.Font GetTextFont(int index);
        global::System.Drawing.StringAlignment GetTextHorizontalAlignment(int index);
        bool IsAreaFilled(int index);
        double HArrowPositionRatioFromBottom { get; set; }
        double HArrowVertialPositionRatioStep { get; set; }
        int MinAnnotationTextWidthInPixel { get; set; }
        bool ShowAnnotationText { get; }
        bool ShowFilledAnnotatoinArea { get; }
        bool ShowHorizontalLine { get; }
        bool ShowVerticalLine { get; }
    }
    public partial class PointD
    {
        public PointD(double naN, double naN1) { }
        public virtual dynamic X { get; set; }
        public virtual dynamic Y { get; set; }
        public PointD() { }
    }
    public partial class RefPositionArrow
    {
        public virtual void DrawSymbol(int x1, int y, global::System.Drawing.Graphics g, dynamic right) { }
        public static dynamic Direction { get; set; }
        public RefPositionArrow() { }
    }
    public partial class UnitConversion
    {
        public virtual dynamic ConvertToYUnitType(dynamic value) => default;
        public virtual dynamic IsLinUnit(dynamic yUnitType) => default;
        public virtual dynamic CurrentUnit { get; set; }
        public virtual double InputZ { get; set; }
        public UnitConversion() { }
    }
}
