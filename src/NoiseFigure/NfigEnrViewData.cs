/*
 * Builds the ENR table view values. These are the serial number and model ID strings for the
 * measurement and calibration ENR sets, a single TwoColumnsDataTable that shows either the
 * measurement or the calibration frequency/ENR list pair, its table control actions, and a
 * fill-from-SNS action. Both local tables are created up front. SetMeasEnrTable and SetCalEnrTable
 * then switch the shared table's info, publish the result through SelectedEnrTable and record
 * _tableType, which the fill action passes to FillENRTableFromSNS. The constructor fetches the
 * four list parameters before it calls AddEnrTable, because AddEnrTable copies them into the table
 * infos.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigEnrViewData : ViewData
    {
        private Keysight.SA.Data.IListParameter _measEnrFreqList;
        private Keysight.SA.Data.IListParameter _measEnrValueList;
        private Keysight.SA.Data.IListParameter _calEnrFreqList;
        private Keysight.SA.Data.IListParameter _calEnrValueList;
        /// <summary>
        /// Publishes whichever local table is currently selected.
        /// </summary>
        private LocalValue<Keysight.XFramework.Presentation.LocalDataTable> _selectedEnrTable;
        /// <summary>
        /// Tells FillFromSns which table to fill. The Set methods keep it matched to the displayed
        /// table, and it starts as MEAS through the SetMeasEnrTable call at the end of AddEnrTable.
        /// </summary>
        private NoiseFigureEnums.ENRTables _tableType;

        private TwoColumnsDataTable _dataTable;
        private TwoColumnsDataTable.TwoColumnsDataTableInfo _measEnrTableInfo;
        private TwoColumnsDataTable.TwoColumnsDataTableInfo _calEnrTableInfo;
        
        public NfigEnrViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _measEnrFreqList = Data.SafeGet<Keysight.SA.Data.IListParameter>(NameStrings.MeasENRFrequencies);
            _measEnrValueList = Data.SafeGet<Keysight.SA.Data.IListParameter>(NameStrings.MeasENRValues);
            _calEnrFreqList = Data.SafeGet<Keysight.SA.Data.IListParameter>(NameStrings.CalENRFrequencies);
            _calEnrValueList = Data.SafeGet<Keysight.SA.Data.IListParameter>(NameStrings.CalENRValues);

            AddSerialNumberAndModelId();
            AddEnrTable();
            AddFillFromSns();
        }

        private void AddEnrTable()
        {
            // One data table object serves both ENR sets. Only its DataTableInfo changes when the
            // selection switches.
            _dataTable = new TwoColumnsDataTable(this, Data);
            // Both infos use the same column names and labels and differ only in table name and
            // backing list parameters.
            _measEnrTableInfo = new TwoColumnsDataTable.TwoColumnsDataTableInfo()
            {
                TableName = "MeasEnrTable",
                Column1Name = "FreqColumn",
                Column2Name = "EnrValueColumn",                
                Column1ListParam = _measEnrFreqList,
                Column2ListParam = _measEnrValueList,
                Column1LabelFunc = SoftpanelResources.Methods.Freq,
                Column2LabelFunc = SoftpanelResources.Methods.EnrValue
            };

            _calEnrTableInfo = new TwoColumnsDataTable.TwoColumnsDataTableInfo()
            {
                TableName = "CalEnrTable",
                Column1Name = "FreqColumn",
                Column2Name = "EnrValueColumn",
                Column1ListParam = _calEnrFreqList,
                Column2ListParam = _calEnrValueList,
                Column1LabelFunc = SoftpanelResources.Methods.Freq,
                Column2LabelFunc = SoftpanelResources.Methods.EnrValue
            };

            // Both local tables are created before any selection is made, so switching later only
            // swaps the info.
            _dataTable.CreateLocalDataTable(_measEnrTableInfo, true);
            _dataTable.CreateLocalDataTable(_calEnrTableInfo, true);
            _dataTable.DataTableInfo = _measEnrTableInfo;

            // The row and clear controls are created once and attached to the shared data table,
            // not to either ENR set.
            _dataTable.CreateTableControlValues(new string[] { "EnrGoToRow", "EnrInsertRow", "EnrDeleteRow", "EnrClearTable" });

            _selectedEnrTable = new LocalValue<LocalDataTable>("SelectedEnrTable");
            AddValue(_selectedEnrTable);
            // This must run after _selectedEnrTable is assigned, because SetMeasEnrTable writes
            // its Value.
            SetMeasEnrTable();
        }

        private void AddSerialNumberAndModelId()
        {
            // The measurement and calibration fields use the same labels and differ only in the
            // parameter they bind.
            AddValue(new StringParamValue(Data, NameStrings.MeasENRSerialNumer) { LabelFunc = SoftpanelResources.Methods.SerialNumber });
            AddValue(new StringParamValue(Data, NameStrings.MeasENRModelID) { LabelFunc = SoftpanelResources.Methods.ModelId });

            AddValue(new StringParamValue(Data, NameStrings.CalENRSerialNumer) { LabelFunc = SoftpanelResources.Methods.SerialNumber });
            AddValue(new StringParamValue(Data, NameStrings.CalENRModelID) { LabelFunc = SoftpanelResources.Methods.ModelId });
        }

        private void AddFillFromSns()
        {
            var enr = Measurement.GetInterface<INoiseFigureENR>();

            // The lambda reads _tableType when the action runs, not when it is built, so it fills
            // whichever table the last Set call selected.
            AddValue(new ActionValue("FillFromSns") { LabelFunc = SoftpanelResources.Methods.FillTableFromSnsOneLine, Action = () => { enr.FillENRTableFromSNS(_tableType); },
                Modifier = new ValueModifier<ActionValue>(Data, (ActionValue av) => {
                    // The parameter is looked up by its literal name each time the modifier runs.
                    // The action is read-only whenever it is false.
                    var snsAttached = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("SNS Attached");
                    av.IsReadOnly = !snsAttached.Value;
                }, new object[] { "SNS Attached" })});
        }

        /// <summary>
        /// Makes the calibration list pair the shown table and makes FillFromSns target the CAL
        /// table.
        /// </summary>
        public void SetCalEnrTable()
        {
            _dataTable.DataTableInfo = _calEnrTableInfo;
            _selectedEnrTable.Value = _dataTable.DataTable;
            _tableType = NoiseFigureEnums.ENRTables.CAL;
        }

        /// <summary>
        /// Makes the measurement list pair the shown table and makes FillFromSns target the MEAS
        /// table. It is also the initial state.
        /// </summary>
        public void SetMeasEnrTable()
        {
            _dataTable.DataTableInfo = _measEnrTableInfo;
            _selectedEnrTable.Value = _dataTable.DataTable;
            _tableType = NoiseFigureEnums.ENRTables.MEAS;
        }
    }
}
