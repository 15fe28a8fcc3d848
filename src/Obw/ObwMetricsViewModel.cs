/*
 * Builds the metrics panel of the occupied bandwidth measurement as four small tables whose cells
 * are computed on demand from the measurement's data dictionary. Initialize registers each table
 * under a string key through AddValue, and the typed properties read the same keys back from
 * Values, so each Configure method adds its table before it touches the property. Cell functions
 * that read result parameters take the lock on DataObject.SyncRoot. Several labels and values
 * switch on the MeasMode parameter, so which bandwidth appears in which table follows the current
 * mode.
 */
using System.Linq;
using System.Windows.Media;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.OccupiedBW;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
    [View(typeof(ObwMetricsView))]
    public class ObwMetricsViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObwMetricsViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public ObwMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            ResultName = "Metrics";
            // Initialize runs only when the object is exactly this type; a derived type skips it
            // here and has to build the tables itself.
            if (this.GetType() == typeof(ObwMetricsViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();

            // The title is a function, so it is recomputed each time the label is read rather than
            // fixed at construction.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Metrics);
            Name.GetFunction = SoftpanelResources.Methods.Metrics;
            ConfigureObwResultsTable();
            ConfigureFreqErrorResultsTable();
            ConfigureTotalPowerTable();
            ConfigureObwPowerResultsTable();
        }

        /// <summary>
        /// Gets the measurement result.
        /// </summary>
        /// <value>The measurement result.</value> 
        public LocalDataTable ObwResult
        {
            // Casts the entry that ConfigureObwResultsTable added under the same key; renaming one
            // key without the other breaks this lookup.
            get { return (LocalDataTable)Values["ObwResult"]; }
        }

        /// <summary>
        /// Freq Error Results
        /// </summary>
        public LocalDataTable FreqErrorResults
        {
            get { return (LocalDataTable)Values["FreqErrorResults"]; }
        }

        /// <summary>
        /// OBW Power
        /// </summary>
        public LocalDataTable ObwPowerResults
        {
            get { return (LocalDataTable)Values["ObwPowerResults"]; }
        }

        /// <summary>
        /// Total Power Result
        /// </summary>
        public LocalDataTable TotalPowerResult
        {
            get { return (LocalDataTable)Values["TotalPowerResult"]; }
        }

        /// <summary>
        /// Configure Obw Results Table 
        /// </summary>
        private void ConfigureObwResultsTable()
        {
            AddValue(new LocalDataTable("ObwResult") { RowCountFunction = () => 1 });
            string measModeParameterKey = "MeasMode";
            // The single row's header follows MeasMode: in BwxDb mode it names the x dB bandwidth,
            // in every other mode the occupied bandwidth, matching the value ResultColumn picks.
            ObwResult.AddBand(new TableBand("RowHeader") { LabelFunction = () => (MeasMode)Data.SafeGet<IEnumParameter>(measModeParameterKey).Value == MeasMode.BwxDb ? SoftpanelResources.Methods.xdBBandwidth() : SoftpanelResources.Methods.OccupiedBandwidth() });
            // The mode check and the result it selects are read together under the data lock:
            // BwxDb picks XdbBandwidthResult, any other mode picks OccupiedBWResult.
            ObwResult.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => { lock (DataObject.SyncRoot) { return (MeasMode)Data.SafeGet<IEnumParameter>(measModeParameterKey).Value == MeasMode.BwxDb ? Data.SafeGet<IDoubleParameter>("XdbBandwidthResult").FormattedValue : Data.SafeGet<IParameter>("OccupiedBWResult").FormattedValue; } } });
            // Shows "F" only when Limit State is true and PassFailStatus is false; otherwise it
            // returns an empty string, so the red brush has no text to color.
            ObwResult.AddColumn(new TableResultColumn("TestColumn") { GetFunction = i => Data.SafeGet<IBooleanParameter>("Limit State").Value && !Data.SafeGet<IBooleanParameter>("PassFailStatus").Value ? "F" : "", StyleFunc = i => new SolidColorBrush(Colors.Red) });
        }

        /// <summary>
        /// Configure Freq Error Results Table 
        /// </summary>
        private void ConfigureFreqErrorResultsTable()
        {
            AddValue(new LocalDataTable("FreqErrorResults") { RowCountFunction = () => 2 });
            string measModeParameterKey = "MeasMode";
            // Row 0 is the transmit frequency error. Row 1 shows the bandwidth that ObwResult does
            // not: in BwxDb mode ObwResult holds the x dB bandwidth and this row the occupied
            // bandwidth, and in other modes the reverse.
            FreqErrorResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => i == 0 ? SoftpanelResources.Methods.TransmitFreqError() : (MeasMode)Data.SafeGet<IEnumParameter>(measModeParameterKey).Value == MeasMode.BwxDb ? SoftpanelResources.Methods.OccupiedBandwidth() : SoftpanelResources.Methods.xdBBandwidth() });
            // Values follow the same row split under the data lock; row 1 checks MeasMode again,
            // so header and value agree for the mode at read time.
            FreqErrorResults.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => { lock (DataObject.SyncRoot) { if (i == 0) return Data.SafeGet<IFrequencyParameter>("TransmitFrequencyErrorResult").FormattedValue; return (MeasMode)Data.SafeGet<IEnumParameter>(measModeParameterKey).Value == MeasMode.BwxDb ? Data.SafeGet<IParameter>("OccupiedBWResult").FormattedValue : Data.SafeGet<IDoubleParameter>("XdbBandwidthResult").FormattedValue; } } });
        }

        /// <summary>
        /// Configure Obw Power Results Table
        /// </summary>
        private void ConfigureObwPowerResultsTable()
        {
            AddValue(new LocalDataTable("ObwPowerResults") { RowCountFunction = () => 2 });
            // Row 0 holds the "OBW Percent Pwr" parameter and row 1 the "x DB" parameter; any
            // index other than 0 falls to the second row.
            ObwPowerResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => i == 0 ? SoftpanelResources.Methods.PercentOfObwPower() : SoftpanelResources.Methods.xdB() });
            ObwPowerResults.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => { lock (DataObject.SyncRoot) { return i == 0 ? Data.SafeGet<IParameter>("OBW Percent Pwr").FormattedValue : Data.SafeGet<IParameter>("x DB").FormattedValue; } } });
        }

        /// <summary>
        /// Configure Total Power Table
        /// </summary>
        private void ConfigureTotalPowerTable()
        {
            // The row count is fixed once here; the lambda captures this local, so an
            // ActiveCarriers parameter that appears later does not add a row.
            int rowCount = 1;
            if (Data.Contains("ActiveCarriers"))
                rowCount = 2;
            AddValue(new LocalDataTable("TotalPowerResult") { RowCountFunction = () => rowCount });

            if (Data.Contains("ActiveCarriers"))
            {
                // Row 1 is named Total Power or OBW Power by the power reference type, but
                // ResultColumn shows TotalPowerResult in both cases.
                TotalPowerResult.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => i == 0 ? SoftpanelResources.Methods.ActiveCarriers() : IsPowerRefTypeTotalPower(Data) ? SoftpanelResources.Methods.TotalPower() : SoftpanelResources.Methods.OBWPower() });
                // The active carrier count is shown only when ObwSpanAutoMan is true; otherwise
                // the cell reads "---".
                TotalPowerResult.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => { lock (DataObject.SyncRoot) { string activeCarriers = Data.SafeGet<IBooleanParameter>("ObwSpanAutoMan").Value ? Data.SafeGet<IParameter>("ActiveCarriers").FormattedValue : "---"; return i == 0 ? activeCarriers : Data.SafeGet<IParameter>("TotalPowerResult").FormattedValue; } } });
            }
            else
            {
                TotalPowerResult.AddColumn(new TableResultColumn("RowHeader") { GetFunction = i => IsPowerRefTypeTotalPower(Data) ? SoftpanelResources.Methods.TotalPower() : SoftpanelResources.Methods.OBWPower() });
                TotalPowerResult.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = i => { lock (DataObject.SyncRoot) { return Data.SafeGet<IParameter>("TotalPowerResult").FormattedValue; } } });
            }
        }

        /// <summary>
        /// Is the Power Reference Type parameter of the measurement set to Total Power
        /// </summary>
        /// <param name="data">Measurement data Dictionary</param>
        /// <returns>True if reference type is total power, false otheriwse</returns>
        public static bool IsPowerRefTypeTotalPower(IDataDictionary data)
        {
            // Casts the raw value of "Power Ref Type" to PowerRef. It is static and takes the
            // dictionary as an argument, so it can be called without an instance.
            return (PowerRef)data.SafeGet<IEnumParameter>("Power Ref Type").Value == PowerRef.TotalPower;
        }
    }
}
