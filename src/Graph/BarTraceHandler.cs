using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Draws a single solid signal bar set. The X data is not scaled.
    /// </summary>
    class BarTraceHandler : DisplayTraceHandler
    {
        /// <summary>
        /// Perform initial setup steps to DrawEngine
        /// </summary>
        /// <param name="wrapper">The wrapper for the draw engine instance.</param>
        public override void Setup(DrawEngineAdapter wrapper)
        {
            wrapper.DrawEngine.DrawGraphType = GraphDrawType.SignalBar;
            wrapper.DrawEngine.CDraw.BarType = BarDrawType.Solid;
            // Exactly one data slot is allocated, so only trace index 0 has a slot.
            wrapper.DrawEngine.CData.Count = 1;
            wrapper.DrawEngine.CData[0].IsXScaled = false;
        }

        /// <summary>
        /// Perform updates to DrawEngine
        /// </summary>
        /// <param name="wrapper">The wrapper for the draw engine instance.</param>
        /// <param name="traceIndex">The index of the trace currently being processed.</param>
        public override void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            BarTrace barTrace = (BarTrace)wrapper.Traces[traceIndex];
            wrapper.DrawEngine.CData.Bars = barTrace.BarWidth;
            wrapper.DrawEngine.CData.BarBase = barTrace.BarBase;
            wrapper.DrawEngine.CData.BarToColors = barTrace.BarToColors;
            // The bar arrays are set first, then the base class loads the Y data and limit
            // settings inside a refresh scope.
            base.Update(wrapper, traceIndex);
        }
    }
}
