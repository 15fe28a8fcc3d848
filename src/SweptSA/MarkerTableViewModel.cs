/*
 * Builds the marker table result: a selected-row value bound to the selected-marker parameter, and
 * a table with one row per marker whose columns each compute a display string from a zero-based
 * marker index. Initialize sets the result identity and window title, then ConfigureMarkerTable
 * registers both values and adds the columns. Each cell getter reads live data through the marker
 * adapter or the measurement data dictionary whenever the table asks for it, so nothing is cached
 * here. Most columns return an empty string for a marker that is switched off. Dispose detaches
 * the row-count delegate that the table holds.
 */
using __AgilentType = Keysight.SA.Data;
using __AgilentToolkit = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

using System;
using System.Linq;

using __XFramework = Keysight.XFramework.Presentation;
using __XAPL = Keysight.XFramework.Presentation;
using __XFramework2 = Keysight.XFramework.Common;
using __System = System;
using Xsa.Presentation.Graph;
using Agilent.SA.GPSA;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MarkerMode = Xsa.Presentation.Graph.MarkerMode;

namespace Xsa.Presentation.SweptSA
{
	[__XFramework.View(typeof(MarkerTable))]
	public class MarkerTableViewModel : ResultViewModelEx
	{
		/// <summary>
		/// Source of per-marker state, mode, trace, wing and text, plus the parameter keys. Every
		/// column getter below reads through it by zero-based marker index.
		/// </summary>
		private MarkerAdapter _markerAdapter;
		public MarkerTableViewModel(MarkerAdapter adapter, IViewDataEx viewData, ValuesInfo info, __XFramework.IViewModel parent, __XFramework2.Locator viewLocator, __XFramework2.ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			_markerAdapter = adapter;
			// Initialize runs here only when the object is exactly this type. For a subclass it is
			// skipped, so the table stays unconfigured until the subclass calls Initialize, which
			// can happen after the subclass's own fields are set and before its overridden
			// Configure or Get methods run.
			if (GetType() == typeof(MarkerTableViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			#region Set MarkerTable 
			ResultName = "MarkerTable";
			ResultNumber = 5;
			AddWindowTitle();
			Name.GetFunction = __AgilentToolkit.Methods.MarkerTableView;
			
			ConfigureMarkerTable();
			#endregion
		}

		/// <summary>
		/// Both properties fetch entries that ConfigureMarkerTable adds to Values, so they depend
		/// on that method having run first.
		/// </summary>
		public TransformedParamValue<int> SelectedIndex => (TransformedParamValue<int>)Values["SelectedIndex"];

		public __XFramework.LocalDataTable MarkerTable => (__XFramework.LocalDataTable)Values["MarkerTable"];

		protected virtual void AddWindowTitle()
		{
			WindowTitle.LabelFunc = () => GetWindowTitle(__AgilentToolkit.Methods.MarkerTableView);
		}

		protected virtual void ConfigureMarkerTable()
		{
			var markerList = Data.SafeGet<__AgilentType.IIntParameter>(_markerAdapter.Keys.SelectedMarker);

			// The marker parameter is one-based and the table row is zero-based. A parameter value
			// of 3 selects row 2, and selecting row 0 writes 1 back.
			AddValue(new TransformedParamValue<int>(markerList, "SelectedIndex")
			{
				GetFunction = p => (int)p.Value - 1,
				SetFunction = (p, v) => p.Value = v + 1
			});

			// The row count is asked of the adapter each time the table needs it, so rows follow
			// the current number of markers without being rebuilt.
			AddValue(new __XFramework.LocalDataTable("MarkerTable") { RowCountFunction = () => (_markerAdapter.GetNumberOfMarkers()) });

			// The Index column shows the one-based marker number, so row 0 displays 1 and matches
			// the SelectedIndex mapping above.
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Index") { LabelFunction = __AgilentToolkit.Methods.Marker, GetFunction = i => i + 1 });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Mode") { LabelFunction = __AgilentToolkit.Methods.Mode, GetFunction = i => GetModeString(i) });
			// The Trace cell is coloured with the brush of the trace the marker sits on, looked up
			// for this view.
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Trace") { LabelFunction = __AgilentToolkit.Methods.Trace, GetFunction = i => GetTraceNumberString(i), StyleFunc = i => _markerAdapter.GetTraceBrush(i, View) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Scale") { LabelFunction = __AgilentToolkit.Methods.Scale, GetFunction = i => GetScaleString(i) });
			// Delta and FuncDelta have blank headers and hold only a "(Δ) " prefix that sits in
			// front of the X value and function columns.
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Delta") { LabelFunction = () => "", GetFunction = i => GetDeltaString(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("FuncDelta") { LabelFunction = () => "", GetFunction = i => GetFuncDeltaString(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("XValue") { LabelFunction = () => "X", GetFunction = i => GetXString(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("YValue") { LabelFunction = () => "Y", GetFunction = i => GetYString(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("Function") { LabelFunction = __AgilentToolkit.Methods.Function, GetFunction = i => GetFunctionLabel(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("FunctionWidth") { LabelFunction = __AgilentToolkit.Methods.FunctionWidth, GetFunction = i => GetFunctionWidthString(i) });
			MarkerTable.AddColumn(new __XFramework.TableResultColumn("FunctionValue") { LabelFunction = __AgilentToolkit.Methods.FunctionValue, GetFunction = i => GetFunctionValueString(i) });
		}

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				if (MarkerTable != null)
				{
					// Clearing the delegate drops the table's reference to the closure over this
					// view model and its adapter.
					MarkerTable.RowCountFunction = null;					
				}
			}
			base.Dispose(isDisposing);
		}

		protected virtual string GetModeString(int index)
		{
			switch (_markerAdapter.GetMode(index))
			{
				case MarkerMode.Normal:
					return "N";
				case MarkerMode.Fixed:
					return "F";
				case MarkerMode.Delta:
					// A delta marker shows its reference marker after the symbol, so a reference
					// of 2 gives "Δ2". Modes outside the three cases show nothing.
					return "Δ" + (_markerAdapter.GetReferenceTo(index));
				default:
					return "";
			}
		}
		
		protected virtual string GetTraceNumberString(int index)
		{
			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			// The adapter's trace number is zero-based, so trace 0 shows as "1".
			return (_markerAdapter.GetTraceNumber(index) + 1).ToString();
		}
		
		protected virtual string GetScaleString(int index)
		{
			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			// The cell stays empty if the dictionary has no MarkerXReadOut entry, or if this
			// marker's readout is none of the four listed types.
			if (Measurement.DataDictionary.Contains("MarkerXReadOut"))
			{
				var markerReadOut = Measurement.DataDictionary.SafeGet<__AgilentType.IEnumParameterArray>("MarkerXReadOut")[index];
				switch ((MarkerReadOutType)markerReadOut.Value)
				{
					case MarkerReadOutType.Frequency:
						return "f";
					case MarkerReadOutType.InvertedTime:
						return "1/t";
					case MarkerReadOutType.InvertedFrequency:
						return "1/f";
					case MarkerReadOutType.Time:
						return "t";
				}
			}
			return "";
		}

		
		protected virtual string GetDeltaString(int index)
		{
			if (!_markerAdapter.GetState(index) || _markerAdapter.GetMode(index) != MarkerMode.Delta)
			{
				return "";
			}
			return "(Δ) ";
		}
		protected virtual string GetFuncDeltaString(int index)
		{
			// The function delta prefix needs all three conditions: the marker is on, a band
			// function is active and the marker is in delta mode.
			if (!_markerAdapter.GetState(index) || _markerAdapter.GetWing(index) == MarkerWingType.Off || _markerAdapter.GetMode(index) != MarkerMode.Delta)
			{
				return "";
			}
			return "(Δ) ";
		}
		
		protected virtual string GetXString(int index)
		{
			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			// X comes from the pre-formatted annotation text for this marker, passed through
			// InsertWhiteSpace.Format.
			return (InsertWhiteSpace.Format(Measurement.DataDictionary.SafeGet<__AgilentType.IDoubleParameterArray>("MarkerXAnnot")[index].FormattedValue));
		}
		
		protected virtual string GetYString(int index)
		{
			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			return _markerAdapter.GetTableYString(index);
		}
		
		protected virtual string GetFunctionLabel(int index)
		{
			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			switch (_markerAdapter.GetWing(index))
			{
				case MarkerWingType.Noise:
					return "Noise";
				case MarkerWingType.Power:
					return "Band Power";
				case MarkerWingType.Density:
					return "Band Density";
				default:
					return "";
			}
		}
		protected virtual string GetFunctionWidthString(int index)
		{
			var functionWidths = Measurement.DataDictionary.SafeGet<__AgilentType.IDoubleParameterArray>(_markerAdapter.Keys.FunctionWidth)[index];
			var zeroSpanBoolean = Measurement.DataDictionary.SafeGet<__AgilentType.IBooleanParameter>("ZeroSpanBoolean");

			if (!_markerAdapter.GetState(index))
			{
				return "";
			}
			else if (_markerAdapter.GetWing(index) == MarkerWingType.Off)
			{
				return "";
			}
			// Only reached for an active marker with a band function. The converter gets both the
			// width and the zero-span flag, so the same width can be rendered differently in zero
			// span.
			return MarkerUIDependencyUtilities.ConvertMarkerFunctionWidthString(functionWidths, zeroSpanBoolean.Value);
		}

		protected virtual string GetFunctionValueString(int index)
		{
			// The value is shown whenever a band function is set. It uses the adapter's general Y
			// string, not the table Y string used by the Y column.
			if (_markerAdapter.GetWing(index) == MarkerWingType.Off)
			{
				return "";
			}
			return _markerAdapter.GetYString(index);
		}
	}
}
