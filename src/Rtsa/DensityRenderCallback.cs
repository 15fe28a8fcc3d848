using System.Drawing;
using Agilent.SA.Measurements.Rtsa;
using Xsa.Presentation.Graph;
using System.Windows;

namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// A rendering class containing the callback method for rendering histogram graphs.
    /// </summary>
    /// <seealso cref="System.Windows.DependencyObject" />
    /// <seealso cref="IRenderCallback"/>
    public class DensityRenderCallback : DependencyObject, IRenderCallback
    {
        #region Private Members

        /// <summary>
        /// Null when constructed with a null renderer. Draw then does nothing.
        /// </summary>
        private HistogramRenderer _render;

        #endregion

        #region Constructor

        /// <summary>
        /// A class containing the callback method for rendering histogram bitmap images.
        /// </summary>
        /// <param name="renderer">The graph object to be drawn on.</param>
        public DensityRenderCallback(HistogramRenderer renderer)
        {
            _render = renderer;
        }

        #endregion

        #region IRenderCallback members

        /// <summary>
        /// Draws the histogram bitmap onto the graph.
        /// </summary>
        /// <param name="g">The graph object to be drawn on.</param>
        /// <param name="drawEngineAdapter">The DrawEngine object containing graph grid, pens, traces, and other properties.</param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // With no renderer the callback draws nothing and the rest of the graph renders as
            // usual.
            if (_render == null)
            {
                return;
            }
            // The histogram fills the grid client area, not the whole control.
            System.Windows.Rect bounds = drawEngineAdapter.DrawEngine.CGrid.ClientRectangle;
            // The double rectangle is truncated to int: X 10.7 and Width 300.9 become 10 and 300.
            Rectangle drawingSpaceRectangle = new Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);
            _render.DrawHistogram(g, drawingSpaceRectangle);
        }

        /// <summary>
        /// Object to pass on to the DrawEngine during the callback.
        /// </summary>
        /// <param name="value">Object to be set.</param>
        public void SetDataContext(object value)
        {
            // Do nothing as this class use DependencyProperte approach instead to obtain its data.
        }
        #endregion Implementation of IRenderCallback
    }
}
