using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// Wraps one instrument list parameter as an editable two-column table: the frequency column
    /// plus a read-only 1-based index column.
    /// </summary>
    class UserFreqListTable
    {
        private ViewData _viewData = null;
        private IDataDictionary _data = null;
        private IListParameter _userFreqList;
        private bool _sortFreqList;
        private LocalDataTable _dataTable = null;

        public LocalDataTable DataTable
        {
            get { return _dataTable; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFreqListTable"/> class.
        /// </summary>
        /// <param name="viewData">The ViewData where view parameters will be added</param>
        /// <param name="data">The data dictionary</param>
        /// <param name="dataTableSourceKey">The DataTableSourceKey to create dataTable</param>
        /// <param name="tableLabelFunc">The Freq column label function</param>
        /// <param name="sortList">The flag should the list be sorted. Applies to the USER list.</param>
        public UserFreqListTable(ViewData viewData, IDataDictionary data, string dataTableSourceKey, Func<string> tableLabelFunc, bool sortList = false)
        {
            _viewData = viewData;
            _data = data;
            _sortFreqList = sortList;

            // Create the freq list 'DataTable' wrapper and add the proper columns
            CreateFreqListTable(_viewData, dataTableSourceKey, tableLabelFunc);
        }

        /// <summary>
        /// Create the freq table widget. Encapsulates a freq parameters into a datatable.
        /// </summary>
        /// <param name="viewData">The ViewData where view parameters will be added</param>
        /// <param name="dataTableSourceKey">The DataTableSourceKey to create dataTable</param>
        /// <param name="tableLabelFunc">The Freq column label function</param>
        private void CreateFreqListTable(ViewData viewData, string dataTableSourceKey, Func<string> tableLabelFunc)
        {
            var notifier = new LocalDataTable.TableCollectionChangedNotifier();

            // List Freq
            _userFreqList = _data.SafeGet<IListParameter>(dataTableSourceKey);

            // Create table
            _dataTable = new LocalDataTable(dataTableSourceKey + "Table")
            {
                RowCountFunction = () => _userFreqList.Value.Length,
                DeleteAction = (index, count) => this.OnDeleteAction(index, notifier),
                NewRowInitializationAction = (viewTable, row, index) => NewRowInitializationAction(viewTable, row),
                NewRowCommitAction = (row, index) => NewRowCommitAction(row, index, notifier),
                ModelCollectionChangedNotifier = notifier,
            };

            // Add the parameterized columns.           
            _dataTable.AddColumn(new TableListFreqParameterColumn("FreqColumn", _data, _userFreqList) { LabelFunction = tableLabelFunc }); 
           
            // Add the 'stock' columns
            _dataTable.AddColumn(new TableResultColumn("IndexColumn") { LabelFunction = () => "#", GetFunction = i => (i + 1).ToString() });

            viewData.AddValue(_dataTable);

            ListParamValue userFreqListParamValue = null;
            // Declared before assignment so the OnChange lambda can read the value it belongs to.
            userFreqListParamValue = new ListParamValue(_userFreqList, null)
            {
                OnChange = () =>
                {
                    // The table is reset only when the row count differs, e.g. after an external
                    // clear or fill. Edits that keep the same length are left to the column
                    // binding.
                    if (_dataTable.RowCount != userFreqListParamValue.Value.Length)
                    {
                        notifier.Reset();
                    }
                }
            };

            viewData.AddValue(userFreqListParamValue);
        }

        /// <summary>
        /// Validation for freq list value being commited to table.
        /// </summary>
        /// <param name="newRow">Cells</param>
        /// <param name="index">The row index</param>
        /// <param name="notifier">The table collection changed notifier</param>
        private void NewRowCommitAction(ITableRow newRow, int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            // List of current list-freq values
            List<double> freqList = _userFreqList.Value.OfType<double>().ToList();

            // Add new instrument freq value
            freqList.Insert(index, (double)newRow["FreqColumn"].Value);

            // Create a sorted instrument list (doesn't update inst)
            List<double> sortedList;

            if (_sortFreqList)
            {
                TableEditingUtilities.SortedValues(freqList, out sortedList);

                // Write the sorted list back to instrument
                _userFreqList.Value = new ListValue(sortedList.ToArray());
            }
            else
            {
                sortedList = freqList;
                _userFreqList.Value = new ListValue(freqList.ToArray());
            }

            // Look at the new value in the table and find it in the sorted list
            // Move the current cursor to the cell that contains the freq that was added.
            double newFreq = (double)newRow["FreqColumn"].Value;
            CellPosition cPos = _dataTable.CurrentCell;
            int col = cPos.ColumnIndex;
            int freqIndex = -1;
            // The loop keeps the last match, so with duplicate frequencies the cursor lands on the
            // last equal entry. Example: [1, 2, 2] with a new value of 2 gives index 2.
            for(int i = 0; i < sortedList.Count; i++)
            {
                if (newFreq == sortedList[i])
                {
                    freqIndex = i;
                }
            }
            if (freqIndex != -1)
            {
                _dataTable.CurrentCell = new CellPosition(freqIndex, col);
                _dataTable.FocusCurrentCell();
            }

            // Reset after writing the list, because sorting can move every row and an incremental
            // insert notice would not match.
            notifier.Reset();
        }

        /// <summary>
        /// Intialization of a new row. Initializes the freq to the value of the list at the selected index, or zero.
        /// </summary>
        /// <param name="viewTable">The LocalDataTable.</param>
        /// <param name="newRow">The new row to be inserted.</param>
        private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow)
        {
            // Initialize the new row with the current value of the freqList at 'GoToRow'
            LocalIntValue selIndexParamValue = ((ListFreqModeViewData)_viewData).GetCurrSelIndexParamValue();
            int index = selIndexParamValue.Value;

            // If the selection is outside the current rows (-1 or stale), the new row starts at 0
            // Hz instead of copying a neighbour.
            if (-1 < index && index < viewTable.Count)
            {
                newRow["FreqColumn"].Value = _userFreqList.Value[index];
            }
            else
            {
                newRow["FreqColumn"].Value = (double)0;
            }
        }

        private void OnDeleteAction(int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            // Only this table's own list parameter is passed, so a delete never touches the other
            // frequency lists.
            IListParameter[] tables = { _userFreqList };
            TableEditingUtilities.DeleteAction(index, notifier, tables);
        }
    }
}
