/*
 * Gives correction-group graph traces a fixed colour and line width in place of the colours the
 * base manager assigns.
 */
using System.Collections.Generic;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation
{
    internal class AmpCorGroupGraphColorManager : GraphColorManagerBase
    {
        // Constructor
        public AmpCorGroupGraphColorManager()
        {
            TraceColors = CorrectionGroupViewData.CorrGroupTraceColor;
        }

        public override void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
        {
            base.UpdateTraceColors(drawEngine, traces);
            // The override runs after the base update, so the group colour and width win over
            // whatever the base set.
            drawEngine.CDraw.Color = TraceColors;
            drawEngine.CDraw.LineWidth = CorrectionGroupViewData.CorrGroupTraceWidth;
        }
    }
}
