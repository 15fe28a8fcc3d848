/*
 * Builds a dialog view model for a per-carrier configuration table, with one row per carrier as
 * counted by the NumOfCarriers parameter, plus an optional graph taken from the view data.
 * Initialize binds the columns to parameter arrays in Data, computes each carrier's absolute
 * frequency, and highlights the reference carrier's row. A change in carrier count refreshes the
 * rows and metadata. A selection change, from the table or from the SelectedIndex value, writes a
 * one-based carrier number into the SelectedCarrier parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(GsmCarrierConfigDialogView))]
	internal class GsmCarrierConfigDialogViewModel : DialogPageViewModelEx
	{
		public GsmCarrierConfigDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// For a derived type the call is skipped, which leaves initialization to that type.
			if (GetType() == typeof(GsmCarrierConfigDialogViewModel))
			{
				Initialize();
			}
		}

		public LocalDataTable DataTable { get; set; }
		protected void Initialize()
		{
			base.Initialize();

			ValueUtils.AddValuesByName(this, ViewData);

			Name.GetFunction = () => SoftpanelResources.CarrierConfigration;
			_frequencyConverter.Precision = 3;

			IViewModel traceGraph = null;
			// The graph is optional; when it is absent, the Graph value holds null and
			// IsGraphVisible reports it hidden.
			if (ViewData.ValuesInfo.ViewModels.ContainsKey("Graph"))
			{
				traceGraph = ViewData.ValuesInfo.ViewModels["Graph"];
				traceGraph.ReParent(this,
					ViewLocator.CreateChild("DialogGraph"));
				AddChild(traceGraph);
			}
			var graphViewModelValue = new ViewModelValue("Graph")
			{
				Value = traceGraph,
				IsVisible = IsGraphVisible(traceGraph)
			};

			AddValue(graphViewModelValue);
			// This must follow AddValue above, because the dependency's changed action reads
			// Values["Graph"].
			AddGraphVisibilityDependency();

			// The lambdas below capture the parameter itself, so every call reads the current
			// count rather than a snapshot.
			var numOfCarriers = Data.SafeGet<IIntParameter>("NumOfCarriers");

			DataTable = new LocalDataTable("CarrierConfigTable")
			{
				RowCountFunction = () => numOfCarriers.Value,

				// Force result update when other resultswhich causes the dependency of table result is updated,
				// because dependency of table result dosen't include result.
				UpdateResultSource = () => { }
			};
			AddValue(DataTable);

			// Both refreshes are needed because row count and per-row cell visibility, such as the
			// last interval cell, depend on the carrier count.
			AddValue(new DependencyValue(Data, "Dependency", numOfCarriers)
			{
				ChangedAction = () =>
				{
					DataTable.Refresh();
					DataTable.RefreshMetadata();
				}
			});

			var refCarrier = Data.SafeGet<IIntParameter>("RefCarrier");

			// Rows are zero-based and carrier numbers are one-based: with RefCarrier 2, row 1
			// shows "2" and gets the lime brush.
			DataTable.AddColumn(new TableResultColumn(GsmCarrierConfigTableColumnKeys.Index)
			{
				LabelFunction = () => "#",
				GetFunction = i => (i + 1),
				StyleFunc = i =>
					(i == (refCarrier.Value - 1)) ? Brushes.Lime : null
			});

			// Row 0 is carrier #1, the coupling target named in the header, so its cell is
			// collapsed.
			DataTable.AddColumn(new TableOnOffViewParameterArrayColumn(GsmCarrierConfigTableColumnKeys.CoupledTo, Data)
			{
				LabelFunction = () => SoftpanelResources.CoupledTo + " #1",
				ParameterKeyName = "CarrierCouplingArray",
				CellVisibilityFunction = i => i == 0 ? VisibilityType.Collapsed : VisibilityType.Visible
			});

			DataTable.AddColumn(new TableEnumViewParameterArrayColumn(GsmCarrierConfigTableColumnKeys.CarrierPwrPresent, Data)
			{
				LabelFunction = SoftpanelResources.Methods.CarPwrPresent,
				ParameterKeyName = "CarrierPwrPresentArray",
				EnumType = typeof(YesNoType),
				EnumLabels = new Dictionary<object, LabelProvider>()
				{
					{ YesNoType.No, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.No}},
					{ YesNoType.Yes, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.Yes}}
				}
			});

			// Each interval is the spacing to the next carrier, so the last row has no cell; with
			// 4 carriers, row 3 is collapsed.
			DataTable.AddColumn(new TableNumericViewParameterArrayColumn(GsmCarrierConfigTableColumnKeys.CarrierInterval, Data)
			{
				// The reason that do not using the frequency unit is that when current unit is MHz, then the minmum unit can only
				// be inputted is MHz, can not input Hz, there are no better method to solve this.
				Units = Units.ParseWithoutSemantics(
					UnitTerminations.FrequencyTerminations),
				FormatString = "{0:A6}Hz", //In GSM, resolution of frequency carrier interval should be 0.001 Hz
				LabelFunction = () => SoftpanelResources.CarrierInterval + "\r\n" + SoftpanelResources.IntvlToNext,
				ParameterKeyName = "CarrierIntervalArray",
				CellVisibilityFunction = i => (i == (numOfCarriers.Value - 1)) ? VisibilityType.Collapsed : VisibilityType.Visible
			});

			var carrierFrequcney = Data.SafeGet<IFrequencyParameter>("Center Frequency");
			var carrierIntervalArray = Data.SafeGet<IDoubleParameterArray>("CarrierIntervalArray");
			var carrFreqAlloc = Data.SafeGet<IEnumParameter>("CarrierFreqAllocation");
			var allocBrkPtCarr = Data.SafeGet<IIntParameter>("CarrierFreqAllocBreakPoint");
			var freqSeparation = Data.SafeGet<IFrequencyParameter>("CarrierFreqAllocSeparation");

			// The frequency is computed from the row index and the parameters above, then
			// formatted by the shared converter at precision 3.
			DataTable.AddColumn(new TableResultColumn(GsmCarrierConfigTableColumnKeys.AbsFrequency)
			{
				LabelFunction = SoftpanelResources.Methods.AbsoluteFrequency,
				GetFunction = i => (_frequencyConverter.ConvertToString(
					GsmCommonUtilities.GetAbsCarrFrequency(
					i,
					carrierFrequcney,
					carrierIntervalArray,
					refCarrier,
					carrFreqAlloc,
					allocBrkPtCarr,
					freqSeparation))),
			});
			// Any change to SelectedIndex runs the same handler as a table selection change; the
			// handler re-reads SelectedIndex instead of using the passed value.
			var selectedIndexValue = new LocalIntValue(SelectedIndexKey)
			{
				OnChange = (value) =>
				{
					SelectedRowChanged(null, null);
				}
			};
			AddValue(selectedIndexValue);
			DataTable.SelectedRowIndexValue.Changed += SelectedRowChanged;
		}

		const string SelectedIndexKey = "SelectedIndex";
		/// <summary>
		/// Shared by the absolute frequency column; its precision is set in Initialize.
		/// </summary>
		FrequencyConverter _frequencyConverter = new FrequencyConverter();

		/// <summary>
		/// The as cast yields null when the entry is not a LocalValue&lt;bool&gt;; callers treat
		/// null as having no visibility control.
		/// </summary>
		private LocalValue<bool> GraphVisibileState
		{
			get
			{
				return Values["GraphOnCarrierConfigVisibleState"] as LocalValue<bool>;
			}
		}

		private ViewModelValue GraphViewModelValue
		{
			get { return (ViewModelValue)Values["Graph"]; }
		}

		/// <summary>
		/// With no visibility state, no dependency is added and the graph keeps its initial
		/// visibility.
		/// </summary>
		private void AddGraphVisibilityDependency()
		{
			var graphVisibileStateValue = GraphVisibileState;
			if (graphVisibileStateValue == null)
			{
				return;
			}

			AddValue(new DependencyValue(Data, "GraphVisibilityDependency", graphVisibileStateValue)
			{
				ChangedAction = () =>
				{
					GraphViewModelValue.IsVisible = graphVisibileStateValue.Value;
				}
			});
		}

		/// <summary>
		/// No graph means hidden, a graph without a visibility state is shown, and otherwise the
		/// state decides.
		/// </summary>
		private bool IsGraphVisible(IViewModel traceGraph)
		{
			if (traceGraph == null)
			{
				return false;
			}
			var value = GraphVisibileState;
			return value == null ? true : value.Value;
		}
		public LocalIntValue SelectedIndex { get { return (LocalIntValue)Values[SelectedIndexKey]; } }
		/// <summary>
		/// Both arguments are ignored, so this method serves as the table's event handler and can
		/// also be called with nulls; selected row 0 writes carrier 1.
		/// </summary>
		private void SelectedRowChanged(Object sender, PropertyChangedEventArgs e)
		{
			var cellLocationParam = Data.SafeGet<IIntParameter>("SelectedCarrier");

			cellLocationParam.Value = SelectedIndex.Value + 1;
		}
	}
}
