/*
 * Draws a horizontal reference line across the full X range of the graph, with an arrow at each
 * end pointing inward, at a height chosen by a division index. LineValue and Visible are
 * dependency properties, so SetDataContext can bind them by name to any source object; Draw reads
 * their current values each time the engine renders.
 */
using System.Windows;
using System.Windows.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Callback for reference position on left hand side of graph
    /// power range on Y axis changes.
    /// </summary>
    class ReferencePositionRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Arrow helper reused for both ends of the line.
        /// </summary>
        Agilent.SA.Graph.RefPositionArrow m_arrows;
        Color m_lineColor = Color.White;

        public static readonly DependencyProperty LineValueProperty = DependencyProperty.Register("LineValue", typeof(int), typeof(ReferencePositionRenderCallback), new PropertyMetadata(0));
        /// <summary>
        /// Visible defaults to false in the metadata, but the constructor sets it to true, so a new
        /// callback draws until it is hidden or bound otherwise.
        /// </summary>
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(ReferencePositionRenderCallback), new PropertyMetadata(false));

        /// <summary>
        /// Initializes a new instance of the ReferencePositionRenderCallback class.
        /// </summary>
        public ReferencePositionRenderCallback()
        {
            this.m_arrows = new Agilent.SA.Graph.RefPositionArrow();
            this.Visible = true;
        }

        public int LineValue
        {
            get
            {
                return (int)GetValue(LineValueProperty);
            }

            set
            {
                SetValue(LineValueProperty, value);
            }
        }

        public bool Visible
        {
            get
            {
                return (bool)GetValue(VisibleProperty);
            }

            set
            {
                SetValue(VisibleProperty, value);
            }
        }

        /// <summary>
        /// Path used to bind LineValue; when it is null or empty, SetDataContext leaves LineValue
        /// unbound.
        /// </summary>
        public string LineValuePropertyName { get; set; }

        public string VisiblePropertyName { get; set; }

        /// <summary>
        /// Draws the reference position indicator. This consists of a horizontal line
        /// and a triangle on both ends.
        /// </summary>
        /// <param name="g">The graphics object</param>
        /// <param name="drawEngineAdapter">The DrawEngine adapter</param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (!this.Visible)
            {
                return;
            }

            // The axis limits are converted to pixels so the line spans exactly the visible X
            // range.
            int x2 = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax);
            int x1 = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMin);

            double minY = drawEngineAdapter.GraphProperties.YAxisMin;
            double maxY = drawEngineAdapter.GraphProperties.YAxisMax;
            int divisions = drawEngineAdapter.GraphProperties.NumberOfYAxisDivisions;
            // LineValue counts Y divisions up from the bottom: with a Y axis from -100 to 0 and 10
            // divisions, a LineValue of 3 gives -100 + 10 × 3 = -70.
            double lineValue = minY + ((maxY - minY) / divisions) * this.LineValue;

            int y = drawEngineAdapter.YTransform(lineValue);

            Pen pen = PenBrushFontFactory.GetPen(this.m_lineColor,1,DashStyle.Solid);
            g.DrawLine(pen, x1, y, x2, y);

            // The left arrow points right and the right arrow points left, both at the line's
            // height.
            this.m_arrows.DrawSymbol(x1, y, g, Agilent.SA.Graph.RefPositionArrow.Direction.Right);
            this.m_arrows.DrawSymbol(x2, y, g, Agilent.SA.Graph.RefPositionArrow.Direction.Left);
        }

        /// <summary>
        /// Sets the information for display
        /// </summary>
        /// <param name="value">The display information</param>
        public void SetDataContext(object value)
        {
            if(!string.IsNullOrEmpty(LineValuePropertyName))
            {
                // Each binding replaces any earlier binding on that property, so calling this
                // again with a new source rebinds it.
                Binding b = new Binding(this.LineValuePropertyName) { Source = value };
                BindingOperations.SetBinding(this, LineValueProperty, b);
            }

            if (!string.IsNullOrEmpty(VisiblePropertyName))
            {
                Binding b = new Binding(this.VisiblePropertyName) { Source = value };
                BindingOperations.SetBinding(this, VisibleProperty, b);
            }
        }
    }
}
