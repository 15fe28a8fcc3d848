/*
 * Draws a peak-excursion overlay: a lime horizontal line across the x-axis range at the threshold
 * plus the excursion, an arrow between that line and the threshold, and optionally a text
 * annotation beside the arrow. Values and visibility flags are dependency properties.
 * SetDataContext binds each one whose path name is set to a property of the new data source, and
 * Draw reads their current values on every paint. Nothing is drawn unless IsVisible is true.
 */
using Agilent.SA.Graph;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using Agilent.SA.Utils;
using Agilent.SA.Dsp;
using System.Drawing.Drawing2D;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Class to be added to the Renderables array that creates 
    /// a rendering of an Excursion line in the graph.
    /// </summary>
    internal class PeakExcursionRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Arrow symbol drawn between the excursion line and the threshold; the constructor turns
        /// it on and colors it lime to match the line.
        /// </summary>
        private Agilent.SA.Graph.Arrow _arrow;

        /// <summary>
        /// ExcursionValue is an offset added to PeakThresholdValue, not an absolute level.
        /// </summary>
        public double ExcursionValue { get { return (double)GetValue(ExcursionValueProperty); } set { SetValue(ExcursionValueProperty, value); } }
        public double PeakThresholdValue { get { return (double)GetValue(PeakThresholdValueProperty); } set { SetValue(PeakThresholdValueProperty, value); } }
        public string ExcursionAnnotation { get { return (string)GetValue(ExcursionAnnotationProperty); } set { SetValue(ExcursionAnnotationProperty, value); } }
        public bool IsVisible { get { return (bool)GetValue(IsVisibleProperty); } set { SetValue(IsVisibleProperty, value); } }
        public bool IsAnnotationVisible { get { return (bool)GetValue(IsAnnotationVisibleProperty); } set { SetValue(IsAnnotationVisibleProperty, value); } }

        /// <summary>
        /// Source paths for the bindings; each null or empty one leaves its property unbound and at
        /// its registered default.
        /// </summary>
        public string ExcursionValuePropertyName { get; set; }
        public string PeakThresholdValuePropertyName { get; set; }
        public string ExcursionAnnotationPropertyName { get; set; }
        public string IsVisiblePropertyName { get; set; }
        public string IsAnnotationVisiblePropertyName { get; set; }

        public static readonly DependencyProperty ExcursionValueProperty = DependencyProperty.Register("ExcursionValue", typeof(Double), typeof(PeakExcursionRenderCallback), new PropertyMetadata(0.0));
        public static readonly DependencyProperty PeakThresholdValueProperty = DependencyProperty.Register("PeakThresholdValue", typeof(Double), typeof(PeakExcursionRenderCallback), new PropertyMetadata(0.0));
        public static readonly DependencyProperty ExcursionAnnotationProperty = DependencyProperty.Register("ExcursionAnnotation", typeof(string), typeof(PeakExcursionRenderCallback), new PropertyMetadata(null));
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(PeakExcursionRenderCallback), new PropertyMetadata(false));
        public static readonly DependencyProperty IsAnnotationVisibleProperty = DependencyProperty.Register("IsAnnotationVisible", typeof(bool), typeof(PeakExcursionRenderCallback), new PropertyMetadata(false));

        /// <summary>
        /// Invokes Constructor
        /// </summary>
        public PeakExcursionRenderCallback()
        {
            _arrow = new Agilent.SA.Graph.Arrow();
            _arrow.On = true;
            _arrow.SymColor = Color.Lime;
        }

        /// <summary>
        /// Draws custom elements on the bargraph
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawEngineAdapter"></param>
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // IsVisible defaults to false, so nothing is drawn until a binding or a caller sets it
            // true.
            if (IsVisible)
            {
                int xMax = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax);
                int xMin = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMin);

                Pen linePen = PenBrushFontFactory.GetPen(Color.Lime, 1, DashStyle.Solid);
                // Both y values are transformed at full precision. For example, a threshold of
                // -30.4 with an excursion of 6.3 gives a line at -24.1 and a threshold at -30.4.
                int yPixel = drawEngineAdapter.YTransform(PeakThresholdValue + ExcursionValue);
                int yLimitPixel = drawEngineAdapter.YTransform(PeakThresholdValue);

                // The arrow and the annotation sit 10 pixels in from the left end of the x-axis.
                int xPixel = xMin + 10;
                g.DrawLine(linePen, xMin, yPixel, xMax, yPixel);
                // The arrow runs from the excursion line's row to the threshold's row, so its
                // length shows the excursion in pixels.
                _arrow.DrawSymbol(g, xPixel, yPixel, yLimitPixel);

                if (IsAnnotationVisible)
                {
                    Font excursionFont = PenBrushFontFactory.GetFont("Arial", WpfGraphUtils.GetScaledFontSizeInPoints(8, drawEngineAdapter));
                    SizeF excursionSize = ControlsHelper.MeasureStringSize(g, ExcursionAnnotation, excursionFont);
                    // The text is centered on the midpoint of the two rows, using integer
                    // division. For example, rows 101 and 140 give 120, and a text height of 12
                    // puts its top at 114. The x offset of 1 places the text just right of the
                    // arrow.
                    g.DrawString(ExcursionAnnotation, excursionFont, PenBrushFontFactory.GetSolidBrush(Color.Lime), xPixel + 1, (yLimitPixel + yPixel) / 2 - excursionSize.Height / 2);
                }
            }
        }
        /// <summary>
        /// triggered anytime new data comes in.
        /// </summary>
        /// <param name="value"></param>
        public void SetDataContext(object value)
        {
            // Called with each new source. Each binding replaces any earlier one on the same
            // property, and none is removed here, so a property whose name is empty keeps its
            // current value.
            if (!string.IsNullOrEmpty(ExcursionValuePropertyName))
            {
                Binding data = new Binding(ExcursionValuePropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, ExcursionValueProperty, data);
            }

            if (!string.IsNullOrEmpty(PeakThresholdValuePropertyName))
            {
                Binding data = new Binding(PeakThresholdValuePropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, PeakThresholdValueProperty, data);
            }

            if (!string.IsNullOrEmpty(ExcursionAnnotationPropertyName))
            {
                Binding data = new Binding(ExcursionAnnotationPropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, ExcursionAnnotationProperty, data);
            }

            if (!string.IsNullOrEmpty(IsVisiblePropertyName))
            {
                Binding data = new Binding(IsVisiblePropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, IsVisibleProperty, data);
            }
            if (!string.IsNullOrEmpty(IsAnnotationVisiblePropertyName))
            {
                Binding data = new Binding(IsAnnotationVisiblePropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, IsAnnotationVisibleProperty, data);
            }
        }
    }
}
