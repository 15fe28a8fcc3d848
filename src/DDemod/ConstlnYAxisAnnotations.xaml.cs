/*
 * Draws the value labels and the I-Q/Log/Lin scale caption beside a constellation graph's Y axis,
 * and opens the Y-axis settings popup or context menu on click, tap or long press. Assigning a new
 * GraphProperties rebuilds the inner grid with one label row per interior division line and
 * relabels it, while changing YScaleType only relabels. Each rebuild and each size change of the
 * outer grid runs the height check. That check hides the caption on short graphs and collapses
 * every second label on shorter ones. Labels show three significant digits with an SI prefix.
 */
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Agilent.SA.Measurements.DDemod;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.DDemod
{
    // The I/Q, Log, Lin modes only apply to constellations and for that reason only apply to the Y axis.
    public partial class ConstlnYAxisAnnotations : UserControl
    {
        /// <summary>
        /// Outer-grid heights below which the caption is hidden and every second label is
        /// collapsed; set in the constructor from 4.42 cm and 2.73 cm, scaled by the system scaling
        /// factor.
        /// </summary>
        private readonly double HeightHidesScaleText;    
        private readonly double HeightDecimatesAnnotText;

        private Canvas _logLinAnnotationCanvas;
        private TextBlock _scaleTextBlock;

        /// <summary>
        /// Keeps each label with the grid row that holds it, so the height handler can resize the
        /// row and toggle the label together by list index.
        /// </summary>
        private struct TextBlockAndRowDefinition
        {
            public TextBlock TextBlock { get; private set;}
            public RowDefinition RowDefinition { get; private set; }

            /// <summary>
            /// Chaining to this() zero-initializes the struct first, which C# before version 11
            /// requires before auto-property setters run in a struct constructor.
            /// </summary>
            public TextBlockAndRowDefinition(TextBlock textBlock, 
                                             RowDefinition rowDefinition)
                : this()
            {
                TextBlock = textBlock;
                RowDefinition = rowDefinition;
            }
        }

        /// <summary>
        /// Defaults to IQ; a change only rewrites caption and label texts and does not rebuild the
        /// rows.
        /// </summary>
        public static readonly DependencyProperty YScaleTypeProperty = DependencyProperty.Register(
                                                    "YScaleType",
                                                    typeof(YAxisScaleType),
                                                    typeof(ConstlnYAxisAnnotations),
                                                    new PropertyMetadata(YAxisScaleType.IQ, YScaleTypeChanged));

        private static void YScaleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConstlnYAxisAnnotations it = d as ConstlnYAxisAnnotations;
            if (it != null)
            {
                it.UpdateAnnotations();
            }
        }

        public YAxisScaleType YScaleType
        {
            get { return (YAxisScaleType)GetValue(YScaleTypeProperty); }
            set { SetValue(YScaleTypeProperty, value); }
        }


        // DependencyProperty for GraphProperties
        public static readonly DependencyProperty GraphPropertiesProperty =
                DependencyProperty.Register("GraphProperties",
                                            typeof(GraphProperties),
                                            typeof(ConstlnYAxisAnnotations),
                                            new PropertyMetadata(new GraphProperties(), GraphProperteisPropertyChangedHandler));

        /// <summary>
        /// One entry per interior division line, top to bottom; entry i is labelled with the value
        /// at division line i + 1 from the top.
        /// </summary>
        private List<TextBlockAndRowDefinition> _annotationTextBlocks = new List<TextBlockAndRowDefinition>();

        /// <summary>
        /// SI prefixes from nano to tera, indexed by prefixDecade / 3 + 3, so the empty entry at
        /// index 3 stands for no prefix.
        /// </summary>
        private static string[] UnitModifier = new string[] { "n", "µ", "m", "", "k", "M", "G", "T" };


        /// <summary>
        /// Runs only when the GraphProperties object itself is replaced, not when members of the
        /// current object change. New limits or division counts are therefore not picked up unless
        /// a new instance is assigned or YScaleType changes. The metadata default is one instance
        /// shared by every control with no value set.
        /// </summary>
        private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ConstlnYAxisAnnotations it = d as ConstlnYAxisAnnotations;
            if (it != null)
            {
                it.UpdateNumberOfDivisions();
            }
        }

        public GraphProperties GraphProperties 
        {
            get { return (GraphProperties)GetValue(GraphPropertiesProperty); }
            set { SetValue(GraphPropertiesProperty, value); }
        }

        /// <summary>
        /// Limits and division count are read through GraphProperties on every use, so they follow
        /// whatever object is currently assigned.
        /// </summary>
        private double YAxisMax
        {
            get { return GraphProperties.YAxisMax; }
        }

        private double YAxisMin
        {
            get { return GraphProperties.YAxisMin; }
        }

        private int NumberOfDivisions
        {
            get { return GraphProperties.NumberOfYAxisDivisions; }
        }

        public ConstlnYAxisAnnotations()
        {
            this.InitializeComponent();
            this._topMarginRow.Height = new GridLength(1.5, GridUnitType.Star);
            this._bodyRow.Height = new GridLength(98.5, GridUnitType.Star);

            this._scaleTextBlock = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Left,
                Foreground = System.Windows.Media.Brushes.Gray,
                Text = "I-Q",
                FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(11, this),
                FontWeight = FontWeights.Bold
            };

            // The caption sits on a Canvas in outer-grid row 0; a Canvas reports no desired size,
            // so the caption does not size that row and can be shifted above its top edge.
            this._logLinAnnotationCanvas = new Canvas();
            this._logLinAnnotationCanvas.SetValue(Grid.RowProperty, 0);
            this._logLinAnnotationCanvas.Children.Add(this._scaleTextBlock);

            // FindResource throws if the scaling-factor resource is missing, and the cast requires
            // it to be stored as a double.
            double scaleFactor = (double)this.FindResource("Global.SystemScalingFactor");
            this.HeightHidesScaleText =
                new Dimension(4.42, "cm").GetScaled(scaleFactor, 1);
            this.HeightDecimatesAnnotText =
                new Dimension(2.73, "cm").GetScaled(scaleFactor, 1);

            double ascenderToScaleTextTopEdge = (new Dimension(0.78, "mm").GetScaled(scaleFactor, 1));
            Canvas.SetTop(this._scaleTextBlock, -1 * ascenderToScaleTextTopEdge);

            this._outerGrid.Children.Add(this._logLinAnnotationCanvas);
            // Builds the rows from the GraphProperties value current at this point; ActualHeight
            // is still 0 before layout, so the compact layout applies until the outer grid's first
            // SizeChanged.
            this.UpdateNumberOfDivisions();

            this._outerGrid.SizeChanged += OuterGridOnSizeChanged;
        }

        private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            this.GraphHeightChangedHandler(sizeChangedEventArgs.NewSize.Height);
        }

        /// <summary>
        /// Normally every label row is 2 stars, twice the 1-star top and bottom rows, so each label
        /// centres on its division line. Below HeightDecimatesAnnotText the odd-index labels
        /// collapse and the rows alternate 3 and 1 stars, giving the remaining labels more room.
        /// </summary>
        private void GraphHeightChangedHandler(double graphHeight)
        {
            this._scaleTextBlock.Visibility = graphHeight < this.HeightHidesScaleText ? Visibility.Hidden : Visibility.Visible;
            Visibility annotationTextBlockVisibility = Visibility.Visible;
            int rowsPerAnnotation = 2;
            int rowsPerEmptyDivision = 2;
            if (graphHeight < this.HeightDecimatesAnnotText)
            {
                annotationTextBlockVisibility = Visibility.Collapsed;
                rowsPerAnnotation = 1;
                rowsPerEmptyDivision = 3;
            }

            for (int i = 0; i < this._annotationTextBlocks.Count; i++)
            {
                // With 10 divisions in compact mode the rows run 1-star top, then
                // 3,1,3,1,3,1,3,1,3, then 1-star bottom, and labels 0, 2, 4, 6 and 8 stay visible.
                if (i % 2 == 1)
                {
                    this._annotationTextBlocks[i].TextBlock.Visibility = annotationTextBlockVisibility;
                    this._annotationTextBlocks[i].RowDefinition.Height = new GridLength(rowsPerAnnotation, GridUnitType.Star);
                }
                else
                {
                    this._annotationTextBlocks[i].RowDefinition.Height = new GridLength(rowsPerEmptyDivision, GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Rebuilds the inner grid from scratch: a 1-star top row, N - 1 label rows of 2 stars and
        /// a 1-star bottom row, 2N stars in all. Label row j + 1 spans stars 2j + 1 to 2j + 3, so
        /// its centre 2(j + 1) lies on division line j + 1. With N = 4 the three labels sit at 1/4,
        /// 2/4 and 3/4 of the height. With N of 1 or less no label rows are made.
        /// </summary>
        private void UpdateNumberOfDivisions()
        {
            RowDefinitionCollection rowdefs = this._innerGrid.RowDefinitions;
            UIElementCollection children = this._innerGrid.Children;

            rowdefs.Clear();
            children.Clear();
            this._annotationTextBlocks.Clear();

            // Add row definition at top.
            rowdefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            
            Visibility initialAnnotationVisibility = Visibility.Visible;
            for (int i = NumberOfDivisions - 1, j = 0; j < i; j++)
            {
                RowDefinition row = new RowDefinition { Height = new GridLength(2, GridUnitType.Star) };
                rowdefs.Add(row);
                TextBlock txtBlock = new TextBlock
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9, this),
                    Foreground = System.Windows.Media.Brushes.Gray,
                    Visibility = initialAnnotationVisibility
                };

                // Offset by one to skip the top half-division row.
                Grid.SetRow(txtBlock, j + 1);
                children.Add(txtBlock);

                TextBlockAndRowDefinition paired = new TextBlockAndRowDefinition(txtBlock, row);
                this._annotationTextBlocks.Add(paired);
            }

            // Add row definition at bottom.
            rowdefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Both steps need the freshly built list of pairs, so they run after it is complete.
            this.UpdateAnnotations();
            this.GraphHeightChangedHandler(this.ActualHeight);
        }

        private void UpdateAnnotations()
        {
            double yAxisMin = this.YAxisMin;
            double yAxisMax = this.YAxisMax;
            YAxisScaleType yScaleType = this.YScaleType;

            switch (yScaleType)
            {
                case YAxisScaleType.Log:
                    this._scaleTextBlock.Text = "Log";
                    break;
                case YAxisScaleType.Lin:
                    this._scaleTextBlock.Text = "Lin";
                    break;
                default:
                    this._scaleTextBlock.Text = "I-Q";
                    break;
            }
            
            for (int i = 0; i < this._annotationTextBlocks.Count; i++)
            {
                // Steps down from the maximum one division per label. With max 1.5, min -1.5 and
                // 10 divisions the step is 0.3, giving 1.2, 0.9, and so on down to -1.2. The
                // midpoint may come out as a tiny nonzero value from rounding, which
                // GetSideAnnotationText prints as 0.
                double yValue = yAxisMax - ((yAxisMax - yAxisMin) / this.NumberOfDivisions * (i + 1));
                this._annotationTextBlocks[i].TextBlock.Text = GetSideAnnotationText(yValue, 3);
            }
        }

        /// <summary>
        /// NaN and magnitudes under 1e-9 return "0 ", which also keeps the prefix index from
        /// dropping below nano. Example 0.045: decade -2, prefixDecade -3, scaled value 45, giving
        /// "45.0 m". Example 1.2: decade 0, prefix 0, giving "1.20 " with the empty prefix.
        /// </summary>
        private static string GetSideAnnotationText(double value, int digits)
        {
            if (double.IsNaN(value) || Math.Abs(value) < 1.0E-09)
            {
                return "0 ";
            }
            // The prefix decade is the decade rounded down to a multiple of 3 and capped at 12, the tera prefix.
            int decade = (int)Math.Floor(Math.Log10(Math.Abs(value)));
            int prefixDecade = Math.Min(12, 3 * (int)Math.Floor((double)decade / 3.0));
            double scaledValue = value / Math.Pow(10.0, (double)prefixDecade);

            // The scaled value has decade - prefixDecade + 1 digits before the point, so this
            // precision leaves exactly `digits` significant figures; ToString uses the current
            // culture's decimal separator.
            return scaledValue.ToString("f" + (digits - decade + prefixDecade - 1)) + " " + UnitModifier[prefixDecade / 3 + 3];
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ShowPopup();
        }

        private void UserControl_SingleTap(
                           object sender,
                           TouchPositionRoutedEventArgs e)
        {
            this.ShowPopup();
        }

        /// <summary>
        /// Does nothing unless both the YAxisPopupPanel resource and a ViewModelBase data context
        /// are found; the popup gets the view model as its data context before the dialog service
        /// shows it with this control passed along.
        /// </summary>
        private void ShowPopup()
        {
            var popup = this.FindResource("YAxisPopupPanel") as SettingsPopupPanel;
            var viewModel = this.DataContext as ViewModelBase;
            if ((popup != null) && (viewModel != null))
            {
                var dialogService = viewModel.ServiceContext.Get<IDialogService>();
                popup.DataContext = viewModel;
                dialogService.Show(popup, this, null);
            }
        }

        /// <summary>
        /// Marks the Y axis as the gesture context on the view model before WPF opens the context
        /// menu itself.
        /// </summary>
        private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.SetYAxisContext();
        }

        /// <summary>
        /// Records the gesture root and the active menu on the static context-menu manager and sets
        /// the Y-axis context. It gives the menu this control's data context if the menu has none,
        /// then opens the menu directly.
        /// </summary>
        private void UserControl_LongPress(
                          object sender,
                          TouchPositionRoutedEventArgs e)
        {
            TraceResultContextMenuManager.GestureRootElement = e.RefElement;
            TraceResultContextMenuManager.ActiveContextMenu = this.ContextMenu;
            this.SetYAxisContext();
            if (this.ContextMenu.DataContext == null)
            {
                this.ContextMenu.DataContext = this.DataContext;
            }

            this.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Only a TraceResultViewModelBase data context takes part; any other data context makes
        /// this a no-op.
        /// </summary>
        private void SetYAxisContext()
        {
            var viewModel = this.DataContext as TraceResultViewModelBase;
            if (viewModel != null)
            {
                viewModel.GridGestureCallback.SetYAxisContext();
            }
        }
    }
}
