/*
 * Draws a horizontal time diagram on a canvas: one bar for the captured span, with a search-time
 * bar, a measurement-offset bar and a measurement-interval bar scaled against it, each marked by
 * vertical boundary lines and a horizontal arrow that starts at a dot. Each of the five numeric
 * dependency properties calls DrawFigure when it changes, passing its new value and reading the
 * other four from the control, with the size taken from ActualWidth and ActualHeight.
 * MeasureOverride also calls DrawFigure on every measure pass. Offset and interval are counts
 * divided by SymbolRate to give time. Every bar width is that time as a fraction of ActualAcqTime.
 * The boolean properties only show or hide the search-time shapes, or switch an arrow and its dot
 * between the "DefaultLineColor" and "FocusedLineColor" brushes in the canvas resources.
 */
using System.Windows.Media;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Keysight.Ccl.Api.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Interaction logic for CaptureTimeDiagram.xaml
    /// </summary>
    public partial class CaptureTimeDiagram : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Divides MeasOffset and MeasInterval to turn counts into the time unit of ActualAcqTime.
        /// With the default of 1e6, an offset of 100 becomes 100 / 1e6 = 1e-4 in that unit.
        /// </summary>
        public static readonly DependencyProperty SymbolRateProperty =
            DependencyProperty.Register("SymbolRate", typeof(double), typeof(CaptureTimeDiagram), new PropertyMetadata(1e6, SymbolRateChanged));

        private static void SymbolRateChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)depObj;
            var symbolRate = (double)args.NewValue;
            // Before the first layout pass ActualWidth and ActualHeight are 0, so a redraw from
            // here gives every shape zero size and position until MeasureOverride draws again with
            // a real size.
            ctd.DrawFigure(ctd.MeasOffset, ctd.MeasInterval, ctd.SearchTime, ctd.ActualAcqTime, new Size(ctd.ActualWidth, ctd.ActualHeight), symbolRate);
        }

        public double SymbolRate
        {
            get
            {
                return (double)GetValue(SymbolRateProperty);
            }
            set
            {
                SetValue(SymbolRateProperty, value);
            }
        }
        
        /// <summary>
        /// The offset is a count that DrawFigure divides by SymbolRate. A value of 0 or less hides
        /// the offset bar, its arrow and its dot, but the measurement bar is still shifted by it.
        /// </summary>
        public static readonly DependencyProperty MeasOffsetProperty =
            DependencyProperty.Register("MeasOffset", typeof(int), typeof(CaptureTimeDiagram), new PropertyMetadata(0, MeasOffsetChanged));

        private static void MeasOffsetChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)depObj;
            var measOffset = (int)args.NewValue;
            ctd.DrawFigure(measOffset, ctd.MeasInterval, ctd.SearchTime, ctd.ActualAcqTime, new Size(ctd.ActualWidth, ctd.ActualHeight), ctd.SymbolRate);
        }

        public int MeasOffset
        {
            get
            {
                return (int)GetValue(MeasOffsetProperty);
            }
            set
            {
                SetValue(MeasOffsetProperty, value);
            }
        }

        /// <summary>
        /// The default of 1 makes the measurement bar one count wide, i.e. 1 / SymbolRate in time.
        /// </summary>
        public static readonly DependencyProperty MeasIntervalProperty =
            DependencyProperty.Register("MeasInterval", typeof(int), typeof(CaptureTimeDiagram), new PropertyMetadata(1, MeasIntervalChanged));

        private static void MeasIntervalChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)depObj;
            var measInterval = (int)args.NewValue;
            ctd.DrawFigure(ctd.MeasOffset, measInterval, ctd.SearchTime, ctd.ActualAcqTime, new Size(ctd.ActualWidth, ctd.ActualHeight), ctd.SymbolRate);
        }

        public int MeasInterval
        {
            get
            {
                return (int)GetValue(MeasIntervalProperty);
            }
            set
            {
                SetValue(MeasIntervalProperty, value);
            }
        }

        /// <summary>
        /// DrawFigure uses only the ratio SearchTime / ActualAcqTime, so both must be in the same
        /// unit. With both defaults at 1.0, the search bar spans the whole acquisition bar.
        /// </summary>
        public static readonly DependencyProperty SearchTimeProperty =
            DependencyProperty.Register("SearchTime", typeof(double), typeof(CaptureTimeDiagram), new PropertyMetadata(1.0, SearchTimeChanged));

        private static void SearchTimeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)depObj;
            var searchTimeSec = (double)args.NewValue;
            ctd.DrawFigure(ctd.MeasOffset, ctd.MeasInterval, searchTimeSec, ctd.ActualAcqTime, new Size(ctd.ActualWidth, ctd.ActualHeight), ctd.SymbolRate);
        }

        public double SearchTime
        {
            get
            {
                return (double)GetValue(SearchTimeProperty);
            }
            set
            {
                SetValue(SearchTimeProperty, value);
            }
        }

        /// <summary>
        /// This is the reference span that always maps to 80% of the control width. A value that is
        /// zero, negative, NaN or infinite makes DrawFigure return without redrawing, so the shapes
        /// keep their last geometry.
        /// </summary>
        public static readonly DependencyProperty ActualAcqTimeProperty =
            DependencyProperty.Register("ActualAcqTime", typeof(double), typeof(CaptureTimeDiagram), new PropertyMetadata(1.0, ActualAcqTimeChanged));

        private static void ActualAcqTimeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)depObj;
            var actualAcqTime = (double)args.NewValue;
            ctd.DrawFigure(ctd.MeasOffset, ctd.MeasInterval, ctd.SearchTime, actualAcqTime, new Size(ctd.ActualWidth, ctd.ActualHeight), ctd.SymbolRate);
        }

        public double ActualAcqTime
        {
            get
            {
                return (double)GetValue(ActualAcqTimeProperty);
            }
            set
            {
                SetValue(ActualAcqTimeProperty, value);
            }
        }

        public static readonly DependencyProperty IsSearchTimeVisibleProperty =
            DependencyProperty.Register("IsSearchTimeVisible", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsSearchTimeVisibleChanged));

        /// <summary>
        /// The rectangle, the search lines, the arrow and its dot are all updated here.
        /// </summary>
        private static void IsSearchTimeVisibleChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)dependencyObject;
            var isSearchTimeVisible = (bool)args.NewValue;
            // Only visibility changes here; the search shapes are positioned by DrawFigure.
            // DrawFigure applies the same visibility rule on each redraw, so the two places must
            // stay in step. Hidden keeps the shapes' layout space, unlike Collapsed.
            ctd.SearchDataRect.Visibility = isSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            ctd.SearchTimeLineLeft.Visibility = ctd.SearchDataRect.Visibility;
            ctd.SearchTimeLineRight.Visibility = ctd.SearchDataRect.Visibility;
            ctd.SearchTimeArrow.Visibility = ctd.SearchDataRect.Visibility;
            ctd.SearchTimeArrowCircle.Visibility = ctd.SearchDataRect.Visibility;
        }

        public bool IsSearchTimeVisible
        {
            get
            {
                return (bool)GetValue(IsSearchTimeVisibleProperty);
            }
            set
            {
                SetValue(IsSearchTimeVisibleProperty, value);
            }
        }

        public static readonly DependencyProperty IsCaptureIntervalFocusedProperty =
            DependencyProperty.Register("IsCaptureIntervalFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsCaptureIntervalFocusedChanged));

        private static void IsCaptureIntervalFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            // Both brushes are looked up by key in the Canvas resources on every change. The
            // chosen brush is used for the arrow line's stroke and for the dot's stroke and fill.
            Brush defaultBrush = (Brush)ctd.Canvas.Resources["DefaultLineColor"];
            Brush focusedBrush = (Brush)ctd.Canvas.Resources["FocusedLineColor"];
            Brush b = isFocused ? focusedBrush : defaultBrush;
            ctd.CaptureIntervalArrow.Stroke = b;
            ctd.CaptureIntervalArrowCircle.Stroke = b;
            ctd.CaptureIntervalArrowCircle.Fill = b;
        }

        public bool IsCaptureIntervalFocused
        {
            get
            {
                return (bool)GetValue(IsCaptureIntervalFocusedProperty);
            }
            set
            {
                SetValue(IsCaptureIntervalFocusedProperty, value);
            }
        }

        public static readonly DependencyProperty IsSearchTimeFocusedProperty =
            DependencyProperty.Register("IsSearchTimeFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsSearchTimeFocusedChanged));

        private static void IsSearchTimeFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            Brush defaultBrush = (Brush)ctd.Canvas.Resources["DefaultLineColor"];
            Brush focusedBrush = (Brush)ctd.Canvas.Resources["FocusedLineColor"];
            Brush b = isFocused ? focusedBrush : defaultBrush;
            ctd.SearchTimeArrow.Stroke = b;
            ctd.SearchTimeArrowCircle.Stroke = b;
            ctd.SearchTimeArrowCircle.Fill = b;
        }

        public bool IsSearchTimeFocused
        {
            get
            {
                return (bool)GetValue(IsSearchTimeFocusedProperty);
            }
            set
            {
                SetValue(IsSearchTimeFocusedProperty, value);
            }
        }

        /// <summary>
        /// This shares IsSearchTimeFocusedChanged with IsSearchTimeFocused. The callback uses only
        /// this property's new value, so whichever of the two changed last sets the brush. For
        /// example, setting IsSearchTimeFocused to true and then this property to false leaves the
        /// default brush.
        /// </summary>
        public static readonly DependencyProperty IsSearchTimeSymbolFocusedProperty =
            DependencyProperty.Register("IsSearchTimeSymbolFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsSearchTimeFocusedChanged));

        public bool IsSearchTimeSymbolFocused
        {
            get
            {
                return (bool)GetValue(IsSearchTimeSymbolFocusedProperty);
            }
            set
            {
                SetValue(IsSearchTimeSymbolFocusedProperty, value);
            }
        }

        public static readonly DependencyProperty IsMeasOffsetFocusedProperty =
            DependencyProperty.Register("IsMeasOffsetFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasOffsetFocusedChanged));

        private static void IsMeasOffsetFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            Brush defaultBrush = (Brush)ctd.Canvas.Resources["DefaultLineColor"];
            Brush focusedBrush = (Brush)ctd.Canvas.Resources["FocusedLineColor"];
            Brush b = isFocused ? focusedBrush : defaultBrush;
            ctd.MeasOffsetArrow.Stroke = b;
            ctd.MeasOffsetArrowCircle.Stroke = b;
            ctd.MeasOffsetArrowCircle.Fill = b;
        }

        public bool IsMeasOffsetFocused
        {
            get
            {
                return (bool)GetValue(IsMeasOffsetFocusedProperty);
            }
            set
            {
                SetValue(IsMeasOffsetFocusedProperty, value);
            }
        }

        /// <summary>
        /// This shares IsMeasOffsetFocusedChanged with IsMeasOffsetFocused, so the last of the two
        /// to change decides whether the offset arrow is drawn with the focused or the default
        /// brush.
        /// </summary>
        public static readonly DependencyProperty IsMeasOffsetSymbolFocusedProperty =
            DependencyProperty.Register("IsMeasOffsetSymbolFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasOffsetFocusedChanged));

        public bool IsMeasOffsetSymbolFocused
        {
            get
            {
                return (bool)GetValue(IsMeasOffsetSymbolFocusedProperty);
            }
            set
            {
                SetValue(IsMeasOffsetSymbolFocusedProperty, value);
            }
        }

        public static readonly DependencyProperty IsMeasIntervalFocusedProperty =
            DependencyProperty.Register("IsMeasIntervalFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasIntervalFocusedChanged));

        private static void IsMeasIntervalFocusedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            CaptureTimeDiagram ctd = (CaptureTimeDiagram)dependencyObject;
            var isFocused = (bool)args.NewValue;
            Brush defaultBrush = (Brush)ctd.Canvas.Resources["DefaultLineColor"];
            Brush focusedBrush = (Brush)ctd.Canvas.Resources["FocusedLineColor"];
            Brush b = isFocused ? focusedBrush : defaultBrush;
            ctd.MeasIntervalArrow.Stroke = b;
            ctd.MeasIntervalArrowCircle.Stroke = b;
            ctd.MeasIntervalArrowCircle.Fill = b;
        }

        public bool IsMeasIntervalFocused
        {
            get
            {
                return (bool)GetValue(IsMeasIntervalFocusedProperty);
            }
            set
            {
                SetValue(IsMeasIntervalFocusedProperty, value);
            }
        }

        /// <summary>
        /// This shares IsMeasIntervalFocusedChanged with IsMeasIntervalFocused, so the last of the
        /// two to change decides the interval arrow's brush.
        /// </summary>
        public static readonly DependencyProperty IsMeasIntervalSymbolFocusedProperty =
            DependencyProperty.Register("IsMeasIntervalSymbolFocused", typeof(bool), typeof(CaptureTimeDiagram), new PropertyMetadata(false, IsMeasIntervalFocusedChanged));

        public bool IsMeasIntervalSymbolFocused
        {
            get
            {
                return (bool)GetValue(IsMeasIntervalSymbolFocusedProperty);
            }
            set
            {
                SetValue(IsMeasIntervalSymbolFocusedProperty, value);
            }
        }

        #endregion

        #region methods

        public CaptureTimeDiagram()
        {
            // This creates the named canvas elements (rectangles, lines, arrows, dots) that every
            // property callback and DrawFigure write to.
            InitializeComponent();
        }

        /// <summary>
        /// Redraws on every measure pass using the size it is offered; an infinite side is replaced
        /// by the current actual size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // An infinite side, as offered by a scrolling or stacking parent, cannot be scaled, so
            // the current rendered size is used for that side instead. If the control has not been
            // laid out yet, that size is 0.
            Size drawSize = new Size(double.IsInfinity(constraint.Width) ? ActualWidth : constraint.Width, double.IsInfinity(constraint.Height) ? ActualHeight : constraint.Height);
            DrawFigure(MeasOffset, MeasInterval, SearchTime, ActualAcqTime, drawSize, SymbolRate);
            // The desired size returned comes from the base measure of the content, not from
            // drawSize, so the redraw does not change how much space the control asks for.
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Maps times to pixels from 10% to 90% of the width. Example: width 500, height 200,
        /// capturedTime 1e-3, searchTime 5e-4, symbolRate 1e6, measOffset 100 and measInterval 200
        /// give a left edge of 50 and a base width of 400. The search bar is 400 * 0.5 = 200 wide,
        /// the offset is 400 * (100 / 1e6 / 1e-3) = 40 wide and the interval is 80 wide, starting
        /// at x = 90. All bars sit from y = 40 to y = 70.
        /// </summary>
        private void DrawFigure(int measOffset, int measInterval, double searchTime, double capturedTime, Size controlSize, double symbolRate)
        {
            //Figure invalid
            if (double.IsInfinity(searchTime) || double.IsInfinity(capturedTime) || double.IsNaN(searchTime) || double.IsNaN(capturedTime) || searchTime <= 0 || capturedTime <= 0)
            {
                // Returning here leaves every shape exactly as the previous successful call placed
                // it, because nothing is reset first.
                return;
            }
            //Parameter
            double height = controlSize.Height * 0.15;
            // The vertical layout is in fractions of the height. The bars run from 20% to 35%. The
            // measurement lines drop to 50%, the search lines to 70% and the capture lines to 90%.
            // The offset and interval arrows share the 45% row, the search arrow sits at 60% and
            // the capture arrow at 80%.
            double tagetDataHeightTop = controlSize.Height * 0.2;
            double acqDataWidthBase = controlSize.Width * 0.8;
            double acqDataWidthLeft = controlSize.Width * 0.1;
            double acqDataWidth = acqDataWidthBase;
            // The ratio is not clamped, so a search time longer than the captured time draws a
            // search bar that runs past the right end of the acquisition bar.
            double searchTimeWidth = acqDataWidthBase * (searchTime / capturedTime);
            double searchDataDataWidthLeft = acqDataWidthLeft;
            // measOffset is an int but symbolRate is a double, so this is floating-point division
            // and small offsets are not truncated to zero.
            double measOffsetWidth = acqDataWidthBase * (measOffset / symbolRate / capturedTime);
            double measOffsetLeft = acqDataWidthLeft;
            double measIntervalWidth = acqDataWidthBase * (measInterval / symbolRate / capturedTime);
            // This equals measOffsetLeft + measOffsetWidth, so the measurement bar begins exactly
            // where the offset bar ends.
            double measDataWidthLeft = acqDataWidthBase * (measOffset / symbolRate / capturedTime) + acqDataWidthLeft;
            double intervalLineTop = controlSize.Height * 0.5;
            double lineBottom = controlSize.Height * 0.7;
            double lineBottomSearch = controlSize.Height * 0.8;
            double arrowSize = controlSize.Height * 0.035;
            // This is a fixed 4 pixels, unlike the other sizes, which scale with the control. It
            // pulls each arrow's end back from the boundary it points to. For a segment narrower
            // than 4 pixels, the arrow's X2 ends up left of X1.
            double arrowDiff = 4;
            
            double intervalIndicatorTop = controlSize.Height * 0.45;
            double measOffsetTextTop = controlSize.Height * 0.6;
            double labelBottom = controlSize.Height * 0.9;

            //Rect
            AcqDataRect.Width = acqDataWidth;
            AcqDataRect.Height = height;
            Canvas.SetTop(AcqDataRect, tagetDataHeightTop);
            Canvas.SetLeft(AcqDataRect, acqDataWidthLeft);
            SearchDataRect.Width = searchTimeWidth;
            SearchDataRect.Height = height;
            Canvas.SetTop(SearchDataRect, tagetDataHeightTop);
            Canvas.SetLeft(SearchDataRect, searchDataDataWidthLeft);
            // Visibility is reapplied on each redraw, matching IsSearchTimeVisibleChanged.
            SearchDataRect.Visibility = IsSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            MeasDataRect.Width = measIntervalWidth;
            MeasDataRect.Height = height;
            Canvas.SetTop(MeasDataRect, tagetDataHeightTop);
            Canvas.SetLeft(MeasDataRect, measDataWidthLeft);

            //Line
            CaptureIntervalLineLeft.X1 = acqDataWidthLeft;
            // Every boundary line starts at the bottom edge of the bars (35% of the height) and
            // drops to its own depth, so longer spans get longer lines.
            CaptureIntervalLineLeft.Y1 = tagetDataHeightTop + height;
            CaptureIntervalLineLeft.X2 = acqDataWidthLeft;
            CaptureIntervalLineLeft.Y2 = labelBottom;
            CaptureIntervalLineRight.X1 = acqDataWidthLeft + acqDataWidthBase;
            CaptureIntervalLineRight.Y1 = tagetDataHeightTop + height;
            CaptureIntervalLineRight.X2 = acqDataWidthLeft + acqDataWidthBase;
            CaptureIntervalLineRight.Y2 = labelBottom;
            SearchTimeLineLeft.X1 = acqDataWidthLeft;
            SearchTimeLineLeft.Y1 = tagetDataHeightTop + height;
            SearchTimeLineLeft.X2 = acqDataWidthLeft;
            SearchTimeLineLeft.Y2 = lineBottom;
            SearchTimeLineLeft.Visibility = IsSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            SearchTimeLineRight.X1 = acqDataWidthLeft + searchTimeWidth;
            SearchTimeLineRight.Y1 = tagetDataHeightTop + height;
            SearchTimeLineRight.X2 = acqDataWidthLeft + searchTimeWidth;
            SearchTimeLineRight.Y2 = lineBottom;
            SearchTimeLineRight.Visibility = IsSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            MeasIntervalLineLeft.X1 = acqDataWidthLeft + measOffsetWidth;
            MeasIntervalLineLeft.Y1 = tagetDataHeightTop + height;
            MeasIntervalLineLeft.X2 = acqDataWidthLeft + measOffsetWidth;
            MeasIntervalLineLeft.Y2 = intervalLineTop;
            MeasIntervalLineRight.X1 = acqDataWidthLeft + measOffsetWidth + measIntervalWidth;
            MeasIntervalLineRight.Y1 = tagetDataHeightTop + height;
            MeasIntervalLineRight.X2 = acqDataWidthLeft + measOffsetWidth + measIntervalWidth;
            MeasIntervalLineRight.Y2 = intervalLineTop;

            //Arrow
            CaptureIntervalArrow.X1 = acqDataWidthLeft;
            // The capture arrow spans the full acquisition width at 80% of the height, below where
            // the search lines end at 70%.
            CaptureIntervalArrow.Y1 = lineBottomSearch;
            CaptureIntervalArrow.X2 = acqDataWidthLeft + acqDataWidthBase - arrowDiff;
            CaptureIntervalArrow.Y2 = lineBottomSearch;
            CaptureIntervalArrowCircle.Height = arrowSize;
            CaptureIntervalArrowCircle.Width = arrowSize;
            // Subtracting half the dot size from top and left centres the dot on the arrow's start
            // point.
            Canvas.SetTop(CaptureIntervalArrowCircle, lineBottomSearch - (arrowSize / 2));
            Canvas.SetLeft(CaptureIntervalArrowCircle, acqDataWidthLeft - (arrowSize / 2));
            SearchTimeArrow.X1 = acqDataWidthLeft;
            SearchTimeArrow.Y1 = measOffsetTextTop;
            SearchTimeArrow.X2 = acqDataWidthLeft + searchTimeWidth - arrowDiff;
            SearchTimeArrow.Y2 = measOffsetTextTop;
            SearchTimeArrow.Visibility = IsSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            SearchTimeArrowCircle.Height = arrowSize;
            SearchTimeArrowCircle.Width = arrowSize;
            Canvas.SetTop(SearchTimeArrowCircle, measOffsetTextTop - (arrowSize / 2));
            Canvas.SetLeft(SearchTimeArrowCircle, acqDataWidthLeft - (arrowSize / 2));
            SearchTimeArrowCircle.Visibility = IsSearchTimeVisible ? Visibility.Visible : Visibility.Hidden;
            MeasIntervalArrow.X1 = acqDataWidthLeft + measOffsetWidth;
            MeasIntervalArrow.Y1 = intervalIndicatorTop;
            MeasIntervalArrow.X2 = acqDataWidthLeft + measOffsetWidth + measIntervalWidth - arrowDiff;
            MeasIntervalArrow.Y2 = intervalIndicatorTop;
            MeasIntervalArrowCircle.Height = arrowSize;
            MeasIntervalArrowCircle.Width = arrowSize;
            Canvas.SetTop(MeasIntervalArrowCircle, intervalIndicatorTop - (arrowSize / 2));
            // The interval arrow starts at the offset boundary, so it continues on from the offset
            // arrow on the same 45% row.
            Canvas.SetLeft(MeasIntervalArrowCircle, acqDataWidthLeft + measOffsetWidth - (arrowSize / 2));

            // This reads the MeasOffset property rather than the measOffset argument. WPF stores
            // the new value before calling a change callback, so the two match for every caller
            // here.
            if (MeasOffset > 0)
            {
                MeasOffsetDataRect.Width = measOffsetWidth;
                MeasOffsetDataRect.Height = height;
                Canvas.SetTop(MeasOffsetDataRect, tagetDataHeightTop);
                Canvas.SetLeft(MeasOffsetDataRect, measOffsetLeft);
                MeasOffsetDataRect.Visibility = Visibility.Visible;
                MeasOffsetArrowCircle.Visibility = Visibility.Visible;
                MeasOffsetArrow.Visibility = Visibility.Visible;
                MeasOffsetArrow.X1 = acqDataWidthLeft;
                // 0.45 is the same row as intervalIndicatorTop. The offset arrow runs from the
                // left edge to the start of the interval arrow, less arrowDiff.
                MeasOffsetArrow.Y1 = controlSize.Height * 0.45;
                MeasOffsetArrow.X2 = acqDataWidthLeft + measOffsetWidth - arrowDiff;
                MeasOffsetArrow.Y2 = controlSize.Height * 0.45;
                MeasOffsetArrowCircle.Height = arrowSize;
                MeasOffsetArrowCircle.Width = arrowSize;
                Canvas.SetTop(MeasOffsetArrowCircle, controlSize.Height * 0.45 - (arrowSize / 2));
                Canvas.SetLeft(MeasOffsetArrowCircle, acqDataWidthLeft - (arrowSize / 2));
            }
            else
            {
                // The arrow, its dot and MeasOffsetDataRect are hidden.
                MeasOffsetArrow.Visibility = Visibility.Hidden;
                MeasOffsetArrowCircle.Visibility = Visibility.Hidden;
                MeasOffsetDataRect.Visibility = Visibility.Hidden;
            }
        }

        #endregion
    }
}
