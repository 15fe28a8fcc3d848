using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Pulse;
using Agilent.SA.Utils;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pulse
{
	/// <summary>
	/// "Class" type used for the hierarchy of items in the Trace field. This allows
	/// most of the logic to deal with the hierarchy to be part of the view model.
	/// It also serves as a base class for the items in the hierarchy.
	/// </summary>
	public class PulseMarkerTraceItem
	{
		/// <summary>
		/// Gets or sets the display name
		/// </summary>
		public string DisplayName { get; set; }
	}

	/// <summary>
	/// Dialog to select the trace used by the marker
	/// </summary>
	[View(typeof(PulseMarkerTraceDialogView))]
	internal sealed partial class PulseMarkerTraceDialogViewModel : DialogPageViewModelEx
	{
		public PulseMarkerTraceDialogViewModel(IViewDataEx viewData, ViewModelBase parent)
			: base(viewData, parent, parent.ViewLocator.CreateChild("PulseMarkerTraceDialog"), parent.ServiceContext)
		{
			Initialize();
			AddValues();

			// Create the list options for the view
			InitializeItems();

			Name.GetFunction = () => SoftpanelResources.MarkerTrace;
		}

		/// <summary>
		/// Item source for the trace item's category combo box
		/// </summary>
		public ICollectionView CategoryItems { get; set; }

		/// <summary>
		/// Item source for the trace item's first combo box
		/// </summary>
		public ICollectionView Items { get; set; }

		/// <summary>
		/// Item source for the trace item's second combo box
		/// </summary>
		public ICollectionView SubItems { get; set; }

		private void OnMarkerTraceChanged()
		{
			var traceData = (TraceData)Values["MarkerTraceEnum"].Value;

			// Search the advanced drop-down for the data
			CategoryItem categoryItem = null;
			Item item = null;
			Item subItem = null;
			// This finds the category, item and sub item holding the current MarkerTraceEnum
			// value. The breaks stop at the first match, so if a value appears twice, the earlier
			// entry wins.
			foreach (var currentCategoryItem in CategoryItems.Cast<CategoryItem>())
			{
				foreach (var currentItem in currentCategoryItem.Items.Cast<Item>())
				{
					foreach (var currentSubItem in currentItem.SubItems.Cast<Item>())
					{
						// Check if this is the sub item to be selected
						if (currentSubItem.Value == traceData)
						{
							subItem = currentSubItem;
							break;
						}
					}

					if (subItem != null)
					{
						// Found the sub item, so store the item
						item = currentItem;
						break;
					}
				}

				if (item != null)
				{
					// Found the item, so store the category
					categoryItem = currentCategoryItem;
					break;
				}
			}

			// "Reselect" the appropriate item/subItem to get their nested items updated for the current selection
			if (subItem != null)
			{
				item.SubItems.MoveCurrentTo(subItem);
			}
			categoryItem.Items.MoveCurrentTo(item);
			// Order matters: the sub item is made current first, then the item, then the category.
			// When the category's CurrentChanged runs SelectCategory, the Items and SubItems it
			// exposes already point at the found entries.
			CategoryItems.MoveCurrentTo(categoryItem);
		}

		private void OnOkButtonPressed()
		{
			// Use current selection for the trace item
			var categoryItem = (CategoryItem)CategoryItems.CurrentItem;
			var item = (Item)categoryItem.Items.CurrentItem;
			var value = ((Item)item.SubItems.CurrentItem).Value;
			Values["MarkerTraceEnum"].Value = value;
			this.Close();
		}

		private void InitializeItems()
		{
			// Category initialization
			CategoryItems = new CollectionViewSource
			{
				Source = new[]
				{
					CreateCategoryItem(SoftpanelResources.BasicGraphs, CreateBasicGraphItems()),
					CreateCategoryItem(SoftpanelResources.TrendLines, CreateTrendLineItems()),
					CreateCategoryItem(SoftpanelResources.Histograms, CreateHistogramItems()),
				}
			}.View;
			// Changing the category replaces Items and, through SelectCategory, SubItems as well.
			CategoryItems.CurrentChanged += (sender, e) => SelectCategory((CategoryItem)CategoryItems.CurrentItem);

			// Select the first category by default
			// This will handle populating the second combo box and its items
			SelectCategory(CategoryItems.Cast<CategoryItem>().First());
		}

		private ICollectionView CreateBasicGraphItems()
		{
			return new CollectionViewSource
			{
				Source = new[]
				{
					CreateItem(SoftpanelResources.Graphs, GetBasicGraphTraceDatas())
				}
			}.View;
		}

		private CategoryItem CreateCategoryItem(string displayName, ICollectionView items)
		{
			// Changing the item within this category replaces SubItems.
			items.CurrentChanged += (sender, e) => SelectItem((Item)items.CurrentItem);

			return new CategoryItem
			{
				DisplayName = displayName,
				Items = items,
			};
		}

		private static Item CreateItem(string displayName, params TraceData[] traceDatas)
		{
			// The cast makes the call bind to the IEnumerable overload instead of recursing into
			// this one.
			return CreateItem(displayName, (IEnumerable<TraceData>)traceDatas);
		}

		private static Item CreateItem(string displayName, IEnumerable<TraceData> traceDatas)
		{
			return new Item
			{
				DisplayName = displayName,
				SubItems = new CollectionViewSource
				{
					Source = traceDatas.Select(traceData => CreateItem(traceData)).ToArray(),
				}.View
			};
		}

		private static Item CreateItem(TraceData traceData)
		{
			Enum enumValue;
			// Trend lines and histograms take their label from the table metric. Other values use
			// their own enum name.
			if (PulseMeasurement.IsTrendLine(traceData) || PulseMeasurement.IsHistogram(traceData))
			{
				// For trend lines and histograms, use the table metrics for the enum name
				// This will prefix names with metrics to indicate what it's looking at
				enumValue = PulseMeasurement.GetTableMetric(traceData);
			}
			else
			{
				enumValue = traceData;
			}
			return new Item
			{
				DisplayName = EnumUtils.GetGuiName(enumValue),
				Value = traceData
			};
		}

		/// <summary>
		/// Repopulates Items and selects the first item
		/// </summary>
		private void SelectCategory(CategoryItem categoryItem)
		{
			Items = categoryItem.Items;
			NotifyOfPropertyChange(() => Items);
			// A CollectionView over a non-empty array starts with its first element current, so
			// the first item is shown by default.
			SelectItem((Item)Items.CurrentItem);
		}

		private void SelectItem(Item item)
		{
			SubItems = item.SubItems;
			NotifyOfPropertyChange(() => SubItems);
		}

		private static IEnumerable<TraceData> GetBasicGraphTraceDatas()
		{
			// The bound is inclusive and follows the numeric enum order. Any TraceData member
			// numbered between Trace1 and _1DB_BW_Low ends up in this list.
			for (var i = (int)TraceData.Trace1; i <= (int)TraceData._1DB_BW_Low; i++)
			{
				yield return (TraceData)i;
			}
			yield return TraceData.PeakPowerHistory;
			yield return TraceData.PeakPowerDistribution;
			yield return TraceData.PeakPowerVsFrequency;
		}

		protected override void Activated(object view)
		{
			base.Activated(view);

			// Update the trace item based on the current value
			// This needs to be done for the ribbon and not the navigation bar
			// The navigation bar's dialog shows the proper value on load, but the
			// ribbon's dialog doesn't without this
			OnMarkerTraceChanged();
		}

		private class CategoryItem : PulseMarkerTraceItem
		{
			public ICollectionView Items { get; set; }
		}

		private class Item : PulseMarkerTraceItem
		{
			public TraceData Value { get; set; }
			public ICollectionView SubItems { get; set; }
		}
	}
}
