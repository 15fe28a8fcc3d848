using System.Windows.Media;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Per-trace symbol settings that ConstellationTraceHandler gathers in Setup and applies in
    /// Update.
    /// </summary>
    class ConstellationTrace : DisplayTrace
    {
        /// <summary>
        /// Gets or sets a value indicating whether this constellation trace shows only symbols.
        /// </summary>
        /// <value>
        /// <c>true</c> if this constellation trace shows only symbols ; otherwise, <c>false</c>.
        /// </value>
        public bool IsOnlySymbols { get; set; }

        /// <summary>
        /// Gets or sets the type (shape) of the symbol.
        /// </summary>
        /// <value>
        /// The type (shape) of the symbol.
        /// </value>
        public SymbolDrawType SymbolType { get; set; }

        /// <summary>
        /// Gets or sets the points per symbol.
        /// </summary>
        /// <value>
        /// The points per symbol.
        /// </value>
        public short PointsPerSymbol { get; set; }

        /// <summary>
        /// Gets or sets the x points per symbol.
        /// </summary>
        /// <value>
        /// The x points per symbol.
        /// </value>
        public short XPointsPerSymbol { get; set; }
        public Color SymbolColor { get; set; }

        /// <summary>
        /// Gets or sets the shape size.
        /// </summary>
        /// <value>
        /// The size of the shape.
        /// </value>
        public int ShapeSize { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstellationTrace" /> class.
        /// </summary>
        /// <param name="traceNumber">The trace number.</param>
        public ConstellationTrace(int traceNumber)
            : base(traceNumber)
        {
            // Defaults: dots with lines between them, one point per symbol on both axes, white
            // symbols.
            this.DrawEngineTraceHandler = new ConstellationTraceHandler();
            this.IsOnlySymbols = false;
            this.SymbolType = SymbolDrawType.Dot;
            this.PointsPerSymbol = 1;
            this.XPointsPerSymbol = 1;
            this.SymbolColor = Colors.White;
            // ShapeSize is passed to the draw engine unchanged, in whatever units it uses.
            this.ShapeSize = 180 ;
        }
    }
}
