/*
 * Draws a timing diagram on a WPF Canvas that lays out a row of slots, or a preamble-and-message
 * sequence, showing where a measurement region sits inside each slot. Every shape is created once
 * in the constructor and kept in fixed arrays indexed by slot. DrawFigure repositions those shapes
 * from the current size and numeric properties, reached from MeasureOverride and from the change
 * callbacks of the numeric and TransientPeriod properties. DrawFigure then branches to
 * DrawPrachFigure for the Prach view, or calls DrawSlotFigure once per visible slot. Separate
 * focus properties only recolour chosen arrows and their marker circles between the default and
 * focused brushes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.PowerStep;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.PowerControl
{
    public partial class CaptureTimeFigure : UserControl
    {
        //DependencyProperies
        #region
        public static readonly DependencyProperty FigureVisibilityProperty = DependencyProperty.Register("FigureVisibility", typeof(bool), typeof(CaptureTimeFigure));

        /// <summary>
        /// Chooses the layout in DrawFigure. It has no change callback, so a new view is drawn only
        /// on the next measure pass or on a change to a property that does redraw.
        /// </summary>
        public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.Register(
            "ViewType", typeof(EnumViewType), typeof(CaptureTimeFigure));
        
        /// <summary>
        /// Plain string property with no callback. No drawing code in this class reads it.
        /// </summary>
        public static readonly DependencyProperty AcquisitionPointProperty = DependencyProperty.Register(
            "AcquisitionPoint", typeof(string), typeof(CaptureTimeFigure), new PropertyMetadata(null));
        
        /// <summary>
        /// Start of the first slot, in the same units as PcgLength. DrawSlotFigure turns it into a
        /// fraction of a slot's width. Like every double property here, a change redraws at once
        /// through DoubleParamValueChanged.
        /// </summary>
        public static readonly DependencyProperty SlotOffsetProperty = DependencyProperty.Register(
            "SlotOffset", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double) 0, DoubleParamValueChanged));

        /// <summary>
        /// True draws the slot offset arrow and its circle with the focused brush, and false draws
        /// them with the default brush.
        /// </summary>
        public static readonly DependencyProperty IsSlotOffsetFocusedProperty = DependencyProperty.Register(
            "IsSlotOffsetFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsSlotOffsetFocusedChanged));

        /// <summary>
        /// Delay from slot start to the measurement region, scaled against PcgLength. In AdvPEPCG
        /// the drawn delay comes from TransientPeriod instead of this value, and any value of 0 or
        /// less hides the delay arrows.
        /// </summary>
        public static readonly DependencyProperty MeasDelayProperty = DependencyProperty.Register(
            "MeasDelay", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)96, DoubleParamValueChanged));

        public static readonly DependencyProperty IsMeasDelayFocusedProperty = DependencyProperty.Register(
            "IsMeasDelayFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsMeasDelayFocusedChanged));

        /// <summary>
        /// Length of the measurement region, scaled against PcgLength. The AdvPEPCG view replaces
        /// it with a fixed share of the slot.
        /// </summary>
        public static readonly DependencyProperty MeasIntervalProperty = DependencyProperty.Register(
            "MeasInterval", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)2368, DoubleParamValueChanged));

        public static readonly DependencyProperty IsMeasIntervalFocusedProperty = DependencyProperty.Register(
            "IsMeasIntervalFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsMeasIntervalFocusedChanged));

        /// <summary>
        /// Reference length that SlotOffset, MeasDelay and MeasInterval are divided by to become
        /// fractions of a slot. A value of 0 turns those ratios into infinity or NaN, since double
        /// division does not throw.
        /// </summary>
        public static readonly DependencyProperty PcgLengthProperty = DependencyProperty.Register(
            "PcgLength", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)2560, DoubleParamValueChanged));

        public static readonly DependencyProperty IsPcgLengthFocusedProperty = DependencyProperty.Register(
            "IsPcgLengthFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsPcgLengthFocusedChanged));

        /// <summary>
        /// Stored with a redraw callback, but no drawing code reads its value. Only its focus flag
        /// matters, and that recolours the preamble arrow in the Prach view.
        /// </summary>
        public static readonly DependencyProperty PreambleLengthProperty = DependencyProperty.Register(
            "PreambleLength", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)4096, DoubleParamValueChanged));

        public static readonly DependencyProperty IsPreambleLengthFocusedProperty = DependencyProperty.Register(
            "IsPreambleLengthFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsPreambleLengthFocusedChanged));

        /// <summary>
        /// Stored with a redraw callback, but no drawing code reads its value. Its focus flag
        /// recolours the message arrow, index 1, in the Prach view.
        /// </summary>
        public static readonly DependencyProperty MessageLengthProperty = DependencyProperty.Register(
            "MessageLength", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata(0.02, DoubleParamValueChanged));

        public static readonly DependencyProperty IsMessageLengthFocusedProperty = DependencyProperty.Register(
            "IsMessageLengthFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsMessageLengthFocusedChanged));

        /// <summary>
        /// Redraws on change, but the Prach geometry uses a fixed off-power width rather than this
        /// value. Its focus flag colours the four outer off-power arrows.
        /// </summary>
        public static readonly DependencyProperty OffPowerIntervalProperty = DependencyProperty.Register(
            "OffPowerInterval", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)2368, DoubleParamValueChanged));

        public static readonly DependencyProperty IsOffPowerIntervalFocusedProperty = DependencyProperty.Register(
            "IsOffPowerIntervalFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsOffPowerIntervalFocusedChanged));

        /// <summary>
        /// In the Prach view, any value above 0 turns on the trace correction and shows the small
        /// offset arrows at each edge. A value of 0 hides those arrows. The magnitude itself is
        /// never drawn.
        /// </summary>
        public static readonly DependencyProperty MeasOffsetProperty = DependencyProperty.Register(
            "MeasOffset", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)96, DoubleParamValueChanged));

        public static readonly DependencyProperty IsMeasOffsetFocusedProperty = DependencyProperty.Register(
            "IsMeasOffsetFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
            default(bool), IsMeasOffsetFocusedChanged));

        /// <summary>
        /// Decides whether the AdvPEPCG view leaves room for transients around the measurement
        /// region. A change redraws at once.
        /// </summary>
        public static readonly DependencyProperty TransientPeriodProperty = DependencyProperty.Register(
            "TransientPeriod", typeof(TransientType), typeof(CaptureTimeFigure), new PropertyMetadata(TransientType.TransientON, TransientPeriodChanged));

        /// <summary>
        /// Compared with exactly 1 in DrawFigure. For AdvPEPCG and All, a value of 1 halves the
        /// number of drawn slots to three. Any other value draws all six slots with a smaller
        /// vertical step.
        /// </summary>
        public static readonly DependencyProperty MeasIntervalSlotPhaseProperty = DependencyProperty.Register(
            "MeasIntervalSlotPhase", typeof(double), typeof(CaptureTimeFigure), new PropertyMetadata((double)1, DoubleParamValueChanged));

        /// <summary>
        /// Recolours every PCG length arrow, the same set that IsPcgLengthFocused recolours.
        /// </summary>
        public static readonly DependencyProperty IsMeasIntervalSlotPhaseFocusedProperty = DependencyProperty.Register(
            "IsMeasIntervalSlotPhaseFocused", typeof(bool), typeof(CaptureTimeFigure), new PropertyMetadata(
                default(bool), IsMeasIntervalSlotPhaseFocusedChanged));

        /// <summary>
        /// Read in MeasureOverride to set this control's Visibility and to decide whether to draw
        /// at all.
        /// </summary>
        public bool FigureVisibility
        {
            get { return (bool)this.GetValue(FigureVisibilityProperty); }
            set { this.SetValue(FigureVisibilityProperty, value); }
        }
        
        public EnumViewType ViewType
        {
            get { return (EnumViewType)this.GetValue(ViewTypeProperty); }
            set { this.SetValue(ViewTypeProperty, value); }
        }

        public string AcquisitionPoint
        {
            get { return (string)this.GetValue(AcquisitionPointProperty); }
            set { this.SetValue(AcquisitionPointProperty, value); }
        }

        public double SlotOffset
        {
            get { return (double)this.GetValue(SlotOffsetProperty); }
            set { this.SetValue(SlotOffsetProperty, value); }
        }

        /// <summary>
        /// Callbacks of this shape share one pattern. They cast the sender back to this control,
        /// pick the brush from the new bool, and paint the arrow line and both the outline and fill
        /// of its circle.
        /// </summary>
        static void IsSlotOffsetFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            diagram._slotOffsetArrow.Stroke = color;
            diagram._slotOffsetArrowCircle.Stroke = color;
            diagram._slotOffsetArrowCircle.Fill = color;
        }

        public bool IsSlotOffsetFocused
        {
            get { return (bool)this.GetValue(IsSlotOffsetFocusedProperty); }
            set { this.SetValue(IsSlotOffsetFocusedProperty, value); }
        }

        public double MeasDelay
        {
            get { return (double)this.GetValue(MeasDelayProperty); }
            set { this.SetValue(MeasDelayProperty, value); }
        }

        /// <summary>
        /// Recolours all six delay arrows, which covers both the slot views and the two delay
        /// arrows used in the Prach view.
        /// </summary>
        static void IsMeasDelayFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);
            for (int i = 0; i < diagram._measDelayArrows.Length; i++)
            {
                diagram._measDelayArrows[i].Stroke = color;
                diagram._measDelayArrowCircles[i].Stroke = color;
                diagram._measDelayArrowCircles[i].Fill = color;
            }


        }

        public bool IsMeasDelayFocused
        {
            get { return (bool)this.GetValue(IsMeasDelayFocusedProperty); }
            set { this.SetValue(IsMeasDelayFocusedProperty, value); }
        }

        public double MeasInterval
        {
            get { return (double)this.GetValue(MeasIntervalProperty); }
            set { this.SetValue(MeasIntervalProperty, value); }
        }

        /// <summary>
        /// Recolours every measurement interval arrow. In the Prach view this set includes the
        /// off-power and meas offset arrows drawn from the same array.
        /// </summary>
        static void IsMeasIntervalFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            for (int i = 0; i < diagram._measIntervalArrows.Length; i++)
            {
                diagram._measIntervalArrows[i].Stroke = color;
                diagram._measIntervalArrowCircles[i].Stroke = color;
                diagram._measIntervalArrowCircles[i].Fill = color;
            }
        }

        public bool IsMeasIntervalFocused
        {
            get { return (bool)this.GetValue(IsMeasIntervalFocusedProperty); }
            set { this.SetValue(IsMeasIntervalFocusedProperty, value); }
        }

        public double PcgLength
        {
            get { return (double)this.GetValue(PcgLengthProperty); }
            set { this.SetValue(PcgLengthProperty, value); }
        }

        static void IsPcgLengthFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            for (int i = 0; i < diagram._pcgLengthArrows.Length; i++)
            {
                diagram._pcgLengthArrows[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Fill = color;
            }
        }

        public bool IsPcgLengthFocused
        {
            get { return (bool)this.GetValue(IsPcgLengthFocusedProperty); }
            set { this.SetValue(IsPcgLengthFocusedProperty, value); }
        }

        public double PreambleLength
        {
            get { return (double)this.GetValue(PreambleLengthProperty); }
            set { this.SetValue(PreambleLengthProperty, value); }
        }

        /// <summary>
        /// In the Prach view, delay arrow 0 spans the preamble trace. This flag recolours only that
        /// arrow.
        /// </summary>
        static void IsPreambleLengthFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            diagram._measDelayArrows[0].Stroke = color;
            diagram._measDelayArrowCircles[0].Stroke = color;
            diagram._measDelayArrowCircles[0].Fill = color;
        }

        public bool IsPreambleLengthFocused
        {
            get { return (bool)this.GetValue(IsPreambleLengthFocusedProperty); }
            set { this.SetValue(IsPreambleLengthFocusedProperty, value); }
        }

        public double MessageLength
        {
            get { return (double)this.GetValue(MessageLengthProperty); }
            set { this.SetValue(MessageLengthProperty, value); }
        }

        /// <summary>
        /// Delay arrow 1 spans the message trace in the Prach view, so this flag recolours that one
        /// arrow.
        /// </summary>
        static void IsMessageLengthFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            diagram._measDelayArrows[1].Stroke = color;
            diagram._measDelayArrowCircles[1].Stroke = color;
            diagram._measDelayArrowCircles[1].Fill = color;
        }

        public bool IsMessageLengthFocused
        {
            get { return (bool)this.GetValue(IsMessageLengthFocusedProperty); }
            set { this.SetValue(IsMessageLengthFocusedProperty, value); }
        }

        public double OffPowerInterval
        {
            get { return (double)this.GetValue(OffPowerIntervalProperty); }
            set { this.SetValue(OffPowerIntervalProperty, value); }
        }

        /// <summary>
        /// Colours the four arrows that DrawPrachFigure places over the off-power regions. These
        /// are measurement interval arrows 0 and 5, before the preamble and after it, and PCG
        /// length arrows 0 and 5, before the message and after it.
        /// </summary>
        static void IsOffPowerIntervalFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            diagram._measIntervalArrows[0].Stroke = color;
            diagram._measIntervalArrowCircles[0].Stroke = color;
            diagram._measIntervalArrowCircles[0].Fill = color;

            diagram._measIntervalArrows[5].Stroke = color;
            diagram._measIntervalArrowCircles[5].Stroke = color;
            diagram._measIntervalArrowCircles[5].Fill = color;


            diagram._pcgLengthArrows[0].Stroke = color;
            diagram._pcgLengthArrowCircles[0].Stroke = color;
            diagram._pcgLengthArrowCircles[0].Fill = color;

            diagram._pcgLengthArrows[5].Stroke = color;
            diagram._pcgLengthArrowCircles[5].Stroke = color;
            diagram._pcgLengthArrowCircles[5].Fill = color;
        }

        public bool IsOffPowerIntervalFocused
        {
            get { return (bool)this.GetValue(IsOffPowerIntervalFocusedProperty); }
            set { this.SetValue(IsOffPowerIntervalFocusedProperty, value); }
        }

        public double MeasOffset
        {
            get { return (double)this.GetValue(MeasOffsetProperty); }
            set { this.SetValue(MeasOffsetProperty, value); }
        }

        /// <summary>
        /// Colours indices 1 to 4 of both the measurement interval and PCG length arrays.
        /// DrawPrachFigure turns these into the small paired arrows at each power edge.
        /// </summary>
        static void IsMeasOffsetFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);

            for (int i = 1; i < 5; i++)
            {
                diagram._measIntervalArrows[i].Stroke = color;
                diagram._measIntervalArrowCircles[i].Stroke = color;
                diagram._measIntervalArrowCircles[i].Fill = color;

                diagram._pcgLengthArrows[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Fill = color;
            }

        }

        public bool IsMeasOffsetFocused
        {
            get { return (bool)this.GetValue(IsMeasOffsetFocusedProperty); }
            set { this.SetValue(IsMeasOffsetFocusedProperty, value); }
        }

        /// <summary>
        /// Redraws from the current ActualWidth and ActualHeight. Before the first layout pass both
        /// are 0, so every computed position collapses towards zero until MeasureOverride draws
        /// again.
        /// </summary>
        static void TransientPeriodChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)depObj;
            diagram.DrawFigure(new Size(diagram.ActualWidth, diagram.ActualHeight));
        }

        public TransientType TransientPeriod
        {
            get { return (TransientType)this.GetValue(TransientPeriodProperty); }
            set { this.SetValue(TransientPeriodProperty, value); }
        }

        public double MeasIntervalSlotPhase
        {
            get { return (double)this.GetValue(MeasIntervalSlotPhaseProperty); }
            set { this.SetValue(MeasIntervalSlotPhaseProperty, value); }
        }

        /// <summary>
        /// Recolours every PCG length arrow. These arrows are also the ones IsPcgLengthFocused and,
        /// in part, the Prach focus flags repaint, so the last flag changed decides their colour.
        /// </summary>
        static void IsMeasIntervalSlotPhaseFocusedChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)dependencyObject;
            var color = GetSelectedColor(diagram, (bool)args.NewValue);
            for (int i = 0; i < diagram._pcgLengthArrows.Length; i++)
            {
                diagram._pcgLengthArrows[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Stroke = color;
                diagram._pcgLengthArrowCircles[i].Fill = color;
            }
        }

        public bool IsMeasIntervalSlotPhaseFocused
        {
            get { return (bool)this.GetValue(IsMeasIntervalSlotPhaseFocusedProperty); }
            set { this.SetValue(IsMeasIntervalSlotPhaseFocusedProperty, value); }
        }


        /// <summary>
        /// Shared change callback for all the double properties. It redraws from the current actual
        /// size, not from a new measure constraint.
        /// </summary>
        static void DoubleParamValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            var diagram = (CaptureTimeFigure)depObj;
            diagram.DrawFigure(new Size(diagram.ActualWidth, diagram.ActualHeight));
        }

        /// <summary>
        /// Looks up both brushes in the Canvas resources on every call. It returns the focused
        /// brush for true and the default brush for false.
        /// </summary>
        private static Brush GetSelectedColor(CaptureTimeFigure diagram, bool newValue)
        {
            var blackColor = (Brush)diagram.Canvas.Resources["DefaultLineColor"];
            var blueColor = (Brush)diagram.Canvas.Resources["FocusedLineColor"];
            return newValue ? blueColor : blackColor;
        }

        #endregion



        /// <summary>
        /// Shape fields are built once in InitializeDrawingComponents and reused by every draw. The
        /// trace line and wide dash arrays hold one entry more than the slot count because slot i
        /// uses entries i and i + 1.
        /// </summary>
        private ArrowLine _timeArrow;
        private ArrowLine _slotOffsetArrow;
        private Ellipse _slotOffsetArrowCircle;
        private Line[] _traceLines;
        private Line[] _verticalTraceLines;
        private Rectangle[] _measRegionRectangles;
        private TextBlock[] _measRegionLabels;
        private Line[] _verticalWideDashLines;
        private Line[] _verticalStartDashLines;
        private Line[] _verticalStopDashLines;
        private ArrowLine[] _measDelayArrows;
        private Ellipse[] _measDelayArrowCircles;
        private ArrowLine[] _measIntervalArrows;
        private Ellipse[] _measIntervalArrowCircles;
        private ArrowLine[] _pcgLengthArrows;
        private Ellipse[] _pcgLengthArrowCircles;

        /// <summary>
        /// Capacity of every per-slot array. The Prach layout reuses the same six entries for its
        /// six trace segments and regions.
        /// </summary>
        private const int NumberOfSlots = 6;
        /// <summary>
        /// Used as the arrowhead length in AdvPEPCG and as a fixed x adjustment for the outer
        /// off-power arrows in Prach.
        /// </summary>
        private const int SmallArrowLength = 4;
        /// <summary>
        /// Pulls each arrow end back by 4 so it stops short of the target x. The Prach view also
        /// uses it as the arrowhead length of the small offset arrows.
        /// </summary>
        private const double ArrowPositionCorrection = 4;
        /// <summary>
        /// Set at the start of every DrawFigure call from the current height, and read by all the
        /// draw helpers. Those helpers must run only after DrawFigure has set these values.
        /// </summary>
        private double _circleRadius;
        private double _halfCircleRadius;
        private double _quaterCircleRadius;

        /// <summary>
        /// Bottom y of the narrow start and stop dash lines, set in DrawFigure to 70% of the
        /// height.
        /// </summary>
        private double _dashLineY2Position;

        /// <summary>
        /// InitializeComponent must run first because the drawing setup reads styles from the
        /// Canvas defined in XAML.
        /// </summary>
        public CaptureTimeFigure()
        {
            InitializeComponent();

            InitializeDrawingComponents();
        }

        /// <summary>
        /// Creates every shape once, styles it from Canvas resources, and adds it to the Canvas.
        /// Order of addition sets stacking, since later Canvas children render above earlier ones
        /// at equal z-index. The wide dash lines therefore sit at the back and the trace lines on
        /// top.
        /// </summary>
        void InitializeDrawingComponents()
        {
            // time axis
            _timeArrow = new ArrowLine();
            _timeArrow.Style = (Style)Canvas.Resources["ThickArrowLineStyle"];
            Canvas.Children.Add(_timeArrow);

            // Six slots need seven trace lines, because each slot draws its own level and a stub
            // at the next level.
            _traceLines = new Line[NumberOfSlots + 1];
            _verticalTraceLines = new Line[NumberOfSlots];

            _measRegionRectangles = new Rectangle[NumberOfSlots];
            _measRegionLabels = new TextBlock[NumberOfSlots];

            _verticalWideDashLines = new Line[NumberOfSlots + 1];
            _verticalStartDashLines = new Line[NumberOfSlots];
            _verticalStopDashLines = new Line[NumberOfSlots];

            _measDelayArrows = new ArrowLine[NumberOfSlots];
            _measDelayArrowCircles = new Ellipse[NumberOfSlots];

            _measIntervalArrows = new ArrowLine[NumberOfSlots];
            _measIntervalArrowCircles = new Ellipse[NumberOfSlots];

            _pcgLengthArrows = new ArrowLine[NumberOfSlots];
            _pcgLengthArrowCircles = new Ellipse[NumberOfSlots];

            // Added before every other slot shape so the slot boundary dashes stay behind the rest
            // of the figure.
            for (int i = 0; i < NumberOfSlots + 1; i++)
            {
                _verticalWideDashLines[i] = new Line { Style = (Style)Canvas.Resources["DashLineStyle"] };
                Canvas.Children.Add(_verticalWideDashLines[i]);
            }

            for (int i = 0; i < NumberOfSlots; i++)
            {
                // slot
                _verticalTraceLines[i] = new Line { Style = (Style)Canvas.Resources["TraceLineStyle"] };
                Canvas.Children.Add(_verticalTraceLines[i]);

                _measRegionRectangles[i] = new Rectangle { Style = (Style)Canvas.Resources["RectangleStyle"] };
                Canvas.Children.Add(_measRegionRectangles[i]);

                // Labels start hidden and with the default text. DrawSlotFigure shows them and
                // sets their text, and DrawPrachFigure rewrites the text for the Prach regions.
                _measRegionLabels[i] = new TextBlock
                {
                    Style = (Style)Canvas.Resources["TextStyle"],
                    Text = SoftpanelResources.Power,
                    Visibility = Visibility.Hidden
                };
                Canvas.Children.Add(_measRegionLabels[i]);

                _verticalStartDashLines[i] = new Line { Style = (Style)Canvas.Resources["NarrowDashLineStyle"] };
                Canvas.Children.Add(_verticalStartDashLines[i]);
                _verticalStopDashLines[i] = new Line { Style = (Style)Canvas.Resources["NarrowDashLineStyle"] };
                Canvas.Children.Add(_verticalStopDashLines[i]);

                // delay time
                _measDelayArrows[i] = new ArrowLine { Style = (Style)Canvas.Resources["ArrowLineStyle"] };
                Canvas.Children.Add(_measDelayArrows[i]);
                _measDelayArrowCircles[i] = new Ellipse { Style = (Style)Canvas.Resources["EllipseStyle"] };
                Canvas.Children.Add(_measDelayArrowCircles[i]);

                // measurements interval
                _measIntervalArrows[i] = new ArrowLine { Style = (Style)Canvas.Resources["ArrowLineStyle"] };
                Canvas.Children.Add(_measIntervalArrows[i]);
                _measIntervalArrowCircles[i] = new Ellipse { Style = (Style)Canvas.Resources["EllipseStyle"] };
                Canvas.Children.Add(_measIntervalArrowCircles[i]);

                // pcg length
                _pcgLengthArrows[i] = new ArrowLine { Style = (Style)Canvas.Resources["ArrowLineStyle"] };
                Canvas.Children.Add(_pcgLengthArrows[i]);
                _pcgLengthArrowCircles[i] = new Ellipse { Style = (Style)Canvas.Resources["EllipseStyle"] };
                Canvas.Children.Add(_pcgLengthArrowCircles[i]);
            }

            // Only one slot offset arrow exists, because the offset appears once, before the first
            // slot.
            _slotOffsetArrow = new ArrowLine { Style = (Style)Canvas.Resources["ArrowLineStyle"] };
            _slotOffsetArrowCircle = new Ellipse { Style = (Style)Canvas.Resources["EllipseStyle"] };
            Canvas.Children.Add(_slotOffsetArrow);
            Canvas.Children.Add(_slotOffsetArrowCircle);

            // Added last so the trace lines draw over the dashes, rectangles and arrows.
            for (int i = 0; i < NumberOfSlots + 1; i++)
            {
                _traceLines[i] = new Line { Style = (Style)Canvas.Resources["TraceLineStyle"] };
                Canvas.Children.Add(_traceLines[i]);
            }
        }

        /// <summary>
        /// Drawing happens during measure rather than arrange, using the constraint size. When a
        /// dimension is unconstrained (infinite) it falls back to the last actual size. The base
        /// result is returned, so the drawing does not change the size this control requests.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Visibility = FigureVisibility ? Visibility.Visible : Visibility.Hidden;
            if (FigureVisibility)
            {
                DrawFigure(new Size(double.IsInfinity(constraint.Width) ? ActualWidth : constraint.Width, double.IsInfinity(constraint.Height) ? ActualHeight : constraint.Height));
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Recomputes the shared radii and dash height, makes every slot shape visible again, and
        /// then hides what the chosen view does not use. Resetting visibility first is needed
        /// because each view hides a different subset, and a value left hidden from a previous view
        /// would otherwise stay hidden.
        /// </summary>
        void DrawFigure(Size controlSize)
        {
            // For a 500 by 300 control, the time axis ends at x 450 and sits at y 240. The circle
            // diameter is 7.5, with half 3.75 and quarter 1.875, and the dash lines end at y 210.
            double drawingAreaWidth = controlSize.Width * 0.9;
            double drawingAreaHeight = controlSize.Height * 0.8;

            _circleRadius = controlSize.Height * 0.025;
            _halfCircleRadius = _circleRadius * 0.5;
            _quaterCircleRadius = _circleRadius * 0.25;
            _dashLineY2Position = controlSize.Height * 0.7;
            
            SetupItemsVisiblity(0, NumberOfSlots, Visibility.Visible);
            // Left reference taken from the XAML acquisition point line. It falls back to 32 when
            // that line's X1 is NaN or 0, which happens before it has been laid out.
            var xReferencePosition = double.IsNaN(AcqPointLine.X1) || AcqPointLine.X1 == 0 ? 32 : AcqPointLine.X1;

            _timeArrow.X1 = xReferencePosition;
            _timeArrow.X2 = drawingAreaWidth;
            _timeArrow.Y1 = drawingAreaHeight;
            _timeArrow.Y2 = drawingAreaHeight;

            // Only Prach needs its own setup here. The other views fall through to the slot
            // drawing below.
            switch (ViewType)
            {
                case EnumViewType.Adv1PCG:
                    break;
                case EnumViewType.AdvPEPCG:
                    break;
                case EnumViewType.Prach:
                    {
                        // Prach uses six trace segments (0 to 5), four vertical edges, four
                        // transition dashes and two delay arrows, and has no slot offset. Every
                        // shape beyond those is hidden.
                        _slotOffsetArrow.Visibility = Visibility.Hidden;
                        _slotOffsetArrowCircle.Visibility = Visibility.Hidden;
                        _traceLines[NumberOfSlots].Visibility = Visibility.Hidden;
                        _verticalWideDashLines[NumberOfSlots].Visibility = Visibility.Hidden;
                        for (int i = 2; i < NumberOfSlots; i++)
                        {
                            _measDelayArrows[i].Visibility = Visibility.Hidden;
                            _measDelayArrowCircles[i].Visibility = Visibility.Hidden;
                        }
                        for (int i = 4; i < NumberOfSlots; i++)
                        {
                            _verticalTraceLines[i].Visibility = Visibility.Hidden;
                            _verticalWideDashLines[i].Visibility = Visibility.Hidden;
                        }
                        // Returns early so none of the slot stepping below runs for Prach.
                        DrawPrachFigure(xReferencePosition, controlSize);
                        return;
                    }
                case EnumViewType.All:
                    break;
            }

            // Vertical rise per slot. At a height of 300 it is 23.1 with three slots, and half of
            // that, 11.55, with six slots so the staircase fits.
            double slotPointerBottomOffset = controlSize.Height * 0.077;
            var step = NumberOfSlots;
           
            // The && binds tighter than the ||. The condition is therefore true for Adv1PCG
            // always, and for AdvPEPCG or All only when MeasIntervalSlotPhase is exactly 1.
            if (ViewType == EnumViewType.Adv1PCG||
                ViewType == EnumViewType.AdvPEPCG && MeasIntervalSlotPhase == 1 ||
                ViewType == EnumViewType.All&& MeasIntervalSlotPhase == 1)
            {
                step /= 2;
                // Hides slots 3 to 5. SetupItemsVisiblity also hides entry i + 1 of the trace
                // lines and wide dashes, so entry 3 is turned back on below to keep the final stub
                // and closing boundary of slot 2.
                SetupItemsVisiblity(step, NumberOfSlots, Visibility.Hidden);
                _verticalWideDashLines[step].Visibility = Visibility.Visible;
                _traceLines[step].Visibility = Visibility.Visible;
            }
            else
            {
                slotPointerBottomOffset /= 2;
            }


            // Slots are drawn left to right. Each later slot overwrites the stub trace line and
            // closing dash that the slot before it set at index i + 1.
            for (int i = 0; i < step; i++)
            {
                DrawSlotFigure(i, xReferencePosition, step, slotPointerBottomOffset, controlSize);
            }
        }

        /// <summary>
        /// Lays out the preamble and message sequence. Trace segments 0, 2, 3 and 5 sit at
        /// off-power level, with 1 and 4 raised at on-power level. The slot arrays are reused as
        /// follows: delay arrows 0 and 1 span the preamble and message, measurement interval arrows
        /// the preamble edges, and PCG length arrows the message edges.
        /// </summary>
        private void DrawPrachFigure(double xReferencePosition, Size controlSize)
        {
            double preambleXStartPosition = xReferencePosition + controlSize.Width * 0.05;
            double offPowerYPosition = controlSize.Height * 0.45;
            double onPowerYPosition = controlSize.Height * 0.17;
            double measRectsHeight = controlSize.Height * 0.055;
            double offPowerLabelYPosition = onPowerYPosition - measRectsHeight * 0.8;

            // For a width of 500, the off-power segment is 45, the preamble 55 and the message
            // 110.
            double offPowerTraceLength = controlSize.Width * 0.09;
            double preambleTraceLength = controlSize.Width * 0.11;
            double messageTraceLength = controlSize.Width * 0.22;

            // With any positive MeasOffset, each region is pulled in from the power edges by 35%
            // of the off-power width, which is 15.75 at a width of 500. With 0 the regions meet
            // the edges.
            double traceCorrection = MeasOffset > 0 ? offPowerTraceLength * 0.35 : 0;

            // Message start is the preamble start plus the preamble, two off-power widths and a 9%
            // gap. With xReference 32 and a width of 500 this gives 57 + 55 + 90 + 45 = 247.
            double messageXStartPosition = preambleXStartPosition + preambleTraceLength + offPowerTraceLength * 2 + controlSize.Width * 0.09;

            double verticalTopPosition = controlSize.Height * 0.5;
            double horizontalTopPosition = controlSize.Height * 0.6;

            // Delay arrows for the preamble and message sit at fixed multiples of the on-power
            // level, below the raised traces.
            double preambleOff1DownOffset = onPowerYPosition * 1.4;
            double messageOff2DownOffset = onPowerYPosition * 2.1;

            // All labels
            _measRegionLabels[0].Text = SoftpanelResources.OffPower;
            // Region order follows the trace segments: off, preamble, off, off, message, off.
            _measRegionLabels[1].Text = SoftpanelResources.PreamblePower;
            _measRegionLabels[2].Text = SoftpanelResources.OffPower;
            _measRegionLabels[3].Text = SoftpanelResources.OffPower;
            _measRegionLabels[4].Text = SoftpanelResources.MessagePower;
            _measRegionLabels[5].Text = SoftpanelResources.OffPower;

            // The trace must be positioned first, because every arrow and rectangle below is
            // placed relative to the trace line endpoints.
            DrawPrachTrace(controlSize, preambleXStartPosition, messageXStartPosition, offPowerYPosition, onPowerYPosition, offPowerTraceLength, preambleTraceLength, messageTraceLength);
            DrawPrachTransientLines(controlSize);

            // Arrow 0 starts at the pulled-in region end before the preamble and points left
            // across one off-power width. At a width of 500 with a positive MeasOffset it runs
            // from 86.25 to 45.25.
            _measIntervalArrows[0].X1 = _traceLines[0].X2 - traceCorrection;
            _measIntervalArrows[0].X2 = _measIntervalArrows[0].X1 - offPowerTraceLength + SmallArrowLength;
            _measIntervalArrows[0].Y1 = verticalTopPosition;
            _measIntervalArrows[0].Y2 = verticalTopPosition;
            _measIntervalArrowCircles[0].Height = _circleRadius;
            _measIntervalArrowCircles[0].Width = _circleRadius;
            Canvas.SetTop(_measIntervalArrowCircles[0], _measIntervalArrows[0].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[0], _measIntervalArrows[0].X1 - _halfCircleRadius);

            // Arrows 1 and 2 start at the rising edge and point outward, left and right, by the
            // trace correction less 4. This marks the gap each region keeps from the edge.
            _measIntervalArrows[1].X1 = _traceLines[0].X2;
            _measIntervalArrows[1].X2 = _traceLines[0].X2 - traceCorrection + ArrowPositionCorrection;
            Canvas.SetTop(_measIntervalArrowCircles[1], _measIntervalArrows[1].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[1], _measIntervalArrows[1].X1 - _quaterCircleRadius);

            _measIntervalArrows[2].X1 = _traceLines[0].X2;
            _measIntervalArrows[2].X2 = _traceLines[0].X2 + traceCorrection - ArrowPositionCorrection;
            Canvas.SetTop(_measIntervalArrowCircles[2], _measIntervalArrows[2].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[2], _measIntervalArrows[2].X1 - _quaterCircleRadius);

            // Spans the preamble between its pulled-in ends.
            _measDelayArrows[0].X1 = _traceLines[1].X1 + traceCorrection;
            _measDelayArrows[0].X2 = _traceLines[1].X2 - traceCorrection - ArrowPositionCorrection;
            _measDelayArrows[0].Y1 = preambleOff1DownOffset;
            _measDelayArrows[0].Y2 = preambleOff1DownOffset;
            _measDelayArrowCircles[0].Height = _circleRadius;
            _measDelayArrowCircles[0].Width = _circleRadius;
            Canvas.SetTop(_measDelayArrowCircles[0], _measDelayArrows[0].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_measDelayArrowCircles[0], _measDelayArrows[0].X1 - _halfCircleRadius);

            // Same pair of edge markers, this time on the falling edge of the preamble.
            _measIntervalArrows[3].X1 = _traceLines[1].X2;
            _measIntervalArrows[3].X2 = _traceLines[1].X2 - traceCorrection + ArrowPositionCorrection;
            Canvas.SetTop(_measIntervalArrowCircles[3], _measIntervalArrows[3].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[3], _measIntervalArrows[3].X1 - _quaterCircleRadius);

            _measIntervalArrows[4].X1 = _traceLines[1].X2;
            _measIntervalArrows[4].X2 = _traceLines[1].X2 + traceCorrection - ArrowPositionCorrection;
            Canvas.SetTop(_measIntervalArrowCircles[4], _measIntervalArrows[4].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[4], _measIntervalArrows[4].X1 - _quaterCircleRadius);

            // Arrow 5 starts just past the falling edge plus the correction and points right
            // across the following off-power region.
            _measIntervalArrows[5].X1 = _traceLines[1].X2 + traceCorrection;
            _measIntervalArrows[5].X2 = _measIntervalArrows[5].X1 + offPowerTraceLength - ArrowPositionCorrection;
            _measIntervalArrows[5].Y1 = verticalTopPosition;
            _measIntervalArrows[5].Y2 = verticalTopPosition;
            _measIntervalArrowCircles[5].Height = _circleRadius;
            _measIntervalArrowCircles[5].Width = _circleRadius;
            Canvas.SetTop(_measIntervalArrowCircles[5], _measIntervalArrows[5].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_measIntervalArrowCircles[5], _measIntervalArrows[5].X1 - _halfCircleRadius);

            // The PCG length arrows repeat the pattern of arrows 0 to 5 around the message. Index
            // 0 is the off region before it, 1 and 2 the rising edge, 3 and 4 the falling edge,
            // and 5 the off region after it.
            _pcgLengthArrows[0].X1 = _traceLines[3].X2 - traceCorrection;
            _pcgLengthArrows[0].X2 = _pcgLengthArrows[0].X1 - offPowerTraceLength + SmallArrowLength;
            _pcgLengthArrows[0].Y1 = verticalTopPosition;
            _pcgLengthArrows[0].Y2 = verticalTopPosition;
            _pcgLengthArrowCircles[0].Height = _circleRadius;
            _pcgLengthArrowCircles[0].Width = _circleRadius;
            Canvas.SetTop(_pcgLengthArrowCircles[0], _pcgLengthArrows[0].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[0], _pcgLengthArrows[0].X1 - _halfCircleRadius);

            _pcgLengthArrows[1].X1 = _traceLines[3].X2;
            _pcgLengthArrows[1].X2 = _traceLines[3].X2 - traceCorrection + ArrowPositionCorrection;
            Canvas.SetTop(_pcgLengthArrowCircles[1], _pcgLengthArrows[1].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[1], _pcgLengthArrows[1].X1 - _quaterCircleRadius);

            _pcgLengthArrows[2].X1 = _traceLines[3].X2;
            _pcgLengthArrows[2].X2 = _traceLines[3].X2 + traceCorrection - ArrowPositionCorrection;
            Canvas.SetTop(_pcgLengthArrowCircles[2], _pcgLengthArrows[2].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[2], _pcgLengthArrows[2].X1 - _quaterCircleRadius);

            // Spans the message between its pulled-in ends.
            _measDelayArrows[1].X1 = _traceLines[4].X1 + traceCorrection;
            _measDelayArrows[1].X2 = _traceLines[4].X2 - traceCorrection - ArrowPositionCorrection;
            _measDelayArrows[1].Y1 = messageOff2DownOffset;
            _measDelayArrows[1].Y2 = messageOff2DownOffset;
            _measDelayArrowCircles[1].Height = _circleRadius;
            _measDelayArrowCircles[1].Width = _circleRadius;
            Canvas.SetTop(_measDelayArrowCircles[1], _measDelayArrows[1].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_measDelayArrowCircles[1], _measDelayArrows[1].X1 - _halfCircleRadius);


            _pcgLengthArrows[3].X1 = _traceLines[4].X2;
            _pcgLengthArrows[3].X2 = _traceLines[4].X2 - traceCorrection + ArrowPositionCorrection;
            Canvas.SetTop(_pcgLengthArrowCircles[3], _pcgLengthArrows[3].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[3], _pcgLengthArrows[3].X1 - _quaterCircleRadius);

            _pcgLengthArrows[4].X1 = _traceLines[4].X2;
            _pcgLengthArrows[4].X2 = _traceLines[4].X2 + traceCorrection - ArrowPositionCorrection;
            Canvas.SetTop(_pcgLengthArrowCircles[4], _pcgLengthArrows[4].Y1 - _quaterCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[4], _pcgLengthArrows[4].X1 - _quaterCircleRadius);

            // Points right across the off-power region after the message.
            _pcgLengthArrows[5].X1 = _traceLines[4].X2 + traceCorrection;
            _pcgLengthArrows[5].X2 = _pcgLengthArrows[5].X1 + offPowerTraceLength - ArrowPositionCorrection;
            _pcgLengthArrows[5].Y1 = verticalTopPosition;
            _pcgLengthArrows[5].Y2 = verticalTopPosition;
            _pcgLengthArrowCircles[5].Height = _circleRadius;
            _pcgLengthArrowCircles[5].Width = _circleRadius;
            Canvas.SetTop(_pcgLengthArrowCircles[5], _pcgLengthArrows[5].Y1 - _halfCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[5], _pcgLengthArrows[5].X1 - _halfCircleRadius);

            // Meas offset styles
            for (int i = 1; i < 5; i++)
            {
                // Indices 1 to 4 are the small edge markers. They get short heads, a common lower
                // y, and circles half the normal size, which the quarter-radius offsets used above
                // place around the arrow start.
                _measIntervalArrows[i].ArrowLength = ArrowPositionCorrection;
                _measIntervalArrows[i].Y1 = horizontalTopPosition;
                _measIntervalArrows[i].Y2 = horizontalTopPosition;
                _measIntervalArrowCircles[i].Height = _halfCircleRadius;
                _measIntervalArrowCircles[i].Width = _halfCircleRadius;

                _pcgLengthArrows[i].ArrowLength = ArrowPositionCorrection;
                _pcgLengthArrows[i].Y1 = horizontalTopPosition;
                _pcgLengthArrows[i].Y2 = horizontalTopPosition;
                _pcgLengthArrowCircles[i].Height = _halfCircleRadius;
                _pcgLengthArrowCircles[i].Width = _halfCircleRadius;
            }

            // Region widths are one off-power width for off regions. The preamble and message lose
            // the correction on both sides, giving 23.5 and 78.5 at a width of 500.
            for (int i = 0; i < NumberOfSlots; i++)
            {

                _measRegionRectangles[i].Width = offPowerTraceLength;
                if (i == 1)
                {
                    _measRegionRectangles[i].Width = preambleTraceLength - traceCorrection * 2;
                }
                if (i == 4)
                {
                    _measRegionRectangles[i].Width = messageTraceLength - traceCorrection * 2;
                }

                _measRegionRectangles[i].Height = measRectsHeight;
                // Centres each rectangle on its trace segment. The start and stop dashes begin at
                // the rectangle top and run down to the shared dash bottom.
                Canvas.SetTop(_measRegionRectangles[i], _traceLines[i].Y1 - measRectsHeight * 0.5);



                _verticalStartDashLines[i].Y1 = _traceLines[i].Y1 - measRectsHeight * 0.5;
                _verticalStopDashLines[i].Y1 = _traceLines[i].Y1 - measRectsHeight * 0.5;

                // Labels over raised segments (1 and 4) are placed from the on-power level, and
                // others from the off-power level.
                var verticalLabelTopPosition = i == 1 || i == 4 ? onPowerYPosition : offPowerYPosition;
                Canvas.SetTop(_measRegionLabels[i], verticalLabelTopPosition - offPowerLabelYPosition);



                // Off regions 0 and 3 are right-aligned against the next rising edge less the
                // correction. At a width of 500, region 0 spans 41.25 to 86.25, ending where arrow
                // 0 starts. All other regions start at their segment's start plus the correction.
                var measRectanglesLeftPosition = i == 0 || i == 3 ? _traceLines[i + 1].X1 - offPowerTraceLength - traceCorrection : _traceLines[i].X1 + traceCorrection;

                Canvas.SetLeft(_measRegionRectangles[i], measRectanglesLeftPosition);
                Canvas.SetLeft(_measRegionLabels[i], measRectanglesLeftPosition);

                _verticalStartDashLines[i].X1 = measRectanglesLeftPosition;
                // Stop dash x is derived from the width set above, so the width must be set before
                // this line.
                _verticalStopDashLines[i].X1 = _verticalStartDashLines[i].X1 + _measRegionRectangles[i].Width;

                _verticalStartDashLines[i].X2 = _verticalStartDashLines[i].X1;
                _verticalStartDashLines[i].Y2 = _dashLineY2Position;
                _verticalStopDashLines[i].X2 = _verticalStopDashLines[i].X1;
                _verticalStopDashLines[i].Y2 = _dashLineY2Position;
            }

            // Preamble and message labels are moved to the segment start, overriding the loop's
            // left position. The message label is also lifted further above its trace.
            Canvas.SetLeft(_measRegionLabels[1], _traceLines[1].X1);
            Canvas.SetTop(_measRegionLabels[4], onPowerYPosition - measRectsHeight * 1.4);
            Canvas.SetLeft(_measRegionLabels[4], _traceLines[4].X1);


            // With no offset, the small edge markers are hidden. They are shown again by the
            // visibility reset at the start of the next DrawFigure.
            if (MeasOffset == 0)
            {
                // Meas offset styles
                for (int i = 1; i < 5; i++)
                {
                    // Indices 0 and 5 stay visible because they mark the off-power regions, not
                    // the offset.
                    _measIntervalArrows[i].Visibility = Visibility.Hidden;
                    _measIntervalArrowCircles[i].Visibility = Visibility.Hidden;

                    _pcgLengthArrows[i].Visibility = Visibility.Hidden;
                    _pcgLengthArrowCircles[i].Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Builds the stepped power trace from left to right. Each segment starts where the
        /// previous one ended, except segment 3, which restarts at the message start.
        /// </summary>
        private void DrawPrachTrace(Size controlSize, double preambleXStartPosition, double messageXStartPosition, double offPowerYPosition, double onPowerYPosition, double offPowerTraceLength, double preambleTraceLength, double messageTraceLength)
        {
            // Outer off-power segments (0, 2, 3 and 5) are lengthened by 4% of the width so they
            // extend past the regions drawn on them.
            double s = controlSize.Width * 0.04;

            // At a width of 500 with xReference 32, the segments span 37 to 102, 102 to 157, 157
            // to 222, 227 to 292, 292 to 402 and 402 to 467.
            _traceLines[0].X1 = preambleXStartPosition - s;
            _traceLines[0].X2 = preambleXStartPosition + offPowerTraceLength;
            _traceLines[0].Y1 = offPowerYPosition;

            _verticalTraceLines[0].X1 = _traceLines[0].X2;
            _verticalTraceLines[0].Y1 = offPowerYPosition;
            _verticalTraceLines[0].Y2 = onPowerYPosition;
            _traceLines[1].X1 = _traceLines[0].X2;
            _traceLines[1].X2 = _traceLines[0].X2 + preambleTraceLength;
            _traceLines[1].Y1 = onPowerYPosition;

            _verticalTraceLines[1].X1 = _traceLines[1].X2;
            _verticalTraceLines[1].Y1 = offPowerYPosition;
            _verticalTraceLines[1].Y2 = onPowerYPosition;
            _traceLines[2].X1 = _traceLines[1].X2;
            _traceLines[2].X2 = _traceLines[1].X2 + offPowerTraceLength + s;
            _traceLines[2].Y1 = offPowerYPosition;

            _traceLines[3].X1 = messageXStartPosition - s;
            _traceLines[3].X2 = messageXStartPosition + offPowerTraceLength;
            _traceLines[3].Y1 = offPowerYPosition;

            _verticalTraceLines[2].X1 = _traceLines[3].X2;
            _verticalTraceLines[2].Y1 = offPowerYPosition;
            _verticalTraceLines[2].Y2 = onPowerYPosition;
            _traceLines[4].X1 = _traceLines[3].X2;
            _traceLines[4].X2 = _traceLines[3].X2 + messageTraceLength;
            _traceLines[4].Y1 = onPowerYPosition;

            _verticalTraceLines[3].X1 = _traceLines[4].X2;
            _verticalTraceLines[3].Y1 = offPowerYPosition;
            _verticalTraceLines[3].Y2 = onPowerYPosition;
            _traceLines[5].X1 = _traceLines[4].X2;
            _traceLines[5].X2 = _traceLines[4].X2 + offPowerTraceLength + s;
            _traceLines[5].Y1 = offPowerYPosition;


            // All six segments are horizontal, and the four edges are vertical, each running from
            // the off-power level up to the on-power level.
            for (int i = 0; i < NumberOfSlots; i++)
            {
                _traceLines[i].Y2 = _traceLines[i].Y1;
            }

            for (int i = 0; i < 4; i++)
            {
                _verticalTraceLines[i].X2 = _verticalTraceLines[i].X1;
            }
        }

        /// <summary>
        /// Draws the four wide dashes at the preamble and message edges, all from 20% to 70% of the
        /// height.
        /// </summary>
        private void DrawPrachTransientLines(Size controlSize)
        {
            _verticalWideDashLines[0].X1 = _traceLines[1].X1;
            _verticalWideDashLines[1].X1 = _traceLines[1].X2;
            _verticalWideDashLines[2].X1 = _traceLines[4].X1;
            _verticalWideDashLines[3].X1 = _traceLines[4].X2;
            for (int i = 0; i < 4; i++)
            {
                _verticalWideDashLines[i].X2 = _verticalWideDashLines[i].X1;
                _verticalWideDashLines[i].Y1 = controlSize.Height * 0.2;
                _verticalWideDashLines[i].Y2 = controlSize.Height * 0.7;
            }
        }

        /// <summary>
        /// Draws one slot. The slot starts at the offset position plus index slot widths and is
        /// raised by index steps, which builds a rising staircase. The numberOfSlots parameter is
        /// the drawn count (3 or 6), and slotStep is the vertical rise per slot.
        /// </summary>
        private void DrawSlotFigure(int index, double xReferencePosition, double numberOfSlots, double slotStep, Size controlSize)
        {
            // With a width of 500 and three slots, slotLength is 350 / 3 ≈ 116.67. With the
            // defaults, PcgLength 2560, MeasDelay 96 and MeasInterval 2368 give a delay of 4.375
            // and an interval of about 107.92. SlotOffset 0 leaves the slot start at xReference.
            double slotLength = controlSize.Width * 0.7 / numberOfSlots;

            // slot offset
            double offPostition = xReferencePosition + slotLength * (SlotOffset / PcgLength);
            // power region
            double onPosition = offPostition + slotLength;
            // delay time
            double measDelayTimeSize = slotLength * (MeasDelay / PcgLength);
            // Start of the measurement region within slot 0. The slot's own offset, sizeOfOneSlot,
            // is added at each use.
            double maesPosition = offPostition + measDelayTimeSize;
            // height of measurement region
            double measIntervalSize = controlSize.Height * 0.06;
            // measurements interval length
            double measIntervalLength = slotLength * (MeasInterval / PcgLength);
            // global y offset for vertical dash lines
            double verticalWideDashLinesHeightOffset = controlSize.Height * 0.2;
            // height of vertical dash lines
            double verticalDashLinesHeight = controlSize.Height * 0.7;

            // Fixed rows for the three arrow kinds, at 36%, 49% and 62% of the height. AdvPEPCG
            // moves the PCG row up to 50%.
            double measDelayArrowHeight = controlSize.Height * 0.36;
            double measIntervalArrowHeight = controlSize.Height * 0.49;
            double pcgLengthArrowHeight = controlSize.Height * 0.62;

            // Horizontal shift of this slot: index whole slot widths.
            var sizeOfOneSlot = slotLength * index;

            // Vertical rise of this slot. Trace y decreases by slotStep per index, so at a height
            // of 300 with three slots the levels are 99, 75.9 and 52.8.
            var verticallySlotOffset = slotStep * index;

            var pcgLineAndSlotsStartYPosition = controlSize.Height * 0.33;

            // Vertical dash start and stop lines offset
            double verticalStartStopDashOffset = measIntervalSize * 0.5;

            // Labels sit above the rectangle by 80% of its height, doubled below for two-line
            // text.
            double verticalLabelOffset = measIntervalSize * 0.8;
            double roomForTransient = 0;
            _measRegionLabels[index].Text = SoftpanelResources.Power;

            // AdvPEPCG ignores MeasDelay and MeasInterval and sizes the region from
            // TransientPeriod instead.
            if (ViewType == EnumViewType.AdvPEPCG)
            {
                _measRegionLabels[index].Text = SoftpanelResources.PowerAndPhase;

                pcgLengthArrowHeight = controlSize.Height * 0.5;
                _measDelayArrows[index].ArrowLength = SmallArrowLength;
                _measIntervalArrows[index].ArrowLength = SmallArrowLength;
                if (TransientPeriod == TransientType.TransientOFF)
                {
                    // TransientOFF lets the region fill the whole slot from its start, so the
                    // delay and interval arrows are hidden.
                    measIntervalLength = slotLength;
                    maesPosition = offPostition;

                    _measDelayArrows[index].Visibility = Visibility.Hidden;
                    _measDelayArrowCircles[index].Visibility = Visibility.Hidden;
                    _measIntervalArrows[index].Visibility = Visibility.Hidden;
                    _measIntervalArrowCircles[index].Visibility = Visibility.Hidden;
                }
                else
                {
                    // TransientON uses 70% of the slot and centres it, leaving 15% on each side.
                    // At a slotLength of 116.67 the region is about 81.67 wide with 17.5 on each
                    // side.
                    measIntervalLength = slotLength * 0.7;
                    roomForTransient = (slotLength - measIntervalLength) * 0.5;
                    maesPosition = offPostition + roomForTransient;

                    _measDelayArrows[index].Visibility = Visibility.Visible;
                    _measDelayArrowCircles[index].Visibility = Visibility.Visible;
                    _measIntervalArrows[index].Visibility = Visibility.Visible;
                    _measIntervalArrowCircles[index].Visibility = Visibility.Visible;
                }
            }

            // Current slot level, spanning one slot width.
            _traceLines[index].X1 = offPostition + sizeOfOneSlot;
            _traceLines[index].X2 = onPosition + sizeOfOneSlot;
            _traceLines[index].Y1 = pcgLineAndSlotsStartYPosition - verticallySlotOffset;
            _traceLines[index].Y2 = _traceLines[index].Y1;

            // A 20-unit stub at the next level. It is overwritten by the next slot's own trace
            // line, so only the last drawn slot keeps it as a short tail.
            _traceLines[index + 1].X1 = onPosition + sizeOfOneSlot;
            _traceLines[index + 1].X2 = onPosition + 20 + sizeOfOneSlot;
            _traceLines[index + 1].Y1 = pcgLineAndSlotsStartYPosition - slotStep - verticallySlotOffset;
            _traceLines[index + 1].Y2 = _traceLines[index + 1].Y1;


            // Rising edge at the slot end, going up by one step.
            _verticalTraceLines[index].X1 = onPosition + sizeOfOneSlot;
            _verticalTraceLines[index].X2 = _verticalTraceLines[index].X1;
            _verticalTraceLines[index].Y1 = pcgLineAndSlotsStartYPosition - verticallySlotOffset;
            _verticalTraceLines[index].Y2 = _verticalTraceLines[index].Y1 - slotStep;


            // Region rectangle centred vertically on this slot's trace level.
            _measRegionRectangles[index].Width = measIntervalLength;
            _measRegionRectangles[index].Height = measIntervalSize;
            Canvas.SetTop(_measRegionRectangles[index], _traceLines[index].Y1 - measIntervalSize / 2);
            Canvas.SetLeft(_measRegionRectangles[index], maesPosition + sizeOfOneSlot);

            // for meas phase interval
            if (_measRegionLabels[index].Text.Contains("\r\n"))
            {
                // A label whose text contains a line break takes two lines, so it is lifted twice
                // as far to clear the rectangle.
                verticalLabelOffset *= 2;
            }

            // Shown on every draw, because the visibility reset or view changes may have hidden
            // it.
            _measRegionLabels[index].Visibility = Visibility.Visible;
            Canvas.SetTop(_measRegionLabels[index], _traceLines[index].Y1 - measIntervalSize / 2 - verticalLabelOffset);
            Canvas.SetLeft(_measRegionLabels[index], maesPosition + sizeOfOneSlot);

            // Slot boundary dashes at the start and end. The end dash shares its index and x with
            // the next slot's start dash, so drawing in order leaves one dash per boundary.
            _verticalWideDashLines[index].X1 = offPostition + sizeOfOneSlot;
            _verticalWideDashLines[index].X2 = _verticalWideDashLines[index].X1;
            _verticalWideDashLines[index].Y1 = verticalWideDashLinesHeightOffset;
            _verticalWideDashLines[index].Y2 = verticalDashLinesHeight;

            _verticalWideDashLines[index + 1].X1 = onPosition + sizeOfOneSlot;
            _verticalWideDashLines[index + 1].X2 = _verticalWideDashLines[index + 1].X1;
            _verticalWideDashLines[index + 1].Y1 = verticalWideDashLinesHeightOffset;
            _verticalWideDashLines[index + 1].Y2 = verticalDashLinesHeight;

            // Narrow dashes mark the region edges, from just above the rectangle down to the
            // shared dash bottom.
            _verticalStartDashLines[index].X1 = maesPosition + sizeOfOneSlot;
            _verticalStartDashLines[index].X2 = _verticalStartDashLines[index].X1;
            _verticalStartDashLines[index].Y1 = pcgLineAndSlotsStartYPosition - verticalStartStopDashOffset - verticallySlotOffset;
            _verticalStartDashLines[index].Y2 = _dashLineY2Position;

            _verticalStopDashLines[index].X1 = maesPosition + measIntervalLength + sizeOfOneSlot;
            _verticalStopDashLines[index].X2 = _verticalStopDashLines[index].X1;
            _verticalStopDashLines[index].Y1 = pcgLineAndSlotsStartYPosition - verticalStartStopDashOffset - verticallySlotOffset;
            _verticalStopDashLines[index].Y2 = _dashLineY2Position;

            // PCG Length
            _pcgLengthArrows[index].X1 = offPostition + sizeOfOneSlot;
            // Runs the full slot width from the start, with the head pulled back by 4.
            _pcgLengthArrows[index].X2 = onPosition - ArrowPositionCorrection + sizeOfOneSlot;
            _pcgLengthArrows[index].Y1 = pcgLengthArrowHeight;
            _pcgLengthArrows[index].Y2 = _pcgLengthArrows[index].Y1;
            _pcgLengthArrowCircles[index].Height = _circleRadius;
            _pcgLengthArrowCircles[index].Width = _circleRadius;
            Canvas.SetTop(_pcgLengthArrowCircles[index], pcgLengthArrowHeight - _halfCircleRadius);
            Canvas.SetLeft(_pcgLengthArrowCircles[index], offPostition - _halfCircleRadius + sizeOfOneSlot);


            // In Adv1PCG and All the interval arrow spans the region on its own row. The else
            // branch only runs for AdvPEPCG, because Prach returns before slots are drawn.
            if (ViewType == EnumViewType.Adv1PCG || ViewType == EnumViewType.All)
            {
                _measIntervalArrows[index].X1 = maesPosition + sizeOfOneSlot;
                _measIntervalArrows[index].X2 = maesPosition + measIntervalLength - ArrowPositionCorrection + sizeOfOneSlot;
                _measIntervalArrows[index].Y1 = measIntervalArrowHeight;
                _measIntervalArrows[index].Y2 = _measIntervalArrows[index].Y1;
            }
            else
            {
                // In AdvPEPCG the interval arrow sits on the delay row and runs from the slot end
                // back past the region end. With TransientON that covers the trailing 15%
                // transient gap, mirroring the delay arrow that covers the leading gap.
                _measIntervalArrows[index].X1 = onPosition - ArrowPositionCorrection + sizeOfOneSlot;
                _measIntervalArrows[index].X2 = maesPosition + measIntervalLength + ArrowPositionCorrection + sizeOfOneSlot;
                _measIntervalArrows[index].Y1 = measDelayArrowHeight;
                _measIntervalArrows[index].Y2 = _measIntervalArrows[index].Y1;
            }
            _measIntervalArrowCircles[index].Height = _circleRadius;
            _measIntervalArrowCircles[index].Width = _circleRadius;
            if (ViewType == EnumViewType.Adv1PCG || ViewType == EnumViewType.All)
            {
                Canvas.SetTop(_measIntervalArrowCircles[index], measIntervalArrowHeight - _halfCircleRadius);
                Canvas.SetLeft(_measIntervalArrowCircles[index], maesPosition - _halfCircleRadius + sizeOfOneSlot);
            }
            else
            {
                Canvas.SetTop(_measIntervalArrowCircles[index], measDelayArrowHeight - _halfCircleRadius);
                // The circle's left edge is placed at the arrow start, not centred on it as the
                // other circles are.
                Canvas.SetLeft(_measIntervalArrowCircles[index], onPosition - ArrowPositionCorrection + sizeOfOneSlot);
            }


            // Measurement delay
            if (MeasDelay > 0)
            {
                // The delay arrow always starts at the slot start. Its end depends on the view.
                _measDelayArrows[index].X1 = offPostition + sizeOfOneSlot;

                if (ViewType == EnumViewType.Adv1PCG || ViewType == EnumViewType.All)
                {
                    _measDelayArrows[index].Visibility = Visibility.Visible;
                    _measDelayArrows[index].X2 = maesPosition - ArrowPositionCorrection + sizeOfOneSlot;
                }
                else
                {
                    // In AdvPEPCG the delay arrow spans only the leading transient gap and shows
                    // only with TransientON. With TransientOFF the gap is 0.
                    _measDelayArrows[index].Visibility = TransientPeriod == TransientType.TransientON ? Visibility.Visible : Visibility.Hidden;
                    _measDelayArrows[index].X2 = _measDelayArrows[index].X1 + roomForTransient - ArrowPositionCorrection;
                }

                _measDelayArrows[index].Y1 = measDelayArrowHeight;
                _measDelayArrows[index].Y2 = measDelayArrowHeight;
                _measDelayArrowCircles[index].Height = _circleRadius;
                _measDelayArrowCircles[index].Width = _circleRadius;
                Canvas.SetTop(_measDelayArrowCircles[index], measDelayArrowHeight - _halfCircleRadius);
                Canvas.SetLeft(_measDelayArrowCircles[index], offPostition - _halfCircleRadius + sizeOfOneSlot);
            }
            else
            {
                // A non-positive delay has nothing to span, so only the arrow line is hidden here.
                _measDelayArrows[index].Visibility = Visibility.Hidden;
            }

            // Slot offset
            double slotOffsetYPosition = controlSize.Height * 0.23;
            // The offset arrow is the same for every slot because it does not depend on index.
            // Each call redraws it from xReference to the first slot's start.
            if (SlotOffset > 0)
            {
                _slotOffsetArrow.Visibility = Visibility.Visible;
                _slotOffsetArrow.X1 = xReferencePosition;
                _slotOffsetArrow.X2 = offPostition - ArrowPositionCorrection;
                _slotOffsetArrow.Y1 = slotOffsetYPosition;
                _slotOffsetArrow.Y2 = slotOffsetYPosition;
                _slotOffsetArrowCircle.Visibility = Visibility.Visible;
                _slotOffsetArrowCircle.Height = _circleRadius;
                _slotOffsetArrowCircle.Width = _circleRadius;
                Canvas.SetTop(_slotOffsetArrowCircle, slotOffsetYPosition - _halfCircleRadius);
                Canvas.SetLeft(_slotOffsetArrowCircle, xReferencePosition - _halfCircleRadius);
            }
            else
            {
                _slotOffsetArrow.Visibility = Visibility.Hidden;
                _slotOffsetArrowCircle.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Sets visibility for slots in the range from start up to but not including stop. Trace
        /// lines and wide dashes at i + 1 are included, so the range also covers the entry just
        /// past the last slot.
        /// </summary>
        private void SetupItemsVisiblity(int start, int stop, Visibility state)
        {
            for (int i = start; i < stop; i++)
            {
                _traceLines[i].Visibility = state;
                _traceLines[i + 1].Visibility = state;

                _verticalTraceLines[i].Visibility = state;

                _measRegionRectangles[i].Visibility = state;
                _measRegionLabels[i].Visibility = state;

                // Because of the i + 1 entries, hiding from index k also hides entry k. Callers
                // that must keep slot k - 1's closing dash and stub turn entry k back on
                // themselves.
                _verticalWideDashLines[i].Visibility = state;
                _verticalWideDashLines[i + 1].Visibility = state;
                _verticalStartDashLines[i].Visibility = state;
                _verticalStopDashLines[i].Visibility = state;

                _measDelayArrows[i].Visibility = state;
                _measDelayArrowCircles[i].Visibility = state;

                _measIntervalArrows[i].Visibility = state;
                _measIntervalArrowCircles[i].Visibility = state;

                _pcgLengthArrows[i].Visibility = state;
                _pcgLengthArrowCircles[i].Visibility = state;
            }
        }
    }
}
