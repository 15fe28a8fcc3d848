/*
 * Builds the Pulse measurement display settings panel and shows or hides its values depending on
 * which result view is selected. The constructor creates three column-visibility dialogs, each
 * with a button that opens it, and adds further display values by name. When the selection
 * changes, a raster view shows the raster values and hides the table buttons, the scatter-plot
 * option and the target-emitter values. Any other view gets the reverse. OnSelectedResultChanged
 * looks values up by name, so every name it uses must have been added in the constructor.
 */
using System;
using System.Windows;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Pulse;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
	/// <summary>
	/// Pulse Meas Display panel presentation
	/// </summary>
	[View(typeof(PulseMeasDisplayPanelView))]
	internal sealed class PulseMeasDisplayPanelViewModel : SettingsPanelViewModelEx
	{
		public PulseMeasDisplayPanelViewModel(IViewDataEx viewData, ViewModelBase parent)
			: base(viewData, parent, parent.ViewLocator.CreateChild("MeasDisplay"), parent.ServiceContext)
		{
			Initialize();

			// Create the pulse table dialog and its button
			var pulseTableDialog = new PulseColumnVisibilityTableViewModel(viewData, this, "PulseTableColumnVisibility",
				() => SoftpanelResources.PulseTableColumnVisibilityOneLine);
			// Each dialog is registered as a child, and its button's action opens that same
			// instance, so one dialog object is reused on every press.
			AddChild(pulseTableDialog);
			// This name is also the key OnSelectedResultChanged uses to toggle the button's
			// visibility, so a rename must be made in both places.
			var buttonPulseTable = new ActionValue("PulseTableColumnVisibility")
			{
				LabelFunc = () => SoftpanelResources.PulseTableColumnVisibility,
				Action = () => NavigationService.OpenDialog(pulseTableDialog)
			};
			AddValue(buttonPulseTable);

			// Create the current stats dialog and its button
			var currentStatDialog = new PulseColumnVisibilityTableViewModel(viewData, this, "CurrentStatsColumnVisibility",
				() => SoftpanelResources.CurrentStatsColumnVisibilityOneLine);
			AddChild(currentStatDialog);
			var buttonCurrentStat = new ActionValue("CurrentStatsColumnVisibility")
			{
				LabelFunc = () => SoftpanelResources.CurrentStatsColumnVisibility,
				Action = () => NavigationService.OpenDialog(currentStatDialog)
			};
			AddValue(buttonCurrentStat);

			// Create the cumulative stats dialog and its button
			var cumulativeStatDialog = new PulseColumnVisibilityTableViewModel(viewData, this, "CumulativeStatsColumnVisibility",
				() => SoftpanelResources.CumulativeStatsColumnVisibilityOneLine);
			AddChild(cumulativeStatDialog);
			var buttonCumulativeStat = new ActionValue("CumulativeStatsColumnVisibility")
			{
				LabelFunc = () => SoftpanelResources.CumulativeStatsColumnVisibility,
				Action = () => NavigationService.OpenDialog(cumulativeStatDialog)
			};
			AddValue(buttonCumulativeStat);

			// add further meas display virtual values
			ValueUtils.AddValuesByName(this, viewData, null, null);

			Name.GetFunction = () => SoftpanelResources.MeasDisplay;
		}

		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
			// The choice rests only on the type of view model returned for the new selection; a
			// null or any other type counts as non-raster.
			var isRasterView = NavigationService.GetViewModel(e.Selection) is PulseRasterViewModel;

			// Set the button visible or hidden
			((ActionValue)Values["PulseTableColumnVisibility"]).IsVisible = !isRasterView;
			((ActionValue)Values["CurrentStatsColumnVisibility"]).IsVisible = !isRasterView;
			((ActionValue)Values["CumulativeStatsColumnVisibility"]).IsVisible = !isRasterView;
			((ParamValue)Values["IsScatterPlotBasedOnFullRangeAnalysis"]).IsVisible = !isRasterView;

			// Set 2FP parameter visible or hidden
			TargetEmitterValuesVisibility = !isRasterView && PulseMeasurement.Is2FpLicenseAvailable()
				? Visibility.Visible : Visibility.Collapsed;
			// The property's private setter raises no notification, so this explicit call is what
			// updates bound views.
			NotifyOfPropertyChange(() => TargetEmitterValuesVisibility);

			// Toggle visibility of raster properties
			((ParamValue)Values["RasterFrameLength"]).IsVisible = isRasterView;
			((ActionValue)Values["StartSelection"]).IsVisible = isRasterView;
			((ActionValue)Values["ClearSelection"]).IsVisible = isRasterView;
			((ActionValue)Values["ApplySelection"]).IsVisible = isRasterView;
			((ParamValue)Values["IsRasterSymbolModulationDependent"]).IsVisible = isRasterView;
			((ParamValue)Values["RasterColorCoding"]).IsVisible = isRasterView;
			((LocalIntValue)Values["IsRasterViewSelected"]).IsVisible = isRasterView;

			if (isRasterView)
			{
				NavigationService.Select(this, null);
			}
		}

		/// <summary>
		/// Visible only when the view is not raster and the 2FP license is available; for example,
		/// a raster view with the license still gives Collapsed.
		/// </summary>
		public Visibility TargetEmitterValuesVisibility { get; private set; }
	}
}
