/*
 * Draws a scaled timing diagram on a canvas. It shows an acquired-data bar, a capture-interval
 * rectangle inside it, and a measurement-interval rectangle placed by a measurement offset, each
 * with boundary lines and arrows that start at a dot. DrawFigure does all the geometry from four
 * numeric inputs and a control size, setting sizes, positions and line end points on named
 * elements created by InitializeComponent. Each numeric dependency property redraws on change at
 * the current actual size, and MeasureOverride redraws at the size that layout offers. The focus
 * properties only recolor arrows with brushes from the canvas resources, and AcqPointLineCoverter
 * scales a bound number.
 */
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation
{
    /// <summary>
    /// CaptureTimeDiagram.xaml の相互作用ロジック
    /// </summary>
    public partial class CaptureTimeDiagram : UserControl
    {
        public CaptureTimeDiagram()
        {
            // InitializeComponent creates the canvas and the named shapes that DrawFigure and the
            // focus callbacks write to.
            InitializeComponent();
        }

        #region Dependency Properties

        /// <summary>
        /// DrawFigure divides by CaptureInterval times this scale, so with the defaults
        /// (MeasInterval 1, CaptureInterval 1, scale 15) the measurement rectangle is 1/15 of the
        /// capture rectangle's width.
        /// </summary>
        public static readonly DependencyProperty MeasIntervalToCaptureIntervalScaleProperty =
            DependencyProperty.Register("MeasIntervalToCaptureIntervalScale", typeof(int), typeof(CaptureTimeDiagram), new PropertyMetadata(15, MeasIntervalToCaptureIntervalScaleChanged));

        /// <summary>
        /// Redraws with the new scale and reads every other input from the current properties;
        /// before the first layout ActualWidth and ActualHeight are 0, so the shapes collapse until
        /// MeasureOverride draws at a real size.
        /// </summary>
        private static void MeasIntervalToCaptureIntervalScaleChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)depObj;
            var newScale = (int)args.NewValue;
            diagram.DrawFigure(diagram.MeasOffset, diagram.MeasInterval, diagram.CaptureInterval,
                new Size(diagram.ActualWidth, diagram.ActualHeight), newScale);
        }
        
        public int MeasIntervalToCaptureIntervalScale
        {
            get { return (int)GetValue(MeasIntervalToCaptureIntervalScaleProperty); }
            set { SetValue(MeasIntervalToCaptureIntervalScaleProperty, value); }
        }

        /// <summary>
        /// Shifts the measurement rectangle right from the capture rectangle's left edge, scaled
        /// exactly like MeasInterval; the default 0 hides the offset arrow.
        /// </summary>
        public static readonly DependencyProperty MeasOffsetProperty =
            DependencyProperty.Register("MeasOffset", typeof(int), typeof(CaptureTimeDiagram), new PropertyMetadata(0, MeasOffsetChanged));

        private static void MeasOffsetChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)depObj;
            var newOffset = (int)args.NewValue;
            // The property already holds newOffset when this runs, which keeps it in step with the
            // MeasOffset check inside DrawFigure.
            diagram.DrawFigure(newOffset, diagram.MeasInterval, diagram.CaptureInterval,
                new Size(diagram.ActualWidth, diagram.ActualHeight), diagram.MeasIntervalToCaptureIntervalScale);
        }

        public int MeasOffset
        {
            get { return (int)GetValue(MeasOffsetProperty); }
            set { SetValue(MeasOffsetProperty, value); }
        }

        /// <summary>
        /// Sets the measurement rectangle width in the same units as MeasOffset; both are ints,
        /// while CaptureInterval alone is a double.
        /// </summary>
        public static readonly DependencyProperty MeasIntervalProperty =
            DependencyProperty.Register("MeasInterval", typeof(int), typeof(CaptureTimeDiagram), new PropertyMetadata(1, MeasIntervalChanged));

        private static void MeasIntervalChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)depObj;
            var newInterval = (int)args.NewValue;
            
            diagram.DrawFigure(diagram.MeasOffset, newInterval, diagram.CaptureInterval,
                new Size(diagram.ActualWidth, diagram.ActualHeight), diagram.MeasIntervalToCaptureIntervalScale);
        }


        public int MeasInterval
        {
            get { return (int)GetValue(MeasIntervalProperty); }
            set { SetValue(MeasIntervalProperty, value); }
        }

        /// <summary>
        /// The default is written as (double)1 because a PropertyMetadata default must match the
        /// registered type, and a boxed int would make registration throw.
        /// </summary>
        public static readonly DependencyProperty CaptureIntervalProperty =
            DependencyProperty.Register("CaptureInterval", typeof(double), typeof(CaptureTimeDiagram), new PropertyMetadata((double)1, CaptureIntervalChanged));
        private static void CaptureIntervalChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)depObj;
            var newInterval = (double)args.NewValue;
            
            diagram.DrawFigure(diagram.MeasOffset, diagram.MeasInterval, newInterval,
                new Size(diagram.ActualWidth, diagram.ActualHeight), diagram.MeasIntervalToCaptureIntervalScale);
        }
        public double CaptureInterval
        {
            get { return (double)GetValue(CaptureIntervalProperty); }
            set { SetValue(CaptureIntervalProperty, value); }
        }

        public static readonly DependencyProperty IsCaptureIntervalFocusedProperty =
            DependencyProperty.Register("IsCaptureIntervalFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsCaptureIntervalFocusedChanged));

        /// <summary>
        /// Picks the focused or default brush from the new value and applies it to the arrow stroke
        /// and to both the stroke and fill of its start dot. Four properties share this callback,
        /// so whichever changed last decides the color: clearing one turns the arrow back to
        /// default even while another is still true.
        /// </summary>
        private static void IsCaptureIntervalFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            // Looks only in the canvas's own resource dictionary, so both keys must be defined
            // there; a missing key yields null and the arrow loses its brush.
            var defaultColor = (Brush)diagram.Canvas.Resources["DefaultLineColor"];
            var focusedColor = (Brush)diagram.Canvas.Resources["FocusedLineColor"];
            var lineColor = isFocused ? focusedColor : defaultColor;
            diagram.CaptureIntervalArrow.Stroke = lineColor;
            diagram.CaptureIntervalArrowCircle.Stroke = lineColor;
            diagram.CaptureIntervalArrowCircle.Fill = lineColor;
        }

        public bool IsCaptureIntervalFocused
        {
            get { return (bool)GetValue(IsCaptureIntervalFocusedProperty); }
            set { SetValue(IsCaptureIntervalFocusedProperty, value); }
        }

        /// <summary>
        /// Has no change callback and is not read by DrawFigure, so setting it never redraws; it
        /// only holds the string.
        /// </summary>
        public static readonly DependencyProperty AcquisitionPointProperty = DependencyProperty.Register("AcquisitionPoint", typeof(string), typeof(CaptureTimeDiagram), new PropertyMetadata(null));

        public string AcquisitionPoint
        {
            get { return (string)GetValue(AcquisitionPointProperty); }
            set { SetValue(AcquisitionPointProperty, value); }
        }

        public static readonly DependencyProperty IsMeasOffsetFocusedProperty =
            DependencyProperty.Register("IsMeasOffsetFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasOffsetFocusedChanged));

        /// <summary>
        /// Shared with IsMeasOffsetSymbolFocused, so the later of the two changes sets the offset
        /// arrow's color, even while the arrow is hidden.
        /// </summary>
        private static void IsMeasOffsetFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            var defaultColor = (Brush)diagram.Canvas.Resources["DefaultLineColor"];
            var focusedColor = (Brush)diagram.Canvas.Resources["FocusedLineColor"];
            var lineColor = isFocused ? focusedColor : defaultColor;
            diagram.MeasOffsetArrow.Stroke = lineColor;
            diagram.MeasOffsetArrowCircle.Stroke = lineColor;
            diagram.MeasOffsetArrowCircle.Fill = lineColor;
        }

        public bool IsMeasOffsetFocused
        {
            get { return (bool)GetValue(IsMeasOffsetFocusedProperty); }
            set { SetValue(IsMeasOffsetFocusedProperty, value); }
        }

        /// <summary>
        /// Reuses IsMeasOffsetFocusedChanged, so it colors the same offset arrow and dot as
        /// IsMeasOffsetFocused.
        /// </summary>
        public static readonly DependencyProperty IsMeasOffsetSymbolFocusedProperty =
            DependencyProperty.Register("IsMeasOffsetSymbolFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasOffsetFocusedChanged));

        public bool IsMeasOffsetSymbolFocused
        {
            get { return (bool)GetValue(IsMeasOffsetSymbolFocusedProperty); }
            set { SetValue(IsMeasOffsetSymbolFocusedProperty, value); }
        }

        public static readonly DependencyProperty IsMeasIntervalFocusedProperty =
            DependencyProperty.Register("IsMeasIntervalFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasIntervalFocusedChanged));

        /// <summary>
        /// Shared with IsMeasIntervalSymbolFocused, and it recolors only the measurement-interval
        /// arrow and its dot.
        /// </summary>
        private static void IsMeasIntervalFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            var defaultColor = (Brush)diagram.Canvas.Resources["DefaultLineColor"];
            var focusedColor = (Brush)diagram.Canvas.Resources["FocusedLineColor"];
            var lineColor = isFocused ? focusedColor : defaultColor;
            diagram.MeasIntervalArrow.Stroke = lineColor;
            diagram.MeasIntervalArrowCircle.Stroke = lineColor;
            diagram.MeasIntervalArrowCircle.Fill = lineColor;
        }

        public bool IsMeasIntervalFocused
        {
            get { return (bool)GetValue(IsMeasIntervalFocusedProperty); }
            set { SetValue(IsMeasIntervalFocusedProperty, value); }
        }

        /// <summary>
        /// Reuses IsMeasIntervalFocusedChanged, so it drives the same measurement-interval arrow
        /// color.
        /// </summary>
        public static readonly DependencyProperty IsMeasIntervalSymbolFocusedProperty =
            DependencyProperty.Register("IsMeasIntervalSymbolFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasIntervalFocusedChanged));
        public bool IsMeasIntervalSymbolFocused
        {
            get { return (bool)GetValue(IsMeasIntervalSymbolFocusedProperty); }
            set { SetValue(IsMeasIntervalSymbolFocusedProperty, value); }
        }

        /// <summary>
        /// Like the Mode and FromSig flags below, this reuses IsCaptureIntervalFocusedChanged and
        /// colors the capture-interval arrow.
        /// </summary>
        public static readonly DependencyProperty IsCaptureIntervalMaxFocusedProperty =
            DependencyProperty.Register("IsCaptureIntervalMaxFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsCaptureIntervalFocusedChanged));

        public bool IsCaptureIntervalMaxFocused
        {
            get { return (bool)GetValue(IsCaptureIntervalMaxFocusedProperty); }
            set { SetValue(IsCaptureIntervalMaxFocusedProperty, value); }
        }

        public static readonly DependencyProperty IsCaptureIntervalModeFocusedProperty =
            DependencyProperty.Register("IsCaptureIntervalModeFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsCaptureIntervalFocusedChanged));

        public bool IsCaptureIntervalModeFocused
        {
            get { return (bool)GetValue(IsCaptureIntervalModeFocusedProperty); }
            set { SetValue(IsCaptureIntervalModeFocusedProperty, value); }
        }

        public static readonly DependencyProperty IsCaptureIntervalFromSigFocusedProperty =
            DependencyProperty.Register("IsCaptureIntervalFromSigFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsCaptureIntervalFocusedChanged));

        public bool IsCaptureIntervalFromSigFocused
        {
            get { return (bool)GetValue(IsCaptureIntervalFromSigFocusedProperty); }
            set { SetValue(IsCaptureIntervalFromSigFocusedProperty, value); }
        }



        #endregion

        #region Overrides

        /// <summary>
        /// Draws with the size being offered rather than the previous actual size, so a resize
        /// shows in the same layout pass. An unbounded dimension falls back to the current actual
        /// size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // For example, inside a vertical StackPanel the offered height is infinite, so the
            // previous ActualHeight is used while the offered width is kept.
            var drawSize = new Size(double.IsInfinity(constraint.Width) ? ActualWidth : constraint.Width,
                double.IsInfinity(constraint.Height) ? ActualHeight : constraint.Height);
            DrawFigure(MeasOffset, MeasInterval, CaptureInterval, drawSize, MeasIntervalToCaptureIntervalScale);
            // The drawing does not change the returned desired size, which comes from the base
            // measure of the content.
            return base.MeasureOverride(constraint);
        }

        #endregion

        /// <summary>
        /// Computes every position as a fraction of controlSize, so the diagram scales with the
        /// control and only the 4 px arrow depth is fixed. Example at 400 by 200 with MeasOffset 3,
        /// MeasInterval 1, CaptureInterval 1 and scale 15: the capture rectangle is 280 wide and 30
        /// high at x 48, y 40; the offset is 280 × 3/15 = 56 and the measurement rectangle is
        /// 280/15 ≈ 18.7 wide, spanning x 104 to about 122.7.
        /// </summary>
        private void DrawFigure(int measOffset, int measInterval, double captureInterval, Size controlSize, int measIntervalToCaptureIntervalScale)
        {
            var captureRectHeight = controlSize.Height * 0.15;
            var captureRectYPosition = controlSize.Height * 0.2;
            var captureRectWidth = controlSize.Width * 0.7;
            var captureRectXPosition = controlSize.Width * 0.12;

            // measOffset is an int but captureInterval is a double, so the division is floating
            // point and a small offset is not truncated to zero.
            var measRectOffset = captureRectWidth * (measOffset / (captureInterval * measIntervalToCaptureIntervalScale));

            var acqDataWidth = controlSize.Width * 0.85;
            var measIntervalLineHeight = controlSize.Height * 0.7;
            var captureIntervalArrowHeight = controlSize.Height * 0.8;
            var measRectWidth = captureRectWidth * (measInterval / (captureInterval * measIntervalToCaptureIntervalScale));

            // The dot diameter follows the height, so a height of 200 gives a 7 px dot, centred on
            // each arrow's start by subtracting half the diameter from its left and top.
            var arrowCircleDiameter = controlSize.Height * 0.035;
            const double depthOfArrow = 4;
            // Vertical levels from top to bottom: the rectangles span 20% to 35%, the offset arrow
            // sits at 50%, the measurement arrow at 60%, the measurement lines reach down to 70%,
            // the capture arrow sits at 80% and the capture lines reach 90%.
            var measIntervalArrowHeight = controlSize.Height * 0.6;
            var lineBottomHeight = controlSize.Height * 0.9;

            AcqDataRect.Width = acqDataWidth;
            AcqDataRect.Height = captureRectHeight;
            // No Canvas.SetLeft here, so the bar keeps whatever left position it already has; at
            // 85% of the width it is wider than the 70% capture rectangle.
            Canvas.SetTop(AcqDataRect, captureRectYPosition);

            CaptureIntervalRect.Width = captureRectWidth;
            CaptureIntervalRect.Height = captureRectHeight;
            Canvas.SetTop(CaptureIntervalRect, captureRectYPosition);
            Canvas.SetLeft(CaptureIntervalRect, captureRectXPosition);

            MeasIntervalRect.Width = measRectWidth;
            MeasIntervalRect.Height = captureRectHeight;
            Canvas.SetTop(MeasIntervalRect, captureRectYPosition);
            // Placed relative to the capture rectangle's left edge, so an offset larger than
            // CaptureInterval × scale pushes it past the capture rectangle's right side.
            Canvas.SetLeft(MeasIntervalRect, captureRectXPosition + measRectOffset);

            // The vertical boundary lines start at the rectangles' bottom edge, 20% + 15% = 35% of
            // the height.
            CaptureIntervalLineLeft.X1 = captureRectXPosition;
            CaptureIntervalLineLeft.Y1 = captureRectYPosition + captureRectHeight;
            CaptureIntervalLineLeft.X2 = captureRectXPosition;
            CaptureIntervalLineLeft.Y2 = lineBottomHeight;

            CaptureIntervalLineRight.X1 = captureRectXPosition + captureRectWidth;
            CaptureIntervalLineRight.Y1 = captureRectYPosition + captureRectHeight;
            CaptureIntervalLineRight.X2 = captureRectXPosition + captureRectWidth;
            CaptureIntervalLineRight.Y2 = lineBottomHeight;
            
            // The measurement lines stop at 70% of the height, so they end above the capture arrow
            // at 80%.
            MeasIntervalLineLeft.X1 = captureRectXPosition + measRectOffset;
            MeasIntervalLineLeft.Y1 = captureRectYPosition + captureRectHeight;
            MeasIntervalLineLeft.X2 = captureRectXPosition + measRectOffset;
            MeasIntervalLineLeft.Y2 = measIntervalLineHeight;
            
            MeasIntervalLineRight.X1 = captureRectXPosition + measRectOffset + measRectWidth;
            MeasIntervalLineRight.Y1 = captureRectYPosition + captureRectHeight;
            MeasIntervalLineRight.X2 = captureRectXPosition + measRectOffset + measRectWidth;
            MeasIntervalLineRight.Y2 = measIntervalLineHeight;
            
            CaptureIntervalArrow.X1 = captureRectXPosition;
            CaptureIntervalArrow.Y1 = captureIntervalArrowHeight;
            // Ends depthOfArrow short of the right boundary line; with x 48 and width 280 the line
            // runs from 48 to 324.
            CaptureIntervalArrow.X2 = captureRectXPosition + captureRectWidth - depthOfArrow;
            CaptureIntervalArrow.Y2 = captureIntervalArrowHeight;
            CaptureIntervalArrowCircle.Height = arrowCircleDiameter;
            CaptureIntervalArrowCircle.Width = arrowCircleDiameter;
            Canvas.SetTop(CaptureIntervalArrowCircle, captureIntervalArrowHeight - arrowCircleDiameter / 2);
            Canvas.SetLeft(CaptureIntervalArrowCircle, captureRectXPosition - arrowCircleDiameter / 2);
            
            // Starts at the measurement rectangle's left edge, so this arrow moves with
            // MeasOffset.
            MeasIntervalArrow.X1 = captureRectXPosition + measRectOffset;
            MeasIntervalArrow.Y1 = measIntervalArrowHeight;
            MeasIntervalArrow.X2 = captureRectXPosition + measRectOffset + measRectWidth - depthOfArrow;
            MeasIntervalArrow.Y2 = measIntervalArrowHeight;
            MeasIntervalArrowCircle.Height = arrowCircleDiameter;
            MeasIntervalArrowCircle.Width = arrowCircleDiameter;
            Canvas.SetTop(MeasIntervalArrowCircle, measIntervalArrowHeight - arrowCircleDiameter / 2);
            Canvas.SetLeft(MeasIntervalArrowCircle, captureRectXPosition + measRectOffset - arrowCircleDiameter / 2);

            // Tests the property rather than the measOffset argument. They agree because every
            // caller passes the current property value. Zero or a negative offset hides the arrow and its dot.
            if (MeasOffset > 0)
            {
                MeasOffsetArrow.Visibility = Visibility.Visible;
                MeasOffsetArrowCircle.Visibility = Visibility.Visible;
                MeasOffsetArrow.X1 = captureRectXPosition;
                MeasOffsetArrow.Y1 = controlSize.Height * 0.5;
                // Runs from the capture rectangle's left edge to 4 px before the measurement
                // rectangle's left edge, which is 48 to 100 in the example above.
                MeasOffsetArrow.X2 = captureRectXPosition + measRectOffset - depthOfArrow;
                MeasOffsetArrow.Y2 = controlSize.Height * 0.5;
                MeasOffsetArrowCircle.Height = arrowCircleDiameter;
                MeasOffsetArrowCircle.Width = arrowCircleDiameter;
                Canvas.SetTop(MeasOffsetArrowCircle, controlSize.Height * 0.5 - arrowCircleDiameter / 2);
                Canvas.SetLeft(MeasOffsetArrowCircle, captureRectXPosition - arrowCircleDiameter / 2);
            }
            else
            {
                // Only visibility changes here, and the arrow keeps its last coordinates until an
                // offset above zero recomputes them.
                MeasOffsetArrow.Visibility = Visibility.Hidden;
                MeasOffsetArrowCircle.Visibility = Visibility.Hidden;
            }
        }
    }

    /// <summary>
    /// It is both a markup extension and a value converter, so XAML can create it inline with a
    /// Factor and use it as a binding converter.
    /// </summary>
    internal class AcqPointLineCoverter : MarkupExtension, System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// While unset, Factor is 0, so every converted value becomes 0.
        /// </summary>
        public double Factor { get; set; }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = (System.Convert.ToDouble(value));

            // For example, a value of 200 with Factor 0.5 gives 100.0, always returned as a boxed
            // double whatever targetType asks for.
            return val * Factor;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the value unchanged, with no division by Factor on the way back.
            return value;
        }
    }
}
