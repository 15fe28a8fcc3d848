/*
 * Configures the draw engine for constellation plots and feeds it X/Y point data. Setup runs
 * first: it collects symbol shapes, colors and draw modes from each ConstellationTrace, fixes the
 * constellation Y coordinate system and grid, and installs a two-color manager. Update then pushes
 * one trace's symbol settings and X/Y buffers. Unlike DisplayTraceHandler, this handler sends data
 * on every Update, with no decimation or limit-trace handling.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Graph.DrawEngine.Wpf;
using System.Windows.Media;

namespace Xsa.Presentation.Graph
{
    class ConstellationTraceHandler : IDrawEngineTraceHandler
    {
        #region IDrawEngineTraceHandler Members
        /// <summary>
        /// The engine gets exactly two colors, the first trace color followed by gray, whatever the
        /// trace list holds.
        /// </summary>
        class ColorManager : DefaultColorManager
        {
            public override void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
            {
                drawEngine.CDraw.Color = new Color[] { TraceColors[0], Colors.Gray };
            }
        }

        public void Setup(DrawEngineAdapter wrapper)
        {
            List<SymbolDrawType> symbolTypes = new List<SymbolDrawType>();
            List<Color> symbolColors = new List<Color>();
            List<GraphDrawType> graphTypes = new List<GraphDrawType>();

            // Traces of other types add no entry, so positions in the three arrays count only the
            // constellation traces, in list order.
            foreach (DisplayTrace t in wrapper.Traces)
            {
                if (t is ConstellationTrace)
                {
                    ConstellationTrace constellationTrace = (ConstellationTrace)t;

                    symbolTypes.Add(constellationTrace.SymbolType);
                    symbolColors.Add(constellationTrace.SymbolColor);

                    GraphDrawType draw = constellationTrace.IsOnlySymbols ? GraphDrawType.SignalSymbol : GraphDrawType.SignalXY;
                    graphTypes.Add(draw);
                }
            }

            wrapper.DrawEngine.CDraw.SymTypes = symbolTypes.ToArray();
            wrapper.DrawEngine.CDraw.SymColors = symbolColors.ToArray();
            wrapper.DrawEngine.CDraw.GraphType = graphTypes.ToArray();
            

            wrapper.DrawEngine.CScale.YCoordinate = YCoordType.Constellation;
            wrapper.DrawEngine.CDraw.SymStateShape = StateType.Free;

            wrapper.DrawEngine.CData.SymStates = new[] { -0.7f, 0.7f, 0.7f, 0.7f, 0.7f, -0.7f, -0.7f, -0.7f };

            wrapper.DrawEngine.CGrid.DataPerimeter = new Perimeter(0, 0, 0, 0, PerimeterUnit.Divs);

            wrapper.DrawEngine.GridXLineType = GridDrawType.Solid;
            wrapper.DrawEngine.GridXMaxDecades = 10;
            wrapper.DrawEngine.GridXTicks = 2;
            wrapper.DrawEngine.GridYLineType = GridDrawType.Solid;
            wrapper.DrawEngine.GridYTicks = 2;

            // The manager is replaced only when it is not already this type, so repeated Setup
            // calls keep the existing instance.
            if (!(wrapper.GraphColorManager is ConstellationTraceHandler.ColorManager))
            {
                wrapper.GraphColorManager = new ConstellationTraceHandler.ColorManager();
            }
        }

        public void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            ConstellationTrace constellationTrace = wrapper.Traces[traceIndex] as ConstellationTrace;
            if (constellationTrace == null)
                return;

            // These three settings are engine-wide rather than per trace index, so with several
            // constellation traces the last one updated decides them.
            wrapper.DrawEngine.CDraw.ShapeSize = constellationTrace.ShapeSize;
            wrapper.DrawEngine.CData.PointsPerSymbol = constellationTrace.PointsPerSymbol;
            wrapper.DrawEngine.CData.XPointsPerSymbol = constellationTrace.XPointsPerSymbol;
            // Without an explicit start and step, X starts at 0 with a step of 1.
            wrapper.DrawEngine.CData[traceIndex].XFirst = constellationTrace.XStart ?? 0;
            wrapper.DrawEngine.CData[traceIndex].XDelta = constellationTrace.XDelta ?? 1;

            var length = constellationTrace.TotalNumberOfPoints;
            // Both buffers are cast to float[], which throws InvalidCastException for any other
            // buffer type; points are read from position 0 of each buffer.
            wrapper.DrawEngine.CData[traceIndex].DataXYSet(null, (float[])constellationTrace.BufferArrayX, (float[])constellationTrace.BufferArrayY, length, 0);
        }
        #endregion
    }
}
