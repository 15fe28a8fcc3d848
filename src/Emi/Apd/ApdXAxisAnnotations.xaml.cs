/*
 * Draws the X-axis labels under an APD graph. It builds one grid column and one gray text block
 * per X division. A YSideAnnotGenerator fills the blocks with values spaced evenly between
 * XAxisMin and XAxisMax, passed through a UnitConversion that follows XAxisUnit and InputZ.
 * Changing the unit or InputZ refreshes the label text, and changing GraphProperties rebuilds the
 * columns. Below a scaled width, odd-indexed labels collapse. Clicks and taps open a settings
 * popup, while long-press and context-menu opening set the Y-axis context on the view model.
 */
namespace Xsa.Presentation.Emi.Apd
{
    using Agilent.SA.Graph;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Controls;
    using Keysight.XFramework.Controls.Infrastructure;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Xsa.Presentation.Graph;

    /// <summary>
    /// XAxisAnnotations.xaml の相互作用ロジック
    /// </summary>
    public partial class ApdXAxisAnnotations : UserControl
    {
        /// <summary>
        /// Keeps each label together with its column, so width decimation can hide the label and
        /// reweight its column in one step.
        /// </summary>
        internal struct TextBlockAndColumnDefinition
        {
            public TextBlock TextBlock { get; private set; }

            public ColumnDefinition ColumnDefinition { get; private set; }

            public TextBlockAndColumnDefinition(TextBlock textBlock, ColumnDefinition columnDefinition)
                : this()
            {
                this.TextBlock = textBlock;
                this.ColumnDefinition = columnDefinition;
            }
        }

        /// <summary>
        /// On change, the unit is converted to the Y-unit type that UnitConversion expects, and the
        /// labels are regenerated.
        /// </summary>
        public static readonly DependencyProperty XAxisUnitProperty = DependencyProperty.Register(
            "XAxisUnit", 
            typeof(AntennaAmplitudeUnit), 
            typeof(ApdXAxisAnnotations), 
            new PropertyMetadata(default(AntennaAmplitudeUnit), XAxisUnitChanged));

        /// <summary>
        /// Defaults to 50.0. Each change is pushed into the unit conversion, and the labels are
        /// regenerated.
        /// </summary>
        public static readonly DependencyProperty InputZProperty = DependencyProperty.Register(
            "InputZ", 
            typeof(double), 
            typeof(ApdXAxisAnnotations), 
            new PropertyMetadata(50.0, InputZChanged));

        public static readonly DependencyProperty GraphPropertiesProperty = DependencyProperty.Register(
             "GraphProperties",
             typeof(GraphProperties),
             typeof(ApdXAxisAnnotations),
             new PropertyMetadata(default(GraphProperties), GraphPropertiesPropertyChangedHandler));

        /// <summary>
        /// Width threshold of 9.5 cm scaled by the system scaling factor. Narrower graphs collapse
        /// the odd-indexed labels.
        /// </summary>
        private readonly double WidthDecimatesAnnotText;

        private UnitConversion _unitConversion;

        private IYSideAnnotGenerator _xAnnotGenerator;

        /// <summary>
        /// Entry i corresponds to grid column i and to label index i in the generator's update
        /// callback.
        /// </summary>
        private List<TextBlockAndColumnDefinition> _annotationColumnTextBlocks = new List<TextBlockAndColumnDefinition>();

        #region dependency properties

        public AntennaAmplitudeUnit XAxisUnit
        {
            get { return (AntennaAmplitudeUnit)this.GetValue(XAxisUnitProperty); }
            set { this.SetValue(XAxisUnitProperty, value); }
        }

        private static void XAxisUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisControl = d as ApdXAxisAnnotations;
            if (thisControl != null)
            {
                thisControl._unitConversion.CurrentUnit = thisControl._unitConversion.ConvertToYUnitType((AntennaAmplitudeUnit)e.NewValue);
                thisControl.UpdateAnnotations();
            }
        }

        public double InputZ
        {
            get { return (double)this.GetValue(InputZProperty); }
            set { this.SetValue(InputZProperty, value); }
        }

        private static void InputZChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisControl = d as ApdXAxisAnnotations;
            if (thisControl != null)
            {
                thisControl._unitConversion.InputZ = (double)e.NewValue;
                thisControl.UpdateAnnotations();
            }
        }

        public GraphProperties GraphProperties
        {
            get { return (GraphProperties)this.GetValue(GraphPropertiesProperty); }
            set { this.SetValue(GraphPropertiesProperty, value); }
        }

        /// <summary>
        /// Any new GraphProperties triggers a rebuild or visibility update of the columns, followed
        /// by a label refresh.
        /// </summary>
        private static void GraphPropertiesPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var thisControl = d as ApdXAxisAnnotations;
            if (thisControl != null)
            {
                thisControl.UpdateNumberOfDivisions();
            }
        }

        #endregion dependency properties

        private double XAxisMax
        {
            get
            {
                return this.GraphProperties.XAxisMax;
            }
        }

        private double XAxisMin
        {
            get
            {
                return this.GraphProperties.XAxisMin;
            }
        }

        private int NumberOfXDivisions
        {
            get
            {
                return this.GraphProperties.NumberOfXAxisDivisions;
            }
        }

        public ApdXAxisAnnotations()
        {
            this.InitializeComponent();

            // FindResource throws if the scaling-factor resource cannot be found.
            double systemScalingFactor = (double)this.FindResource("Global.SystemScalingFactor");

            this.WidthDecimatesAnnotText = new Dimension(9.5, "cm").GetScaled(systemScalingFactor);

            this._unitConversion = new UnitConversion();

            // Value of label i is min + (max - min) / divisions * i. With min -100, max 0 and 10
            // divisions, label 3 is -100 + 10 * 3 = -70.
            Func<int, double> getYAnnotFunc = (i) =>
                {
                    var xMax = this.XAxisMax;
                    var xMin = this.XAxisMin;
                    return xMin + ((xMax - xMin) / this.NumberOfXDivisions * i);
                };

            this._xAnnotGenerator = new YSideAnnotGenerator()
            {
                UnitConversion = this._unitConversion,
                GetYAnnotFunc = getYAnnotFunc,
                UpdateResultAction = (i, annot) => { this._annotationColumnTextBlocks[i].TextBlock.Text = annot; }
            };

            this.UpdateNumberOfDivisions();

            // Every resize re-runs the decimation check against the new width.
            this._outerGrid.SizeChanged += this.OuterGridOnSizeChanged;

            TraceResultContextMenuManager.SubscribeToKeyEvents(this._contextMenu);
        }

        private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            GraphWidthChangedHandler(sizeChangedEventArgs.NewSize.Width);
        }

        /// <summary>
        /// When the graticule is hidden, the method returns early and column widths stay as they
        /// were.
        /// </summary>
        private void GraphWidthChangedHandler(double graphWidth)
        {
            if(!GraphProperties.IsGraticuleVisible)
            {
                return;
            }

            Visibility visibility = Visibility.Visible;
            int decimatedWidthModulus = 2;
            int normalModulus = 2;

            // In a wide graph, every column is weighted 2* and all labels are visible. In a narrow
            // one, odd columns collapse to 1* and even columns grow to 3*. Each pair still spans
            // 4*, but the even label gets three quarters of it.
            if (graphWidth < this.WidthDecimatesAnnotText)
            {
                visibility = Visibility.Collapsed;
                decimatedWidthModulus = 1;
                normalModulus = 3;
            }

            for (int i = 0; i < this._annotationColumnTextBlocks.Count; ++i)
            {
                if (i % 2 == 1)
                {
                    this._annotationColumnTextBlocks[i].TextBlock.Visibility = visibility;
                    this._annotationColumnTextBlocks[i].ColumnDefinition.Width = new GridLength(decimatedWidthModulus, GridUnitType.Star);
                }
                else
                {
                    this._annotationColumnTextBlocks[i].ColumnDefinition.Width = new GridLength(normalModulus, GridUnitType.Star);
                }
            }
        }

        private void UpdateNumberOfDivisions()
        {
            ColumnDefinitionCollection innerColumns = this._innerGrid.ColumnDefinitions;
            UIElementCollection innerGridColumnElements = this._innerGrid.Children;

            Visibility visibility = Visibility.Visible;

            // A hidden graticule makes labels Hidden rather than Collapsed, so they keep their
            // layout space.
            if(!GraphProperties.IsGraticuleVisible)
            {
                visibility = Visibility.Hidden;
            }

            // In the rebuild branch, columns, grid children and the pairing list are all cleared
            // and refilled together, so their indices stay aligned.
            if (innerColumns.Count != this.NumberOfXDivisions + 1)
            {
                innerColumns.Clear();
                innerGridColumnElements.Clear();
                this._annotationColumnTextBlocks.Clear();

                for (int i = 0, tot = this.NumberOfXDivisions; i < tot; ++i)
                {
                    var column = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
                    innerColumns.Add(column);

                    var textBlock = new TextBlock()
                    {
                        VerticalAlignment = VerticalAlignment.Center,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9, this),
                        Foreground = Brushes.Gray,
                        Visibility = visibility,
                    };

                    if (i != 0)
                    {
                        // Every label except the first is shifted 10 units left, which pulls its
                        // text back over the boundary line at the column's left edge.
                        textBlock.Margin = new Thickness(-10, 0, 0, 0);
                    }

                    Grid.SetColumn(textBlock, i);
                    innerGridColumnElements.Add(textBlock);

                    this._annotationColumnTextBlocks.Add(new TextBlockAndColumnDefinition(textBlock, column));
                }
            }
            else
            {
                // When no rebuild happens, only the visibility of the existing labels is updated.
                innerGridColumnElements.OfType<TextBlock>().ForEach(delegate(TextBlock textBlock)
                {
                    textBlock.Visibility = visibility;
                });
            }

            // Labels are regenerated first, and then decimation is reapplied using the control's
            // current width.
            this.UpdateAnnotations();
            GraphWidthChangedHandler(this.ActualWidth);
        }

        private void UpdateAnnotations()
        {
            // The step is the span per division. With max 0, min -100 and 10 divisions, that is
            // 10, and one label is requested per existing text block.
            this._xAnnotGenerator.UpdateAnnotations(
                (this.XAxisMax - this.XAxisMin) / this.NumberOfXDivisions,
                this._annotationColumnTextBlocks.Count,
                ScaleType.Log,
                true,
                false);
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ShowPopup();
        }

        private void UserControl_SingleTap(object sender, TouchPositionRoutedEventArgs e)
        {
            this.ShowPopup();
        }

        /// <summary>
        /// Nothing happens unless both the "YAxisPopupPanel" resource and a ViewModelBase
        /// DataContext are present. The panel is shown through the dialog service from that view
        /// model's service context.
        /// </summary>
        private void ShowPopup()
        {
            var panel = this.FindResource("YAxisPopupPanel") as SettingsPopupPanel;
            var vm = this.DataContext as ViewModelBase;
            if (panel != null && vm != null)
            {
                var dialogService = vm.ServiceContext.Get<IDialogService>();
                panel.DataContext = vm;
                dialogService.Show(panel, this);
            }
        }

        private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.SetYAxisContext();
        }

        /// <summary>
        /// Registers this gesture's root element and this control's menu with the shared
        /// context-menu manager. It then sets the Y-axis context, gives the menu this control's
        /// DataContext if it has none, and opens the menu.
        /// </summary>
        private void UserControl_LongPress(object sender, TouchPositionRoutedEventArgs e)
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

        private void SetYAxisContext()
        {
            // The Y-axis context is set only when the DataContext is a TraceResultViewModelBase;
            // any other DataContext is ignored.
            var tmvm = this.DataContext as TraceResultViewModelBase;
            if (tmvm != null)
            {
                tmvm.GridGestureCallback.SetYAxisContext();
            }
        }
    }
}
