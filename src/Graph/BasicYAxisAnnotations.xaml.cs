/*
 * Shows the value labels beside a graph's y-axis gridlines, one gray label per interior gridline,
 * plus a "Log"/"Lin" scale tag at the top. The constructor builds the layout and a label generator
 * that shares this control's unit conversion object. The generator computes each label's value
 * through a callback that reads GraphProperties, and writes the text back into the stored text
 * blocks through a second callback. Changes to unit, impedance, scale type or normalize state
 * relabel the axis. A new GraphProperties rebuilds the grid rows when the division count changes,
 * and a height change hides the scale tag and thins the labels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Agilent.SA.Graph;
using Agilent.SA.Types;
using System.Windows.Input;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Graph
{
	/// <summary>
	/// This is the base class for the left y-axis annotations control
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "DV1006:DoNotAccessPropertiesFromDependencyProperties", Justification = "Wrapper property is easier to work with then grouped dependency properties")]
	public partial class BasicYAxisAnnotations
	{
		/// <summary>
		/// Pairs each label with the grid row holding it, so the height handler can resize the row
		/// and hide its text together.
		/// </summary>
		private struct TextBlockAndRowDefinition
		{
			public TextBlock TextBlock { get; private set; }

			public RowDefinition RowDefinition { get; private set; }

			public TextBlockAndRowDefinition(TextBlock textBlock, RowDefinition rowDefinition)
				: this()
			{
				TextBlock = textBlock;
				RowDefinition = rowDefinition;
			}
		}

		#region Constants

		/// <summary>
		/// Height the graticule must reach in order to show the scale text on the y axis
		/// </summary>
		private readonly double HeightHidesScaleText;

		/// <summary>
		/// Height the graticule must reach to show all y-axis text
		/// </summary>
		private readonly double HeightDecimatesAnnotText;

		#endregion

		#region Private member variables

		/// <summary>
		/// Holds one entry per interior gridline, top to bottom; entry i is generator index i and
		/// sits in inner grid row i + 1.
		/// </summary>
		private readonly List<TextBlockAndRowDefinition> _annotationTextBlocks = new List<TextBlockAndRowDefinition>();
		private Canvas _logLinAnnotationCanvas;
		private UnitConversion _unitConversion;
		private IYSideAnnotGenerator _ySideAnnotGenerator;
		private TextBlock _scaleTextBlock;

		#endregion

		#region Dependency properties

		#region YAxisUnit

		/// <summary>YAxisUnit DependencyProperty</summary>
		public static readonly DependencyProperty YAxisUnitProperty = 
			DependencyProperty.Register("YAxisUnit", typeof(AntennaAmplitudeUnit), typeof(BasicYAxisAnnotations),
				new PropertyMetadata(AntennaAmplitudeUnit.dBm, YAxisUnitChanged));

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
			Justification = "Method is subscribed to updates for YAxisUnit, will always be correct type")]
		private static void YAxisUnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				// The amplitude unit is turned into the conversion object's own unit type. That
				// object is the same instance the generator uses, so the relabel that follows
				// picks up the new unit.
				trYSideAnnotations._unitConversion.CurrentUnit = trYSideAnnotations._unitConversion.ConvertToYUnitType((AntennaAmplitudeUnit) e.NewValue);
				trYSideAnnotations.UpdateAnnotations();
			}
		}

		/// <summary>
		/// Y-axis anotation units
		/// </summary>
		public AntennaAmplitudeUnit YAxisUnit
		{
			get { return (AntennaAmplitudeUnit)GetValue(YAxisUnitProperty); }
			set { SetValue(YAxisUnitProperty, value); }
		}

		#endregion

		#region InputZ

		/// <summary>InputZ DependencyProperty</summary>
		public static readonly DependencyProperty InputZProperty = 
			DependencyProperty.Register("InputZ", typeof(double), typeof(BasicYAxisAnnotations),
				new PropertyMetadata((double)50, InputZChanged));

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
			Justification = "Method is subscribed to updates for YAxisUnit, will always be correct type")]
		private static void InputZChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				// Impedance goes into the shared conversion object, which the generator uses when
				// it converts values for the labels.
				trYSideAnnotations._unitConversion.InputZ = (double)e.NewValue;
				trYSideAnnotations.UpdateAnnotations();
			}
		}

		/// <summary>
		/// Y-axis input impedance
		/// </summary>
		public double InputZ
		{
			get { return (double)GetValue(InputZProperty); }
			set { SetValue(InputZProperty, value); }
		}


		#endregion

		#region YScaleType

		/// <summary>YScaleType DependencyProperty</summary>
		public static readonly DependencyProperty YScaleTypeProperty = 
			DependencyProperty.Register("YScaleType", typeof(ScaleType), typeof(BasicYAxisAnnotations),
				new PropertyMetadata(ScaleType.Log, YScaleTypeChanged));

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
			Justification = "Method is subscribed to updates for YScaleType, will always be correct type")]
		private static void YScaleTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				trYSideAnnotations.UpdateAnnotations();
			}
		}

		/// <summary>
		/// Y-axis scale type
		/// </summary>
		public ScaleType YScaleType
		{
			get { return (ScaleType)GetValue(YScaleTypeProperty); }
			set { SetValue(YScaleTypeProperty, value); }
		}

		#endregion

		#region IsYScaleTextVisible

		/// <summary>IsYScaleTextVisible DependencyProperty</summary>
		public static readonly DependencyProperty IsYScaleTextVisibleProperty =
			DependencyProperty.Register("IsYScaleTextVisible", typeof(bool), typeof(BasicYAxisAnnotations),
				new PropertyMetadata(true, IsYScaleTextVisibleChangedCallback));

		/// <summary>
		/// IsYScaleTextVisiblePropertyChangedHandler
		/// </summary>
		private static void IsYScaleTextVisibleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				// Hidden keeps the tag's layout space. The height handler also writes this
				// visibility, and it keeps the tag hidden whenever this property is false.
				trYSideAnnotations._scaleTextBlock.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Hidden;
			}
		}

		/// <summary>
		/// Determines whether the scale text is shown or not
		/// </summary>
		public bool IsYScaleTextVisible
		{
			get { return (bool)GetValue(IsYScaleTextVisibleProperty); }
			set { SetValue(IsYScaleTextVisibleProperty, value); }
		}

		#endregion

		#region Normalize

		/// <summary>Normalize DependencyProperty</summary>
		public static readonly DependencyProperty NormalizeProperty =
			DependencyProperty.Register("NormalizeState", typeof(bool), typeof(BasicYAxisAnnotations), 
				new PropertyMetadata(false, NormalizeChanged));

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
			Justification = "Method is subscribed to updates for NormalizeState, will always be correct type")]
		private static void NormalizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				trYSideAnnotations.UpdateAnnotations();
			}
		}

		/// <summary>
		/// State of the scene - normalized or not
		/// </summary>
		public bool NormalizeState
		{
			get { return (bool)GetValue(NormalizeProperty); }
			set { SetValue(NormalizeProperty, value); }
		}

		#endregion

		#region GraphProperties

		/// <summary>GraphProperties DependencyProperty</summary>
		public static readonly DependencyProperty GraphPropertiesProperty = 
			DependencyProperty.Register("GraphProperties", typeof (GraphProperties), typeof (BasicYAxisAnnotations),
				new PropertyMetadata(default(GraphProperties), GraphProperteisPropertyChangedHandler));

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		private static void GraphProperteisPropertyChangedHandler(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var trYSideAnnotations = d as BasicYAxisAnnotations;
			if (trYSideAnnotations != null)
			{
				// A new GraphProperties may carry a different division count, so the rows are
				// checked and rebuilt, not just relabeled.
				trYSideAnnotations.UpdateNumberOfDivisions();
			}
		}

		/// <summary>
		/// GraphSettings
		/// </summary>
		public GraphProperties GraphProperties
		{
			get { return (GraphProperties)GetValue(GraphPropertiesProperty); }
			set { SetValue(GraphPropertiesProperty, value); }
		}

		#endregion

		/// <summary>
		/// The axis range and division count are read from GraphProperties on every use and are
		/// never cached.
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

		public IYSideAnnotGenerator AnnotationGenerator
		{
			get { return _ySideAnnotGenerator; }
			set
			{
				var oldGenerator = _ySideAnnotGenerator;
				var newGenerator = value;
				// Setting null or the current generator is ignored. A new generator takes over the
				// conversion, value function and result action, so it still writes into this
				// control's labels. It is used from the next annotation update on.
				if (newGenerator != oldGenerator && newGenerator != null)
				{
					newGenerator.UnitConversion = oldGenerator.UnitConversion;
					newGenerator.GetYAnnotFunc = oldGenerator.GetYAnnotFunc;
					newGenerator.UpdateResultAction = oldGenerator.UpdateResultAction;
					_ySideAnnotGenerator = newGenerator;
				}
			}
		}

		#endregion

		#region Constructor/destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public BasicYAxisAnnotations()
		{
			InitializeComponent();
				
			// Initialize outer grid row size
			_topMarginRow.Height = new GridLength(1.5, GridUnitType.Star);
			// Initialize inner grid row size
			_bodyRow.Height = new GridLength(98.5, GridUnitType.Star);

			_scaleTextBlock = new TextBlock
			{
				VerticalAlignment = VerticalAlignment.Top,
				HorizontalAlignment = HorizontalAlignment.Left,
				Foreground = Brushes.Gray,
				Text = "Log",
				FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(11, this),
				FontWeight = FontWeights.Bold
			};

			_logLinAnnotationCanvas = new Canvas();
			_logLinAnnotationCanvas.SetValue(Grid.RowProperty, 0);
			_logLinAnnotationCanvas.Children.Add(_scaleTextBlock);
			
			// The two height thresholds and the tag offset are set in physical units and scaled by
			// the system factor, so they track display scaling.
			double systemScalingFactor = (double)this.FindResource("Global.SystemScalingFactor");
			HeightHidesScaleText = new Dimension(4.42, "cm").GetScaled(systemScalingFactor);
			HeightDecimatesAnnotText = new Dimension(2.73, "cm").GetScaled(systemScalingFactor);

			var fontOffset = new Dimension(0.78, "mm").GetScaled(systemScalingFactor);
			// Moves the scale tag up by a small offset above the canvas origin.
			Canvas.SetTop(_scaleTextBlock, -1 * fontOffset);
			
			_outerGrid.Children.Add(_logLinAnnotationCanvas);
			_unitConversion = new UnitConversion();		

			// Gives the value of interior gridline i, counted down from the top. Example: max 0,
			// min -100, 10 divisions gives a step of 10, so i = 0 yields -10 and i = 8 yields -90.
			// The top and bottom gridlines get no label.
			Func<int, double> getYAnnotFunc = i =>
			{
				double yAxisMin = YAxisMin;
				double yAxisMax = YAxisMax;
				return yAxisMax - (yAxisMax - yAxisMin)/NumberOfDivisions*(i + 1);				
			};

			_ySideAnnotGenerator = new YSideAnnotGenerator
			{
				UnitConversion = _unitConversion,
				GetYAnnotFunc = getYAnnotFunc,
				UpdateResultAction = (i, annot) =>
				{
					// The index must be below the label count, which UpdateAnnotations passes to
					// the generator as the number of labels to produce.
					_annotationTextBlocks[i].TextBlock.Text = annot;
				}
			};

			// Runs after the generator exists, because building the rows ends with
			// UpdateAnnotations, which uses the generator.
			UpdateNumberOfDivisions();

			_outerGrid.SizeChanged += OuterGridOnSizeChanged;

			// Hooks the control's context menu to front panel key presses through the shared menu
			// manager.
			TraceResultContextMenuManager.SubscribeToKeyEvents(_contextMenu);
		}

		/// <summary>
		/// Changes visibility of y annotations depending on the window height
		/// </summary>
		private void OuterGridOnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
		{
			GraphHeightChangedHandler(sizeChangedEventArgs.NewSize.Height);
		}

		#endregion

		#region Event handling

		/// <summary>
		/// Handles event calls necessary to change the graph size.  Controls visibility 
		/// of scale, y-axis text, and number of divisions, if necessary
		/// </summary>
		/// <param name="graphHeight">graph height</param>
		private void GraphHeightChangedHandler(double graphHeight)
		{
			// When the property is false the tag is always hidden; otherwise it is hidden only
			// while the graph is shorter than the threshold.
			if (IsYScaleTextVisible)
			{
				_scaleTextBlock.Visibility = 
					graphHeight < HeightHidesScaleText 
				  ? Visibility.Hidden 
				  : Visibility.Visible;
			}
			else
			{
				_scaleTextBlock.Visibility = Visibility.Hidden;
			}

			// With the graticule hidden the labels keep their last visibility and row heights.
			if (!GraphProperties.IsGraticuleVisible)
			{
				return;
			}

			var annotTextVisibility = Visibility.Visible;
			int annotRowHeight = 2;
			int nonAnnotRowHeight = 2;

			// Below the threshold, every second label collapses. Each even/odd row pair changes
			// from 2 + 2 to 3 + 1 stars, so a pair still totals 4 and the total star height is
			// unchanged.
			if (graphHeight < HeightDecimatesAnnotText)
			{
				annotTextVisibility = Visibility.Collapsed;
				annotRowHeight = 1;
				nonAnnotRowHeight = 3;
			}

			for (int i = 0; i < _annotationTextBlocks.Count; i++)
			{
				// Odd indices are the second, fourth and later labels, the ones hidden when
				// thinned.
				if (i%2 == 1)
				{
					_annotationTextBlocks[i].TextBlock.Visibility = annotTextVisibility;
					_annotationTextBlocks[i].RowDefinition.Height = new GridLength(annotRowHeight, GridUnitType.Star);
				}
				else
				{
					_annotationTextBlocks[i].RowDefinition.Height = new GridLength(nonAnnotRowHeight, GridUnitType.Star);
				}
			}
		}

		/// <summary>
		/// Updates the display of the UI and settings depending on the number of divisions
		/// </summary>
		private void UpdateNumberOfDivisions()
		{
			// The layout is a top margin of 1 star, NumberOfDivisions - 1 label rows of 2 stars
			// and a bottom margin of 1 star. Example: 10 divisions give 11 rows and 20 stars, so
			// label i is centered at (2i + 2)/20 = (i + 1)/10 of the height, on gridline i + 1.
			var innerGridRowDefs = _innerGrid.RowDefinitions;
			var innerGridChildren = _innerGrid.Children;

			var visibility = Visibility.Visible;
			if (!GraphProperties.IsGraticuleVisible)
			{
				visibility = Visibility.Hidden;
			}

			// Rows and labels are rebuilt only when the row count no longer fits the division
			// count; otherwise only the existing labels' visibility is updated.
			if (innerGridRowDefs.Count != NumberOfDivisions + 1)
			{
				// Rows, children and the label list are cleared together, so the list and the grid
				// stay in step.
				innerGridRowDefs.Clear();
				innerGridChildren.Clear();
				_annotationTextBlocks.Clear();

				var topMarginRow = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
				innerGridRowDefs.Add(topMarginRow);

				// With one division or fewer this count is not positive, so no labels are created.
				int maxCount = NumberOfDivisions - 1;
				for (int i = 0; i < maxCount; i++)
				{
					int rowLength = 2;
					var row = new RowDefinition { Height = new GridLength(rowLength, GridUnitType.Star) };
					
					innerGridRowDefs.Add(row);
					var textBlock = new TextBlock
					{
						VerticalAlignment = VerticalAlignment.Center,
						HorizontalAlignment = HorizontalAlignment.Right,
						FontSize = WpfGraphUtils.GetScaledFontSizeInDiu(9, this),
						Foreground = Brushes.Gray,
						Visibility = visibility
					};
					// Row 0 is the top margin, so label i goes in row i + 1.
					Grid.SetRow(textBlock, i + 1);
					innerGridChildren.Add(textBlock);
					_annotationTextBlocks.Add(new TextBlockAndRowDefinition(textBlock, row));
				}

				var bottomMarginRow = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
				innerGridRowDefs.Add(bottomMarginRow);
			}
			else
			{
				innerGridChildren.OfType<TextBlock>()
						 .ForEach(textBlock => textBlock.Visibility = visibility);
			}

			// Relabels first, then reapplies the height rules at the current height, because new
			// rows start at 2 stars with their text visible.
			UpdateAnnotations();
			GraphHeightChangedHandler(ActualHeight);
		}

		#endregion
		
		#region Y-axis annotation generation

		/// <summary>
		/// Updates the annotations of each gridline
		/// </summary>
		private void UpdateAnnotations()
		{
			// When normalized, every label is set to a run of spaces and the scale tag is left as
			// it was.
			if (!NormalizeState)
			{
				// Passes the value step per division and the label count; the generator fills
				// labels 0 to count - 1 through the result action.
				_ySideAnnotGenerator.UpdateAnnotations(
				(YAxisMax - YAxisMin)/NumberOfDivisions,
				_annotationTextBlocks.Count,
				YScaleType,
				true,
				false);

				// Any scale type other than Log is shown as "Lin".
				if (YScaleType == ScaleType.Log)
				{
					_scaleTextBlock.Text = "Log";
				}
				else
				{
					_scaleTextBlock.Text = "Lin";
				}
			}
			else
			{
				for (int i = 0; i < _annotationTextBlocks.Count; i++)
				{
					_annotationTextBlocks[i].TextBlock.Text = "        ";
				}
			}
		}

		#endregion
		
		#region InteractionChange

		/// <summary>
		/// A mouse click and a single tap open the same settings popup.
		/// </summary>
		private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			ShowPopup();
		}

		private void UserControl_SingleTap(object sender, TouchPositionRoutedEventArgs e)
		{
			ShowPopup();
		}

		/// <summary>
		/// Nothing is shown unless the resource is a SettingsPopupPanel and the DataContext is a
		/// ViewModelBase. The popup takes that view model as its DataContext and is shown through
		/// the view model's dialog service.
		/// </summary>
		private void ShowPopup()
		{
			var popup = FindResource("YAxisPopupPanel") as SettingsPopupPanel;
			var viewModel = DataContext as ViewModelBase;
			if (popup != null && viewModel != null)
			{
				var dialogService = viewModel.ServiceContext.Get<IDialogService>();
				popup.DataContext = viewModel;
				dialogService.Show(popup, this, null);
			}
		}

		/// <summary>
		/// This handler is called when the right mouse button is pressed and the context menu is 
		/// going to be shown
		/// </summary>
		private void UserControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Sets the y-axis context before the menu opens, so its commands act on the y axis.
			SetYAxisContext();
		}

		/// <summary>
		/// This handler is called when long press is detected while the context menu is being shown
		/// </summary>
		private void UserControl_LongPress(object sender, TouchPositionRoutedEventArgs e)
		{
			// Registers the gesture root and this menu with the static manager, so a later single
			// tap on that root closes the menu and clears it.
			TraceResultContextMenuManager.GestureRootElement = e.RefElement;
			TraceResultContextMenuManager.ActiveContextMenu = ContextMenu;

			SetYAxisContext();

			// The menu's DataContext is filled from the control's only when it has none, so an
			// existing one is kept.
			if (ContextMenu.DataContext == null)
			{
				ContextMenu.DataContext = DataContext;
			}
			ContextMenu.IsOpen = true;
		}

		private void SetYAxisContext()
		{
			// Only a TraceResultViewModelBase DataContext gets the y-axis context; any other is
			// ignored.
			var screen = DataContext as TraceResultViewModelBase;
			if (screen != null)
			{
				screen.GridGestureCallback.SetYAxisContext();
			}
		}

		#endregion
	}
}
