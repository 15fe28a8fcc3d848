/*
 * Draws a bar-style overlay on a graph: each value in a bound float list becomes a one-pixel
 * yellow vertical line from a shared baseline to that value. SetDataContext binds the three
 * dependency properties to named properties of a data source through WPF bindings. Draw reads
 * whatever values those properties hold at paint time, so the bindings, or direct assignments,
 * must be in place before anything is drawn.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Types;
using SaData = Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Derives from DependencyObject so the three value properties can be targets of the bindings
    /// created in SetDataContext.
    /// </summary>
    internal class EvmVsCarrierRenderCallback : DependencyObject, IRenderCallback
    {
        public int StartPoint
        {
            get { return (int)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); }
        }

        public Keysight.SA.Data.SAListParameter<float> BarValues
        {
            get { return (Keysight.SA.Data.SAListParameter<float>)GetValue(BarValuesProperty); }
            set { SetValue(BarValuesProperty, value); }
        }

        public int BottomValue
        {
            get { return (int)GetValue(BottomValueProperty); }
            set { SetValue(BottomValueProperty, value); }
        }

        /// <summary>
        /// Used as binding paths by SetDataContext; a null or empty name leaves the matching
        /// dependency property unbound.
        /// </summary>
        public string StartPointPropertyName { get; set; }

        public string BarValuesPropertyName { get; set; }

        public string BottomValuePropertyName { get; set; }

        /// <summary>
        /// The defaults are 0 for StartPoint, null for BarValues and -100 for BottomValue, and Draw
        /// uses them whenever no binding or explicit value replaces them.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty =
            DependencyProperty.Register("StartPoint", typeof(int), typeof(EvmVsCarrierRenderCallback), new PropertyMetadata(0));

        public static readonly DependencyProperty BarValuesProperty =
        DependencyProperty.Register("BarValues", typeof(SaData.SAListParameter<float>), typeof(EvmVsCarrierRenderCallback), new PropertyMetadata(null));

        public static readonly DependencyProperty BottomValueProperty =
            DependencyProperty.Register("BottomValue", typeof(int), typeof(EvmVsCarrierRenderCallback), new PropertyMetadata(-100));

        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            var model = BarValues;

            // With no bar list, nothing is drawn.
            if (model != null)
            {
                Color lineColor = Color.Yellow;
                var pen = PenBrushFontFactory.GetPen(lineColor, 1, System.Drawing.Drawing2D.DashStyle.Solid);

                // An empty list gives a zero-length array, so the loop draws no lines.
                float[] values = (float[])model.Value.ToArray();
                int valueLength = values.Length;

                int graphTop = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax);
                int graphBottom = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin);

                // The value at position index is drawn at data X StartPoint + index; e.g.
                // StartPoint 5 with values {-30, -40} and the default baseline gives lines at X 5
                // and 6, from -100 up to -30 and -40.
                for (int index = 0; index < valueLength; index++)
                {
                    int x1 = drawEngineAdapter.XTransform(StartPoint + index);
                    int y1 = drawEngineAdapter.YTransform(BottomValue);

                    float barValue = values[index];
                    // X stays the same at both ends, so each bar is a vertical line one pen width
                    // wide.
                    int x2 = x1;
                    int y2 = drawEngineAdapter.YTransform(barValue);

                    g.DrawLine(pen, x1, y1, x2, y2);
                }
            }
        }

        /// <summary>
        /// Each property is bound independently with value as the source, and a later call replaces
        /// earlier bindings of that property; a property with no name keeps the value it already
        /// had.
        /// </summary>
        public void SetDataContext(object value)
        {
            if (!string.IsNullOrEmpty(StartPointPropertyName))
            {
                Binding binding = new Binding(StartPointPropertyName);
                binding.Source = value;
                BindingOperations.SetBinding(this, EvmVsCarrierRenderCallback.StartPointProperty, binding);
            }

            if (!string.IsNullOrEmpty(BarValuesPropertyName))
            {
                Binding binding = new Binding(BarValuesPropertyName);
                binding.Source = value;
                BindingOperations.SetBinding(this, EvmVsCarrierRenderCallback.BarValuesProperty, binding);
            }

            if (!string.IsNullOrEmpty(BottomValuePropertyName))
            {
                Binding binding = new Binding(BottomValuePropertyName);
                binding.Source = value;
                BindingOperations.SetBinding(this, EvmVsCarrierRenderCallback.BottomValueProperty, binding);
            }
        }
    }
}
