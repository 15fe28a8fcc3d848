namespace Xsa.Presentation.Rtsa
{
    using System.Windows.Media;
    using Xsa.Presentation.Graph;
    /// <summary>
    /// Every trace is drawn white over the density map. UpdateColor is empty, so dimming never
    /// changes that color.
    /// </summary>
    class DensityResultViewColorManager : GraphColorManagerBase
    {
        #region Constructor / Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DensityResultViewColorManager"/> class.
        /// </summary>
        public DensityResultViewColorManager()
        {
            var color = Color.FromRgb(255, 255, 255);
            // All 62 slots get white, so any trace index in that range returns the same color.
            Color[] clrs = new Color[62];
            for (int i = 0; i < 62; i++)
            {
                clrs[i] = color;
            }
            TraceColors = clrs;
        }
        #endregion

        #region ColorUpdate

        /// <summary>
        /// Updates the drawing pen colors based on the given trace index.
        /// Golden minus light trace colors. Data traces should be white.
        /// </summary>
        /// <param name="traceIndex">Index corresponding to the trace.</param>
        /// <param name="isDim">Flag to determine whether trace should be dim..</param>
        public override void UpdateColor(int traceIndex, bool isDim)
        {
            // overrides dim behavior so trace is always white.
        }
        #endregion
    }
}
