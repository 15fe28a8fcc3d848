/*
 * Holds per-trace settings for an eye-diagram display and attaches an EyeDiagramTraceHandler,
 * which copies these settings into the draw engine.
 */
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    internal class EyeDiagramTrace : DisplayTrace
    {
        public bool IsOnlySymbols { get; set; }

        public SymbolDrawType SymbolType { get; set; }

        public int PointsPerSymbol { get; set; }

        public int XPointsPerSymbol { get; set; }

        public Color SymbolColor { get; set; }

        public int ShapeSize { get; set; }

        public double EyeLength { get; set; }

        public int XOffset { get; set; }

        /// <summary>
        /// The defaults are lines plus symbols, blue Blob_1 symbols of size 180, one X point per
        /// symbol, an eye length of 2 and no X offset; only PointsPerSymbol comes from the caller.
        /// </summary>
        public EyeDiagramTrace(int traceNumber, int pointsPerSymbol)
            : base(traceNumber)
        {
            DrawEngineTraceHandler = new EyeDiagramTraceHandler();

            IsOnlySymbols = false;
            SymbolType = SymbolDrawType.Blob_1;
            PointsPerSymbol = pointsPerSymbol;
            XPointsPerSymbol = 1;
            SymbolColor = Colors.Blue;
            ShapeSize = 180;
            EyeLength = 2;
            XOffset = 0;
        }
    }
}
