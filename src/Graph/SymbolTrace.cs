using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// A DisplayTrace that is drawn through SymbolTraceHandler.
    /// </summary>
    class SymbolTrace : DisplayTrace
    {
        /// <summary>
        /// Gets or sets a value indicating whether the symbol shape visible or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if symbol drawn as X; otherwise, <c>false</c> if no symbol is drawn.
        /// </value>
        public bool IsSymbolVisible { get; set; }


        /// <summary>
        /// Gets or sets the x points per symbol.
        /// </summary>
        public short XPointsPerSymbol { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolTrace"/> class.
        /// </summary>
        /// <param name="traceNumber">The trace number.</param>
        public SymbolTrace(int traceNumber)
            : base(traceNumber)
        {
            // Defaults to showing X symbols, one point per symbol.
            this.DrawEngineTraceHandler = new SymbolTraceHandler();
            this.IsSymbolVisible = true;
            this.XPointsPerSymbol = 1;
        }
    }
}
