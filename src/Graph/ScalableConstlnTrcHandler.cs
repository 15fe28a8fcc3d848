/*
 * Configures the DrawEngine for constellation traces. Setup walks the adapter's traces and
 * collects symbol type, color and line/symbol mode from each ScalableConstlnTrace into engine-wide
 * arrays. It also applies fixed grid, axis-annotation and manual-scale settings taken from
 * GraphProperties, and installs a color manager. Update handles one trace index: it copies that
 * trace's symbol sizing into the engine and writes the engine's current X-axis extent back into
 * the trace. It then passes the trace's X/Y buffers, point count and X offset to the engine data
 * slot at the same index.
 */
namespace Xsa.Presentation.Graph
{
    using System.Collections.Generic;
    using System.Windows.Media;

    using Agilent.SA.Graph;
    using Agilent.SA.Graph.DrawEngine.Wpf;


    /// <summary>
    /// DrawEngine manual control points sample for constellation trace.
    /// </summary>
    class ScalableConstlnTrcHandler : IDrawEngineTraceHandler
    {
        public void Setup(DrawEngineAdapter wrapper)
        {
            // These lists stay parallel, with one entry per constellation trace in trace order.
            // Other traces are skipped, so list positions need not match indices in
            // wrapper.Traces.
            var symTypeList = new List<SymbolDrawType>();
            var symColorList = new List<Color>();
            var graphTypeList = new List<GraphDrawType>();

            foreach (var trace in wrapper.Traces)
            {
                if (trace is ScalableConstlnTrace)
                {
                    var constlnTrace = (ScalableConstlnTrace)trace;
                    symTypeList.Add(constlnTrace.SymbolType);
                    symColorList.Add(constlnTrace.SymbolColor);
                    var graphType = constlnTrace.IsOnlySymbols ? GraphDrawType.SymbolOnly : GraphDrawType.SymbAlongLines;
                    graphTypeList.Add(graphType);
                    // IsOnlySymbols and YCoordinate are single engine-wide settings, so when
                    // several constellation traces exist, the last one processed determines them.
                    wrapper.DrawEngine.CDraw.IsOnlySymbols = constlnTrace.IsOnlySymbols;
                    wrapper.DrawEngine.CScale.YCoordinate = constlnTrace.YCoordinateType;
                }
            }

            wrapper.DrawEngine.CDraw.SymTypes = symTypeList.ToArray();
            wrapper.DrawEngine.CDraw.SymColors = symColorList.ToArray();
            wrapper.DrawEngine.CDraw.GraphType = graphTypeList.ToArray();
            var stateType = StateType.Circle;
            wrapper.DrawEngine.CDraw.SymStateShape = stateType;  // DrawEngine internally uses the symbol for state of the symbol, but we dont' want it.
            wrapper.DrawEngine.CData.SymStates = new float[] { -0.7f, 0.7f, 0.7f, 0.7f, 0.7f, -0.7f, -0.7f, -0.7f };
            // Sets a zero data perimeter on all four sides, in percent.
            wrapper.DrawEngine.CGrid.DataPerimeter = new Perimeter(0, 0, 0, 0, PerimeterUnit.Percent);
            // Both axes use logarithmic grid lines with 10 ticks each. X spans at most 10 decades.
            wrapper.DrawEngine.GridXLineType = GridDrawType.Log;
            wrapper.DrawEngine.GridXMaxDecades = 10;
            wrapper.DrawEngine.GridXTicks = 10;
            wrapper.DrawEngine.GridYLineType = GridDrawType.Log;
            wrapper.DrawEngine.GridYTicks = 10;

            // X & Y Coordinates
            wrapper.DrawEngine.AnnIsLinesTopAuto = true;
            wrapper.DrawEngine.AnnXColor = Colors.White;
            wrapper.DrawEngine.AnnYColor = Colors.White;
            wrapper.DrawEngine.AnnXNumberType = NumberType.AutoRange;
            wrapper.DrawEngine.AnnXVisible = true;
            wrapper.DrawEngine.AnnXYIsForeColor = true;
            wrapper.DrawEngine.AnnYNumberType = NumberType.AutoRange;
            wrapper.DrawEngine.AnnYVisible = true;

            // Both axes are pinned to the GraphProperties limits, with a manual style so the
            // engine does not rescale them.
            wrapper.DrawEngine.CScale.YMax = wrapper.GraphProperties.YAxisMax;
            wrapper.DrawEngine.CScale.YMin = wrapper.GraphProperties.YAxisMin;
            wrapper.DrawEngine.CScale.YStyle = YAxisType.Manual;

            wrapper.DrawEngine.CScale.XDataMax = wrapper.GraphProperties.XAxisMax;
            wrapper.DrawEngine.CScale.XDataMin = wrapper.GraphProperties.XAxisMin;
            wrapper.DrawEngine.CScale.XStyle = XAxisType.Manual;

            // The color manager is replaced only if it is not already this type, so repeated Setup
            // calls keep the existing instance.
            if (!(wrapper.GraphColorManager is ColorManager))
            {
                wrapper.GraphColorManager = new ColorManager();
            }
        }

        public void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            // traceIndex is used both into wrapper.Traces and into the engine's data slots. A
            // trace that is not a constellation trace leaves the engine untouched.
            var constLnTrace = wrapper.Traces[traceIndex] as ScalableConstlnTrace;
            if (constLnTrace == null)
            {
                return;
            }

            wrapper.DrawEngine.CDraw.ShapeSize = constLnTrace.ShapeSize;

            wrapper.DrawEngine.CData.PointsPerSymbol = constLnTrace.PointsPerSymbol;
            wrapper.DrawEngine.CData.XPointsPerSymbol = constLnTrace.XPointsPerSymbol;

            // Reads the engine's computed X-axis extent back into the trace.
            constLnTrace.XAxisLeft = wrapper.DrawEngine.CScale.CInfo.XAxisMin;
            constLnTrace.XAxisRight = wrapper.DrawEngine.CScale.CInfo.XAxisMax;

            int numberOfPointsInTheBuffer = constLnTrace.ValidNumberOfPoints;
            int xOffsetPoints = constLnTrace.XOffsetPoints;

            // Supplies the trace's buffers together with the count of valid points and the X
            // offset in points.
            wrapper.DrawEngine.CData[traceIndex].DataXYSet(null, constLnTrace.BufferArrayX, constLnTrace.BufferArrayY, numberOfPointsInTheBuffer, xOffsetPoints);
        }

        private class ColorManager : DefaultColorManager
        {
            /// <summary>
            /// Ignores the trace list and sets a two-entry color array: the first configured trace
            /// color, then gray.
            /// </summary>
            public override void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
            {
                // Workaround to adjust to DrawEngine original behavior.
                drawEngine.CDraw.Color = new Color[] { this.TraceColors[0], Colors.Gray };
            }
        }
    }
}
