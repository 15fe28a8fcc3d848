/*
 * Draws a frequency-plan diagram for a noise-figure device setup: an arrowed axis plus vertical
 * markers for the LO, IF and RF frequencies, each shown either as one fixed line or as a
 * start/stop pair, with a label above each signal. Every frequency and mode dependency property
 * shares one change callback, and size changes share one handler. Both lead into Update, which
 * does nothing until OnApplyTemplate has fetched the named template parts. Update recomputes pixel
 * bounds from the canvas size, redraws the axis, computes the largest frequency to scale against,
 * then draws LO, IF and RF in that order. IsFixedMode and IsFixedLO choose which path of each
 * signal is visible and which property values set its position.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// The template must supply Path parts PART_Axis, PART_IF1 to PART_IF3, PART_RF1 to PART_RF3
    /// and PART_LO1 to PART_LO3, the labels PART_LOLabel, PART_IFLabel and PART_RFLabel, and the
    /// canvas PART_FreqDiagramCanvas. Paths numbered 1 and 2 mark a swept range's start and stop,
    /// and path 3 marks a fixed value.
    /// </summary>
    class DutSetupFreqDiagram : Control
    {
        /// <summary>
        /// Defines the IsFixedMode Dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFixedModeProperty =
            DependencyProperty.Register("IsFixedMode", typeof(bool), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(false, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the IsFixedLO Dependency property.
        /// </summary>
        public static readonly DependencyProperty IsFixedLOProperty =
            DependencyProperty.Register("IsFixedLO", typeof(bool), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(false, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the IFStart Dependency property.
        /// </summary>
        public static readonly DependencyProperty IFStartProperty =
            DependencyProperty.Register("IFStart", typeof(double), typeof(DutSetupFreqDiagram), 
            new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the IFStop Dependency property.
        /// </summary>
        public static readonly DependencyProperty IFStopProperty =
            DependencyProperty.Register("IFStop", typeof(double), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the IFFixed Dependency property.
        /// </summary>
        public static readonly DependencyProperty IFFixedProperty =
           DependencyProperty.Register("IFFixed", typeof(double), typeof(DutSetupFreqDiagram),
           new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the RFStart Dependency property.
        /// </summary>
        public static readonly DependencyProperty RFStartProperty =
            DependencyProperty.Register("RFStart", typeof(double), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the RFStop Dependency property.
        /// </summary>
        public static readonly DependencyProperty RFStopProperty =
            DependencyProperty.Register("RFStop", typeof(double), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the RFFixed Dependency property.
        /// </summary>
        public static readonly DependencyProperty RFFixedProperty =
            DependencyProperty.Register("RFFixed", typeof(double), typeof(DutSetupFreqDiagram),
            new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the LOStart Dependency property.
        /// </summary>
        public static readonly DependencyProperty LOStartProperty =
           DependencyProperty.Register("LOStart", typeof(double), typeof(DutSetupFreqDiagram),
           new PropertyMetadata(0.0,OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the LOStop Dependency property.
        /// </summary>
        public static readonly DependencyProperty LOStopProperty =
           DependencyProperty.Register("LOStop", typeof(double), typeof(DutSetupFreqDiagram),
           new PropertyMetadata(0.0,OnAnyFreqParamChanged));

        /// <summary>
        /// Defines the LOFixed Dependency property.
        /// </summary>
        public static readonly DependencyProperty LOFixedProperty =
           DependencyProperty.Register("LOFixed", typeof(double), typeof(DutSetupFreqDiagram),
           new PropertyMetadata(0.0, OnAnyFreqParamChanged));

        #region Properties

        /// <summary>
        /// Gets or sets the IsFixedMode property.
        /// </summary>
        public bool IsFixedMode
        {
            // Like every property here, the setter goes through SetValue, so the registered
            // callback fires and the diagram redraws. Assigning the value it already holds raises
            // no change and no redraw.
            get { return (bool)GetValue(IsFixedModeProperty); }
            set { SetValue(IsFixedModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsFixedLO property.
        /// </summary>
        public bool IsFixedLO
        {
            // When true and IsFixedMode is false, LO is drawn as one fixed line and IF as a swept
            // start/stop pair. When false, LO is swept and IF is fixed.
            get { return (bool)GetValue(IsFixedLOProperty); }
            set { SetValue(IsFixedLOProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IFStart property.
        /// </summary>
        public double IFStart
        {
            // IFStart and IFStop are read only when IF is swept, which requires IsFixedLO true and
            // IsFixedMode false.
            get { return (double)GetValue(IFStartProperty); }
            set { SetValue(IFStartProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IFStop property.
        /// </summary>
        public double IFStop
        {
            get { return (double)GetValue(IFStopProperty); }
            set { SetValue(IFStopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IFFixed property.
        /// </summary>
        public double IFFixed
        {
            // IFFixed is read in fixed mode or whenever IsFixedLO is false.
            get { return (double)GetValue(IFFixedProperty); }
            set { SetValue(IFFixedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RFStart property.
        /// </summary>
        public double RFStart
        {
            // RFStart and RFStop are read whenever IsFixedMode is false, whatever IsFixedLO holds.
            get { return (double)GetValue(RFStartProperty); }
            set { SetValue(RFStartProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RFStop property.
        /// </summary>
        public double RFStop
        {
            get { return (double)GetValue(RFStopProperty); }
            set { SetValue(RFStopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the RFFixed property.
        /// </summary>
        public double RFFixed
        {
            // RFFixed is read only in fixed mode.
            get { return (double)GetValue(RFFixedProperty); }
            set { SetValue(RFFixedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LOStart property.
        /// </summary>
        public double LOStart
        {
            // LOStart and LOStop are read only when both IsFixedMode and IsFixedLO are false.
            get { return (double)GetValue(LOStartProperty); }
            set { SetValue(LOStartProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LOStop property.
        /// </summary>
        public double LOStop
        {
            get { return (double)GetValue(LOStopProperty); }
            set { SetValue(LOStopProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LOFixed property.
        /// </summary>
        public double LOFixed
        {
            // LOFixed is read whenever either IsFixedMode or IsFixedLO is true.
            get { return (double)GetValue(LOFixedProperty); }
            set { SetValue(LOFixedProperty, value); }
        }
        #endregion

        /// <summary>
        /// Implements any behavior the change handler for the Dependency properties of this class may require.
        /// This is a static method, and refers to the instance in question as an argument supplied to it.
        /// </summary>
        private static void OnAnyFreqParamChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The callback is static and shared by all eleven properties, so it recovers the
            // instance from the sender before redrawing.
            DutSetupFreqDiagram dutSetupFreqDiagramInstance = dependencyObject as DutSetupFreqDiagram;
            if (dutSetupFreqDiagramInstance != null)
            {
                // Everything is redrawn, not just the changed signal, because any single value can
                // change the shared scale _maxFreq. Before the template is applied, Update returns
                // at once, so earlier values first appear when a later change or size change calls
                // Update.
                dutSetupFreqDiagramInstance.Update();
            }
        }

         /// <summary>
          /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate.
          /// In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
          /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // An as cast leaves a field null when the template lacks that part or supplies a
            // different type.
            _Axis = GetTemplateChild("PART_Axis") as Path;
            _IF1 = GetTemplateChild("PART_IF1") as Path;
            _IF2 = GetTemplateChild("PART_IF2") as Path;
            _IF3 = GetTemplateChild("PART_IF3") as Path;
            _RF1 = GetTemplateChild("PART_RF1") as Path;
            _RF2 = GetTemplateChild("PART_RF2") as Path;
            _RF3 = GetTemplateChild("PART_RF3") as Path;
            _LO1 = GetTemplateChild("PART_LO1") as Path;
            _LO2 = GetTemplateChild("PART_LO2") as Path;
            _LO3 = GetTemplateChild("PART_LO3") as Path;
            _loLabel = GetTemplateChild("PART_LOLabel") as Label;
            _ifLabel = GetTemplateChild("PART_IFLabel") as Label;
            _rfLabel = GetTemplateChild("PART_RFLabel") as Label;
            _freqDiagramCanvas = GetTemplateChild("PART_FreqDiagramCanvas") as Canvas;
            _labelCanvas = GetTemplateChild("PART_FreqDiagramCanvas") as Canvas;
            // This flag is set only after every part is fetched, because Update reads these fields
            // without checking them for null.
            _templateApplied = true;
            // Positions are stored as whole pixels, so they must be recomputed whenever the
            // control is resized.
            this.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
            this.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(OnSizeChanged));
           
        }

        /// <summary>
        /// Called when [size changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="sizechangedeventargs">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void OnSizeChanged(object sender, SizeChangedEventArgs sizechangedeventargs)
        {
            // The sender and the event data are not used here. Update reads the new size back from
            // the canvas's ActualWidth and ActualHeight.
            Update();
        }

        /// <summary>
        /// Updates the call of output on change f params.
        /// </summary>
        private void Update()
        {
            // This guard keeps property changes made before template application from touching the
            // part fields.
            if(!_templateApplied)
            {
                return;
            }
            // The plot spans 5% to 95% of the canvas width. Y grows downward, so _lefty and
            // _righty are the bottom edge. For example, a 400 by 100 canvas gives _leftx = _topx =
            // 20, _rightx = 380 and a bottom y of 100. The int casts truncate, so a 390-wide
            // canvas gives 19 and 370.
            _leftx = (int)(0.05 * _freqDiagramCanvas.ActualWidth);
            _lefty = (int)(_freqDiagramCanvas.ActualHeight);
            _topx = (int)(0.05 * _freqDiagramCanvas.ActualWidth);
            _topy = 0;
            // _topy2 is the top limit for marker lines and equals the LO label's rendered height,
            // leaving a row above the markers for labels. Before the label has been measured, its
            // ActualHeight is 0.
            _topy2 = (int)(_loLabel.ActualHeight);
            _rightx = (int)(0.95 * _freqDiagramCanvas.ActualWidth);
            _righty = (int)(_freqDiagramCanvas.ActualHeight);
            // Draw Axis
            this.DrawXYAxis();
            // CalculateMaxFreq must run before the three Draw calls, because each of them divides
            // by _maxFreq. The axis does not depend on it.
            CalculateMaxFreq();
            DrawLO();
            DrawIF();
            DrawRF();
        }

        /// <summary>
        /// Draws the x y axis.
        /// </summary>
        void DrawXYAxis()
        {
            PathGeometry _pathGeometry = new PathGeometry();
            _pathGeometry.Figures = new PathFigureCollection();
            // The first figure is an open arrowhead: two 5-pixel diagonals that meet at the top of
            // the axis.
            PathFigure _pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(_topx-5,_topy+5) };
            _pathFigure.Segments.Add(new LineSegment() { Point = new Point(_topx, _topy) });
            _pathFigure.Segments.Add(new LineSegment() { Point = new Point(_topx+5, _topy+5) });
            _pathGeometry.Figures.Add(_pathFigure);
            // The second figure runs from the arrow tip down to the bottom-left corner, then right
            // along the bottom edge. Because _topx equals _leftx, the first leg is vertical.
            PathFigure _pathFigure2 = new PathFigure() { IsClosed = false, StartPoint = new Point(_topx, _topy) };
            _pathFigure2.Segments.Add(new LineSegment() { Point = new Point(_leftx, _lefty) });
            _pathFigure2.Segments.Add(new LineSegment() { Point = new Point(_rightx, _righty) });
            _pathGeometry.Figures.Add(_pathFigure2);
            // A new geometry is built and assigned on every call instead of editing the previous
            // one.
            _Axis.Data = _pathGeometry;
        }

        /// <summary>
        /// Calculates the maximum frequency.
        /// </summary>
        private void CalculateMaxFreq()
        {
            // Fixed mode takes the plain maximum of the three fixed values with no headroom, so
            // the largest marker lands exactly at _rightx.
            if (IsFixedMode)
            {
                _maxFreq = MaxOf(LOFixed, MaxOf(RFFixed, IFFixed));
            }
            else
            {
                double maxRF = MaxOf(RFStart, RFStop);
                // For whichever of IF and LO is swept, the range maximum is used; for the other,
                // its fixed value is used, mirroring the branch tests in DrawIF and DrawLO.
                double maxIForLO = IsFixedLO ? MaxOf(IFStart, IFStop) : IFFixed;
                double maxLOorIF = IsFixedLO ? LOFixed : MaxOf(LOStart, LOStop);
              
                // The 1.1 factor leaves 10% headroom so the highest swept marker stops short of
                // the right end. For example, RF 1 to 3, IF fixed at 0.5 and LO swept 1.5 to 3.5
                // give 1.1 × 3.5 = 3.85, which places a 3.5 line at about 91% of the plot width.
                _maxFreq = (1.1 * MaxOf(maxRF, MaxOf(maxIForLO, maxLOorIF)));
            }          
        }

        /// <summary>
        /// Draws the LO.
        /// </summary>
        private void DrawLO()
        {
            // LO is a single line when either flag is set. Only a sweep with both flags false
            // draws a start/stop pair.
            if (IsFixedMode == true || IsFixedLO == true)
            {
                // The frequency is mapped linearly onto pixels between _leftx and _rightx and
                // truncated to an int. For example, LOFixed 2, _maxFreq 4, _leftx 20 and _rightx
                // 380 give 20 + (int)(0.5 × 360) = 200. Values above _maxFreq or below zero land
                // outside the plot.
                int loFixedPos = _leftx + ((int)(LOFixed / _maxFreq * (_rightx - _leftx)));
                PathGeometry pathGeometry = new PathGeometry();
                
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(loFixedPos,_lefty) };
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(loFixedPos,_topy2) });
                pathGeometry.Figures.Add(pathFigure);
                _LO3.Data = pathGeometry;

                // The label's left edge is placed 10 pixels left of the line. Its top is _topy2
                // minus its own height, which is 0 because _topy2 is that same label's height.
                Canvas.SetLeft(_loLabel, loFixedPos - 10);
                Canvas.SetTop(_loLabel, _topy2 - _loLabel.ActualHeight);
            }
            else
            {
                int loStartPos = _leftx + ((int)(LOStart / _maxFreq * (_rightx - _leftx)));
                int loStopPos = _leftx + ((int)(LOStop / _maxFreq * (_rightx - _leftx)));

                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(loStartPos, _lefty) };
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(loStartPos, _topy2) });
                pathGeometry.Figures.Add(pathFigure);
                _LO1.Data = pathGeometry;

                PathGeometry pathGeometry2 = new PathGeometry();
                pathGeometry2.Figures = new PathFigureCollection();
                PathFigure pathFigure2 = new PathFigure() { IsClosed = false, StartPoint = new Point(loStopPos, _lefty) };
                pathFigure2.Segments.Add(new LineSegment() { Point = new Point(loStopPos, _topy2) });
                pathGeometry2.Figures.Add(pathFigure2);
                _LO2.Data = pathGeometry2;


                // The label is placed near the range midpoint, and the halving uses integer
                // division. For example, start 100 and stop 251 put the left edge at -10 + 100 +
                // 75 = 165.
                Canvas.SetLeft(_loLabel, -10 + loStartPos + (loStopPos - loStartPos) / 2);
                Canvas.SetTop(_loLabel, _topy2 - _loLabel.ActualHeight);
            }

            // Paths of the inactive mode are collapsed, not cleared, so their Data keeps whatever
            // geometry was last assigned to them.
            bool bFixedMode = IsFixedLO || IsFixedMode;
            _LO1.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _LO2.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _LO3.Visibility = bFixedMode ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Draws the IF.
        /// </summary>
        private void DrawIF()
        {
            // IF is fixed in fixed mode or when the LO is swept. It is swept only when IsFixedLO
            // is true and IsFixedMode is false, which is the reverse of DrawLO's test outside
            // fixed mode.
            if (IsFixedMode == true || IsFixedLO == false)
            {
                int ifFixedPos = _leftx + ((int)(IFFixed / _maxFreq * (_rightx - _leftx)));
                PathGeometry pathGeometry = new PathGeometry();
                
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(ifFixedPos, _lefty) };
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(ifFixedPos, _topy2+3) });
                pathGeometry.Figures.Add(pathFigure);
                _IF3.Data = pathGeometry;

                Canvas.SetLeft(_ifLabel, ifFixedPos - 10);
                // IF and RF labels are set directly to top 0 in both branches, while the LO label
                // reaches 0 through its height arithmetic.
                Canvas.SetTop(_ifLabel, 0);
            }
            else
            {
                int ifStartPos = _leftx + ((int)(IFStart / _maxFreq * (_rightx - _leftx)));
                int ifStopPos = _leftx + ((int)(IFStop / _maxFreq * (_rightx - _leftx)));

                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(ifStartPos, _lefty) };
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(ifStartPos, _topy2 + 3) });
                pathGeometry.Figures.Add(pathFigure);
                _IF1.Data = pathGeometry;

                PathGeometry pathGeometry2 = new PathGeometry();
                pathGeometry2.Figures = new PathFigureCollection();
                PathFigure pathFigure2 = new PathFigure() { IsClosed = false, StartPoint = new Point(ifStopPos, _lefty) };
                pathFigure2.Segments.Add(new LineSegment() { Point = new Point(ifStopPos, _topy2 + 3) });
                pathGeometry2.Figures.Add(pathFigure2);
                _IF2.Data = pathGeometry2;


                Canvas.SetLeft(_ifLabel, -10 + ifStartPos + (ifStopPos - ifStartPos) / 2);
                Canvas.SetTop(_ifLabel, 0);
            }
            // Here bFixedMode is true when IF is fixed, matching the branch condition above, so
            // exactly one of the two path sets is visible.
            bool bFixedMode = !IsFixedLO || IsFixedMode;
            _IF1.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _IF2.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _IF3.Visibility = bFixedMode ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Draws the RF.
        /// </summary>
        private void DrawRF()
        {
            // RF has a single fixed line only in fixed mode. For either value of IsFixedLO it is
            // drawn as a start/stop pair.
            if ( IsFixedMode == true )
            {
                int rfFixedPos = _leftx + ((int)(RFFixed / _maxFreq * (_rightx - _leftx)));
                PathGeometry pathGeometry = new PathGeometry();
                
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(rfFixedPos, _lefty) };
                // RF lines stop 6 pixels below _topy2, the lowest top of the three signals.
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(rfFixedPos, _topy2 + 6) });
                pathGeometry.Figures.Add(pathFigure);
                _RF3.Data = pathGeometry;

                Canvas.SetLeft(_rfLabel, rfFixedPos - 10);
                Canvas.SetTop(_rfLabel, 0);
            }
            else
            {
                int rfStartPos = _leftx + ((int)(RFStart / _maxFreq * (_rightx - _leftx)));
                int rfStopPos = _leftx + ((int)(RFStop / _maxFreq * (_rightx - _leftx)));

                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.Figures = new PathFigureCollection();
                PathFigure pathFigure = new PathFigure() { IsClosed = false, StartPoint = new Point(rfStartPos, _lefty) };
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(rfStartPos, _topy2 + 6) });
                pathGeometry.Figures.Add(pathFigure);
                _RF1.Data = pathGeometry;

                PathGeometry pathGeometry2 = new PathGeometry();
                pathGeometry2.Figures = new PathFigureCollection();
                PathFigure pathFigure2 = new PathFigure() { IsClosed = false, StartPoint = new Point(rfStopPos, _lefty) };
                pathFigure2.Segments.Add(new LineSegment() { Point = new Point(rfStopPos, _topy2 + 6) });
                pathGeometry2.Figures.Add(pathFigure2);
                _RF2.Data = pathGeometry2;


                // This uses the same midpoint placement with integer halving as the LO and IF
                // labels.
                Canvas.SetLeft(_rfLabel, -10 + rfStartPos + (rfStopPos - rfStartPos) / 2);
                Canvas.SetTop(_rfLabel, 0);
            }
            // RF visibility depends only on IsFixedMode, unlike LO and IF, which also consult
            // IsFixedLO.
            bool bFixedMode = IsFixedMode;
            _RF1.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _RF2.Visibility = bFixedMode ? Visibility.Collapsed : Visibility.Visible;
            _RF3.Visibility = bFixedMode ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Maxes the of.
        /// </summary>
        /// <param name="freq1">The freq1.</param>
        /// <param name="freq2">The freq2.</param>
        /// <returns></returns>
        private double MaxOf(double freq1, double freq2)
        {
            // Ties return freq2. If either argument is NaN, the comparison is false and freq2 is
            // returned.
            return freq1 > freq2 ? freq1 : freq2;
        }

        #region Private Members

        /// <summary>
        /// Defines whether the template has been applied.
        /// </summary>
        private bool _templateApplied;

        /// <summary>
        /// Defines the freqency diagram canvas.
        /// </summary>
        private Canvas _freqDiagramCanvas;

        /// <summary>
        /// Defines the label diagram canvas.
        /// </summary>
        private Canvas _labelCanvas;

        /// <summary>
        /// In each group, paths 1 and 2 hold a swept range's start and stop markers and path 3 the
        /// fixed marker. DrawLO, DrawIF and DrawRF set their Data and Visibility.
        /// </summary>
        private Path _Axis;
        private Path _IF1;
        private Path _IF2;
        private Path _IF3;
        private Path _RF1;
        private Path _RF2;
        private Path _RF3;
        private Path _LO1;
        private Path _LO2;
        private Path _LO3;

        /// <summary>
        /// The labels are positioned through Canvas.SetLeft and Canvas.SetTop, which take effect
        /// only when the label's layout parent is a Canvas.
        /// </summary>
        private System.Windows.Controls.Label _loLabel;
        private System.Windows.Controls.Label _ifLabel;
        private System.Windows.Controls.Label _rfLabel;


        /// <summary>
        /// These pixel bounds are recomputed by every Update and shared by the draw methods. The
        /// left and top values give the axis x position and its bottom and top y, the right values
        /// give the axis end, and _topy2 is the marker top limit.
        /// </summary>
        private int _leftx;
        private int _lefty;
        private int _topx;
        private int _topy;
        private int _topy2;
        private int _rightx;
        private int _righty;

        /// <summary>
        /// This is the frequency that maps to _rightx. CalculateMaxFreq sets it on every Update,
        /// and all three draw methods divide by it.
        /// </summary>
        private double _maxFreq;
        #endregion

    }
}
