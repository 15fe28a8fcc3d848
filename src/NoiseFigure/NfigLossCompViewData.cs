/*
 * Builds the softpanel view for noise-figure loss compensation, where one selector chooses whether
 * loss before or after the DUT is being edited. Construction first fetches the parameters, then
 * adds each displayed value with a modifier that shows only the before-DUT or after-DUT controls
 * for the current selection, and finally sets up one two-column frequency/loss table object backed
 * by two local tables. Changing the selector runs SetSelectedLossTable, which points the shared
 * table object at the matching table and publishes it through a local value.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using LossCompType = Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.LossCompType;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    class NfigLossCompViewData : ViewData
    {
        /// <summary>
        /// Selector read by every visibility modifier and by SetSelectedLossTable; it must be
        /// fetched before any modifier that uses it is built.
        /// </summary>
        IEnumParameter _selectLoss;
        IListParameter _lossBeforeFreqList;
        IListParameter _lossBeforeValueList;
        IListParameter _lossAfterFreqList;
        IListParameter _lossAfterValueList;

        /// <summary>
        /// Local value holding whichever of the two local tables is currently selected.
        /// </summary>
        LocalValue<LocalDataTable> _selectedLossTable;
        /// <summary>
        /// A single table object shared by both loss tables; its DataTableInfo decides which table
        /// it currently drives.
        /// </summary>
        TwoColumnsDataTable _dataTable;
        TwoColumnsDataTable.TwoColumnsDataTableInfo _lossBeforeTableInfo;
        TwoColumnsDataTable.TwoColumnsDataTableInfo _lossAfterTableInfo;

        public NfigLossCompViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Must run first, because the modifiers and OnChange handlers added below read
            // _selectLoss and the list parameters.
            InitDataObjects();

            // OnChange swaps the displayed table whenever the selection changes.
            AddValue(new EnumParamValue(Data, NameStrings.SelectLoss)
            {
                LabelFunc = SoftpanelResources.Methods.SelectLoss,
                OnChange = SetSelectedLossTable,
            });

            AddValue(new EnumParamValue(Data, "Loss Before DUT Mode")
            {
                LabelFunc = SoftpanelResources.Methods.LossCompMode,
                Modifier = new ValueModifier<ParamValue>(SetLossBeforeModeVisibility, _selectLoss)
            });

            // Fetched here so the fixed-value modifier below can read the mode.
            var lossBeforeMode = Data.SafeGet<IEnumParameter>("Loss Before DUT Mode");
            AddValue(new NumericParamValue(Data, NameStrings.LossBeforeDUTFixedValue)
            {
                LabelFunc = SoftpanelResources.Methods.FixedLoss,
                Units = UnitTerminations.DbUnits,
                Modifier = new ValueModifier<ParamValue> ((pv) =>
                {
                    // Unboxing through object requires the parameter's value to be a boxed
                    // LossCompType or its underlying integer type, otherwise the cast throws.
                    pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.NoToDUT;
                    // Editable only in Fixed mode; for example, any other mode leaves the value
                    // shown but read-only.
                    pv.IsReadOnly = !((LossCompMode)(object)lossBeforeMode.Value == LossCompMode.Fixed);
                },  _selectLoss, lossBeforeMode)
            });

            AddValue(new NumericParamValue(Data, NameStrings.LossBeforeDUTTemperature)
            {
                LabelFunc = SoftpanelResources.Methods.Temperature,
                Units = UnitTerminations.TemperatureUnits,
                Modifier = new ValueModifier<ParamValue>(SetLossBeforeTemperatureVisibility, _selectLoss)
            });

            AddValue(new EnumParamValue(Data, "Loss After DUT Mode")
            {
                LabelFunc = SoftpanelResources.Methods.LossCompMode,
                Modifier = new ValueModifier<ParamValue>(SetLossAfterModeVisibility, _selectLoss)
            });

            var lossAfterMode = Data.SafeGet<IEnumParameter>("Loss After DUT Mode");
            AddValue(new NumericParamValue(Data, NameStrings.LossAfterDUTFixedValue)
            {
                LabelFunc = SoftpanelResources.Methods.FixedLoss,
                Units = UnitTerminations.DbUnits,
                Modifier = new ValueModifier<ParamValue> ((pv) =>
                {
                    pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.DUTToNo;
                    pv.IsReadOnly = !((LossCompMode)(object)lossAfterMode.Value == LossCompMode.Fixed);
                },  _selectLoss, lossAfterMode)
            });

            AddValue(new NumericParamValue(Data, NameStrings.LossAfterDUTTemperature)
            {
                LabelFunc = SoftpanelResources.Methods.Temperature,
                Units = UnitTerminations.TemperatureUnits,
                Modifier = new ValueModifier<ParamValue>(SetLossAfterTemperatureVisibility, _selectLoss)
            });

            // Runs last, since SetSelectedLossTable inside it reads _selectLoss.
            AddLossTable();
        }

        void InitDataObjects()
        {
            _selectLoss = Data.SafeGet<IEnumParameter>(NameStrings.SelectLoss);
            _lossBeforeFreqList = Data.SafeGet<IListParameter>(NameStrings.LossBeforeDUTFrequencies);
            _lossBeforeValueList = Data.SafeGet<IListParameter>(NameStrings.LossBeforeDUTValues);
            _lossAfterFreqList = Data.SafeGet<IListParameter>(NameStrings.LossAfterDUTFrequencies);
            _lossAfterValueList = Data.SafeGet<IListParameter>(NameStrings.LossAfterDUTValues);
        }

        void AddLossTable()
        {
            _dataTable = new TwoColumnsDataTable(this, Data);

            _lossBeforeTableInfo = new TwoColumnsDataTable.TwoColumnsDataTableInfo()
            {
                TableName       = "LossBeforeTable",
                Column1Name     = "FreqColumn",
                Column2Name     = "LossValueColumn",
                Column1LabelFunc= SoftpanelResources.Methods.Freq,
                Column2LabelFunc= SoftpanelResources.Methods.LossValue,
                Column1ListParam= _lossBeforeFreqList,
                Column2ListParam= _lossBeforeValueList,
            };
            // Each CreateLocalDataTable call is passed its own info object, so one table object
            // yields two separate tables, each bound to its own pair of frequency and value lists.
            _dataTable.CreateLocalDataTable(_lossBeforeTableInfo, true);

            _lossAfterTableInfo = new TwoColumnsDataTable.TwoColumnsDataTableInfo()
            {
                TableName       = "LossAfterTable",
                Column1Name     = "FreqColumn",
                Column2Name     = "LossValueColumn",
                Column1LabelFunc= SoftpanelResources.Methods.Freq,
                Column2LabelFunc= SoftpanelResources.Methods.LossValue,
                Column1ListParam= _lossAfterFreqList,
                Column2ListParam= _lossAfterValueList,
            };
            _dataTable.CreateLocalDataTable(_lossAfterTableInfo, true);

            // Starts on the before-DUT table; SetSelectedLossTable below may immediately switch
            // it.
            _dataTable.DataTableInfo = _lossBeforeTableInfo;

            var tableControlStringNames = new[]
            {
                "LossGoToRow",
                "LossInsertRow",
                "LossDeleteRow",
                "LossClearTable",
            };
            // The goto, insert, delete and clear controls act on the shared table object, so they
            // follow whichever table is selected.
            _dataTable.CreateTableControlValues(tableControlStringNames);

        
            // Created and added before SetSelectedLossTable, which writes into its Value.
            _selectedLossTable = new LocalValue<LocalDataTable>("SelectedLossTable");
            AddValue(_selectedLossTable);
            SetSelectedLossTable();
        }

        void SetSelectedLossTable()
        {
            // Any selector value other than NoToDUT picks the after-DUT table, whereas the
            // after-DUT controls are shown only for DUTToNo.
            var selectBefore = ((LossCompType)(object)_selectLoss.Value == LossCompType.NoToDUT); 
            // Order matters: DataTableInfo is switched first so that DataTable below returns the
            // table for the new selection.
            _dataTable.DataTableInfo = selectBefore? _lossBeforeTableInfo : _lossAfterTableInfo;
            _selectedLossTable.Value = _dataTable.DataTable;
        }

        /// <summary>
        /// These four handlers are passed as modifiers along with _selectLoss; NoToDUT shows the
        /// before-DUT mode and temperature, DUTToNo shows the after-DUT ones.
        /// </summary>
        private void SetLossBeforeModeVisibility(ParamValue pv)
        {
            pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.NoToDUT;
        }

        private void SetLossBeforeTemperatureVisibility(ParamValue pv)
        {
            pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.NoToDUT;
        }

        private void SetLossAfterModeVisibility(ParamValue pv)
        {
            pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.DUTToNo;
        }

        private void SetLossAfterTemperatureVisibility(ParamValue pv)
        {
            pv.IsVisible = (LossCompType)(object)_selectLoss.Value == LossCompType.DUTToNo;
        }
    }
}
