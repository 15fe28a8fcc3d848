using Keysight.XFramework.Presentation;
namespace Xsa.Presentation.Graph
{
    using System.Drawing;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Windows.Media.Imaging;

    using Agilent.SA.Measurements.SweptSA;

    /// <summary>
    /// The color bar graph
    /// </summary>
    /// <include file="..\..\..\MeasPresentation_doc\MeasPresentationCommon.xml" path="
    /// MeasPresentationCommon_doc/Members[@name='ColorBarGraph']/ClassSummary/*" />
    public class ColorBarGraph : UserControl, System.IDisposable
    {
        /// <summary>
        /// The column
        /// </summary>
        private ColorBarColumn _column;

        /// <summary>
        /// The bar graph.
        /// </summary>
        private ColorBar _colorBar = new ColorBar();

        /// <summary>
        /// Color of annotation
        /// </summary>
        private Color _anotColor = Color.Empty;

        /// <summary>
        /// Initializes a new instance of the ColorBarGraph class.
        /// </summary>
        /// <param name="column">The column</param>
        public ColorBarGraph(ColorBarColumn column)
        {
            // The column supplies the grid whose size sets the bar size, and the Image that shows
            // the result.
            this._column = column;
        }

        /// <summary>
        /// Updates the color bar graph's colors from a newly changed set of user color information
        /// </summary>
        /// <param name="userColors">The user color table and alarm colors</param>
        public void UpdateColorBarColors(BaseColor.Color[] userColors)
        {
            // The bar itself compares the new colors with its current ones. ForceColorUpdate
            // bypasses that check.
            this._colorBar.UpdateColors(userColors);
        }

        /// <summary>
        /// Updates the color bar graph's colors from a newly changed set of user color information
        /// When possible, UpdateColorBarColors(BaseColor.Color[] userColors) should be used instead of this method.
        /// </summary>
        /// <param name="userColors">The user color table and alarm colors</param>
        public void UpdateColorBarColors(Color[] userColors)
        {
            this._colorBar.UpdateColors(userColors);
        }

        /// <summary>
        /// Updates the color bar graph's colors from a newly changed set of user color information
        /// </summary>
        /// <param name="userColors">The user color table and alarm colors</param>
        public virtual void UpdateColorBarColors(System.Windows.Media.Color[] userColors)
        {
            this._colorBar.UpdateColors(userColors);
        }

        /// <summary>
        /// Force the colors to be updated, regardless of whether they have changed or not.
        /// </summary>
        public virtual void ForceColorUpdate()
        {
            this._colorBar.ForceColorUpdate();
        }

        /// <summary>
        /// Draw the color bar graph.
        /// </summary>
        /// <param name="g">Graphics context</param>
        public virtual void DrawColorBarGraph(Graphics g)
        {
            // Nothing is drawn until the bar is initialized, or while the grid has no size yet,
            // such as before the first layout.
            if (this._colorBar.IsInitialized())
            {
                var colorBarGraph = _column._grid;
                var height = colorBarGraph.ActualHeight;
                var width = colorBarGraph.ActualWidth;
                if (height > 0 && width > 0)
                {
                    // The return value tells whether the bitmap changed and must be pushed to the
                    // Image again.
                    var redraw = this._colorBar.DrawColorBarGraph(g, new Presentation.DrawEngineBase.Rectangle(new System.Windows.Rect(new System.Windows.Size(width, height))), this._anotColor, true);
                    if (redraw)
                    {
                        // GetHbitmap creates a GDI handle that the caller owns. The finally block
                        // deletes it even when conversion throws.
                        System.IntPtr hbmp = this._colorBar.GetBitMap().GetHbitmap();
                        try
                        {
                            var source = Imaging.CreateBitmapSourceFromHBitmap(hbmp, System.IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                            var image = _column._colorBarBitMap;
                            image.Source = source;
                        }
                        finally
                        {
                            WinGDI32.DeleteObject(hbmp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Implement IDisposable.
        /// </summary>
        public void Dispose() 
        {
            // Call protected implementation
            this.Dispose(true);           
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            // If disposing equals true, dispose all managed and unmanaged resources.
            if (disposing)
            {
                // Dispose managed resources.
                if (this._colorBar != null)
                {
                    // Clearing the reference makes a second Dispose call do nothing.
                    this._colorBar.Dispose();
                    this._colorBar = null;
                }
            }
        }
    }
}
