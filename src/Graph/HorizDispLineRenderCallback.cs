/*
 * Draws one horizontal line at a y-axis value, with an optional text label at its right end. The
 * line spans the x-axis range or, when FixedLine is set, the whole visible clip area. Value, text,
 * color and visibility flags are dependency properties. SetDataContext binds each of them whose
 * path name is set to a property of the supplied source, and Draw reads their current values on
 * each paint. Drawing also needs LineValueExists, which SetDataContext binds, so in normal use a
 * line appears only after a data context with a resolvable value path has been given.
 */
using System;
using System.Drawing;
using Agilent.SA.Utils;
using System.Windows.Data;
using System.Windows;
using System.Drawing.Drawing2D;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// Class to be added to the Renderables array that creates 
    /// a rendering of a Horizontal Line in the bar graph.
    /// </summary>
    internal class HorizDispLineRenderCallback : DependencyObject, IRenderCallback
    {
        /// <summary>
        /// Invokes Constructor
        /// </summary>
        public HorizDispLineRenderCallback()
        {
            // These local values override the registered defaults of false for Visible and
            // TextVisible; a binding set later in SetDataContext replaces them.
            Visible = true;
            TextVisible = true;
            FixedLine = false;
        }
        public double LineValue { get { return (double)GetValue(LineValueProperty); } set { SetValue(LineValueProperty, value); } }
        public string LineText { get { return (string)GetValue(LineTextProperty); } set { SetValue(LineTextProperty, value); } }
        public bool Visible { get { return (bool)GetValue(VisibleProperty); } set { SetValue(VisibleProperty, value); } }
        public bool TextVisible { get { return (bool)GetValue(TextVisibleProperty); } set { SetValue(TextVisibleProperty, value); } }
        public Color LineColor { get { return (Color)GetValue(LineColorProperty); } set { SetValue(LineColorProperty, value); } }
        public bool FixedLine { get { return (bool)GetValue(FixedLineProperty); } set { SetValue(FixedLineProperty, value); } }
        public bool LineValueExists { get { return (bool)GetValue(LineValueExistsProperty); } set { SetValue(LineValueExistsProperty, value); } }

        /// <summary>
        /// Not a dependency property and never bound; left unset it is the enum default,
        /// DashStyle.Solid.
        /// </summary>
        public DashStyle DashStyle { get; set; }
        /// <summary>
        /// Each name below is a path on the data-context source; a null or empty name leaves the
        /// matching property unbound in SetDataContext.
        /// </summary>
        public string LineValuePropertyName { get; set; }
        public string LineTextPropertyName { get; set; }
        public string VisiblePropertyName { get; set; }
        public string TextVisiblePropertyName { get; set; }
        public string FixedLinePopertyName { get; set; }

        public static readonly DependencyProperty LineValueProperty = DependencyProperty.Register("LineValue", typeof(Double), typeof(HorizDispLineRenderCallback), new PropertyMetadata(0.0));
        public static readonly DependencyProperty LineTextProperty = DependencyProperty.Register("LineText", typeof(string), typeof(HorizDispLineRenderCallback), new PropertyMetadata(null));
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(HorizDispLineRenderCallback), new PropertyMetadata(false));
        public static readonly DependencyProperty TextVisibleProperty = DependencyProperty.Register("TextVisible", typeof(bool), typeof(HorizDispLineRenderCallback), new PropertyMetadata(false));
        public static readonly DependencyProperty LineColorProperty = DependencyProperty.Register("LineColor", typeof(Color), typeof(HorizDispLineRenderCallback), new PropertyMetadata(Color.Lime));
        public static readonly DependencyProperty FixedLineProperty = DependencyProperty.Register("FixedLine", typeof(bool), typeof(HorizDispLineRenderCallback), new PropertyMetadata(false));
        /// <summary>
        /// Set by the binding in SetDataContext and checked first in Draw.
        /// </summary>
        public static readonly DependencyProperty LineValueExistsProperty = DependencyProperty.Register("LineValueExists", typeof(bool), typeof(HorizDispLineRenderCallback), new PropertyMetadata(false));
        public void Draw(Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            // Nothing is drawn when the line is hidden or no value exists, so the default
            // LineValue of 0 is not drawn as if it were data.
            if (!Visible || !LineValueExists)
            {
                return;
            }

            // Pixel columns of the x-axis ends, used for a normal line's span and for
            // right-aligning the text.
            int xMax = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax);
            int xMin = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMin);

            Pen linePen = PenBrushFontFactory.GetPen(LineColor, 1, DashStyle);
            int yPixel = drawEngineAdapter.YTransform(LineValue);

            if (!this.FixedLine)
            {
                g.DrawLine(linePen, xMin, yPixel, xMax, yPixel);
            }
            else
            {
                // A fixed line spans the visible clip area instead of the axis range; the -1 ends
                // it on the last pixel, so X 0 and width 500 draw from 0 to 499.
                g.DrawLine(linePen, g.VisibleClipBounds.X, yPixel,
                    g.VisibleClipBounds.X + g.VisibleClipBounds.Width - 1, yPixel);
            }

            if (TextVisible)
            {
                Font lineTextFont = PenBrushFontFactory.GetFont("Arial", WpfGraphUtils.GetScaledFontSizeInPoints(8, drawEngineAdapter));
                SizeF lineTextSize = ControlsHelper.MeasureStringSize(g, LineText, lineTextFont);
                // The text goes 2 pixels above the line, but if that would start above the top
                // edge it moves 2 pixels below: yPixel 10 and height 14 give -6, so the text is
                // drawn at 12.
                float yTextPosition = yPixel - lineTextSize.Height - 2;
                if (yTextPosition < 0)
                    yTextPosition = yPixel + 2;

                // Right-aligned so the text ends 4 pixels left of the x-axis maximum, even for a
                // fixed line.
                g.DrawString(LineText, lineTextFont, PenBrushFontFactory.GetSolidBrush(LineColor), xMax - lineTextSize.Width - 4, yTextPosition);
            }
        }
        /// <summary>
        /// triggered anytime new data comes in.
        /// </summary>
        /// <param name="value"></param>
        public void SetDataContext(object value)
        {
            if (!string.IsNullOrEmpty(LineValuePropertyName))
            {
                Binding data = new Binding(LineValuePropertyName);
                data.Source = value;
                BindingOperations.SetBinding(this, LineValueProperty, data);
            }

            if (!string.IsNullOrEmpty(LineTextPropertyName))
            {
                Binding limit = new Binding(LineTextPropertyName);
                limit.Source = value;
                BindingOperations.SetBinding(this, LineTextProperty, limit);
            }

            if (!string.IsNullOrEmpty(VisiblePropertyName))
            {
                Binding visibility = new Binding(VisiblePropertyName);
                visibility.Source = value;
                BindingOperations.SetBinding(this, VisibleProperty, visibility);
            }

            if (!string.IsNullOrEmpty(TextVisiblePropertyName))
            {
                Binding visibility = new Binding(TextVisiblePropertyName);
                visibility.Source = value;
                BindingOperations.SetBinding(this, TextVisibleProperty, visibility);
            }

            if (!string.IsNullOrEmpty(FixedLinePopertyName))
            {
                Binding visibility = new Binding(FixedLinePopertyName);
                visibility.Source = value;
                BindingOperations.SetBinding(this, FixedLineProperty, visibility);
            }
            // LineValueExists follows the same path as LineValue through AlwaysTrueConverter. WPF
            // uses FallbackValue false when the path cannot be resolved on the source, and Draw
            // then skips the line. Unlike the bindings above, this one is set on every call.
            BindingOperations.SetBinding(this, LineValueExistsProperty, new Binding(LineValuePropertyName) { Source = value, Converter = new AlwaysTrueConverter(), FallbackValue = false });
        }

    }
}
