/*
 * Outlines a rectangle that spans a frequency range horizontally and the full Y-axis range
 * vertically. It implements IRenderCallback on a DependencyObject so that its four values can be
 * binding targets. SetDataContext binds each value to the source property named by the matching
 * *PropertyName string, using the given object as the source. Names must be set before that call,
 * and a null or empty name leaves the value unbound. Draw converts the frequencies to pixels
 * through the draw engine adapter and strokes a 2-pixel outline, but only while Visible is true.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
namespace Xsa.Presentation.Graph
{
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    class DrawRectangleRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Frequencies are in the X-axis data units that XTransform accepts, and both default to
        /// 0.0.
        /// </summary>
        public static readonly DependencyProperty StartFrequencyProperty = DependencyProperty.Register(
           "StartFrequency",
           typeof(double),
           typeof(DrawRectangleRenderCallback),
           new PropertyMetadata(0.0));
        public static readonly DependencyProperty StopFrequencyProperty = DependencyProperty.Register(
            "StopFrequency",
            typeof(double),
            typeof(DrawRectangleRenderCallback),
            new PropertyMetadata(0.0));
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible",
            typeof(bool),
            typeof(DrawRectangleRenderCallback),
            new PropertyMetadata(false));
        /// <summary>
        /// The type is System.Drawing.Color, so a bound source must supply that type. It defaults
        /// to lime.
        /// </summary>
        public static readonly DependencyProperty LineColorProperty = DependencyProperty.Register(
            "LineColor",
            typeof(Color),
            typeof(DrawRectangleRenderCallback),
            new PropertyMetadata(Color.Lime));

        /// <summary>
        /// Starts hidden, so nothing is drawn until Visible is set or bound to true.
        /// </summary>
        public DrawRectangleRenderCallback()
        {
            this.Visible = false;
        }

        public double StartFrequency
        {
            get
            {
                return (double)GetValue(StartFrequencyProperty);
            }
            set
            {
                SetValue(StartFrequencyProperty, value);
            }
        }
        public double StopFrequency
        {
            get
            {
                return (double)GetValue(StopFrequencyProperty);
            }
            set
            {
                SetValue(StopFrequencyProperty, value);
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
        public Color LineColor
        {
            get
            {
                return (Color)GetValue(LineColorProperty);
            }
            set
            {
                SetValue(LineColorProperty, value);
            }
        }

        /// <summary>
        /// Each of these four names is the path of a source property on the data-context object.
        /// Only names that are set produce a binding.
        /// </summary>
        public string StartFrequencyPropertyName
        {
            get;
            set;
        }
        public string StopFrequencyPropertyName
        {
            get;
            set;
        }
        public string VisiblePropertyName
        {
            get;
            set;
        }
        public string LineColorPropertyName
        {
            get;
            set;
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (!Visible)
                return;
            
            // The top edge is the pixel of YAxisMax, and the height is the distance down to the
            // pixel of YAxisMin. This makes the box fill the graph's whole vertical range.
            int graphYMax = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax);
            int graphYMin = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin);
            int graphStartX = drawEngineAdapter.XTransform(StartFrequency);
            int graphStopX = drawEngineAdapter.XTransform(StopFrequency);
    
            Pen p = PenBrushFontFactory.GetPen(LineColor, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            // Width comes from the transformed stop minus the transformed start. For example, a
            // start at pixel 100 and a stop at pixel 300 give a 200-pixel-wide box.
            int width = graphStopX - graphStartX;
            int height = graphYMin - graphYMax;
            g.DrawRectangle(p, new Rectangle(graphStartX, graphYMax, width, height));
        }

        /// <summary>
        /// Each binding uses value directly as its Source rather than an inherited DataContext.
        /// Calling this again replaces the earlier bindings for the same properties.
        /// </summary>
        public void SetDataContext(object value)
        {
            if (!string.IsNullOrEmpty(StartFrequencyPropertyName))
            {
                var binding = new Binding(StartFrequencyPropertyName) { Source = value };
                BindingOperations.SetBinding(this, StartFrequencyProperty, binding);
            }

            if (!string.IsNullOrEmpty(StopFrequencyPropertyName))
            {
                var binding = new Binding(StopFrequencyPropertyName) { Source = value };
                BindingOperations.SetBinding(this, StopFrequencyProperty, binding);
            }

            if (!string.IsNullOrEmpty(VisiblePropertyName))
            {
                var binding = new Binding(VisiblePropertyName) { Source = value };
                BindingOperations.SetBinding(this, VisibleProperty, binding);
            }

            if (!string.IsNullOrEmpty(LineColorPropertyName))
            {
                var binding = new Binding(LineColorPropertyName) { Source = value };
                BindingOperations.SetBinding(this, LineColorProperty, binding);
            }
        }
    }
}
