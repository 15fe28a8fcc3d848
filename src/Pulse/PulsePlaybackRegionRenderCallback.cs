/*
 * Draws a translucent marker over the graph for the region described by a bar. SetDataContext
 * binds the Bar dependency property to the property named by ResultName. The coerce callback
 * copies the bar's center and width into fields each time a value is coerced, and Draw later reads
 * those fields. Draw shows an edge arrow when the region lies wholly outside the visible X range,
 * a small triangle when it covers a single pixel column, and a filled rectangle otherwise.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;

using DrawEngine = Agilent.SA.Graph.DrawEngine.Wpf;
using ViewData = Keysight.XFramework.ViewData;
using Xsa.Presentation.Graph;
using Point = System.Drawing.Point;

namespace Xsa.Presentation.Pulse
{
    internal class PulsePlaybackRegionRenderCallback : DependencyObject, IRenderCallback
    {
        private double _barCenter;
        private double _barWidth;

        #region Dependency Properties

        public static readonly DependencyProperty BarProperty =
                 DependencyProperty.Register("Bar", typeof(BarGraphInfo), typeof(PulsePlaybackRegionRenderCallback),
                new PropertyMetadata(null, null, new CoerceValueCallback(BarCoerceValueCallback)));

        /// <summary>
        /// Coercion is used as a change hook: it caches the bar's position and width and returns
        /// the value unchanged.
        /// </summary>
        private static object BarCoerceValueCallback(DependencyObject d, object baseValue)
        {
            var self = (PulsePlaybackRegionRenderCallback) d;
            self.UpdateBar((BarGraphInfo) baseValue);
            return baseValue;
        }

        public BarGraphInfo Bar
        {
            get { return (BarGraphInfo)GetValue(BarProperty); }

            set { SetValue(BarProperty, value); }
        }

        #endregion

        public string ResultName { get; set; }

        private void UpdateBar(BarGraphInfo info)
        {
            _barCenter = info.HorizontalPosition;
            _barWidth = info.ReferenceBandwidth;
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Example: center 100 and width 20 give edges at 90 and 110. If XDataMax is 80, the
            // left edge 90 exceeds it, so the right arrow is drawn.
            var leftEdge = _barCenter - (_barWidth / 2);
            var rightEdge = _barCenter + (_barWidth / 2);
            var brush = PenBrushFontFactory.GetSolidBrush(Color.FromArgb(128, 127, 127, 255));

            if (rightEdge < drawEngineAdapter.DrawEngine.CScale.XDataMin)
            {
                // Draw left arrow
                int pixelRow = (int) drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Top;
                // Draws a left-pointing triangle 30 pixels wide with its tip 2 pixels from the
                // left, spanning pixelRow + 2 to pixelRow + 32.
                g.FillPolygon(brush, new[]
                {
                    new Point(2, pixelRow + 17),
                    new Point(32, pixelRow + 2),
                    new Point(32, pixelRow + 32),
                });
            }
            else if (leftEdge > drawEngineAdapter.DrawEngine.CScale.XDataMax)
            {
                // Draw right arrow
                int pixelRow = (int)drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Top;
                // The grid width serves as the right-hand pixel column, and the arrow's tip sits 2
                // pixels inside it.
                int pixelColumn = (int)drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Width;
                g.FillPolygon(brush, new[]
                {
                    new Point(pixelColumn - 32, pixelRow + 2),
                    new Point(pixelColumn - 32, pixelRow + 32),
                    new Point(pixelColumn - 2, pixelRow + 17),
                });
            }
            else
            {
                var converter = drawEngineAdapter.DrawEngine.CScale.CConvert;
                // Both edges are converted to pixel columns. When they land on the same column, a
                // rectangle would have zero width, so a 30-pixel-wide downward triangle marks the
                // spot instead.
                var xMin = converter.PixAtX(leftEdge, restrict: true);
                var xMax = converter.PixAtX(rightEdge, restrict: true);
                
                if (xMin == xMax)
                {
                    int pixelRow = (int) drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Top;
                    g.FillPolygon(brush, new[]
                    {
                        new Point(xMin - 15, pixelRow + 2),
                        new Point(xMin + 15, pixelRow + 2),
                        new Point(xMin, pixelRow + 32)
                    });
                }
                else
                {
                    // The rectangle spans the full grid height, starting at the grid's top.
                    g.FillRectangle(
                        brush, 
                        xMin,
                        (int)drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Top,
                        xMax - xMin,
                        (int)drawEngineAdapter.DrawEngine.CGrid.GridRectangle.Height);
                }
            }
        }

        public void SetDataContext(object value)
        {
            // The binding path is ResultName, so ResultName must be set before this is called.
            this.SetBinding(BarProperty, new System.Windows.Data.Binding(ResultName) { Source = value });
        }        
    }
}
