/*
 * Builds the view model for the disturbance list: a table whose row count follows the
 * disturbance-count parameter and whose columns read, by row index, from list parameters for
 * duration, peak and quasi-peak amplitude, disturbance type, date, time of day and an editable
 * comment. Initialize looks up each parameter from Data, prepares the measurement's list data
 * handler, then adds the table and its columns. Cell text comes from column delegates called with
 * a row index. A selection value maps the 1-based selected-disturbance parameter to 0-based rows,
 * and changes to the sort-related parameters refresh the comment column.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <inheritdoc />
    /// <summary>
    /// Interaction logic for DanDisturbanceListView.xaml
    /// </summary>
    [View(typeof(DanDisturbanceListView))]
    public class DanDisturbanceListViewModel : ResultViewModelEx
    {

        /// <summary>
        /// Set by casting Measurement in Initialize; if the hosting measurement is of another type,
        /// that cast throws an InvalidCastException.
        /// </summary>
        private DanMeasurement _meas;

        /// <summary>
        /// Its Value is the table's row count, so the column delegates index the lists below with
        /// row numbers from 0 to Value minus 1.
        /// </summary>
        private IIntParameter _numberOfDists;
        private IImpedanceParameter _impedance;
        private SAListParameter<double> _distDuration;
        private SAListParameter<double> _distListPeakAmptd;
        private SAListParameter<double> _distListQpdAmptd;
        private SAListParameter<string> _typeOfDist;
        private SAListParameter<double> _distListTime;
        private SAListParameter<int> _distListDate;
        private SAListParameter<string> _comment;
        private IEnumParameter _sortDisturbances;
        private IEnumParameter _sortBy;
        private IEnumParameter _sortByDet;
        private TableListStringParameterColumn _tableListStringParameterColumn;
        private IBooleanParameter _autoSort;
        private IEnumParameter _sortOrder;
        /// <summary>
        /// Holds a 1-based disturbance number; the SelectedDist view value below shifts it to a
        /// 0-based table row.
        /// </summary>
        private IIntParameter _selectedDist;

        public DanDisturbanceListViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when the runtime type is exactly this class, so a subclass does
            // not get it from this constructor.
            if (GetType() == typeof(DanDisturbanceListViewModel))
            {
                Initialize();
            }

        }

        /// <summary>
        /// Reads the table registered under this key by AddValue in Initialize, so it only resolves
        /// after Initialize has run.
        /// </summary>
        public LocalDataTable DistListTable => (LocalDataTable)Values["DistListTable"];

        protected void Initialize()
        {
            base.Initialize();
            ResultName = "DisturbanceList";  // Set the Result Name to the name of this view as defined in the data source WP feature file
            ResultNumber = 3;  // Set the Result Number to the result number as defined in the data source plugin definition file
                               // We set the ResultName and ResultNumber to the same values as defined in the data source. 
                               // This allows the GetIndex function to automatically return the base index associated with the data source
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.DisturbanceListTitle);

            Name.GetFunction = SoftpanelResources.Methods.DisturbanceListTitle;

            _meas = (DanMeasurement)Measurement;
            _selectedDist = Data.SafeGet<IIntParameter>(NameStrings.SelectedDist);
            _numberOfDists = Data.SafeGet<IIntParameter>(NameStrings.NumberOfDists);
            _impedance = Data.SafeGet<IImpedanceParameter>("Impedance");
            _distDuration = Data.SafeGet<SAListParameter<double>>(NameStrings.DistDuration);
            _distListPeakAmptd = Data.SafeGet<SAListParameter<double>>(NameStrings.DistListPkAmptd);
            _distListQpdAmptd = Data.SafeGet<SAListParameter<double>>(NameStrings.DistListQpdAmptd);
            _typeOfDist = Data.SafeGet<SAListParameter<string>>(NameStrings.TypeOfDist);
            _distListTime = Data.SafeGet<SAListParameter<double>>(NameStrings.DistListTime);
            _distListDate = Data.SafeGet<SAListParameter<int>>(NameStrings.DistListDate);
            _comment = Data.SafeGet<SAListParameter<string>>(NameStrings.DistListComment);

            _meas.DistListDataHandler.InitializeFormatString();   // Initialize metadata
            _meas.DistListDataHandler.SynchAmplitudeUnit();

            // The row count is a delegate, so it follows the current number of disturbances each
            // time the table asks, rather than a count fixed here.
            AddValue(new LocalDataTable("DistListTable") { RowCountFunction = () => _numberOfDists.Value });

            // Numbers rows from 1: row index 0 shows "1" and index 4 shows "5".
            DistListTable.AddColumn(new TableResultColumn("ItemCount")
            {
                LabelFunction = SoftpanelResources.Methods.Sig,
                GetFunction = (i) => (i + 1).ToString()
            });

            // Converts between the 1-based parameter and the 0-based table row: a parameter value
            // of 3 reads as row 2, and selecting row 2 writes 3 back.
            AddValue(new TransformedParamValue<int>(_selectedDist, "SelectedDist")
            {
                LabelFunc = () => SoftpanelResources.Methods.SelectSignal(),
                GetFunction = (p) => ((int)p.Value) - 1,
                SetFunction = (p, v) => p.Value = v + 1
            });

            // Each formatting column casts the list value to ColumnData and formats entry i as the
            // given parameter type; only the two amplitude columns pass the current impedance, and
            // the others pass 0.
            DistListTable.AddColumn(new TableResultColumn("Duration")
            {
                LabelFunction = SoftpanelResources.Methods.Duration,
                GetFunction = (i) => (((ColumnData<double>)_distDuration.Value).GetFormattedValue(typeof(ITimeParameter), i, 0, false)).ToString()
            });
            DistListTable.AddColumn(new TableResultColumn("PeakAmptd")
            {
                LabelFunction = () => SoftpanelResources.Methods.Peak() + " " + SoftpanelResources.Methods.Amptd(),
                GetFunction = (i) => (((ColumnData<double>)_distListPeakAmptd.Value).GetFormattedValue(typeof(IAmplitudeParameter), i, _impedance.Value, false)).ToString()
            });
            DistListTable.AddColumn(new TableResultColumn("QpdAmptd")
            {
                LabelFunction = () => SoftpanelResources.Methods.QpdCaps() + " " + SoftpanelResources.Methods.Amptd(),
                GetFunction = (i) => (((ColumnData<double>)_distListQpdAmptd.Value).GetFormattedValue(typeof(IAmplitudeParameter), i, _impedance.Value, false)).ToString()
            });
            // Type strings are shown as stored, with no unit formatting.
            DistListTable.AddColumn(new TableResultColumn("TypeOfDist")
            {
                LabelFunction = SoftpanelResources.Methods.TypeOfDisturbance,
                GetFunction = (i) => (_typeOfDist.Value[i]).ToString()
            });
            // Joins the formatted date and time of day for the same row with a space, reading
            // index i from two separate lists.
            DistListTable.AddColumn(new TableResultColumn("Timestamp")
            {
                LabelFunction = SoftpanelResources.Methods.TimeStamp,
                GetFunction = (i) => ((((ColumnData<int>)_distListDate.Value).GetFormattedValue(typeof(DateParameter), i, 0, false)) +
                                        " " + (((ColumnData<double>)_distListTime.Value).GetFormattedValue(typeof(ITimeOfDayParameter), i, 0, true)))
            });

            // The sort parameters are fetched here, before the comment column is built, because
            // they are passed as arguments to its ValueModifier and must already be set at that
            // point.
            _sortDisturbances = Data.SafeGet<IEnumParameter>(NameStrings.SortDisturbances);
            _autoSort = Data.SafeGet<IBooleanParameter>(NameStrings.AutoSort);
            _sortOrder = Data.SafeGet<IEnumParameter>(NameStrings.SortOrder);
            _sortBy = Data.SafeGet<IEnumParameter>("SortBy");
            _sortByDet = Data.SafeGet<IEnumParameter>(NameStrings.SortByDetectorAmptd);
            // The modifier refreshes every comment cell when any of the five sort parameters
            // changes, so comments are redrawn against the reordered rows; the lambda reads
            // _tableListStringParameterColumn when it is invoked, not when it is created.
            _tableListStringParameterColumn = new TableListStringParameterColumn("Comment", Data, _comment,
                () => new StringParameter())
            {
                LabelFunction = SoftpanelResources.Methods.Comment,
                Modifier = new ValueModifier<ViewValueWrapperColumnBase>(pv => { _tableListStringParameterColumn.RefreshAllContents();},
                    _sortDisturbances, _autoSort, _sortOrder, _sortBy, _sortByDet)
            };

            DistListTable.AddColumn(_tableListStringParameterColumn);
        }

    }
}
