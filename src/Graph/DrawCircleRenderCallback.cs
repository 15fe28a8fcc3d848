/*
 * Draws ring markers on a graph for the points held in a bound DrawCircleInfo, through the
 * IRenderCallback interface. SetDataContext binds CirclePosition to the ResultName path on a given
 * source, and Draw reads that bound value on each paint. Draw sends each point through DrawShape.
 * DrawShape adds the offsets to the data values and converts them to pixels with the adapter's
 * transforms. It then draws a circle when the point is inside the axis ranges, or, if enabled, an
 * arrow at the grid edge when it is outside them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Data;
using Keysight.XFramework.Controls.Infrastructure;
using Xsa.Presentation.Graphs.RenderCallbacks;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    class DrawCircleRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Ring radius in pixels; each circle fills a 26 by 26 box centred on the point.
        /// </summary>
        private const int Radius = 13;

        public static readonly DependencyProperty CirclePositionProperty =
            DependencyProperty.Register("CirclePosition", typeof (DrawCircleInfo), typeof (DrawCircleRenderCallback), new PropertyMetadata(null));
        public DrawCircleInfo CirclePosition
        {
            get { return (DrawCircleInfo)GetValue(CirclePositionProperty); }
            set { SetValue(CirclePositionProperty, value); }
        }

        public string ResultName { get; set; }

        private static Color _unselectedColor = Color.FromArgb(109, 109, 109);
        private static Color _selectedColor = Color.FromArgb(33, 134, 179);

        /// <summary>
        /// Draws unselected points first in grey and the selected one last in blue, so the selected
        /// ring is painted over any neighbour it overlaps. Draws nothing when no data is bound or
        /// XArray is empty.
        /// </summary>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (CirclePosition == null)
            {
                return;
            }
            var count = CirclePosition.XArray.Length;
            if (count < 1)
            {
                return;
            }

            var unselectedPen = PenBrushFontFactory.GetPen(_unselectedColor, 2f, DashStyle.Solid);
            for (var i = 0; i < count; i++)
            {
                if (i != CirclePosition.SelectedIndex)
                {
                    DrawShape(g, drawEngineAdapter, i, unselectedPen);
                }
            }
            DrawShape(g, drawEngineAdapter, CirclePosition.SelectedIndex, PenBrushFontFactory.GetPen(_selectedColor, 2f, DashStyle.Solid));
        }

        /// <summary>
        /// A negative index draws nothing, so a SelectedIndex below zero leaves no point
        /// highlighted. YArray is read with the same index, so it must be at least as long as
        /// XArray.
        /// </summary>
        private void DrawShape(Graphics g, DrawEngineAdapter drawEngineAdapter, int i, Pen pen)
        {
            if (i < 0)
            {
                return;
            }
            var actualX = CirclePosition.XArray[i]+CirclePosition.XOffset;
            var actualY = CirclePosition.YArray[i]+CirclePosition.YOffset;
            var graphProperties = drawEngineAdapter.GraphProperties;
            // The range test uses data values with inclusive bounds, so a point lying exactly on
            // an axis limit still gets a circle.
            bool xInRange = actualX >= graphProperties.XAxisMin && actualX <= graphProperties.XAxisMax;
            bool yInRange = actualY >= graphProperties.YAxisMin && actualY <= graphProperties.YAxisMax;
            var inRange = xInRange && yInRange;
            var pixelX = drawEngineAdapter.XTransform(actualX);
            var pixelY = drawEngineAdapter.YTransform(actualY);

            if (inRange)
            {
                g.DrawEllipse(pen, pixelX - Radius, pixelY - Radius, 2 * Radius, 2 * Radius);
            }
            else 
            {
                
                if (CirclePosition.DrawArrowWhenOffscreen)
                {
                    // The arrow is drawn against the grid rectangle, pointing toward the
                    // out-of-range pixel position, in the same colour as the pen.
                    var r = drawEngineAdapter.DrawEngine.CGrid.GridRectangle;
                    var arrow = new Arrow
                    {
                        Direction = Arrow.GetDirection(r, pixelX, pixelY),
                        PenColor = pen.Color,
                        XPos = pixelX,
                        YPos = pixelY,
                    };
                    arrow.DrawLimitSymbol(r, g);
                }
            }
        }

        /// <summary>
        /// ResultName becomes the binding path, so it needs a value before this call; a new binding
        /// replaces any earlier one on CirclePosition.
        /// </summary>
        public void SetDataContext(object value)
        {
            var binding = new Binding(ResultName)
            {
                Source = value,
            };

            BindingOperations.SetBinding(this, CirclePositionProperty, binding);
        }
    }
}
