/*
 * Wraps a normal trace handler so that pulse traces can be drawn as scatter or density plots.
 * Setup copies the current first trace color into the symbol color and then swaps in a private
 * color manager. Update either configures the draw engine itself and loads the buffer for scatter
 * and density traces, or restores line-plot scale settings and delegates to the wrapped handler.
 * On every non-skipped Update call the density flag is copied into the color manager, so later
 * color updates know whether to override the first trace color.
 */
using System.Windows.Media;
using System.Drawing;
using System.Collections.Generic;

using DrawEngine = Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// Classs that handles draw engine drawing ojects for a trace.
    /// </summary>
    internal class PulseDisplayTraceHandler : IDrawEngineTraceHandler
    {
        private readonly IDrawEngineTraceHandler _normalTraceHandler;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PulseDisplayTraceHandler(IDrawEngineTraceHandler normalTraceHandler)
        {
            _normalTraceHandler = normalTraceHandler;
            _colorManager = new ColorManager();
        }

        public void Setup(DrawEngineAdapter wrapper)
        {
            // This reads the previous color manager's first trace color, so it must run before the
            // manager is replaced below; otherwise the symbols would take the private manager's
            // colors.
            wrapper.DrawEngine.CDraw.SymColor = wrapper.GraphColorManager.TraceColors[0];
            wrapper.DrawEngine.CDraw.ShapeSize = 90;
            
            wrapper.GraphColorManager = _colorManager;
        }

        public void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            // The cast assumes every trace on this wrapper is a PulseDisplayTrace; any other type
            // throws.
            var trace = (PulseDisplayTrace)wrapper.Traces[traceIndex];

            // An already drawn trace returns here, which also skips the color-manager flag update
            // and the X-axis reset below.
            if (trace.IsDrawnOnGraph)
                return;

            using (new DrawEngineRefreshHelper(wrapper.DrawEngine))
            {
                // The symbols-only state is captured before either branch changes it, so a switch
                // into or out of scatter mode can be detected afterwards.
                bool wasScatterPlot = wrapper.DrawEngine.CDraw.IsOnlySymbols;
                if (trace.IsScatterPlot || trace.IsDensityPlot)
                {
                    // Density plots also take this branch, but with symbols-only off and no symbol
                    // type.
                    wrapper.DrawEngine.CDraw.IsOnlySymbols = trace.IsScatterPlot;
                    wrapper.DrawEngine.CDraw.SymType = trace.IsScatterPlot
                                                                        ? DrawEngine.SymbolDrawType.AmptHorizontal
                                                                        : DrawEngine.SymbolDrawType.None;
                    
                    wrapper.DrawEngine.CScale.YCoordinate = DrawEngine.YCoordType.YLogLinear;
                    wrapper.DrawEngine.CScale.XAxisPeakStyle = DrawEngine.PeakType.RightToLeft;
                    wrapper.DrawEngine.CScale.XAxisStyle = DrawEngine.YAxisType.RightWithLabel;
                    wrapper.DrawEngine.CScale.LimitData = DrawEngine.ScaleLimitType.LimitAmptMaxAmpt;
                    // X data start at 0 and advance by 1, so point n is drawn at X = n.
                    wrapper.DrawEngine.CData[traceIndex].XFirst = 0;
                    wrapper.DrawEngine.CData[traceIndex].XDelta = 1;
                    wrapper.DrawEngine.CData[traceIndex].DispRegions = trace.DisplayRegions;
                    wrapper.DrawEngine.CScale.XDataMax = wrapper.GraphProperties.XAxisMax;
                    wrapper.DrawEngine.CScale.XDataMin = wrapper.GraphProperties.XAxisMin;
                    
                    int pointCount = trace.TotalNumberOfPoints;
                    // With no points, DataSet is not called, but the trace is still marked as
                    // drawn.
                    if (pointCount > 0)
                    {
                        int offset = trace.BufferInnerOffset;
                        wrapper.DrawEngine.CData[traceIndex].DataSet(trace.BufferArrayY, true, false, pointCount, offset);
                    }

                    trace.IsDrawnOnGraph = true;
                }
                else
                {
                    // Every scale setting that the scatter/density branch changes is reset here,
                    // so a trace switching back to normal does not keep the log-linear Y axis or
                    // the right-hand X axis.
                    wrapper.DrawEngine.CDraw.IsOnlySymbols = false;
                    wrapper.DrawEngine.CDraw.SymType = DrawEngine.SymbolDrawType.None;
                    wrapper.DrawEngine.CScale.YCoordinate = DrawEngine.YCoordType.YLinear;
                    wrapper.DrawEngine.CScale.XAxisPeakStyle = DrawEngine.PeakType.LeftToRight;
                    wrapper.DrawEngine.CScale.XAxisStyle = DrawEngine.YAxisType.LeftWithLabel;
                    wrapper.DrawEngine.CScale.LimitData = DrawEngine.ScaleLimitType.LimitFull;

                    _normalTraceHandler.Update(wrapper, traceIndex);
                }
             
                _colorManager.IsDensityPlot = trace.IsDensityPlot;
                
                // Example: after a scatter trace, wasScatterPlot is true; a density trace now has
                // IsScatterPlot false, so the axis limits are reset. Going from density to normal
                // compares false with false, so nothing is reset.
                if (trace.IsScatterPlot != wasScatterPlot)
                {
                    // Switching between scatter & things need to reset the X axis because
                    // their scales are potentially very different
                    wrapper.DrawEngine.CScale.XAxisMax = wrapper.GraphProperties.XAxisMax;
                    wrapper.DrawEngine.CScale.XAxisMin = wrapper.GraphProperties.XAxisMin;
                }

            }
        }

        private ColorManager _colorManager;

        private class ColorManager : DefaultColorManager
        {
            public bool IsDensityPlot { get; set; }
            
            /// <summary>
            /// When the density flag is set, only the first trace color is replaced with the lowest
            /// density color, converted from a System.Drawing color to a WPF color. The early
            /// return still disposes the refresh helper. Otherwise the base behaviour applies.
            /// </summary>
            public override void UpdateTraceColors(DrawEngine.DrawEngineCtl drawEngine, List<DisplayTrace> traces)
            {
                using (new DrawEngineRefreshHelper(drawEngine))
                {
                    if (IsDensityPlot)
                    {
                        // Need to not stomp the limit line color here, so we're mutating the first one
                        // which we know is only a normal trace
                        var traceColors = this.TraceColors;
                        var color = PulseDensityRenderCallback.LowestDensityColor;
                        traceColors[0] = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
                        drawEngine.CDraw.Color = traceColors;
                        return;
                    }
                    
                    base.UpdateTraceColors(drawEngine, traces);
                }
            }
        }
    }
}
