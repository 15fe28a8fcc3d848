/*
 * A display trace that wraps its base draw-engine handler in a PulseDisplayTraceHandler and
 * carries the scatter and density flags that handler reads.
 */
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Pulse
{
    internal class PulseDisplayTrace : DisplayTrace
    {
        public PulseDisplayTrace(int traceNumber)
            : base(traceNumber)
        {
            DrawEngineTraceHandler = new PulseDisplayTraceHandler(DrawEngineTraceHandler);
        }

        public bool IsScatterPlot { get; set; }
        
        public bool IsDensityPlot { get; set; }
    }
}
