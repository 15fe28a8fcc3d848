/*
 * Shows the spur results as a sortable table with spur number, offset frequency, power and jitter
 * columns. The table's row-count callback reloads the three result lists into fields, and the
 * column getters then index those cached lists by row. Changing the selected row writes the index
 * back to a data parameter.
 */
using Agilent.SA.Measurements.LogPlot;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
	[View(typeof(LogPlotSpurTableView))]
	class LogPlotSpurTableViewModel : ResultViewModelEx
	{
		private ListValue _spuriousOffsetFrequencyList;
		private ListValue _spuriousPowerList;
		private ListValue _spuriousJitterList;

		/// <summary>
		/// One shared formatter per column; each cell overwrites its value before formatting, so it
		/// holds only the last formatted cell.
		/// </summary>
		private readonly IDoubleParameter _spuriousJitter = new DoubleParameter{FormatString = "{0:A4}"};
		private readonly IDoubleParameter _offsetFreq = new DoubleParameter { FormatString = "{0:A4}" };

		public LogPlotSpurTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
			ResultName = "Spurs";
			// Initializes only for this exact type, leaving subclasses to run their own
			// initialization.
			if (GetType() == typeof(LogPlotSpurTableViewModel))
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();

			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Spurs);
			Name.GetFunction = SoftpanelResources.Methods.Spurs;

			AddValue(new SortableLocalDataTable("SpurTable")
			{
				RowCountFunction = () =>
				{
					_spuriousOffsetFrequencyList = Data.SafeGet<IListParameter>(NameStrings.SpuriousOffsetFrequencyList).Value;
					_spuriousPowerList = Data.SafeGet<IListParameter>(NameStrings.SpuriousPowerList).Value;
					_spuriousJitterList = Data.SafeGet<IListParameter>(NameStrings.SpuriousJitterList).Value;

					// The row count comes from the offset-frequency list, and the same row index
					// is used for the power and jitter lists.
					return Data.SafeGet<IListParameter>(NameStrings.SpuriousOffsetFrequencyList).Value.Length;
				}
			});

			// Pushes the table selection into the data so other code can follow the chosen spur.
			SpurTable.SelectedRowIndexValue.Changed += (sender, args) =>
				Data.SafeGet<IIntParameter>(NameStrings.SpuriousTableSelectedRowIndex).Value =
					SpurTable.SelectedRowIndex;

			SpurTable.AddColumn(new TableResultColumn("Spur")
			{
				LabelFunction = SoftpanelResources.Methods.Spur,
				CanUserSort = true,
				GetFunction =
					i =>
					(i + 1).ToString() + (Data.SafeGet<IBooleanParameter>(NameStrings.EnableAMRejection).Value && (double)_spuriousOffsetFrequencyList[i] < Data.SafeGet<IFrequencyParameter>(NameStrings.AmRejectionOffset).Value ? SoftpanelResources.Methods.PMParentheses() : SoftpanelResources.Methods.UsbParentheses()),
				GetSortValueFunc = i => i
			});

			SpurTable.AddColumn(new TableResultColumn("Frequency")
			{
				LabelFunction = SoftpanelResources.Methods.OffsetFrequency,
				CanUserSort = true,
				GetFunction = i => 
					{
						_offsetFreq.Value = (double)_spuriousOffsetFrequencyList[i];
						return _offsetFreq.FormattedValue + "Hz";
					},
				GetSortValueFunc = i => _spuriousOffsetFrequencyList[i]
			});

			SpurTable.AddColumn(new TableResultColumn("Power")
			{
				LabelFunction = SoftpanelResources.Methods.Power,
				CanUserSort = true,
				GetFunction = i => Math.Round((double)_spuriousPowerList[i], 2) + " dBc",
				GetSortValueFunc = i => _spuriousPowerList[i]
			});

			SpurTable.AddColumn(new TableResultColumn("Jitter")
			{
				LabelFunction = SoftpanelResources.Methods.JitterRms,
				CanUserSort = true,
				GetFunction = i =>
				{
					_spuriousJitter.Value = (double)_spuriousJitterList[i];
					return _spuriousJitter.FormattedValue + "s";
				},
				GetSortValueFunc = i => _spuriousJitterList[i]
			});
		}

		public SortableLocalDataTable SpurTable
		{
			// Returns the table value that Initialize registered under the key "SpurTable".
			get { return (SortableLocalDataTable)Values["SpurTable"]; }
		}
	}
}
