/*
 * Holds per-trace symbol, scaling and X-range settings for a display trace and attaches a
 * ScalableConstlnTrcHandler as its draw-engine trace handler.
 */
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    internal class ScalableConstlnTrace : DisplayTrace
    {
        public bool IsOnlySymbols { get; set; }

        public SymbolDrawType SymbolType { get; set; }

        public short PointsPerSymbol { get; set; }

        public short XPointsPerSymbol { get; set; }

        public Color SymbolColor { get; set; }

        public int ShapeSize { get; set; }

        public YCoordType YCoordinateType { get; set; }

        public int XOffsetPoints { get; set; }

        public double XAxisLeft { get; set; }

        public double XAxisRight { get; set; }

        /// <summary>
        /// The defaults are white Blob_1 symbols of size 180 drawn with lines, one point per symbol
        /// in both directions, a linear Y coordinate and no X offset; XAxisLeft and XAxisRight stay
        /// 0 until they are set.
        /// </summary>
        public ScalableConstlnTrace(int traceNumber)
            : base(traceNumber)
        {
            DrawEngineTraceHandler = new ScalableConstlnTrcHandler();

            IsOnlySymbols = false;
            SymbolType = SymbolDrawType.Blob_1;
            PointsPerSymbol = 1;
            XPointsPerSymbol = 1;
            SymbolColor = Colors.White;
            ShapeSize = 180;
            YCoordinateType = YCoordType.Linear;
            XOffsetPoints = 0;
        }
    }
}
