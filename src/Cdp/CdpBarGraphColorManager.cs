/*
 * Supplies the colours for code-domain bar graphs. The constructor fixes four trace colours, and
 * UpdateTraceColors then adds the alternate and bar colour pairs.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Cdp
{
    internal class CdpBarGraphColorManager : GraphColorManagerBase
    {
        private Color[] _altColors = {Colors.Red, Colors.Violet};
        private Color[] _barColors = {Colors.Yellow, Colors.Red};

        public CdpBarGraphColorManager()
        {
            TraceColors = new[] { Colors.GreenYellow, Colors.Cyan, Colors.LightSalmon, Colors.Beige };
        }

        public override void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
        {
            // The base class applies the trace colours first. The two CDraw arrays are set
            // afterwards, so they are what the draw engine ends up with.
            base.UpdateTraceColors(drawEngine, traces);
            drawEngine.CDraw.AltColor = _altColors;
            drawEngine.CDraw.BarColors = _barColors;
        }
    }
}
