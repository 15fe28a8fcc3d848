/*
 * Builds the metrics view model: three small two-column tables of click-analysis results, plus
 * labels for the selected disturbance and its time. Initialize casts the measurement, looks up the
 * selected-disturbance parameter, then registers the general table (3 rows), the running-analysis
 * table (2 rows) and the continuous-disturbance table (2 rows). Each table's header and result
 * columns pass their row index and a fixed table number from 0 to 2 to GetColumnHeader and
 * GetColumnResult. Those methods pick text from SoftpanelResources or query the measurement's
 * DanClickAnalysis. Both labels refresh their metadata when the selected-disturbance parameter
 * changes.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for DanMetricsView.xaml
    /// </summary>
    [View(typeof(DanMetricsView))]
    public class DanMetricsViewModel : ResultViewModelEx
    {
        private DanMeasurement _meas;
        private IIntParameter _selectedDist;

        //local tables
        private string _genResults = "GeneralResults";  // Do not change the names of these local variables
        /// <summary>
        /// Each string is the key under which a table is registered and later read back by its
        /// matching property, so the two uses must stay equal.
        /// </summary>
        private string _runAnaResults = "RunningAnalysisResults";
        private string _contDistResults = "ContinuousDisturbancesResults";

        public DanMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the runtime type is exactly this class, not for a
            // subclass.
            if (GetType() == typeof(DanMetricsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            _meas = (DanMeasurement)Measurement;
            ResultName = "Metrics";  // Set the Result Name to the name of this view as defined in the data source WP feature file
            ResultNumber = 2;  // Set the Result Number to the result number as defined in the data source plugin definition file
                               // We set the ResultName and ResultNumber to the same values as defined in the data source. 
                               // This allows the GetIndex function to automatically return the base index associated with the data source
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Metrics);

            Name.GetFunction = SoftpanelResources.Methods.Metrics;

            // Fetched before the labels are built because it is passed directly as the trigger
            // argument of both ValueModifiers, which need it already set.
            _selectedDist = Data.SafeGet<IIntParameter>(NameStrings.SelectedDist);
            ConfigureGeneralResultsTable();
            ConfigureRunningAnalysisResultsTable();
            ConfigureContinuousDisturbancesResultsTable();

            // Shows the raw parameter value, which the list view treats as 1-based, so the first
            // disturbance appears as 1 here.
            AddValue(new LocalLabelEx("SelectedDisturbance") { LabelFunc = () => SoftpanelResources.SelectedDisturbance + ": " + _selectedDist.Value,
                Modifier = new ValueModifier<LocalLabelEx>(pv => pv.RefreshMetadata(), _selectedDist) });

            LocalLabelEx timeLabel = new LocalLabelEx("Time");
            // Looks up the time of the selected disturbance and formats it to three decimals with
            // a seconds suffix; 1.23456 shows as 1.235 s.
            timeLabel.LabelFunc = () => SoftpanelResources.Time + ": " + _meas.DistListDataHandler.GetDistTime(_selectedDist.Value).ToString("F3") + " s";
            timeLabel.Modifier = new ValueModifier<LocalLabelEx>(pv => pv.RefreshMetadata(), _selectedDist);
            AddValue(timeLabel);
        }

        public LocalDataTable GeneralResults => (LocalDataTable)Values[_genResults];

        public LocalDataTable RunningAnalysisResults => (LocalDataTable)Values[_runAnaResults];

        public LocalDataTable ContinuousDisturbancesResults => (LocalDataTable)Values[_contDistResults];


        /// <summary>
        /// The row count of 3 must match the row cases handled for table 0 in both GetColumnHeader
        /// and GetColumnResult; a row with no case shows an empty string.
        /// </summary>
        private void ConfigureGeneralResultsTable()
        {
            AddValue(new LocalDataTable(_genResults)
            {
                RowCountFunction = () => 3
            });

            GeneralResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => GetColumnHeader(i, 0) });
            GeneralResults.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = (i) => GetColumnResult(i, 0) });
        }
        /// <summary>
        /// Table number 1 routes both columns to the running-analysis cases; its section label is
        /// registered as a separate value from the table.
        /// </summary>
        private void ConfigureRunningAnalysisResultsTable()
        {
            AddValue(new LocalLabelEx("RunningAnalysis") { LabelFunc = SoftpanelResources.Methods.RunningAnalysis });
            AddValue(new LocalDataTable(_runAnaResults)
            {
                RowCountFunction = () => 2,
            });

            RunningAnalysisResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => GetColumnHeader(i, 1) });
            RunningAnalysisResults.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = (i) => GetColumnResult(i, 1) });
        }

        /// <summary>
        /// Table number 2 routes both columns to the continuous-disturbance cases, with the row
        /// count of 2 matching the two cases in each switch.
        /// </summary>
        private void ConfigureContinuousDisturbancesResultsTable()
        {
            AddValue(new LocalLabelEx("ContinuousDisturbances") { LabelFunc = SoftpanelResources.Methods.ContinuousDisturbances });
            AddValue(new LocalDataTable(_contDistResults)
            {
                RowCountFunction = () => 2,
            });

            ContinuousDisturbancesResults.AddColumn(new TableResultColumn("RowHeader") { GetFunction = (i) => GetColumnHeader(i, 2) });
            ContinuousDisturbancesResults.AddColumn(new TableResultColumn("ResultColumn") { GetFunction = (i) => GetColumnResult(i, 2) });
        }
        /// <summary>
        /// Queries DanClickAnalysis each time a cell is fetched, so values are current at display
        /// time; any table or row number without a case falls through to string.Empty.
        /// </summary>
        private string GetColumnResult(int rowNumber, int tableNumber)
        {
            switch (tableNumber)
            {
                case 0: //General 
                    switch ((rowNumber))
                    {
                        case 0:
                            return _meas.DanClickAnalysis.GetRemainingTime();
                        case 1:
                            return _meas.DanClickAnalysis.ClickCounted.ToString();
                        case 2:
                            // Click rate to two decimals, so 3.456 shows as 3.46.
                            return _meas.DanClickAnalysis.GetClickRate().ToString("F2");
                    }

                    break;
                case 1: //Running Analysis
                    switch (rowNumber)
                    {
                        case 0:
                            // Lq to one decimal place.
                            return _meas.DanClickAnalysis.GetLq().ToString("F1");
                        case 1:
                            // Combines the count with its percentage in parentheses, so a count of
                            // 4 and a percentage of 12 read as "4 (12%)".
                            return (_meas.DanClickAnalysis.GetClickOverLq().ToString()
                                        + " (" + _meas.DanClickAnalysis.GetClickOverLqPercentage().ToString() + "%)");
                    }
                    break;
                case 2:
                    switch (rowNumber)
                    {
                        case 0:
                            return _meas.DanClickAnalysis.ContDistCounted.ToString();
                        case 1:
                            // Total time to four decimals with a seconds suffix, so 0.5 shows as
                            // 0.5000 s.
                            return (_meas.DanClickAnalysis.ContDistTotalTime.ToString("F4") + " s");
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same table and row layout as GetColumnResult, so the header and the value for a
        /// given pair describe the same metric; the two switches must change together.
        /// </summary>
        private string GetColumnHeader(int rowNumber, int tableNumber)
        {
            switch (tableNumber)
            {
                case 0:
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.TimeRemaining;
                        case 1:
                            return SoftpanelResources.ClickCounted;
                        case 2:
                            return SoftpanelResources.ClickRate;
                    }

                    break;
                case 1:
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.Lq;
                        case 1:
                            return SoftpanelResources.ClicksGtLq;
                    }
                    break;
                case 2:
                    switch (rowNumber)
                    {
                        case 0:
                            return SoftpanelResources.Counted;
                        case 1:
                            return SoftpanelResources.TotalTime;
                    }
                    break;
            }
            return string.Empty;
        }
    }
}
