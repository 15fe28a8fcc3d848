/*
 * Draws one vertical marker line on a graph at an x-axis value, with an optional text label. When
 * enabled, it draws an arrow at the graph edge instead if the value lies outside the x-axis range.
 * Every drawing input is a dependency property that SetDataContext can bind to a named source
 * property, so the line tracks its data context. Draw reads the current values on each call, picks
 * one of four drawing cases, then places the label beside the line.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Agilent.SA.Graph.DrawEngine.Wpf;

namespace Xsa.Presentation.Graph
{
    internal class VertDispLineRenderCallback : DependencyObject, IRenderCallback
    {
        public static readonly DependencyProperty LineValueProperty =
            DependencyProperty.Register("LineValue", typeof(double),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(0.0));
        public static readonly DependencyProperty LineTextProperty =
            DependencyProperty.Register("LineText", typeof(String),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(null));
        public static readonly DependencyProperty VisibleProperty =
            DependencyProperty.Register("Visible", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        public static readonly DependencyProperty TextVisibleProperty =
            DependencyProperty.Register("TextVisible", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        public static readonly DependencyProperty TextYOffsetProperty =
            DependencyProperty.Register("TextYOffset", typeof(float),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(0.0f));

        public static readonly DependencyProperty ForceTextVisibleProperty =
            DependencyProperty.Register("ForceTextVisible", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to lime; the same color is used for the line pen, the label brush and the
        /// arrow.
        /// </summary>
        public static readonly DependencyProperty LineColorProperty =
            DependencyProperty.Register("LineColor", typeof(System.Drawing.Color),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(System.Drawing.Color.Lime));
        public static readonly DependencyProperty FixedLineProperty =
            DependencyProperty.Register("FixedLine", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        /// <summary>
        /// Not meant to be set directly: SetDataContext binds it to the line value's source through
        /// AlwaysTrueConverter. It is therefore true once that binding produces a value, and false
        /// through FallbackValue otherwise. Draw skips everything while it is false.
        /// </summary>
        public static readonly DependencyProperty LineValueExistsProperty =
            DependencyProperty.Register("LineValueExists", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        public static readonly DependencyProperty DrawArrowWhenOffscreenProperty =
            DependencyProperty.Register("DrawArrowWhenOffscreen", typeof(bool),
            typeof(VertDispLineRenderCallback), new PropertyMetadata(false));

        /// <summary>
        /// Created on the first Draw that has DrawArrowWhenOffscreen set, then reused and
        /// repositioned on each draw.
        /// </summary>
        private Arrow _offscreenArrow;

        /// <summary>
        /// Visible and TextVisible start true here, overriding their false metadata defaults until
        /// bindings or callers replace them.
        /// </summary>
        public VertDispLineRenderCallback()
        {
            this.Visible = true;
            this.TextVisible = true;
            this.FixedLine = false;
        }

        public double LineValue
        {
            get { return (double)GetValue(LineValueProperty); }
            set { SetValue(LineValueProperty, value); }
        }

        public string LineText
        {
            get { return (string)GetValue(LineTextProperty); }
            set { SetValue(LineTextProperty, value); }
        }

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public bool TextVisible
        {
            get { return (bool)GetValue(TextVisibleProperty); }
            set { SetValue(TextVisibleProperty, value); }
        }

        public float TextYOffset
        {
            get { return (float)GetValue(TextYOffsetProperty); }
            set { SetValue(TextYOffsetProperty, value); }
        }

        public bool ForceTextVisible
        {
            get { return (bool)GetValue(ForceTextVisibleProperty); }
            set { SetValue(ForceTextVisibleProperty, value); }
        }

        public System.Drawing.Color LineColor
        {
            get { return (System.Drawing.Color)GetValue(LineColorProperty); }
            set
            {
                SetValue(LineColorProperty, value);
                // Keeps an already created offscreen arrow in the same color as the line.
                if (_offscreenArrow != null)
                {
                    _offscreenArrow.PenColor = value;
                }
            }
        }

        public bool FixedLine
        {
            get { return (bool)GetValue(FixedLineProperty); }
            set { SetValue(FixedLineProperty, value); }
        }

        public bool LineValueExists
        {
            get { return (bool)GetValue(LineValueExistsProperty); }
            set { SetValue(LineValueExistsProperty, value); }
        }

        public bool DrawArrowWhenOffscreen
        {
            get { return (bool)GetValue(DrawArrowWhenOffscreenProperty); }
            set { SetValue(DrawArrowWhenOffscreenProperty, value); }
        }

        /// <summary>
        /// Source property paths for SetDataContext; a property whose name is null or empty is not
        /// bound and keeps its local value.
        /// </summary>
        public string LineValuePropertyName { get; set; }
        public string LineTextPropertyName { get; set; }
        public string VisiblePropertyName { get; set; }
        public string TextVisiblePropertyName { get; set; }
        public string FixedLinePopertyName { get; set; }
        public string LineColorPropertyName { get; set; }
        public string TextYOffsetPropertyName { get; set; }
        public string ForceTextVisiblePropertyName { get; set; }
        public string DrawArrowWhenOffscreenPropertyName { get; set; }

        /// <summary>
        /// Returns without drawing when the line is hidden or its value has not been obtained from
        /// the data context.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, DrawEngineAdapter drawEngineAdapter)
        {
            if (!this.Visible || !this.LineValueExists)
            {
                return;
            }
            // Axis limits converted to pixel rows; the normal line runs between them, and the
            // label and arrow are positioned from yMax.
            int yMax = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMax);
            int yMin = drawEngineAdapter.YTransform(drawEngineAdapter.GraphProperties.YAxisMin);
            System.Drawing.Pen lineColorPen = Agilent.SA.Instrument.Shared.PenBrushFontFactory.GetPen(this.LineColor, 1,
                System.Drawing.Drawing2D.DashStyle.Solid);

            int xPos = drawEngineAdapter.XTransform(this.LineValue);

            // Both flags stay false unless DrawArrowWhenOffscreen is set, so without it an
            // out-of-range value still gets a line at its transformed x position.
            bool offScreenLeft = false;
            bool offScreenRight = false;
            if (DrawArrowWhenOffscreen)
            {
                // Compares the data value with the axis limits rather than pixels, so a value
                // exactly on a limit counts as on screen.
                offScreenLeft = LineValue < drawEngineAdapter.GraphProperties.XAxisMin;
                offScreenRight = LineValue > drawEngineAdapter.GraphProperties.XAxisMax;
                if (_offscreenArrow == null)
                {
                    _offscreenArrow = new Arrow();
                    _offscreenArrow.PenColor = LineColor;
                }
            }

            // Only one case draws: an arrow at the left edge, an arrow at the right edge, a line
            // across the axis range, or, for FixedLine, a line over the full visible clip height.
            if (offScreenLeft)
            {
                // Arrow sits 2 pixels inside the left axis edge and 20 pixels from yMax, pointing
                // left; the right-hand case mirrors this.
                _offscreenArrow.XPos = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMin) + 2;
                _offscreenArrow.YPos = yMax + 20;
                _offscreenArrow.Direction = Arrow.ArrowDirection.Left;
                _offscreenArrow.DrawLimitSymbol(drawEngineAdapter.DrawEngine.CGrid.GridRectangle, g);
            }
            else if (offScreenRight)
            {
                _offscreenArrow.XPos = drawEngineAdapter.XTransform(drawEngineAdapter.GraphProperties.XAxisMax) - 2;
                _offscreenArrow.YPos = yMax + 20;
                _offscreenArrow.Direction = Arrow.ArrowDirection.Right;
                _offscreenArrow.DrawLimitSymbol(drawEngineAdapter.DrawEngine.CGrid.GridRectangle, g);
            }
            else if(!FixedLine)
            {
                // Draw the vertical line
                g.DrawLine(lineColorPen, xPos, yMin, xPos, yMax);
            }
            else
            {
                // Runs from the top of the visible clip area to its last row (Y + Height - 1),
                // independent of the axis limits.
                g.DrawLine(lineColorPen, xPos, g.VisibleClipBounds.Y, xPos, g.VisibleClipBounds.Y + g.VisibleClipBounds.Height-1);
            }

            // Draw the line text
            if (TextVisible)
            {
                var font = Agilent.SA.Instrument.Shared.PenBrushFontFactory.GetFont("Arial",
                                    (float)WpfGraphUtils.GetScaledFontSizeInPoints(8, drawEngineAdapter));
                var textSize = Agilent.SA.Utils.ControlsHelper.MeasureStringSize(g, LineText, font);
                int textLeft;
                // ForceTextVisible clamps the label anchor to the pixel range of the x axis. For
                // example, a line at x = -50 with the axis starting at pixel 10 anchors the text
                // at 10.
                if (ForceTextVisible)
                {
                    textLeft = Math.Max(xPos, drawEngineAdapter.XTransform(drawEngineAdapter.XAxisMin));
                    textLeft = Math.Min(textLeft, drawEngineAdapter.XTransform(drawEngineAdapter.XAxisMax));
                }
                else
                {
                    textLeft = xPos;
                }

                // Label ends 4 pixels left of the anchor; if it would then start before pixel 0,
                // it moves 2 pixels to the right of the anchor. For example, anchor 30 with
                // 40-pixel text gives -14, so the text starts at 32.
                float horizPos = textLeft - textSize.Width - 4;
                if (horizPos < 0)
                {
                    horizPos = textLeft + 2;
                }
                // Vertically, the text ends 4 pixels above yMax in screen coordinates and is then
                // shifted by TextYOffset.
                g.DrawString(LineText, font, Agilent.SA.Instrument.Shared.PenBrushFontFactory.GetSolidBrush(LineColor),
                             horizPos, yMax - textSize.Height - 4 + TextYOffset);
            }
        }

        /// <summary>
        /// Call after setting the PropertyName properties; each named one gets a binding to the
        /// same source object, replacing any value set earlier.
        /// </summary>
        public void SetDataContext(object value)
        {
            if (!string.IsNullOrEmpty(LineValuePropertyName))
            {
                var myBinding = new Binding(LineValuePropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, LineValueProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(LineTextPropertyName))
            {
                var myBinding = new Binding(LineTextPropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, LineTextProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(VisiblePropertyName))
            {
                var myBinding = new Binding(VisiblePropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, VisibleProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(TextVisiblePropertyName))
            {
                var myBinding = new Binding(TextVisiblePropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, TextVisibleProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(TextYOffsetPropertyName))
            {
                var myBinding = new Binding(TextYOffsetPropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, TextYOffsetProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(ForceTextVisiblePropertyName))
            {
                var myBinding = new Binding(ForceTextVisiblePropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, ForceTextVisibleProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(FixedLinePopertyName))
            {
                var myBinding = new Binding(FixedLinePopertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, FixedLineProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(LineColorPropertyName))
            {
                var myBinding = new Binding(LineColorPropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, LineColorProperty, myBinding);
            }

            if (!string.IsNullOrEmpty(DrawArrowWhenOffscreenPropertyName))
            {
                var myBinding = new Binding(DrawArrowWhenOffscreenPropertyName);
                myBinding.Source = value;
                BindingOperations.SetBinding(this, DrawArrowWhenOffscreenProperty, myBinding);
            }

            // Binds LineValueExists to the same path as LineValue. The converter turns any value
            // the binding obtains into true, and FallbackValue gives false when it obtains none,
            // which keeps Draw from drawing.
            var converter = new AlwaysTrueConverter();
            BindingOperations.SetBinding(this, LineValueExistsProperty, new Binding(LineValuePropertyName) { Source = value, Converter = converter, FallbackValue = false });
        }
        }
}
