using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Agilent.SA.Types;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.AnalogDemod
{
	/// <summary>
	/// Y Axis annotation for waveform window servicing trace readout with side annotations
	/// </summary>
	public partial class DemodWfmWndYAxisAnnot : UserControl
	{
		public static readonly DependencyProperty YAxisUnitProperty = DependencyProperty.Register(
			"YAxisUnit", typeof(Agilent.SA.Measurements.ADemod.DemodWfmUnitPM), typeof(DemodWfmWndYAxisAnnot), new PropertyMetadata(Agilent.SA.Measurements.ADemod.DemodWfmUnitPM.rad, YAxisUnitChanged));

		private static void YAxisUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as DemodWfmWndYAxisAnnot;
			if (control != null)
				control.UpdateAnnotations();
		}

		// Y Axis units
		public Agilent.SA.Measurements.ADemod.DemodWfmUnitPM YAxisUnit
		{
			get { return (Agilent.SA.Measurements.ADemod.DemodWfmUnitPM)GetValue(YAxisUnitProperty); }
			set { SetValue(YAxisUnitProperty, value); }
		}

		public static readonly DependencyProperty DemodTypeProperty = DependencyProperty.Register(
			"DemodType", typeof(DemodType), typeof(DemodWfmWndYAxisAnnot), new PropertyMetadata(DemodType.FMStereo, DemodTypeChanged));

		private static void DemodTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = d as DemodWfmWndYAxisAnnot;
			if (control != null)
			{
				control._demodType = (DemodType)e.NewValue;
				control.UpdateAnnotations();
			}
		}

		// Demodulation type
		public DemodType DemodType
		{
			get { return (DemodType)GetValue(DemodTypeProperty); }
			set { SetValue(DemodTypeProperty, value); }
		}

		#region y-axis properties
		public static readonly DependencyProperty GraphPropertiesProperty = DependencyProperty.Register(
			"GraphProperties", typeof(GraphProperties), typeof(DemodWfmWndYAxisAnnot), new PropertyMetadata(default(GraphProperties), GraphProperteisPropertyChangedHandler));

		public GraphProperties GraphProperties
		{
			get { return (GraphProperties)GetValue(GraphPropertiesProperty); }
			set { SetValue(GraphPropertiesProperty, value); }
		}

		/// <summary>
		/// These read GraphProperties on every access and throw if it is null.
		/// </summary>
		private double YAxisMax { get { return GraphProperties.YAxisMax; } }
		private double YAxisMin { get { return GraphProperties.YAxisMin; } }
		private int NumberOfDivisions { get { return GraphProperties.NumberOfYAxisDivisions; } }

		private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var yAxisAnnot = d as DemodWfmWndYAxisAnnot;
			if (yAxisAnnot != null)
			{
				yAxisAnnot.UpdateNumberOfDivisions();
			}
		}
		#endregion

		private readonly double HeightHidesScaleText;
		private readonly double HeightDecimatesAnnotText;

		private List<TextBlockAndRowDefinition> _annotationTextBlocks = new List<TextBlockAndRowDefinition>();
		private Canvas _logLinAnnotationCanvas;
		private TextBlock _scaleTextBlock;
		private DemodType _demodType;

		public DemodWfmWndYAxisAnnot()
		{
			InitializeComponent();

			// Set row heights to show larger gap at top rather than bottom
			_topMarginRow.Height = new GridLength(1.5, GridUnitType.Star);
			_bodyRow.Height = new GridLength(98.5, GridUnitType.Star);

			// Create a text block to show the "Lin" text
			_scaleTextBlock = new TextBlock
			{
				VerticalAlignment = VerticalAlignment.Top,
				HorizontalAlignment = HorizontalAlignment.Left,
				Foreground = Brushes.Gray,
				Text = "Log",
				FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(11, this),
				FontWeight = FontWeights.Bold
			};

			// Create a canvas to hold the "Lin" text
			_logLinAnnotationCanvas = new Canvas();
			_logLinAnnotationCanvas.SetValue(Grid.RowProperty, 0);
			_logLinAnnotationCanvas.Children.Add(_scaleTextBlock);

			// Get scaling factor for text placement
			var systemScalingFactor = (double)FindResource("Global.SystemScalingFactor");
			HeightHidesScaleText = new Dimension(4.42, "cm").GetScaled(systemScalingFactor, 1.0);
			HeightDecimatesAnnotText = new Dimension(2.73, "cm").GetScaled(systemScalingFactor, 1.0);
			var topOffset = new Dimension(0.78, "mm").GetScaled(systemScalingFactor, 1.0);
			// A negative top offset lifts the scale text slightly above its canvas in row 0.
			Canvas.SetTop(_scaleTextBlock, -1.0 * topOffset);

			// Add canvas to outer grid (row 0, column 0)
			_outerGrid.Children.Add(_logLinAnnotationCanvas);

			// This runs from the constructor, when GraphProperties still holds its default (no
			// divisions, graticule off), so no rows are built until GraphProperties changes.
			UpdateNumberOfDivisions();

			_outerGrid.SizeChanged += OuterGridOnSizeChanged;
		}

		private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			GraphHeightChangedHandler(sizeChangedEventArgs.NewSize.Height);
		}

		private void GraphHeightChangedHandler(double graphHeight)
		{
			// Hide the "Lin"/"Log" if the graph isn't tall enough
			_scaleTextBlock.Visibility = graphHeight < HeightHidesScaleText ? Visibility.Hidden : Visibility.Visible;

			// Don't bother with the rest if there aren't any visible graticules
			if (!GraphProperties.IsGraticuleVisible) return;

			// Hide the labels displaying the numeric value if the graph isn't tall enough,
			// but we don't want to hide all the labels as we still want to tell whether we're
			// above or below zero, so we make the labels smaller. We also tell the row
			// grid definitions to expand the remaining visible labels in the gap left by the hidden ones.
			var visibility = Visibility.Visible;
			// Rows keep summing to the same total as long as odd and even weights shift in pairs,
			// so a label centre stays over its division line. Collapsing odd labels and giving 3
			// to the even rows and 1 to the odd rows spreads the remaining labels over the freed
			// space.
			int oddRow = 2;
			int evenRow = 2;
			if (graphHeight < HeightDecimatesAnnotText)
			{
				// Collapse every second annotation text to lengthen out the remaining ones
				visibility = Visibility.Collapsed;
				oddRow = 1;
				evenRow = 3;
			}

			for (int i = 0; i < _annotationTextBlocks.Count; i++)
			{
				// Only odd-indexed labels are hidden, so the first label and every second one
				// after it always stay visible and still show the sign of the scale.
				if (i % 2 == 1)
				{
					_annotationTextBlocks[i].TextBlock.Visibility = visibility;
					_annotationTextBlocks[i].RowDefinition.Height = new GridLength(oddRow, GridUnitType.Star);
				}
				else
				{
					_annotationTextBlocks[i].RowDefinition.Height = new GridLength(evenRow, GridUnitType.Star);
				}
			}
		}

		// Division marks along the Y axis
		private void UpdateNumberOfDivisions()
		{
			var rowdefs = _innerGrid.RowDefinitions;
			var children = _innerGrid.Children;
			// The rows, the grid children and the saved list are cleared together so that indices
			// in _annotationTextBlocks keep matching the grid rows built below.
			rowdefs.Clear();
			children.Clear();
			_annotationTextBlocks.Clear();

			rowdefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			// Show the tick mark annotation text if the graticules are visible
			var textVisibility = Visibility.Visible;
			if (!GraphProperties.IsGraticuleVisible)
				textVisibility = Visibility.Hidden;

			// One label per interior division line, so N divisions give N-1 rows of weight 2
			// framed by two half-weight rows of 1. This puts each label's centre on a division
			// line: with 4 divisions the weights are 1,2,2,2,1, and the row centres fall at
			// 1/8+... i.e. 1/4, 2/4, 3/4 of the body. A count of 0 or 1 creates no labels.
			for (int i = 0; i < NumberOfDivisions - 1; i++)
			{
				// Create an empty row to place the text block in
				var rowDef = new RowDefinition {Height = new GridLength(2, GridUnitType.Star)};
				rowdefs.Add(rowDef);

				// Create the text block with the calculated tick mark annotation
				var textBlock = new TextBlock
				{
					VerticalAlignment = VerticalAlignment.Center,
					HorizontalAlignment = HorizontalAlignment.Right,
					FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9, this),
					Foreground = Brushes.Gray,
					Visibility = textVisibility
				};
				
				// Set the text block's position within the grid
				Grid.SetRow(textBlock, i + 1);
				children.Add(textBlock);

				// Save the text block and row definition to have access to them later
				var annotation = new TextBlockAndRowDefinition(textBlock, rowDef);
				_annotationTextBlocks.Add(annotation);
			}

			rowdefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			UpdateAnnotations();
			// ActualHeight is the control's height rather than the outer grid's; it is 0 before
			// the first layout, which hides the scale text until SizeChanged supplies a real
			// height.
			GraphHeightChangedHandler(ActualHeight);
		}

		private void UpdateAnnotations()
		{
			// Update "Lin" or "Log" text
			_scaleTextBlock.Text = "Lin";
			var yMin = YAxisMin;
			var yMax = YAxisMax;

			if (_demodType == DemodType.PM)
			{
				// For PM the unit decides whether the helper formats in radians; other demod types
				// ignore YAxisUnit.
				bool radians = (YAxisUnit == Agilent.SA.Measurements.ADemod.DemodWfmUnitPM.rad);
				for (int i = 0; i < _annotationTextBlocks.Count; i++)
				{
					// Label i sits on the (i+1)th division line from the top, so the top and
					// bottom edges get no label. Example: max 10, min -10, 4 divisions gives 5, 0,
					// -5 for i = 0..2. A zero NumberOfDivisions divides by zero and yields
					// infinities or NaN.
					var value = yMax - (yMax - yMin)/NumberOfDivisions*(i + 1);
					_annotationTextBlocks[i].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, false, radians, value, 3);
				}
			}
			else
			{
				for (var i = 0; i < _annotationTextBlocks.Count; i++)
				{
					var value = yMax - (yMax - yMin)/NumberOfDivisions*(i + 1);
					_annotationTextBlocks[i].TextBlock.Text = ADemodYSideAnnotGeneratorHelper.DisplayString(_demodType, value, 3);
				}
			}
		}

		// The ADemod Y axis popup is shown when the Y axis is tapped
		private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			ShowPopup();
		}

		private void UserControl_SingleTap(object sender, TouchPositionRoutedEventArgs e)
		{
			ShowPopup();
		}

		private void ShowPopup()
		{
			var popup = FindResource("ADemodYAxisPopupPanel") as SettingsPopupPanel;
			var model = DataContext as ViewModelBase;
			if (popup != null && model != null)
			{
				// The cast to Screen throws if the DataContext is a ViewModelBase that is not a
				// Screen.
				var dialogService = ((Screen)model).ServiceContext.Get<IDialogService>();
				popup.DataContext = model;
				dialogService.Show(popup, this, null); // Place right below the click.
			}
		}

		// Set up Y axis context menu
		private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			SetYAxisContext();
		}

		// Set up Y axis context menu
		private void UserControl_LongPress(object sender, TouchPositionRoutedEventArgs e)
		{
			// The long press must register the gesture element and menu before opening, because
			// the menu is opened here directly rather than by the context-menu event.
			TraceResultContextMenuManager.GestureRootElement = e.RefElement;		// Needed to locate Popup correctly
			TraceResultContextMenuManager.ActiveContextMenu = ContextMenu;
			SetYAxisContext();
			// An existing DataContext on the menu is kept; only an empty one is filled in from the
			// control.
			if (ContextMenu.DataContext == null)
			{
				ContextMenu.DataContext = DataContext;
			}

			ContextMenu.IsOpen = true;
		}

		private void SetYAxisContext()
		{
			var model = DataContext as TraceResultViewModelBase;
			if (model != null)
			{
				model.GridGestureCallback.SetYAxisContext();
			}
		}

	    /// <summary>
	    /// Pairs each label with its row so that height and visibility can be changed together
	    /// after creation.
	    /// </summary>
	    private struct TextBlockAndRowDefinition
	    {
	        public TextBlock TextBlock { get; private set; }
            public RowDefinition RowDefinition { get; private set; }

	        public TextBlockAndRowDefinition(TextBlock textBlock, RowDefinition rowDefinition) : this()
	        {
	            TextBlock = textBlock;
	            RowDefinition = rowDefinition;
	        }
	    }
    }
}
