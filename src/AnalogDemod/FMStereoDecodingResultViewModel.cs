using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(FMStereoDecodingResultView))]
    internal class FMStereoDecodingResultViewModel : ResultViewModelEx
    {
        /// <summary>
        /// Initialize a new instance of <see cref="FMStereoDecodingResultViewModel"/> with <see cref="IViewDataEx"/>.
        /// </summary>
        /// <param name="viewData">A <see cref="IViewDataEx"/> containing measurement result and configuration.</param>
        public FMStereoDecodingResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a subclass constructor can finish its own
            // setup and then call Initialize itself, and the tables are never added twice.
            if (GetType() == typeof(FMStereoDecodingResultViewModel))
            {
                this.Initialize();
            }

        }

        /// <summary>
        /// Initialize common properties and the result tables
        /// </summary>
        protected void Initialize()
        {
            // Base setup must run before WindowTitle, Name and Values are used below.
            base.Initialize();
            // The title is a function, so it is re-evaluated whenever the label is read, not fixed
            // at construction.
            this.WindowTitle.LabelFunc = () => { return GetWindowTitle(SoftpanelResources.RdsRbds); };
            ResultName = "RDS/RBDS";
            this.Name.GetFunction = SoftpanelResources.Methods.RdsRbds;
            // This number and ResultName identify this result window; changing either changes
            // which result the window is matched to.
            ResultNumber = 17;

            //configure layout tables.
            ConfigureBlerTable();
            // Each Configure method registers its values by string key, and the typed properties
            // cast them back by that key, so a key renamed in one place but not the other throws
            // when the property is read.
            ConfigureBasicInfoTable();
            ConfigureRadioTextTable();
            ConfigureProgramItemTable();
            ConfigureTimeTable();

        }
        /// <summary>
        /// Table Results for Block Error Rate Measurement
        /// </summary>
        public LocalDataTable BlerTableResults { get { return (LocalDataTable)this.Values["BlerTableResults"]; } }

        /// <summary>
        /// Title for Basic Information Table
        /// </summary>
        public LocalStringValue BasicInfoTableTitle { get { return (LocalStringValue)this.Values["BasicInfoTableTitle"]; } }

        /// <summary>
        /// Table Results for Basic Information Measurement
        /// </summary>
        public LocalDataTable BasicInfoTableResults { get { return (LocalDataTable)this.Values["BasicInfoTableResults"]; } }

        /// <summary>
        /// Title for Radio Text Table
        /// </summary>
        public LocalStringValue RadioTextTableTitle { get { return (LocalStringValue)this.Values["RadioTextTableTitle"]; } }

        /// <summary>
        /// Table Results for Radio Text Measurement
        /// </summary>
        public LocalDataTable RadioTextTableResults { get { return (LocalDataTable)this.Values["RadioTextTableResults"]; } }

        /// <summary>
        /// Title for Program Item Table
        /// </summary>
        public LocalStringValue ProgramItemTableTitle { get { return (LocalStringValue)this.Values["ProgramItemTableTitle"]; } }

        /// <summary>
        /// Table Results for Program Item Measurement
        /// </summary>
        public LocalDataTable ProgramItemTableResults { get { return (LocalDataTable)this.Values["ProgramItemTableResults"]; } }

        /// <summary>
        /// Title for Time Table
        /// </summary>
        public LocalStringValue TimeTableTitle { get { return (LocalStringValue)this.Values["TimeTableTitle"]; } }

        /// <summary>
        /// Table Results for Time Measurement
        /// </summary>
        public LocalDataTable TimeTableResults { get { return (LocalDataTable)this.Values["TimeTableResults"]; } }

        /// <summary>
        /// Binding to Bler table results
        /// </summary>
        private void ConfigureBlerTable()
        {
            //configure results table.
            AddValue(new LocalDataTable("BlerTableResults")
            {
                RowCountFunction = () => { return ADemodResultUtils.GetBlerTableRowCount(); }
            });
            // The table must be added by AddValue before this line, because the property looks it
            // up in Values and would fail otherwise.
            BlerTableResults.AddColumn(
                new TableResultColumn("BlerTableRowHeader")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetBlerTableRowHeader(i); }
                });
            // Columns show in the order added: the row header first, then the value taken from the
            // current Data for the same row index.
            BlerTableResults.AddColumn(
                new TableResultColumn("BlerTableResultColumn")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetBlerTableValues(i, this.Data); }
                });
        }

        /// <summary>
        /// Binding to Basic info table and its results
        /// </summary>
        private void ConfigureBasicInfoTable()
        {
            // The table titles are read once, when the window is built, unlike the table cells,
            // which are fetched on demand.
            var labelValue = new LocalStringValue("BasicInfoTableTitle");
            labelValue.Value = ADemodResultUtils.GetBasicInfoTableHeader();
            AddValue(labelValue);

            //configure results table.
            AddValue(new LocalDataTable("BasicInfoTableResults")
            {
                RowCountFunction = () => { return ADemodResultUtils.GetBasicInfoTableRowCount(); }
            });
            // Row count and row headers do not depend on Data, so the table keeps the same rows
            // between measurements and only the value column changes.
            BasicInfoTableResults.AddColumn(
                new TableResultColumn("BasicInfoTableRowHeader")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetBasicInfoTableRowHeader(i); }
                });
            // The value column reads this.Data on each call, so it shows the latest measurement
            // without rebuilding the table.
            BasicInfoTableResults.AddColumn(
                new TableResultColumn("BasicInfoTableResultColumn")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetBasicInfoTableValues(i, this.Data); }
                });
        }

        /// <summary>
        /// Binding to Radio Text table and its results
        /// </summary>
        private void ConfigureRadioTextTable()
        {
            // Each table with a title follows the same order: title value, then the table, then
            // its header and value columns.
            var labelValue = new LocalStringValue("RadioTextTableTitle");
            labelValue.Value = ADemodResultUtils.GetRadioTextTableHeader();
            AddValue(labelValue);

            //configure results table.
            AddValue(new LocalDataTable("RadioTextTableResults")
            {
                RowCountFunction = () => { return ADemodResultUtils.GetRadioTextTableRowCount(); }
            });
            // The row index passed to both columns runs up to the count from
            // GetRadioTextTableRowCount, so headers and values have to agree on that count.
            RadioTextTableResults.AddColumn(
                new TableResultColumn("RadioTextTableRowHeader")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetRadioTextTableRowHeader(i); }
                });
            RadioTextTableResults.AddColumn(
                new TableResultColumn("RadioTextTableResultColumn")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetRadioTextTableValues(i, this.Data); }
                });
        }

        /// <summary>
        /// Binding to Program Item table and its results
        /// </summary>
        private void ConfigureProgramItemTable()
        {
            // Keys must be unique within Values; reusing a key from another table would clash with
            // it.
            var labelValue = new LocalStringValue("ProgramItemTableTitle");
            labelValue.Value = ADemodResultUtils.GetProgramItemTableHeader();
            AddValue(labelValue);

            //configure results table.
            AddValue(new LocalDataTable("ProgramItemTableResults")
            {
                RowCountFunction = () => { return ADemodResultUtils.GetProgramItemTableRowCount(); }
            });
            // Header column first, values second, as in the other tables.
            ProgramItemTableResults.AddColumn(
                new TableResultColumn("ProgramItemTableRowHeader")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetProgramItemTableRowHeader(i); }
                });
            ProgramItemTableResults.AddColumn(
                new TableResultColumn("ProgramItemTableResultColumn")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetProgramItemTableValues(i, this.Data); }
                });
        }

        /// <summary>
        /// Binding to timing table and its results
        /// </summary>
        private void ConfigureTimeTable()
        {
            // The time table follows the same title, table, header, values order.
            var labelValue = new LocalStringValue("TimeTableTitle");
            labelValue.Value = ADemodResultUtils.GetTimeTableHeader();
            AddValue(labelValue);

            //configure results table.
            AddValue(new LocalDataTable("TimeTableResults")
            {
                RowCountFunction = () => { return ADemodResultUtils.GetTimeTableRowCount(); }
            });
            // The row headers come from the same row index as the value column below.
            TimeTableResults.AddColumn(
                new TableResultColumn("TimeTableRowHeader")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetTimeTableRowHeader(i); }
                });
            // Values come from the current Data each time a cell is read.
            TimeTableResults.AddColumn(
                new TableResultColumn("TimeTableResultColumn")
                {
                    GetFunction = (i) => { return ADemodResultUtils.GetTimeTableValues(i, this.Data); }
                });
        }

    }
}
