namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Holds the bar widths, base and colour indices that BarTraceHandler hands to the draw engine
    /// on each update.
    /// </summary>
    class BarTrace : DisplayTrace
    {
        /// <summary>
        /// Gets or sets the width of the bars.
        /// </summary>
        /// <value>The width of the bars.</value>
        public short[] BarWidth { get; set; }

        /// <summary>
        /// Base value of the bars.
        /// </summary>
        public short BarBase { get; set; }


        public int[] BarToColors { get; set; }

        /// <summary>
        /// BarTrace constructor.
        /// </summary>
        /// <param name="traceNumber">traceNumber.</param>
        public BarTrace(int traceNumber) : base(traceNumber)
        {
            // The handler decides how this trace is drawn, so it is fixed here when the trace is
            // built.
            this.DrawEngineTraceHandler = new BarTraceHandler();
        }
    }
}
