/*
 * Sets up symbol drawing from the first trace in the adapter, which must be a SymbolTrace or the
 * cast throws; Update is inherited unchanged.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Windows.Media;

namespace Xsa.Presentation.Graph
{
    // currently this is init settings
    class SymbolTraceHandler : DisplayTraceHandler
    {
        public override void Setup(DrawEngineAdapter wrapper)
        {
            SymbolTrace symbolTrace = (SymbolTrace)wrapper.Traces[0];

            wrapper.DrawEngine.CDraw.SymType = symbolTrace.IsSymbolVisible ? SymbolDrawType.X : SymbolDrawType.None;
            wrapper.DrawEngine.CDraw.SymColor = Colors.Blue;

            wrapper.DrawEngine.CDraw.ShapeSize = 50;
            wrapper.DrawEngine.CData.XPointsPerSymbol = symbolTrace.XPointsPerSymbol;
            // PointsPerSymbol also takes XPointsPerSymbol, so both counts match.
            wrapper.DrawEngine.CData.PointsPerSymbol = symbolTrace.XPointsPerSymbol;
        }
    }
}
