/*
 * Builds the peak table result: a local selected index and a sortable table whose rows come from
 * the PeakListX array. Its columns are index, X, amplitude and an optional delta-to-limit column.
 * Headers and cells are computed on demand from the data dictionary, with formatting done by
 * PeakTableStateHelpers. The delta column's visibility tracks the DeltaToLimitOn parameter through
 * an event that is subscribed during Initialize and removed in Dispose.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.SweptSA
{
	[View(typeof(PeakTable))]
	public class PeakTableViewModel : ResultViewModelEx
	{
		private TableResultColumn _deltaColumn;
		private IBooleanParameter _deltaOnOff;

		public PeakTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) 
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs here only for exactly this type, so a subclass has to call it
			// itself.
			if (GetType() == typeof(PeakTableViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			ResultName = "PeakTable";
			ResultNumber = 6;

			WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.PeakTableView);
			Name.GetFunction = SoftpanelResources.Methods.PeakTableView;
			AddValue(new LocalIntValue("SelectedIndex"));
			// When PeakListX is missing, the table falls back to 20 rows. Otherwise it shows one
			// row per array entry.
			AddValue(new SortableLocalDataTable("PeakTable") { RowCountFunction = () => {
				var peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");
				return peakListX != null ? peakListX.Size : 20;
			}
			});
			PeakTable.AddColumn(new TableResultColumn("Index") { LabelFunction = () => "", GetFunction = i => i + 1 });

			PeakTable.AddColumn(new TableResultColumn("XValues") { LabelFunction = () =>
			{
				double unused;
				string suffix;
				ITimeFreqParameterArray peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");

				// The internal unit of the first entry decides whether the whole column is
				// labelled and formatted as time or as frequency.
				var ttype = peakListX[0].InternalUnit;
				var timeEnabled = ttype == Keysight.SA.Data.TimeFrequencyUnit.Second;

				PeakTableStateHelpers.GetXSuffix(Data, out unused, out suffix, timeEnabled);
				return PeakTableStateHelpers.GetXHeader(suffix, timeEnabled);
			}
				,
				GetFunction = i => GetXValueString(i),
				CanUserSort = true,
				Comparer = new PeakTableColumnComparer(),
				GetSortValueFunc = i => GetXValue(i)
			});
			PeakTable.AddColumn(new TableResultColumn("YValues") { LabelFunction = () => GetYUnitString(),
				GetFunction = i => GetAmplitudeString(i),
				CanUserSort = true,
				Comparer = new PeakTableColumnComparer(),
				GetSortValueFunc = i => GetYValue(i)
			});
			// The delta column starts hidden and then follows the current value of DeltaToLimitOn.
			_deltaColumn = new TableResultColumn("DeltaToLimit")
			{
				LabelFunction = () => GetDeltaLabel(),
				GetFunction = i => GetDeltaValueString(i),
				CanUserSort = true,
				Comparer = new PeakTableColumnComparer(),
				GetSortValueFunc = i => PeakTableStateHelpers.ConvertDeltaValue(Data, i),
				IsVisible = false
			};
			PeakTable.AddColumn(_deltaColumn);
			// The column takes the parameter's current value straight away and then follows it
			// through AfterValueChanged. Without the parameter, the column stays hidden.
			_deltaOnOff = Data.SafeGet<IBooleanParameter>("DeltaToLimitOn");
			if (_deltaOnOff != null)
			{
				_deltaOnOff.AfterValueChanged += DeltaValueChanged;
				_deltaColumn.IsVisible = _deltaOnOff.Value;
			}
		}

		private void DeltaValueChanged(object sender, EventArgs args)
		{
			_deltaColumn.IsVisible = _deltaOnOff.Value;
		}

		public LocalIntValue SelectedIndex => (LocalIntValue)Values["SelectedIndex"];
		public LocalDataTable PeakTable => (LocalDataTable)Values["PeakTable"];

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				if (PeakTable != null)
				{
					PeakTable.RowCountFunction = null;			
				}
				if (_deltaOnOff != null)
				{
					// Unsubscribing keeps the parameter from holding a reference to this view
					// model after disposal.
					_deltaOnOff.AfterValueChanged -= DeltaValueChanged;
				}
			}
			base.Dispose(isDisposing);		
		}

		private string GetAmplitudeString(int index)
		{
			string unit = GetYUnitString();
			return PeakTableStateHelpers.GetFormattedYString(Data, index, unit);
		}

		private string GetYUnitString()
		{
			// The unit is always taken from the first peak, so every row shares one unit string.
			IAmplitudeParameter peakListY = Data.SafeGet<IAmplitudeParameterArray>("PeakListY")[0];
			var unit = peakListY.AmplitudeUnit.FormattedValue;
			// A NaN first amplitude returns the bare unit with no scale prefix.
			if (double.IsNaN(peakListY.Value))
			{
				return unit;
			}			
			// For these three units, a prefix is added from the first peak's magnitude. For
			// example, 0.0005 gives "µ", 0.5 gives "m", anything below 0.000001 gives "n", and 1
			// or more gets none.
			if (peakListY.AmplitudeUnit.Value == AntennaAmplitudeUnit.dBuVPerm || peakListY.AmplitudeUnit.Value == AntennaAmplitudeUnit.dBuApm || peakListY.AmplitudeUnit.Value == AntennaAmplitudeUnit.dBuAPerm)
			{
				var amp = Math.Abs(peakListY.GetValue(peakListY.AmplitudeUnit.Value));
				if (1 > amp && amp >= 0.001)
				{
					unit = "m" + unit;
				}
				else if (0.001 > amp && amp >= 0.000001)
				{
					unit = "µ" + unit;
				}
				else if (0.000001 > amp)
				{
					unit = "n" + unit;
				}
			}
			return unit;
		}


		private double GetXValue(int index)
		{
			ITimeFreqParameterArray peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");
				
			return peakListX[index].Value;
		}

		private double GetYValue(int index)
		{
			IAmplitudeParameterArray peakListY = Data.SafeGet<IAmplitudeParameterArray>("PeakListY");
				
			return peakListY[index].Value;
		}

		private string GetXValueString(int index)
		{
			double unused;
			string suffix;
			ITimeFreqParameterArray peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");

			var ttype = peakListX[0].InternalUnit;
			var timeEnabled = ttype == Keysight.SA.Data.TimeFrequencyUnit.Second;

			IIntParameter selectedTrace = Data.SafeGet<IIntParameter>("SelectedTrace");

			IDoubleParameterArray traceSpan = Data.SafeGet<IDoubleParameterArray>("TraceSpan");
			// SelectedTrace is one-based, so trace 1 reads TraceSpan[0]. That span is passed on to
			// choose the X format.
			var spanZoom = traceSpan[selectedTrace.Value - 1].Value;

			PeakTableStateHelpers.GetXSuffix(Data, out unused, out suffix, timeEnabled);
			var format = PeakTableStateHelpers.GetXFormatString(Data, unused, spanZoom);

			return PeakTableStateHelpers.GetFinalXString(Data, index, unused, format, timeEnabled);
		}

		private string GetDeltaLabel()
		{
			IEnumParameter deltaLimitLine = Data.SafeGet<IEnumParameter>("DeltaLimitLine");
			var deltaUnitStr = PeakTableStateHelpers.GetDeltaUnitString(Data);
			// The header is filled with the delta limit line number and the delta unit text.
			return string.Format(SoftpanelResources.DeltaToLimitColHeader, (int)deltaLimitLine.Value, deltaUnitStr);
		}

		private string GetDeltaValueString(int index)
		{
			IDoubleParameterArray peakListDelta = Data.SafeGet<IDoubleParameterArray>("PeakListDeltaLimit");
			ITimeFreqParameterArray peakListX = Data.SafeGet<ITimeFreqParameterArray>("PeakListX");
			// A NaN delta with a valid X shows dashes. When X is NaN too, the row holds no peak
			// and the cell is empty.
			if (double.IsNaN(peakListDelta[index].Value))
			{
				return double.IsNaN(peakListX[index].Value) ? string.Empty : "---"; //Setting this to 3 dashes here inorder to pronounce the vcodform as '---' instead of empty in narrator or screen reader
			}
			return PeakTableStateHelpers.GetFormattedDeltaString(Data, index, "");
		}
	}
}
