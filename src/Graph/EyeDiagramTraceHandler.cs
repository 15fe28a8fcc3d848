/*
 * Configures the draw engine for eye-diagram traces. Setup switches the Y scale to eye
 * coordinates, sets the symbol-state shape and states, removes the data perimeter, sets the grid
 * options and installs its own color manager. Update then copies one EyeDiagramTrace's settings
 * and data buffers into the engine for that trace index, and returns without doing anything for
 * traces of any other type.
 */
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    internal class EyeDiagramTraceHandler : IDrawEngineTraceHandler
    {
        /// <summary>
        /// Sets the draw colors to the first trace color followed by cyan, whatever traces are
        /// passed in.
        /// </summary>
        private class ColorManager : DefaultColorManager
        {
            public override void UpdateTraceColors(DrawEngineCtl drawEngine, System.Collections.Generic.List<DisplayTrace> traces)
            {
                drawEngine.CDraw.Color = new[] { TraceColors[0], Colors.Cyan };
            }
        }

        public void Setup(DrawEngineAdapter wrapper)
        {
            wrapper.DrawEngine.CScale.YCoordinate = YCoordType.Eye;

            wrapper.DrawEngine.CDraw.SymStateShape = StateType.PlaneWave;
            wrapper.DrawEngine.CData.SymStates = new float[] { -0.7f, 0.7f, 0.7f, 0.7f, 0.7f, -0.7f, -0.7f, -0.7f };

            wrapper.DrawEngine.CGrid.DataPerimeter = new Perimeter(0, 0, 0, 0, PerimeterUnit.Pct);

            wrapper.DrawEngine.GridXLineType = GridDrawType.Solid;
            wrapper.DrawEngine.GridXMaxDecades = 10;
            wrapper.DrawEngine.GridXTicks = 2;
            wrapper.DrawEngine.GridYLineType = GridDrawType.Solid;
            wrapper.DrawEngine.GridYTicks = 10;

            // Only replaces a manager of another type, so repeated Setup calls keep the existing
            // instance.
            if (!(wrapper.GraphColorManager is ColorManager))
            {
                wrapper.GraphColorManager = new ColorManager();
            }
        }

        public void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            var trace = (wrapper.Traces[traceIndex]) as EyeDiagramTrace;

            if (trace == null)
            {
                return;
            }

            // The eye length also sets the X grid ticks and is truncated by the cast; e.g. an
            // EyeLength of 2.5 gives 2.
            wrapper.DrawEngine.GridXTicks = (short)trace.EyeLength;

            wrapper.DrawEngine.CDraw.IsOnlySymbols = trace.IsOnlySymbols;
            wrapper.DrawEngine.CDraw.SymType = trace.SymbolType;
            wrapper.DrawEngine.CDraw.SymColor = trace.SymbolColor;
            wrapper.DrawEngine.CDraw.ShapeSize = trace.ShapeSize;

            wrapper.DrawEngine.CData.PointsPerSymbol = (short)trace.PointsPerSymbol;
            wrapper.DrawEngine.CData.XPointsPerSymbol = (short)trace.XPointsPerSymbol;
            // A missing start falls back to 0 and a missing spacing falls back to 1, so X values
            // become plain point indices.
            wrapper.DrawEngine.CData[traceIndex].XFirst = trace.XStart ?? 0;
            wrapper.DrawEngine.CData[traceIndex].XDelta = trace.XDelta ?? 1;


            wrapper.DrawEngine.CScale.EyeLength = (float)trace.EyeLength;
            int validNumberPoints = trace.ValidNumberOfPoints;
            int xOffset = trace.XOffset;
            wrapper.DrawEngine.CData[traceIndex].DataXYSet(null, trace.BufferArrayX, trace.BufferArrayY, validNumberPoints, xOffset);
            
            // The X data maximum is the last usable point index after the offset; e.g. 1000 valid
            // points with an offset of 10 give 989.
            wrapper.DrawEngine.SclXDataMax = validNumberPoints - 1 - xOffset;
        }
    }
}
