using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Interaction logic for ADemodYAxisAnnotations.xaml
    /// </summary>
    public partial class ADemodYAxisAnnotations
    {
        #region Dependency Properties

        /// <summary>
        /// Y-Axis unit property (e.g. dBm, V etc.)
        /// </summary>
        public static readonly DependencyProperty YAxisUnitProperty =
            DependencyProperty.Register("YAxisUnit", typeof (enumYAxisUnitPM), typeof (ADemodYAxisAnnotations),
                                        new PropertyMetadata(enumYAxisUnitPM.enumRadian, YAxisUnitChanged));

        /// <summary>
        /// Unit changes rewrite the label text only; the rows and their number stay as they are.
        /// </summary>
        private static void YAxisUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisAnnotationManager = d as ADemodYAxisAnnotations;
            if (axisAnnotationManager != null)
            {
                axisAnnotationManager.UpdateAnnotations();
            }
        }

        /// <summary>
        /// Y-Axis unit property (e.g. dBm, V etc.)
        /// </summary>
        public enumYAxisUnitPM YAxisUnit
        {
            get { return (enumYAxisUnitPM) GetValue(YAxisUnitProperty); }
            set { SetValue(YAxisUnitProperty, value); }
        }

        /// <summary>
        /// Y-Axis scale property
        /// </summary>
        public static readonly DependencyProperty YScaleTypeProperty =
            DependencyProperty.Register("YScaleType", typeof (ScaleType), typeof (ADemodYAxisAnnotations),
                                        new PropertyMetadata(ScaleType.Lin, YScaleTypeChanged));

        /// <summary>
        /// A switch between Log and Lin also updates the "Log"/"Lin" label, which UpdateAnnotations
        /// sets.
        /// </summary>
        private static void YScaleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisAnnotationManager = d as ADemodYAxisAnnotations;
            if (axisAnnotationManager != null)
            {
                axisAnnotationManager.UpdateAnnotations();
            }
        }

        /// <summary>
        /// Y-Axis scale property
        /// </summary>
        public ScaleType YScaleType
        {
            get { return (ScaleType) GetValue(YScaleTypeProperty); }
            set { SetValue(YScaleTypeProperty, value); }
        }

        /// <summary>
        /// Dependency property that is used to hide the Y axis scale text like Log/Lin
        /// </summary>
        public static readonly DependencyProperty IsYScaleTextVisibleProperty =
            DependencyProperty.Register("IsYScaleTextVisible", typeof (bool), typeof (ADemodYAxisAnnotations),
                                        new PropertyMetadata(true,
                                                             IsYScaleTextVisibleChangedCallback));

        /// <summary>
        /// Hidden rather than Collapsed, so the canvas keeps its space. GraphHeightChangedHandler
        /// can overwrite this on the next resize.
        /// </summary>
        private static void IsYScaleTextVisibleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var yAsisAnnot = d as ADemodYAxisAnnotations;
            if (yAsisAnnot != null)
            {
                yAsisAnnot._scaleTextBlock.Visibility = (bool) e.NewValue ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Determines whether and how the Y scale text block is visualized
        /// </summary>
        public bool IsYScaleTextVisible
        {
            get { return (bool) GetValue(IsYScaleTextVisibleProperty); }
            set { SetValue(IsYScaleTextVisibleProperty, value); }
        }

        /// <summary>
        /// Identifies the DemodType dependency property.
        /// </summary>
        public static readonly DependencyProperty DemodTypeProperty =
          DependencyProperty.Register("DemodType", typeof(DemodType), typeof(ADemodYAxisAnnotations),
          new PropertyMetadata(DemodType.Unknown, DemodTypeChanged));

        /// <summary>
        /// The cached field is updated and the labels are redrawn in the new type's format.
        /// </summary>
        private static void DemodTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisAnnotationManager = d as ADemodYAxisAnnotations;
            if (axisAnnotationManager != null)
            {
                axisAnnotationManager._demodType = (DemodType)e.NewValue;
                axisAnnotationManager.UpdateAnnotations();

            }

        }

        /// <summary>
        /// Gets or sets the demodulation type.
        /// </summary>
        public DemodType DemodType
        {
            get { return (DemodType)GetValue(DemodTypeProperty); }
            set { SetValue(DemodTypeProperty, value); }
        }

        /// <summary>
        /// Bool dependency property that is used to determine AFSpectrum is on or not
        /// </summary>
        public static readonly DependencyProperty IsAfSpectrumProperty =
            DependencyProperty.Register("IsAfSpectrum", typeof(bool), typeof(ADemodYAxisAnnotations),
                                        new PropertyMetadata(false, IsAfSpectrumPropertyChanged));

        private static void IsAfSpectrumPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisAnnotationManager = d as ADemodYAxisAnnotations;
            if (axisAnnotationManager != null)
            {
                axisAnnotationManager.UpdateAnnotations();
            }
        }

        /// <summary>
        /// IsAfSpectrum property.
        /// </summary>
        public bool IsAfSpectrum
        {
            get { return (bool)GetValue(IsAfSpectrumProperty); }
            set { SetValue(IsAfSpectrumProperty, value); }
        }

        #region GraphProperties
        /// <summary>
        /// GraphProperties is used to synchronize the grid divisions in the graph and the annotations
        /// </summary>
        public static readonly DependencyProperty GraphPropertiesProperty =
            DependencyProperty.Register("GraphProperties", typeof(GraphProperties), typeof(ADemodYAxisAnnotations),
                                        new PropertyMetadata(default(GraphProperties),
                                                             GraphProperteisPropertyChangedHandler));
        
        /// <summary>
        /// New graph properties rebuild every row and text block, because the number of divisions
        /// may have changed.
        /// </summary>
        private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axisAnnotationManager = d as ADemodYAxisAnnotations;
            if (axisAnnotationManager != null)
            {
                axisAnnotationManager.UpdateNumberOfDivisions();
            }
        }

        /// <summary>
        /// Gets or sets the graph properties of the Y axis
        /// </summary>
        public GraphProperties GraphProperties
        {
            get
            {
                return (GraphProperties) GetValue(GraphPropertiesProperty);
            }
            set
            {
                SetValue(GraphPropertiesProperty, value);
            }
        }

        /// <summary>
        /// GraphProperties must be set before these are read, since a null value throws here. The
        /// constructor already reads it through UpdateNumberOfDivisions.
        /// </summary>
        private double YAxisMax
        {
            get
            {
                return GraphProperties.YAxisMax;
            }
        }


        private double YAxisMin
        {
            get 
            {
                return GraphProperties.YAxisMin;
            }
        }

        private int NumberOfDivisions
        {
            get
            {
                return GraphProperties.NumberOfYAxisDivisions;
            }
        }
        #endregion
        #endregion

        #region Fields

        private readonly double HeightHidesScaleText;
        private readonly double HeightDecimatesAnnotText;
        private Canvas _logLinAnnotationCanvas;
        private TextBlock _scaleTextBlock;
        private DemodType _demodType;

        #endregion

        #region Constructor

        /// <summary>
        /// Pairs each label with its grid row, so that resizing can change the row height and the
        /// label visibility together.
        /// </summary>
        struct TextBlockAndRowDefinition
        {
            public TextBlock TextBlock { get; private set; }
            public RowDefinition RowDefinition { get; private set; }

            public TextBlockAndRowDefinition(TextBlock textBlock, RowDefinition rowDefinition) : this()
            {
                TextBlock = textBlock;
                RowDefinition = rowDefinition;
            }
        }

        private readonly List<TextBlockAndRowDefinition> _annotationTextBlocks = new List<TextBlockAndRowDefinition>();

        /// <summary>
        /// Runs InitializeComponent first so that the named grids exist. The
        /// Global.SystemScalingFactor resource must resolve as a double, or the cast throws.
        /// </summary>
        public ADemodYAxisAnnotations()
        {
            InitializeComponent();
            // A 1.5 : 98.5 star split gives the Log/Lin label a strip 1.5% of the height above the
            // annotation rows.
            _topMarginRow.Height = new GridLength(1.5, GridUnitType.Star);
            _bodyRow.Height = new GridLength(98.5, GridUnitType.Star);

            _scaleTextBlock = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Left,
                Foreground = Brushes.Gray,
                Text = "Log", // Don't use localized string to keep it in synch w/ SMETA Max Concept...
                FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(11, this),
                FontWeight = FontWeights.Bold
            };


            _logLinAnnotationCanvas = new Canvas();
            _logLinAnnotationCanvas.SetValue(Grid.RowProperty, 0);
            _logLinAnnotationCanvas.Children.Add(_scaleTextBlock);

            var sysScalingFactor = (double)FindResource("Global.SystemScalingFactor");
            // Below 4.42 cm the scale label is hidden. Below 2.73 cm every other value label is
            // dropped.
            HeightHidesScaleText = new Dimension(4.42, "cm").GetScaled(sysScalingFactor, 1);
            HeightDecimatesAnnotText = new Dimension(2.73, "cm").GetScaled(sysScalingFactor, 1);

            // The Y-Axis Log/Lin TextBlock has a negative SpaceBetweenTextAndGraphInDiu as it should be vertically located
            // on top of the Y-axis annotations TextBlocks.
            var spaceBetweenTextAndGraphInDiu = new Dimension(0.78, "mm").GetScaled(sysScalingFactor, 1); ;
            // A negative top raises the label by 0.78 mm, out of its canvas and above the first
            // value label.
            Canvas.SetTop(_scaleTextBlock, -1 * spaceBetweenTextAndGraphInDiu /* DIU */);
            _outerGrid.Children.Add(_logLinAnnotationCanvas);
            // Builds the rows once, and the handler attached next keeps them in step with later
            // resizes.
            UpdateNumberOfDivisions();
            _outerGrid.SizeChanged += OuterGridOnSizeChanged;
        }

        private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            GraphHeightChangedHandler(sizeChangedEventArgs.NewSize.Height);
        }

        /// <summary>
        /// Lays out the rows for the current height. Labels at odd indexes keep their text and
        /// alternate with labels at even indexes.
        /// </summary>
        private void GraphHeightChangedHandler(double graphHeight)
        {
            // The Y-Axis label is first hidden and then decimated.
            _scaleTextBlock.Visibility = graphHeight < HeightHidesScaleText ? Visibility.Hidden : Visibility.Visible;
             
            // When the graticule is hidden, the row heights and label visibility are left
            // unchanged.
            if (!GraphProperties.IsGraticuleVisible)
            {
                return;
            }

            var textBlockVisibility = Visibility.Visible;
            int yStarValue = 2;
            int yCollapsedValue = 2;
            // Decimation keeps the total height constant. For example, with 5 rows the pattern
            // 2,2,2,2,2 becomes 3,1,3,1,3, still 10 stars in all, so the shown labels stay on
            // their grid lines.
            if (graphHeight < HeightDecimatesAnnotText)
            {
                textBlockVisibility = Visibility.Collapsed;
                yStarValue = 1;
                yCollapsedValue = 3;
            }

            for (var i = 0; i < _annotationTextBlocks.Count; i++)
            {
                if (i % 2 == 1)
                {
                    _annotationTextBlocks[i].TextBlock.Visibility = textBlockVisibility;
                    _annotationTextBlocks[i].RowDefinition.Height = new GridLength(yStarValue, GridUnitType.Star);
                }
                else
                {
                    _annotationTextBlocks[i].RowDefinition.Height = new GridLength(yCollapsedValue, GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Generates a list of annotation using the YAxisMax and YAxisMin property
        /// </summary>
        private void UpdateNumberOfDivisions()
        {
            // Rebuilds the grid from nothing. There is a 1-star margin row at the top and at the
            // bottom, with 2-star rows between them. The half-division margins line each row
            // centre up with an interior grid line.
            RowDefinitionCollection rows = _innerGrid.RowDefinitions;
            UIElementCollection cells = _innerGrid.Children;

            // Initializes annotations using the list of the current graticule divisions
            rows.Clear();
            cells.Clear();
            _annotationTextBlocks.Clear();

            // Add top margin row 1 star sized
            rows.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // The annotation should be hidden instead of collapsed to prevent blinking due to graph height changes of the
            // corresponding xgraphcontainer (see GraphHeightChangedHandler).
            Visibility visibility = Visibility.Visible;
            if(!GraphProperties.IsGraticuleVisible)
            {
                visibility = Visibility.Hidden;
            }

            //We need one less than the number of divisions for the Y-axis as we are treating the first and last divisions
            //as margin rows of 1 star size.
            int numberOfDivisions = NumberOfDivisions - 1;
            for (int i = 0; i < numberOfDivisions; i++)
            {
                // Creates a new GridRow to hold
                // 1. the scale value
                // 2. a Text box (for RBW value)
                var row = new RowDefinition { Height = new GridLength(2.0, GridUnitType.Star) };
                rows.Add(row);

                var newTextBox = new TextBlock
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9,this),
                    Foreground = Brushes.Gray,
                    Visibility = visibility,
                };

                   
                // Row 0 is the top margin, so label i goes in row i + 1.
                Grid.SetRow(newTextBox, i + 1);
                cells.Add(newTextBox);

                // Keeps track of the row and the text box so that
                // UpdateAnnotations() can update the scale values for each grid row
                var textBlockAndGridRow = new TextBlockAndRowDefinition(newTextBox, row);
                _annotationTextBlocks.Add(textBlockAndGridRow);
            }

            // Add bottom margin row 1 star sized
            rows.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });   

            UpdateAnnotations();

            // Row heights depend on the height, so they are applied again right after the rebuild.
            GraphHeightChangedHandler(ActualHeight);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Update y-axis annotations to shown divison scale
        /// </summary>
        private void UpdateAnnotations()
        {
            if (IsAfSpectrum)
            {
                this.UpdateAnnotations(true);
            }
            else
            {
                this.UpdateAnnotations(false);
            }
        }
        /// <summary>
        /// Update annotations.
        /// </summary>
        /// <param name="isAfSpectrum">if set to <c>true</c> [is af spectrum].</param>
        private void UpdateAnnotations(bool isAfSpectrum)
        {
            if (YScaleType == ScaleType.Log)
            {
                _scaleTextBlock.Text = "Log"; // Don't use localized text because it would be out of sync w/ SMETA Max Concepts
            }
            else
            {
                _scaleTextBlock.Text = "Lin"; // Don't use localized text because it would be out of sync w/ SMETA Max Concepts
            }

            // The distribution of the values of the y-axis annotation will use the yaxis value instead of
            // deriving it from the canvas y position
            double minYAxis = YAxisMin;
            double maxYAxis = YAxisMax;

            //Af Spectrum need special handling.
            if (isAfSpectrum)
            {

                if (_demodType == DemodType.AM || _demodType == DemodType.FM)
                {
                    // On a linear AF spectrum scale the axis value is taken as dB and converted to
                    // amplitude with 10^(v/20). For example, -20 becomes 0.1 and 0 becomes 1.
                    if (YScaleType == ScaleType.Lin)
                    {
                        for (int i = 0; i < _annotationTextBlocks.Count; i++)
                        {
                            var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);

                            var valueConvertedToLinear = Math.Pow(10.0, yAxisPoint / 20.0);
                            _annotationTextBlocks[i].TextBlock.Text =
                                ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, false, true, valueConvertedToLinear, 3);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < _annotationTextBlocks.Count; i++)
                        {
                            var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);

                            _annotationTextBlocks[i].TextBlock.Text =
                                ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, true, true, yAxisPoint, 3);
                        }
                    }
                }
                else if (_demodType == DemodType.PM)
                {
                    var isRadian = YAxisUnit == enumYAxisUnitPM.enumRadian;
                    if (YScaleType == ScaleType.Lin)
                    {
                        for (int i = 0; i < _annotationTextBlocks.Count; i++)
                        {
                            var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);

                            var valueConvertedToLinear = Math.Pow(10.0, yAxisPoint / 20.0);
                            _annotationTextBlocks[i].TextBlock.Text =
                                 ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, false, isRadian, valueConvertedToLinear, 3);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < _annotationTextBlocks.Count; i++)
                        {
                            var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);
                            _annotationTextBlocks[i].TextBlock.Text=
                                ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, true, isRadian, yAxisPoint, 3);
                        }
                    }
                }
                else
                {
                    // Any other demodulation type is always converted from dB and labelled with
                    // the unit from the Unit table.
                    for (int i = 0; i < _annotationTextBlocks.Count; i++)
                    {
                        var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);

                        var valueConvertedToLinear = Math.Pow(10.0, yAxisPoint / 20.0);
                        _annotationTextBlocks[i].TextBlock.Text = 
                            ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, valueConvertedToLinear, 3);
                    }
                }
            }
            else
            {
                if (_demodType == DemodType.PM)
                {
                    var isRadian = YAxisUnit == enumYAxisUnitPM.enumRadian;
                    for (int i = 0; i < _annotationTextBlocks.Count; i++)
                    {
                        var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);
                        _annotationTextBlocks[i].TextBlock.Text =
                            ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, false, isRadian, yAxisPoint, 3);
                    }
                }
                else
                {
                    for (int i = 0; i < _annotationTextBlocks.Count; i++)
                    {
                        var yAxisPoint = maxYAxis - (maxYAxis - minYAxis) / NumberOfDivisions * (i + 1);
                        _annotationTextBlocks[i].TextBlock.Text =
                            ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, yAxisPoint, 3);
                    }
                }
            }
        }

        #endregion

        #region Event Handler
        void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowPopup();
        }

        private void UserControl_SingleTap(object sender, TouchPositionRoutedEventArgs e)
        {
            ShowPopup();
        }

        /// <summary>
        /// Nothing happens if the panel resource is missing or the DataContext is not a
        /// ViewModelBase. The service context must supply an IDialogService.
        /// </summary>
        private void ShowPopup()
        {
            // Display menu using Popup viewmodel directly, so that the popup closes automatically when user clicks outside menu
            var panel = FindResource("YAxisPopupPanel") as SettingsPopupPanel;
            var viewModel = DataContext as ViewModelBase;
            if (panel != null && viewModel != null)
            {
                var service = viewModel.ServiceContext.Get<IDialogService>();
                panel.DataContext = viewModel;
                service.Show(panel, this, null, true);
            }
        }

        private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            SetYAxisContext();
        }

        #endregion

        /// <summary>
        /// User long presses to open context menu
        /// </summary>
        private void UserControl_LongPress(object sender, TouchPositionRoutedEventArgs e)
        {
            TraceResultContextMenuManager.GestureRootElement = e.RefElement;
            TraceResultContextMenuManager.ActiveContextMenu = ContextMenu;

            SetYAxisContext();

            // A DataContext that is already set is kept. Only an empty one takes the control's own
            // DataContext.
            if (ContextMenu.DataContext == null)
                ContextMenu.DataContext = DataContext;

            ContextMenu.IsOpen = true;
        }

        private void SetYAxisContext()
        {
            var rtvm = DataContext as TraceResultViewModelBase;
            if (rtvm != null)
            {
                rtvm.GridGestureCallback.SetYAxisContext();
            }
        }
    }
}
