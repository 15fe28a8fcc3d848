/*
 * Marks subrange boundaries along the top of the plot. When SubrangeNo is at least 2, it splits
 * the pixel span between the X-axis min and max into that many equal parts. It then draws a short
 * vertical tick at each interior boundary, hanging down from the Y-axis top. Visibility, line
 * color and subrange count are dependency properties that SetDataContext binds to the named source
 * properties.
 */
using Agilent.SA.Graph.DrawEngine.Wpf;
namespace Xsa.Presentation.Graph
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Data;

    using Xsa.Presentation.Graph;

    public class SubrangesRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Tick length in pixels, measured downward from the top of the plot.
        /// </summary>
        private const int LINE_HEIGHT = 10;

        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(
            "Visible",
            typeof(bool),
            typeof(SubrangesRenderCallback),
            new PropertyMetadata(default(bool)));
        public static readonly DependencyProperty SubrangeNoProperty = DependencyProperty.Register(
            "SubrangeNo",
            typeof(int),
            typeof(SubrangesRenderCallback),
            new PropertyMetadata(Convert.ToInt32(0)));
        public static readonly DependencyProperty LineColorProperty = DependencyProperty.Register(
            "LineColor",
            typeof(Color),
            typeof(SubrangesRenderCallback),
            new PropertyMetadata(Color.Lime));

        /// <summary>
        /// Visible by default. With SubrangeNo at 0, nothing is drawn until a count of 2 or more
        /// arrives.
        /// </summary>
        public SubrangesRenderCallback()
        {
            this.Visible = true;
            this.SubrangeNo = 0;
        }

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Fewer than 2 subranges have no interior boundary, so nothing is drawn.
            if (!Visible || SubrangeNo < 2)
                return;

            int graphYMax = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax);
            int graphXMax = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax);
            int graphXMin = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMin);

            Pen p = PenBrushFontFactory.GetPen(LineColor, 1, System.Drawing.Drawing2D.DashStyle.Solid);
            
            List<int> xLocations = new List<int>();

            // Produces boundary numbers 1 to SubrangeNo − 1, one tick per interior boundary.
            for (int i = 2; i <= SubrangeNo; i++)
            {
                xLocations.Add(GetXDrawLocation(graphXMin, graphXMax, i - 1));
            }

            foreach (int xLocation in xLocations)
            {
                // Each tick runs from LINE_HEIGHT pixels below the Y-axis top up to the top
                // itself.
                g.DrawLine(p, xLocation, graphYMax + LINE_HEIGHT, xLocation, graphYMax);
            }
        }

        /// <summary>
        /// Each boundary lies at min + lineNo × (range / SubrangeNo), truncated to an int. For
        /// example, pixels 100 to 400 with 3 subranges give ticks at 200 and 300.
        /// </summary>
        private int GetXDrawLocation(int xMinLocation, int xMaxLocation, int lineNo)
        {
            float xRange = xMaxLocation - xMinLocation;
            float xStepSize = xRange / SubrangeNo;
            return xMinLocation + (int)(lineNo * xStepSize);
        }

        /// <summary>
        /// Only properties whose name is set get a binding. Unset ones keep their current or
        /// default value.
        /// </summary>
        public void SetDataContext(object value)
        {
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

            if (!string.IsNullOrEmpty(SubrangeNoPropertyName))
            {
                var binding = new Binding(SubrangeNoPropertyName) { Source = value };
                BindingOperations.SetBinding(this, SubrangeNoProperty, binding);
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

        public int SubrangeNo
        {
            get
            {
                return (int)GetValue(SubrangeNoProperty);
            }
            set
            {
                SetValue(SubrangeNoProperty, value);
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

        public string VisiblePropertyName
        {
            get;
            set;
        }

        public string SubrangeNoPropertyName
        {
            get;
            set;
        }

        public string LineColorPropertyName
        {
            get;
            set;
        }
    }
}
