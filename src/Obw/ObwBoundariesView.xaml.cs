/*
 * Builds the view model for the occupied bandwidth boundaries result window. It registers four
 * local tables: the bandwidth result, total power, the x dB reference power and frequency, and the
 * boundary rows. Each cell is filled by a lambda that reads a named parameter from Data when the
 * table asks for it, so nothing is cached between draws. Several cells choose between offset and
 * absolute frequency parameters, or between x dB bandwidth and occupied bandwidth, from the
 * current enum parameter values. The view class only loads its XAML.
 */
using System.Windows.Media;

using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using static Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Agilent.SA.Vsa;
using MeasMode = Keysight.XFramework.Presentation.MeasMode;

namespace Xsa.Presentation.Obw
{
	[View(typeof(ObwBoundariesView))]
	public class ObwBoundariesViewModel : ResultViewModelEx
	{
		public ObwBoundariesViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(viewData, parent, locator, serviceContext)
		{
			ResultName = "ObwBoundaries";
			// Initialize runs here only when the object is exactly this type; for any derived type
			// the constructor skips it.
			if (GetType() == typeof(ObwBoundariesViewModel))
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();
			
			// static label setup
			WindowTitle.LabelFunc = () => GetWindowTitle(BoundaryMetrics);

			// dynamic label setup
			Name.GetFunction = BoundaryMetrics;
			
			// Each Configure method registers its table with AddValue before adding bands or
			// columns, because the accessor properties read the table back from Values by the same
			// key string and cast it.
			ConfigureObwResultsTable();
			ConfigureTotalPowerTable();
			ConfigureXdBPowerFreqResultsTable();
			ConfigureBoundaryTable();
		}

		/// <summary>
		/// The key must match the name given to the table in ConfigureObwResultsTable, or the
		/// lookup and cast here will not find it.
		/// </summary>
		public LocalDataTable ObwResult
		{
			get { return (LocalDataTable)Values["ObwResult"]; }
		}

		public LocalDataTable XdBPowerFreqResults
		{
			get { return (LocalDataTable)Values["XdBPowerFreqResults"]; }
		}

		public LocalStringValue XdBReference
		{
			get { return (LocalStringValue)Values["XdBReference"]; }
		}

		public LocalDataTable TotalPowerResult
		{
			get { return (LocalDataTable)Values["TotalPowerResult"]; }
		}

		public LocalDataTable BoundaryResults
		{
			get { return (LocalDataTable)Values["BoundaryResults"]; }
		}

		private void ConfigureObwResultsTable()
		{
			AddValue(new LocalDataTable("ObwResult") { RowCountFunction = () => 1 });
			// The row header follows MeasMode: the x dB bandwidth label in XdBBandwidth mode, and
			// the occupied bandwidth label for any other mode.
			ObwResult.AddBand(new TableBand("RowHeader") { LabelFunction = () => (MeasMode)Data.SafeGet<IEnumParameter>("MeasMode").Value == MeasMode.XdBBandwidth ? xdBBandwidth() : OccupiedBandwidth()});
			ObwResult.AddColumn(new TableResultColumn("ResultColumn")
			{
				// dynamic lable setup
				GetFunction = (i) =>
					{
						// The mode check and the result read both happen while DataObject.SyncRoot
						// is held, so one call reads them together.
						lock (DataObject.SyncRoot)
						{
							return (MeasMode)Data.SafeGet<IEnumParameter>("MeasMode").Value == MeasMode.XdBBandwidth ?
							Data.SafeGet<IDoubleParameter>("XdbBandwidthResult").FormattedValue :
							Data.SafeGet<IParameter>("OccupiedBWResult").FormattedValue;
						}
					}
			});
			// Shows "F" only when "Limit State" is true and "PassFailStatus" is false, and an
			// empty string otherwise, so the red brush every cell gets is only visible on a fail.
			ObwResult.AddColumn(new TableResultColumn("TestColumn")
			{
				// dynamic lable setup
				GetFunction = (i) =>
					Data.SafeGet<IBooleanParameter>("Limit State").Value && !Data.SafeGet<IBooleanParameter>("PassFailStatus").Value ? "F" : "",
				StyleFunc = (i) => new SolidColorBrush(Colors.Red)
			});
		}

		private void ConfigureXdBPowerFreqResultsTable()
		{
			// The x dB setting is taken from the measurement setup values, with ViewData cast to
			// MeasurementViewData, and is added to this view model's own Values.
			var xdBValue = (NumericParamValue)((MeasurementViewData)ViewData).MeasSetup.Values["x DB"];
			AddValue(xdBValue);
			// Row 0 is the peak power (MaxPower) and row 1 is the frequency of the x dB reference
			// point; the header column below uses the same row split.
			AddValue(new LocalDataTable("XdBPowerFreqResults") { RowCountFunction = () => 2 });
			AddValue(new LocalStringValue("XdBReference") { Value = SoftpanelResources.Methods.XdBReference() });
			XdBPowerFreqResults.AddColumn(new TableResultColumn("RowHeader")
			{
				// dynamic lable setup
				GetFunction = (i) => i == 0 ? Power() : (IsBoundaryFrequencyTypeOffset ? OffsetFrequency() : Frequency())
			});
			XdBPowerFreqResults.AddColumn(new TableResultColumn("ResultColumn")
			{
				// dynamic lable setup
				GetFunction = (i) =>
					{
						lock (DataObject.SyncRoot)
						{
							// For example, row 1 with Boundary Frequency set to Offset shows
							// XdBReferencePowerOffsetFrequency, and with any other value it shows
							// XdBReferencePowerAbsFrequency.
							return i == 0 ? Data.SafeGet<IAmplitudeParameter>("MaxPower").FormattedValue :
								(IsBoundaryFrequencyTypeOffset ? Data.SafeGet<IFrequencyParameter>("XdBReferencePowerOffsetFrequency").FormattedValue :
									Data.SafeGet<IFrequencyParameter>("XdBReferencePowerAbsFrequency").FormattedValue);
						}
					}
			});
		}
		
		private void ConfigureTotalPowerTable()
		{			
			AddValue(new LocalDataTable("TotalPowerResult") { RowCountFunction = () => 1 });

			TotalPowerResult.AddColumn(new TableResultColumn("RowHeader")
			{
				// dynamic lable setup
				GetFunction = (i) => ObwMetricsViewModel.IsPowerRefTypeTotalPower(Data) ? TotalPower() : OBWPower()
			});
			TotalPowerResult.AddColumn(new TableResultColumn("ResultColumn")
			{
				// dynamic lable setup
				GetFunction = (i) =>
					{
						lock (DataObject.SyncRoot)
						{
							return Data.SafeGet<IParameter>("TotalPowerResult").FormattedValue;
						}
					}
			});
		}

		private void ConfigureBoundaryTable()
		{
			// Row 0 holds the occupied bandwidth boundaries and row 1 the x dB bandwidth
			// boundaries, and every column below picks its parameter by that row index.
			AddValue(new LocalDataTable("BoundaryResults") { RowCountFunction = () => 2 });

			BoundaryResults.AddColumn(new TableResultColumn("RowHeader")
			{
				GetFunction = (i) => i == 0 ? OccupiedBandwidth() : xdBBandwidth()
			});

			// The two bands group the lower-edge and upper-edge columns under their own labels.
			BoundaryResults.AddBand(new TableBand("LowerBoundaryBand") { LabelFunction = LowerBoundary });
			BoundaryResults.AddBand(new TableBand("UpperBoundaryBand") { LabelFunction = UpperBoundary });

			// Example: row 1 with Offset reads LowerXdBOffsetFrequency, while row 0 with Absolute
			// reads LowerObwAbsFrequency; the upper column mirrors this with the Upper parameters.
			BoundaryResults.AddColumn(new TableResultColumn("LowerFreq")
			{
				// static label setup
				LabelFunction = () => IsBoundaryFrequencyTypeOffset ? OffsetFreq() : Frequency(),
				
				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					(IsBoundaryFrequencyTypeOffset ? Data.SafeGet<IFrequencyParameter>("LowerObwOffsetFrequency").FormattedValue :
						Data.SafeGet<IFrequencyParameter>("LowerObwAbsFrequency").FormattedValue) :
					(IsBoundaryFrequencyTypeOffset ? Data.SafeGet<IFrequencyParameter>("LowerXdBOffsetFrequency").FormattedValue :
						Data.SafeGet<IFrequencyParameter>("LowerXdBAbsFrequency").FormattedValue)
			});
			BoundaryResults.AddColumn(new TableResultColumn("UpperFreq")
			{
				// static label setup
				LabelFunction = () => IsBoundaryFrequencyTypeOffset ? OffsetFreq() : Frequency(),

				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					(IsBoundaryFrequencyTypeOffset ? Data.SafeGet<IFrequencyParameter>("UpperObwOffsetFrequency").FormattedValue :
						Data.SafeGet<IFrequencyParameter>("UpperObwAbsFrequency").FormattedValue) :
					(IsBoundaryFrequencyTypeOffset ? Data.SafeGet<IFrequencyParameter>("UpperXdBOffsetFrequency").FormattedValue :
						Data.SafeGet<IFrequencyParameter>("UpperXdBAbsFrequency").FormattedValue)
			});
			BoundaryResults.AddColumn(new TableResultColumn("LowerAbsPower")
			{
				// static label setup
				LabelFunction = AbsPower,

				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					Data.SafeGet<IAmplitudeParameter>("LowerObwAbsPower").FormattedValue :
					Data.SafeGet<IAmplitudeParameter>("LowerXdBAbsPower").FormattedValue
			});
			BoundaryResults.AddColumn(new TableResultColumn("UpperAbsPower")
			{
				// static label setup
				LabelFunction = AbsPower,

				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					Data.SafeGet<IAmplitudeParameter>("UpperObwAbsPower").FormattedValue :
					Data.SafeGet<IAmplitudeParameter>("UpperXdBAbsPower").FormattedValue
			});
			// Relative power is filled only for the occupied bandwidth row and row 1 stays empty;
			// "dBc" is appended to the formatted value with no space.
			BoundaryResults.AddColumn(new TableResultColumn("LowerRelPower")
			{
				// static label setup
				LabelFunction = RelPower,

				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					Data.SafeGet<IDoubleParameter>("LowerObwRelPower").FormattedValue + "dBc" :
					""
			});
			BoundaryResults.AddColumn(new TableResultColumn("UpperRelPower")
			{
				// static label setup
				LabelFunction = RelPower,

				// dynamic lable setup
				GetFunction = (i) => i == 0 ?
					Data.SafeGet<IDoubleParameter>("UpperObwRelPower").FormattedValue + "dBc" :
					""
			});
		}

		/// <summary>
		/// Reread on every call, so labels and cells follow changes to Boundary Frequency without
		/// the tables being rebuilt.
		/// </summary>
		private bool IsBoundaryFrequencyTypeOffset
		{
			get{ return (Agilent.SA.Measurements.OccupiedBW.BoundaryFrequencyType)Data.SafeGet<IEnumParameter>("Boundary Frequency").Value == Agilent.SA.Measurements.OccupiedBW.BoundaryFrequencyType.Offset; }
		}
	}

	public partial class ObwBoundariesView : View
	{
		public ObwBoundariesView()
		{
			this.InitializeComponent();
		}
	}
}
