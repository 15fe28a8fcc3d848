/*
 * Builds the view data for an editable one-column table whose rows are the elements of a list
 * parameter in the selected component carrier's parameter set. The constructor reads the list key
 * and column settings from the ValuesInfo, and AddTable then registers helper values (selected
 * index, go-to-row, insert, delete, clear), a row count taken from the list length, and a
 * LocalDataTableEx whose callbacks write edits back into the list. GetListParameter looks the list
 * up again on every call through SelectedComponentCarrier, so edits always land in the carrier
 * chosen at that moment. One TableCollectionChangedNotifier is shared and reset after list changes
 * and on active-carrier events so the table reloads. SelectedIndex is zero-based and GoToRow is
 * one-based, and each one updates the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.Ccl.Api;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.CustomOfdm
{
    /// <summary>
    /// Settings for the table's value column, passed in through info.MiscItems["ColumnInfo"]: a
    /// display format, a factory for the numeric parameter used to edit a cell, units and a
    /// converter.
    /// </summary>
    public class ListParamColumnInfo
    {
        public string FormatString { get; set; }

        public Func<INumericParameter> ParameterCreateAction { get; set; }

        public Units Units { get; set; }

        public ValueConverter Converter { get; set; }
    }

    /// <summary>
    /// T is the element type of the list; when a row is inserted, the list is rebuilt keeping only
    /// the elements of type T, and the new cell value is cast to T.
    /// </summary>
    public class EditListParamViewData<T> : ViewData
    {
        #region Constructor

        /// <summary>
        /// Requires KeyMap to hold "ListParamKey" and MiscItems to be a string-keyed dictionary
        /// holding a ListParamColumnInfo under "ColumnInfo". If a key is absent the lookup throws,
        /// and if the value has the wrong type the cast throws.
        /// </summary>
        public EditListParamViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Both _activeCcProvider and the key and column fields must be set before AddTable,
            // because AddTable attaches to the provider and builds the value column from these
            // fields.
            _activeCcProvider = meas.GetInterface<IDataProviders>().ActiveCcDataProvider;
            string listParamKey = info.KeyMap["ListParamKey"];
            ListParamColumnInfo columnInfo = (ListParamColumnInfo)((IDictionary<string, object>)info.MiscItems)["ColumnInfo"];

            _listParamKey = listParamKey;
            _columnInfo = columnInfo;

            this.AddTable();

            // Add an important data parameter that will be used for UserEVMMapping and SubCarrMapping view.
            if (info.KeyMap.ContainsKey("RepeatIndexOrSampRatioKey"))
            {
                string repeatIndexOrSampRatioKey = info.KeyMap["RepeatIndexOrSampRatioKey"];
                Func<string> labelFunc = info.LabelFuncs["RepeatIndexOrSampRatioKey"];

                // Shows the "RepeatIndexOrSampRatioKey" entry of KeyMap, read from the active
                // carrier provider, with four decimal places.
                this.AddValue(new NumericParamValue(_activeCcProvider, "RepeatIndexOrSampRatioKey", info.KeyMap, true)
                {
                    LabelFunc = labelFunc,
                    FormatString = "{0:F4}"
                });
            }
        }

        #endregion

        public override void Detach()
        {
            base.Detach();

            // Removes the handler that AddTable attached, so carrier changes no longer reset this
            // table's notifier after the view is detached.
            _activeCcProvider.Detach(this.ActiveCcProviderDataChanged);
        }

        private void AddTable()
        {
            // Add local values for the table before adding the table.
            this.AddSelectedIndex();
            this.AddGoToRow();
            this.AddInsertRow();
            this.AddDeleteRow();
            this.AddClearTable();

            // This notifier is shared by the delete, commit and clear actions and by the
            // active-carrier handler. It must exist before the table is built, because the table
            // takes it as its ModelCollectionChangedNotifier.
            _tableCollectionChangedNotifier = new TableCollectionChangedNotifier();

            // Must add selectedComponentCarrier to keep track of which component
            //carrier to operate on.

            EnumParamValue selectedComponentCarrier =
                new EnumParamValue(
                    base.Data.SafeGet<IEnumParameter>("SelectedComponentCarrier"),
                    null, null);

            this.AddValue(selectedComponentCarrier);

            _activeCcProvider.Attach(
                new EventHandler(this.ActiveCcProviderDataChanged), null); // This Tell the changedNotifier to update when the ActiveCC changed by the ID instruction

            // The count is the length of the selected carrier's list, read again on each
            // evaluation; for example, a five-element list gives five rows.
            // selectedComponentCarrier is passed to it as a source value.
            ComputedValue<int> rowCount =
                new ComputedValue<int>(null, RowCountName, false, selectedComponentCarrier)
                {
                    GetFunction = () => this.GetListParameter().Value.Length
                };

            this.AddValue(rowCount);

            // Row edits never touch the table's own storage: deleting a row, preparing a new row
            // and committing a new row are all routed to this class. The delete callback passes on
            // only the index.
            LocalDataTableEx table = new LocalDataTableEx(TableName)
            {
                RowCountFunction = () => rowCount.Value,
                DeleteAction = (index, count) => this.OnDeleteAction(index, _tableCollectionChangedNotifier),
                NewRowInitializationAction = (viewTable, row, index) => this.NewRowInitializationAction(viewTable, row),
                NewRowCommitAction = (row, index) => this.NewRowCommitAction(row, index, _tableCollectionChangedNotifier),
                ModelCollectionChangedNotifier = _tableCollectionChangedNotifier
            };

            this.AddValue(table);
            // Shows one-based row numbers, so row index 0 is labelled "1".
            table.AddColumn(new TableResultColumn("IndexColumn")
            {
                LabelFunction = () => "#",
                GetFunction = (i) => (i + 1).ToString()
            });

            // Add the value column here.
            Func<INumericParameter> parameterCreateAction = this._columnInfo.ParameterCreateAction;
            // Binds each row to the matching element of the list under _listParamKey, reached
            // through the active carrier provider, and uses the factory from the column settings
            // to create the parameter that edits a cell.
            TableListNumericParameterColumn column =
                new TableListNumericParameterColumn(ValueColumnName, this.Data, this._activeCcProvider, this._listParamKey, parameterCreateAction)
                {
                    LabelFunction = SoftpanelResources.Methods.Value,
                    FormatString = this._columnInfo.FormatString,
                    Units = this._columnInfo.Units,
                    Converter = this._columnInfo.Converter
                };

            table.AddColumn(column);
        }

        // When insert a new row, the newRow will pass into viewTable.Items but the value is the default value,
        // we set the new value and insert it to the list parameter in NewRowCommitAction.
        private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow)
        {
            // The new row copies the value of the selected row when the selection lies inside the
            // table, and starts at 0.0 otherwise. For example, with SelectedIndex 2 in a five-row
            // table it starts with list[2]; with -1 it starts at 0.0.
            LocalIntValue localSelectedIndexValue = ((LocalIntValue)this.Values["SelectedIndex"]);
            int newValue = localSelectedIndexValue.Value;

            if (-1 < newValue && newValue < viewTable.Count)
            {
                IListParameter list = this.GetListParameter();
                newRow[ValueColumnName].Value = list.Value[newValue];
            }
            else
            {
                newRow[ValueColumnName].Value = 0.0;
            }
        }

        private void NewRowCommitAction(ITableRow newRow, int index, TableCollectionChangedNotifier notifier)
        {
            IListParameter listParameter = this.GetListParameter();
            // Rebuilds the list with the committed value inserted at index. For example, [1, 2, 3]
            // with value 9 at index 1 becomes [1, 9, 2, 3]. The (T) cast throws if the cell holds
            // a value of another type.
            List<T> array = listParameter.Value.OfType<T>().ToList();

            array.Insert(index, (T)newRow[ValueColumnName].Value);

            listParameter.Value = new ListValue(array.ToArray());

            // The reset makes the table reload from the updated list before the new row's first
            // cell is made current and focused.
            notifier.Reset();

            LocalDataTableEx dataTable = (LocalDataTableEx)this.Values[TableName];
            dataTable.CurrentCell = new CellPosition(index, 0);
            dataTable.FocusCurrentCell();

            notifier.Reset();
        }

        private void OnDeleteAction(int index, TableCollectionChangedNotifier notifier)
        {
            var listParameter = this.GetListParameter();
            // Deletion is delegated to the shared utility, which is given the notifier so the
            // table can be refreshed after the list changes.
            TableEditingUtilities.DeleteAction(index, notifier, listParameter);
        }

        private void AddSelectedIndex()
        {
            // This localValue is for internal use.
            LocalIntValue localValue = new LocalIntValue("SelectedIndex")
            {
                OnChange = (value) => this.UpdateGoToRow()
            };

            this.AddValue(localValue);
        }

        private void AddGoToRow()
        {
            // The localValue is for UI goToRow.
            LocalIntValue localValue = new LocalIntValue("GoToRow")
            {
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = (value) => this.UpdateSelectedIndex(value),
                Range = new DoubleRange(0, 10000, RangeOptions.Integer),
                Value = 1, // matching spec app - default of 1 when a table opens
                CalcStepFunc = (value, increment) => increment // Increment by 1.
            };

            this.AddValue(localValue);
        }

        private void AddInsertRow()
        {
            ActionValue action = new ActionValue("InsertRowBelow", null)
            {
                LabelFunc = SoftpanelResources.Methods.InsertRowBelow,
                Action = () =>
                {
                    LocalDataTableEx dataTable = (LocalDataTableEx)this.Values[TableName];
                    LocalIntValue localValue = (LocalIntValue)this.Values["SelectedIndex"];
                    if (dataTable != null)
                    {
                        // Inserts below the selection: SelectedIndex 2 inserts at row 3, and
                        // SelectedIndex -1 inserts at row 0.
                        dataTable.InsertNewRowAt(localValue.Value + 1);
                    }
                }
            };

            this.AddValue(action);
        }

        private void AddDeleteRow()
        {
            ActionValue action = new ActionValue("DeleteRow", null)
            {
                LabelFunc = SoftpanelResources.Methods.DeleteRow,
                Action = () =>
                {
                    LocalDataTableEx dataTable = (LocalDataTableEx)this.Values[TableName];
                    LocalIntValue localValue = (LocalIntValue)this.Values["SelectedIndex"];
                    if (dataTable != null)
                    {
                        // A negative (empty) selection is treated as row 0, so Delete Row with
                        // nothing selected removes the first row.
                        if (localValue.Value < 0)
                        {
                            localValue.Value = 0;
                        }
                        dataTable.RemoveAt(localValue.Value, 1);
                    }
                }
            };

            this.AddValue(action);
        }

        private void AddClearTable()
        {
            ActionValue action = new ActionValue("DeleteAllRow", null)
            {
                LabelFunc = SoftpanelResources.Methods.ClearTable,
                Action = () =>
                {
                    IListParameter listParameter = this.GetListParameter();

                    // Clearing puts the list back to its DefaultValue rather than an empty list,
                    // then resets the notifier so the table redraws.
                    listParameter.Value = listParameter.DefaultValue;

                    _tableCollectionChangedNotifier.Reset();
                }
            };

            this.AddValue(action);
        }

        private void UpdateSelectedIndex(int value)
        {
            LocalIntValue localSelectedIndexValue = ((LocalIntValue)this.Values["SelectedIndex"]);
            LocalIntValue localGoToRowValue = ((LocalIntValue)this.Values["GoToRow"]);
            IListParameter parameter = this.GetListParameter();
            if (parameter != null)
            {
                // Row numbers from 0 to the list length are accepted and become index value - 1:
                // GoToRow 3 selects index 2, and GoToRow 0 gives -1. An out-of-range value sets
                // GoToRow back to the current selection plus one and posts a DataOutOfRange error
                // naming that row.
                if (value <= parameter.Value.Length && value >= 0)
                {
                    localSelectedIndexValue.Value = value - 1;
                }
                else
                {
                    if (localGoToRowValue != null)
                    {
                        localGoToRowValue.Value = localSelectedIndexValue.Value + 1;
                        IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();

                        string msg = string.Format(SoftpanelResources.GoToRowClippedTo, localGoToRowValue.Value);
                        messageService.PostErrorMsg(ScpiStatusNumber.DataOutOfRange, msg);
                    }
                }
            }
        }

        private void UpdateGoToRow()
        {
            LocalIntValue localSelectedIndexValue = ((LocalIntValue)this.Values["SelectedIndex"]);
            LocalIntValue localGoToRowValue = ((LocalIntValue)this.Values["GoToRow"]);

            // Hands the zero-based selection and the GoToRow value to TableUtil, which updates the
            // one-based display.
            TableUtil.SetGoToRow(localSelectedIndexValue.Value, localGoToRowValue);
        }

        private IListParameter GetListParameter()
        {
            // The parameter set is named from the carrier's enum value; for example, value 1 gives
            // "DemodFlexOfdmParamSet1". The list is then looked up in that set under
            // _listParamKey.
            IEnumParameter enumParam = base.Data.SafeGet<IEnumParameter>("SelectedComponentCarrier");
            IDataDictionary dictionary = base.Data.SafeGet<IDataDictionary>("DemodFlexOfdmParamSet" + ((int)enumParam.Value));
            return dictionary.SafeGet<IListParameter>(_listParamKey);
        }

        private void ActiveCcProviderDataChanged(object sender, EventArgs e)
        {
            // This code only runs when Instrumentation manager changes the active carrier column.
            _tableCollectionChangedNotifier.Reset();
        }

        #region Fields

        /// <summary>
        /// These names are keys into Values and the value column's name; they are used by the table
        /// callbacks and actions to find each other.
        /// </summary>
        private const string TableName = "Table";
        private const string RowCountName = "RowCount";
        private const string ValueColumnName = "Value";

        private IUiDataProvider<IDataDictionary> _activeCcProvider;
        private string _listParamKey;
        private ListParamColumnInfo _columnInfo;
        private TableCollectionChangedNotifier _tableCollectionChangedNotifier;

        #endregion
    }
}
