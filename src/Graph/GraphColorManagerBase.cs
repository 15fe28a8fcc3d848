namespace Xsa.Presentation.Graph
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    using Agilent.SA.Graph.DrawEngine.Wpf;

    /// <summary>
    /// TraceColorManager base
    /// </summary>
    /// <include file="..\..\MeasPresentation_doc\MeasPresentationCommon.xml" path="
    /// MeasPresentationCommon_doc/Members[@name='GraphColorManagerBase']/ClassSummary/*" />
    public abstract class GraphColorManagerBase : FrameworkElement
    {
        /// <summary>
        /// Gets or sets trace colors with index of view transaction
        /// </summary>
        public Color[] TraceColors { get; set; }

        /// <summary>
        /// Gets or sets number of trace results
        /// </summary>
        public virtual int NumOfResultTraces { get; set; }
        
        /// <summary>
        /// Gets or sets bar graph color 
        /// </summary>
        public virtual Color BarGraphColor { get; set; }

        /// <summary>
        /// Update view color.
        /// </summary>
        /// <param name="traceIndex">Index of view in graph</param>
        /// <param name="isDim">true for Dim</param>
        public virtual void UpdateColor(int traceIndex, bool isDim) { }

        /// <summary>
        /// Update colors per status change
        /// </summary>
        /// <param name="drawEngine">Draw Engine</param>
        /// <param name="traces">Traces</param>
        public virtual void UpdateTraceColors(DrawEngineCtl drawEngine, List<DisplayTrace> traces)
        {
            // This assigns the current TraceColors array to the engine. Derived classes fill the
            // array first and then call this.
            drawEngine.CDraw.Color = this.TraceColors;
        }
    }
}
