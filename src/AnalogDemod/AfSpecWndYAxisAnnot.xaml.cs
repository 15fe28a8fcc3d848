/*
 * Draws the vertical-axis labels of an analog-demod AF spectrum graph as a WPF user control. A
 * GraphProperties change rebuilds an inner grid with one text row per interior division line, and
 * unit or demod-type changes only rewrite the label text. The text comes from
 * ADemodYSideAnnotGeneratorHelper and depends on the cached demod type and the unit property for
 * that type. Size changes of the outer grid hide the Log/Lin scale label, or every other division
 * label, once the height drops below thresholds computed in the constructor. Clicks and taps open
 * a settings popup, and long presses or context-menu requests route a y-axis context to the view
 * model.
 */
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
    /// Provides annotations for vertical axis.
    /// </summary>
    public partial class AfSpecWndYAxisAnnot : UserControl
    {
        /// <summary>
        /// Amplitude-modulation unit, defaulting to percent; a change only rewrites the label text
        /// through UpdateAnnotations and never rebuilds rows.
        /// </summary>
        public static readonly DependencyProperty YAxisUnitAMProperty =
            DependencyProperty.Register("YAxisUnitAM", typeof(AfSpectrumUnitAM), typeof(AfSpecWndYAxisAnnot),
                                        new PropertyMetadata(AfSpectrumUnitAM.Pct, YAxisUnitAMChanged));

        /// <summary>
        /// Shared static callback; the as-cast skips any object that is not this control.
        /// </summary>
        private static void YAxisUnitAMChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AfSpecWndYAxisAnnot annot = d as AfSpecWndYAxisAnnot;
            if (annot != null)
            {
                annot.UpdateAnnotations();
            }
        }

        public AfSpectrumUnitAM YAxisUnitAM
        {
            get { return (AfSpectrumUnitAM)GetValue(YAxisUnitAMProperty); }
            set { SetValue(YAxisUnitAMProperty, value); }
        }

        /// <summary>
        /// Frequency-modulation unit, defaulting to LinearPPhd; it is consulted only while the
        /// cached demod type is FM.
        /// </summary>
        public static readonly DependencyProperty YAxisUnitFMProperty =
            DependencyProperty.Register("YAxisUnitFM", typeof(AfSpectrumUnitFM), typeof(AfSpecWndYAxisAnnot),
                                        new PropertyMetadata(AfSpectrumUnitFM.LinearPPhd, YAxisUnitFMChanged));

        private static void YAxisUnitFMChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AfSpecWndYAxisAnnot annot = d as AfSpecWndYAxisAnnot;
            if (annot != null)
            {
                annot.UpdateAnnotations();
            }
        }

        public AfSpectrumUnitFM YAxisUnitFM
        {
            get { return (AfSpectrumUnitFM)GetValue(YAxisUnitFMProperty); }
            set { SetValue(YAxisUnitFMProperty, value); }
        }

        /// <summary>
        /// Phase-modulation unit, defaulting to LinearRad; it is consulted only while the cached
        /// demod type is PM.
        /// </summary>
        public static readonly DependencyProperty YAxisUnitPMProperty =
            DependencyProperty.Register("YAxisUnitPM", typeof(AfSpectrumUnitPM), typeof(AfSpecWndYAxisAnnot),
                                        new PropertyMetadata(AfSpectrumUnitPM.LinearRad, YAxisUnitPMChanged));

        private static void YAxisUnitPMChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AfSpecWndYAxisAnnot annot = d as AfSpecWndYAxisAnnot;
            if (annot != null)
            {
                annot.UpdateAnnotations();
            }
        }

        public AfSpectrumUnitPM YAxisUnitPM
        {
            get { return (AfSpectrumUnitPM)GetValue(YAxisUnitPMProperty); }
            set { SetValue(YAxisUnitPMProperty, value); }
        }

        /// <summary>
        /// Defaults to Uninitialized, so until it is set UpdateAnnotations takes its final branch,
        /// which formats labels without any unit property.
        /// </summary>
        public static readonly DependencyProperty DemodTypeProperty =
            DependencyProperty.Register("DemodType", typeof(DemodType), typeof(AfSpecWndYAxisAnnot),
                                        new PropertyMetadata(DemodType.Uninitialized, DemodTypeChanged));

        private static void DemodTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AfSpecWndYAxisAnnot annot = d as AfSpecWndYAxisAnnot;
            if (annot != null)
            {
                // The type is cached here, and UpdateAnnotations reads only this field. A change
                // of demod type relabels the axis right away.
                annot._demodType = (DemodType)e.NewValue;
                annot.UpdateAnnotations();
            }
        }

        public DemodType DemodType
        {
            get { return (DemodType)GetValue(DemodTypeProperty); }
            set { SetValue(DemodTypeProperty, value); }
        }

        /// <summary>
        /// Both thresholds are set once in the constructor from physical lengths scaled by the
        /// system scaling factor, and are compared with the outer grid height in
        /// GraphHeightChangedHandler.
        /// </summary>
        private readonly double HeightHidesScaleText;
        private readonly double HeightDecimatesAnnotText;

        /// <summary>
        /// Canvas placed in row 0 of the outer grid so the scale label overlays the label grid
        /// instead of taking a row of its own.
        /// </summary>
        private Canvas _logLinAnnotationCanvas;
        private TextBlock _scaleTextBlock;

        /// <summary>
        /// One entry per interior division label; entry i sits in inner-grid row i+1 and shows the
        /// value one division further down than entry i-1.
        /// </summary>
        private List<TextBlockAndRowDefinition> _annotationTextBlocks = new List<TextBlockAndRowDefinition>();

        /// <summary>
        /// Copy of DemodType kept in sync by DemodTypeChanged; UpdateAnnotations branches on this
        /// field.
        /// </summary>
        private DemodType _demodType;

        /// <summary>
        /// Replacing the GraphProperties object triggers a full row rebuild, because the division
        /// count, range and graticule flag all come from it.
        /// </summary>
        public static readonly DependencyProperty GraphPropertiesProperty =
             DependencyProperty.Register("GraphProperties", typeof(GraphProperties), typeof(AfSpecWndYAxisAnnot),
                                         new PropertyMetadata(default(GraphProperties), GraphProperteisPropertyChangedHandler));
        /// <summary>
        /// Fires when the GraphProperties reference changes; UpdateNumberOfDivisions also refreshes
        /// the text and the row heights.
        /// </summary>
        private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AfSpecWndYAxisAnnot ctl = d as AfSpecWndYAxisAnnot;
            if (ctl != null)
            {
                ctl.UpdateNumberOfDivisions();
            }
        }
        public GraphProperties GraphProperties
        {
            get { return (GraphProperties)GetValue(GraphPropertiesProperty); }
            set { SetValue(GraphPropertiesProperty, value); }
        }

        /// <summary>
        /// These three read through GraphProperties on every access, so they always reflect the
        /// current object.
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

        /// <summary>
        /// Pairs a label with its row so the height handler can collapse the text and resize its
        /// row together.
        /// </summary>
        private struct TextBlockAndRowDefinition
        {
            public TextBlock TextBlock { get; private set; }
            public RowDefinition RowDefinition { get; private set; }

            public TextBlockAndRowDefinition(TextBlock textBlock, RowDefinition rowDefinition)
                : this()
            {
                this.TextBlock = textBlock;
                this.RowDefinition = rowDefinition;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AfSpecWndYAxisAnnot()
        {
            // The top margin and body rows split 1.5 to 98.5 by star sizing, so the margin is 1.5%
            // of the available height.
            InitializeComponent();

            this._topMarginRow.Height = new GridLength(1.5, GridUnitType.Star);
            this._bodyRow.Height = new GridLength(98.5, GridUnitType.Star);

            // create scale text box
            this._scaleTextBlock = new TextBlock
                                    {
                                        VerticalAlignment = VerticalAlignment.Top,
                                        HorizontalAlignment = HorizontalAlignment.Left,
                                        Foreground = Brushes.Gray,
                                        Text = "Log",
                                        FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(11, this),
                                        FontWeight = FontWeights.Bold
                                    };

            // create a canvas that will on top of all the text blocks
            this._logLinAnnotationCanvas = new Canvas();
            // Row 0 of the outer grid is the top margin row, which is where the scale label is
            // drawn.
            this._logLinAnnotationCanvas.SetValue(Grid.RowProperty, 0);
            this._logLinAnnotationCanvas.Children.Add(this._scaleTextBlock);

            // FindResource throws if the key is missing, and the cast unboxes the resource as a
            // double.
            double scaleFactor = (double)FindResource("Global.SystemScalingFactor");

            // The whole scale annotation text is hidden if the trace window height is smaller than
            // 4.42cm before system scaling
            this.HeightHidesScaleText = new Dimension(4.42, "cm").GetScaled(scaleFactor);

            // every other annotation text is hidden if the trace window height is smaller than 
            // 2.73cm before system scaling
            this.HeightDecimatesAnnotText = new Dimension(2.73, "cm").GetScaled(scaleFactor);

            // The scale text block is moved up by 0.78 mm so that it appears
            // above the annotations in the grid.
            double moveUpInMm = new Dimension(0.78, "mm").GetScaled(scaleFactor);

            // A negative Top lifts the scale label above the canvas origin by the scaled 0.78 mm.
            Canvas.SetTop(this._scaleTextBlock, -1 * moveUpInMm);
            this._outerGrid.Children.Add(this._logLinAnnotationCanvas);

            // Runs after the thresholds and the scale label exist, because the rebuild ends in
            // GraphHeightChangedHandler, which reads both.
            this.UpdateNumberOfDivisions();

            // Give the graph a way to notify us if its height changes
            this._outerGrid.SizeChanged += OuterGridOnSizeChanged;
        }

        /// <summary>
        /// Listens to the outer grid rather than the control, so the thresholds are compared with
        /// the grid's new height.
        /// </summary>
        private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            GraphHeightChangedHandler(sizeChangedEventArgs.NewSize.Height);
        }

        /// <summary>
        /// Example with thresholds of about 4.42 cm and 2.73 cm: a 3 cm graph hides the scale label
        /// but keeps all division labels, while a 2 cm graph also collapses the odd-index labels.
        /// </summary>
        private void GraphHeightChangedHandler(double graphHeight)
        {
            // hide the scale label if the graph is too small
            this._scaleTextBlock.Visibility = graphHeight < this.HeightHidesScaleText ? Visibility.Hidden : Visibility.Visible;

            // With the graticule off the labels are already Hidden from the rebuild, so row
            // heights are left as they were.
            if (!this.GraphProperties.IsGraticuleVisible)
            {
                return;
            }

            // In normal layout every label row is 2 stars. When decimating, odd-index rows shrink
            // to 1 star and even-index rows grow to 3, so the remaining labels get more room.
            var visForOtherLabels = Visibility.Visible;
            var starForNonNullLabelRow = 2;
            var starForNullLabelRow = 2;

            // hide alternate annotations if graph window is too small, and we
            // are showing the graticule
            if(graphHeight < this.HeightDecimatesAnnotText)
            {
                visForOtherLabels = Visibility.Collapsed;
                starForNonNullLabelRow = 1;
                starForNullLabelRow = 3;
            }

            // Index 0 is the label nearest the top, so the odd indices are the second, fourth and
            // following labels.
            for(var i=0; i<_annotationTextBlocks.Count; i+=1)
            {
                // odd rows hold the labels that are hidden on small graphs
                if(i % 2 == 1)
                {
                    _annotationTextBlocks[i].TextBlock.Visibility = visForOtherLabels;
                    _annotationTextBlocks[i].RowDefinition.Height = new GridLength(starForNonNullLabelRow, GridUnitType.Star);
                }
                else
                {
                    _annotationTextBlocks[i].RowDefinition.Height = new GridLength(starForNullLabelRow, GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole inner grid from the current GraphProperties, discarding earlier rows,
        /// text blocks and list entries so that none are left behind.
        /// </summary>
        private void UpdateNumberOfDivisions()
        {
            var rowDefinitions = this._innerGrid.RowDefinitions;
            var gridChildren = this._innerGrid.Children;

            rowDefinitions.Clear();
            gridChildren.Clear();

            _annotationTextBlocks.Clear();

            // Add one non-empty row to the bottom of the grid
            rowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Hide or show labels based on the graticule setting
            var labelsVisibility = Visibility.Visible;
            // Labels are Hidden rather than Collapsed, so their rows keep their space while the
            // graticule is off.
            if (!this.GraphProperties.IsGraticuleVisible)
            {
                labelsVisibility = Visibility.Hidden;
            }

            // Add one empty row, and one non-empty row for each division
            for (int i = 0; i < NumberOfDivisions - 1; ++i)
            {
                // The two 1-star edge rows plus N-1 rows of 2 stars give 2N stars, one division
                // per 2 stars, so each 2-star row is centred on a division line. Example: with N =
                // 10 there are 9 labels over 20 stars, label i centred at 2(i+1) stars from the
                // top. N of 0 or 1 adds no labels.
                var rowDef = new RowDefinition { Height = new GridLength(2, GridUnitType.Star) };
                rowDefinitions.Add(rowDef);

                var textBlock = new TextBlock
                                 {
                                     VerticalAlignment = VerticalAlignment.Center,
                                     HorizontalAlignment = HorizontalAlignment.Right,
                                     FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9, this),
                                     Foreground = Brushes.Gray,
                                     Visibility = labelsVisibility
                                 };
                
                // Offset by one because row 0 is the 1-star edge row added before the loop.
                Grid.SetRow(textBlock, i + 1);
                gridChildren.Add(textBlock);

                var textBlockRow = new TextBlockAndRowDefinition(textBlock, rowDef);
                this._annotationTextBlocks.Add(textBlockRow);
            }

            // Add one more non-empty row at the top of the grid
            rowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            // Runs with the new rows in place. The height pass uses ActualHeight, which is 0
            // before the first layout, so from the constructor the scale label starts hidden until
            // SizeChanged supplies a real height.
            this.UpdateAnnotations();

            // apply the current height to the new rows
            this.GraphHeightChangedHandler(this.ActualHeight);
        }

        /// <summary>
        /// Update annotation text 
        /// </summary>
        private void UpdateAnnotations()
        {
            // Every branch computes the label value as yMax minus (index+1) divisions. Example:
            // yMax 0, yMin -100 and 10 divisions give -10 for index 0 and -90 for index 8. With no
            // labels the loops never divide, even when there are zero divisions.
            double yMin = this.YAxisMin;
            double yMax = this.YAxisMax;
            // Number of digits passed to every formatter call below.
            int numDigits = 3;

            // Each branch also sets the scale label to Log or Lin. The final branch leaves that
            // text as it was.
            if (this._demodType == DemodType.AM)
            {
                //AM
                if (YAxisUnitAM == AfSpectrumUnitAM.LogDbv)
                {
                    //Log, dBV
                    _scaleTextBlock.Text = "Log";
                    // Log dBV plots the axis value unchanged.
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayStringAm(
                                                    AfSpectrumUnitAM.LogDbv, yVal, numDigits);
                    }
                }
                else if (YAxisUnitAM == AfSpectrumUnitAM.LogDbc)
                {
                    //Log, dBc
                    _scaleTextBlock.Text = "Log";
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayStringAm(
                                                    AfSpectrumUnitAM.LogDbc, yVal, numDigits);
                    }
                }
                else
                {
                    //Lin, %
                    _scaleTextBlock.Text = "Lin";
                    // The linear branches treat the axis as dB and convert with 10^(y/20).
                    // Example: -20 becomes 0.1 and -10 becomes about 0.316.
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        // convert the result from dB to linear
                        double scaledYVal = Math.Pow(10, (yVal / 20));
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayStringAm(
                                                    AfSpectrumUnitAM.Pct, scaledYVal, numDigits);
                    }
                }
            }
            else if (this._demodType == DemodType.FM)
            {
                // Only the two FM units below are handled; any other FM unit leaves the label and
                // scale text unchanged.
                if (YAxisUnitFM == AfSpectrumUnitFM.LinearPPhd)
                {
                    //Lin, p-p Hz Peak
                    _scaleTextBlock.Text = "Lin";
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        // convert the result from dB to linear
                        double scaledYVal = Math.Pow(10, (yVal / 20));
                        // The two booleans are passed in the same positions as in the log branch,
                        // where the first is true; here the first is false and the second true.
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(this._demodType,
                                                false, true, scaledYVal, numDigits);
                    }
                }
                else if (YAxisUnitFM == AfSpectrumUnitFM.LogPPhd)
                {
                    // Log, p-p Hz Peak
                    _scaleTextBlock.Text = "Log";
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(this._demodType,
                                                                                    true, true, yVal, numDigits);
                    }
                }
            }
            else if (this._demodType == DemodType.PM)
            {
                // Radian and degree units share each branch; only the isRadian flag passed to the
                // formatter differs.
                if (YAxisUnitPM == AfSpectrumUnitPM.LinearRad || YAxisUnitPM == AfSpectrumUnitPM.LinearDeg)
                {
                    //Lin 
                    _scaleTextBlock.Text = "Lin";
                    bool isRadian = YAxisUnitPM == AfSpectrumUnitPM.LinearRad ? true : false;
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        // convert the result from dB to linear
                        double scaledYVal = Math.Pow(10, (yVal / 20));
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(this._demodType,
                                                false, isRadian, scaledYVal, numDigits);
                    }
                }
                else if (YAxisUnitPM == AfSpectrumUnitPM.LogRad || YAxisUnitPM == AfSpectrumUnitPM.LogDeg)
                {
                    //Log
                    _scaleTextBlock.Text = "Log";
                    // Log PM values are formatted unconverted, unlike the linear PM branch.
                    bool isRadian = YAxisUnitPM == AfSpectrumUnitPM.LogRad ? true : false;
                    for (int annotationIndex = 0; annotationIndex < _annotationTextBlocks.Count; ++annotationIndex)
                    {
                        double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                        _annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(this._demodType,
                                                                                true, isRadian, yVal, numDigits);
                    }
                }
            }
            else
            {
                // Reached for Uninitialized and any demod type other than AM, FM or PM; it uses
                // the overload without unit flags on dB-to-linear values.
                for (int annotationIndex = 0; annotationIndex < this._annotationTextBlocks.Count; ++annotationIndex)
                {
                    double yVal = yMax - (yMax - yMin) / NumberOfDivisions * (annotationIndex + 1);
                    // convert the result from dB to linear
                    double scaledYVal = Math.Pow(10, (yVal / 20));
                    this._annotationTextBlocks[annotationIndex].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(
                                                this._demodType, scaledYVal, numDigits);
                }
            }
        }

        /// <summary>
        /// Mouse release and single tap both open the same popup.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.ShowPopup();
        }

        private void UserControl_SingleTap(object sender, TouchPositionRoutedEventArgs e)
        {
            this.ShowPopup();
        }

        /// <summary>
        /// Shows the y-axis settings popup only when the resource exists and the DataContext is a
        /// ViewModelBase. FindResource throws on a missing key, so the null check covers a resource
        /// of another type.
        /// </summary>
        private void ShowPopup()
        {
            var panel = this.FindResource("ADemodYAxisPopupPanel") as SettingsPopupPanel;
            var vm = this.DataContext as ViewModelBase;

            if (panel != null && vm != null)
            {
                // The direct cast requires the DataContext to be a Screen and throws
                // InvalidCastException otherwise.
                var dialogService = ((Screen) vm).ServiceContext.Get<IDialogService>();

                // Rebinding each time points the shared popup panel at this graph's view model.
                panel.DataContext = vm;
                dialogService.Show(panel, this);
            }
        }

        /// <summary>
        /// Mouse context menus only need the y-axis context set, and WPF opens the menu itself.
        /// </summary>
        private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.SetYAxisContext();
        }

        /// <summary>
        /// Touch has no built-in context menu, so this sets the static gesture state, the context
        /// and the DataContext, then opens the menu manually.
        /// </summary>
        private void UserControl_LongPress(object sender, TouchPositionRoutedEventArgs e)
        {
            // Used for detecting raw mouse button up
            TraceResultContextMenuManager.GestureRootElement = e.RefElement;
            // Used by custom commands to get control that spawned them
            TraceResultContextMenuManager.ActiveContextMenu = this.ContextMenu;

            this.SetYAxisContext();

            // An existing DataContext on the menu is kept; only a missing one is filled from this
            // control.
            if (this.ContextMenu.DataContext == null)
            {
                this.ContextMenu.DataContext = this.DataContext;
            }

            this.ContextMenu.IsOpen = true;
        }

        /// <summary>
        /// Does nothing unless the DataContext is a TraceResultViewModelBase.
        /// </summary>
        private void SetYAxisContext()
        {
            // Each graph has its own TraceResultDataModel
            var vm = this.DataContext as TraceResultViewModelBase;

            if (vm != null)
            {
                vm.GridGestureCallback.SetYAxisContext();
            }
        }
    }
}
