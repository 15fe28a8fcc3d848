/*
 * Edits the coefficient list of either the measurement or the reference user-defined filter in a
 * two-column table. The selected filter type decides which source list is copied into a working
 * cache list. Row count, row insertion, deletion and clearing act on that cache. A
 * collection-changed notifier is reset so the view re-reads its rows. On OK the cache is copied
 * into the selected source list, an advisory is posted, and the measurement is aborted and
 * restarted. A go-to-row value and the selected-index value are linked, so entering a row number
 * moves the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;

using Keysight.Ccl.Api;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Controls.Infrastructure;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [ViewAttribute(typeof(EditFilterCoefView))]
    class EditFilterCoefViewModel : DialogPageViewModelEx
    {
        public ViewModelValue Result { get; protected set; }

        private IEnumParameter _selectedFilterParam;
        private IListParameter _measFilterCoefList;
        private IListParameter _refFilterCoefList;
        /// <summary>
        /// Working copy bound to the table. GetCoefsList refills it from the measurement or
        /// reference list, and the source lists are written only in OnOkButtonPressed. Edits that
        /// are not confirmed are overwritten when the dialog opens again or the filter type
        /// changes.
        /// </summary>
        private IListParameter _filterCoefListCache;

        private const string FilterCoefTableString = "FilterCoefTable";
        public LocalValue<LocalDataTable> FilterCoefTable
        {
            get
            {
                return Values[FilterCoefTableString] as LocalValue<LocalDataTable>;
            }
        }

        private LocalIntValue _selectedIndexLocalIntValue;
        private LocalIntValue _limitGoToRow;

        /// <summary>
        /// Raised when the selection changes, so the GoToRow handler that follows can skip the
        /// out-of-range warning. It is cleared after that handler runs.
        /// </summary>
        private bool _isSelectedLimitChanged = false;

        private LocalDataTable.TableCollectionChangedNotifier _notifier;
        
        public EditFilterCoefViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same exact-type guard as in the dialog: a subclass calls Initialize itself once its
            // own constructor has finished.
            if (GetType() == typeof(EditFilterCoefViewModel))
            {
                Initialize();
            }
        }

        public override void Opening()
        {            
            // Reloads the cache from the selected filter's list on every open, then resets the
            // notifier so the table rebuilds from the fresh values.
            GetCoefsList();
            _notifier.Reset();
        }

        private void AddLocalValues()
        {
            _selectedFilterParam = new EnumParameter<SelectedFilterType>(true, null);
            _selectedFilterParam.DefaultValue = SelectedFilterType.MeasurementFilter;
            _selectedFilterParam.Value = SelectedFilterType.MeasurementFilter;

            AddValue("FilterType", new EnumParamValue(_selectedFilterParam, null)
                {
                    LabelFunc = () => "Filter Type",
                    OnChange = () =>
                    {
                        // Changing the filter type replaces the cache with the other filter's
                        // coefficients, so unconfirmed edits to the previous list are dropped.
                        GetCoefsList();
                    }
                });

            _selectedIndexLocalIntValue = new LocalIntValue("SelectedTableIndex")
            {
                OnChange = value =>
                {
                    // The flag is set before the go-to value is updated from the new selection, so
                    // a GoToRow change caused here does not post the clipping warning.
                    _isSelectedLimitChanged = true;
                    TableUtil.SetGoToRow(value, _limitGoToRow);
                }               
            };            
            AddValue(_selectedIndexLocalIntValue);            

            // Go-to rows are 1-based while the selected index is 0-based, so the starting value is
            // the index plus one. For example, index 4 shows as row 5. Entries are integers from 0
            // to 1000.
            _limitGoToRow = new LocalIntValue("GoToRow")
            {                
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value =>
                {
                    GoToRow(value, _limitGoToRow, _selectedIndexLocalIntValue, _filterCoefListCache, _isSelectedLimitChanged);
                    // Resetting here means only the first GoToRow call after a selection change is
                    // treated as selection-driven.
                    if (_isSelectedLimitChanged) _isSelectedLimitChanged = false;                    
                },                                
                Range = new DoubleRange(0, 1000, RangeOptions.IntegerValued),                
                Value = _selectedIndexLocalIntValue.Value + 1,
                CalcStepFunc =  (value, increment) => increment                
            };
            AddValue(_limitGoToRow);

            var actionValue = new ActionValue("InsertRowBelow")
            {
                LabelFunc = SoftpanelResources.Methods.InsertRowBelow,
                Action = () =>
                {
                    var table = Values[FilterCoefTableString] as LocalValue<LocalDataTable>;
                    if (table != null)
                    {
                        var localTable = table.Value;
                        // Inserts below the selection. With index 2 selected, the new row goes to
                        // position 3.
                        localTable.InsertNewRowAt(_selectedIndexLocalIntValue.Value + 1);
                    }
                }
            };

            AddValue(actionValue);

            actionValue = new ActionValue("DeleteRow")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteRow,
                Action = () =>
                {
                    var table = Values[FilterCoefTableString] as LocalValue<LocalDataTable>;
                    if (table != null)
                    {
                        var localTable = table.Value;
                        localTable.RemoveAt(_selectedIndexLocalIntValue.Value, 1);
                    }
                }
            };
            AddValue(actionValue);

            AddValue(new ActionValue("Delete")
            {
                LabelFunc = () => "Clear Table",
                Action = () =>
                {                              
                    XMessageBox messageBox = new XMessageBox()
                    {
                        Message = "Please press Enter or OK key to clear table!\r\nPress Esc or Cancel to close this dialog.",
                        Buttons = DialogButtons.OkCancel,
                        Placement = Placement.Screen,
                        Icon = MessageBoxIcon.Error,
                        TakeFocus = true,
                    };
                    messageBox.CloseAction = () =>
                    {
                        DialogButtons dlgResult = messageBox.Result;
                        // Only OK clears. The cache becomes an empty list, which makes the row
                        // count zero. The source filter lists keep their values unless the
                        // dialog's OK is pressed later.
                        if (dlgResult == DialogButtons.Ok)
                        {
                            _filterCoefListCache.Value = new ListValue(new double[] { });
                            _notifier.Reset();
                        }
                    };

                    ServiceContext.Get<IDialogService>().Show(messageBox);                    
                }
            });
        }

        /// <summary>
        /// Accepts values from 0 up to the cache length and selects row enteredValue - 1. With 5
        /// coefficients, entering 3 selects index 2. A larger or negative entry puts the go-to
        /// value back to the current selection plus one and, unless the change came from the
        /// selection, posts a data-out-of-range error naming that row.
        /// </summary>
        private void GoToRow(int enteredValue, LocalIntValue tableGoToRow, LocalIntValue selectedIndex, IListParameter listParameter, bool isSelectedObjectChanged = false)
        {
            if (enteredValue <= Math.Min(Int32.MaxValue, listParameter.Value.Length) && enteredValue >= 0)
            {
                selectedIndex.Value = enteredValue - 1;
            }
            else
            {
                if (tableGoToRow != null)
                {
                    tableGoToRow.Value = selectedIndex.Value + 1;
                    
                    if (!isSelectedObjectChanged)
                    {
                    var message = InstrumentServiceProvider.GetService<IMessageService>();
                    var warningString = String.Format(SoftpanelResources.GoToRowClippedTo, tableGoToRow.Value);
                    message.PostErrorMsg(ScpiStatusNumber.DataOutOfRange, warningString);
                    }

                }
            }
        }

        /// <summary>
        /// When the check passes, the cache is written to the source list chosen by the filter type
        /// and an advisory is posted. When it fails, an advisory is posted and the method returns
        /// without writing, restarting the measurement or closing the dialog.
        /// </summary>
        private void OnOkButtonPressed()
        {
            if (VerifyCoefList())
            {
                string displayMessage;
                if (_selectedFilterParam.Value.Equals(SelectedFilterType.MeasurementFilter))
                {
                    _measFilterCoefList.Value = new ListValue(_filterCoefListCache.Value.ToArray());
                    displayMessage = "The user-defined meas filter's coefficient is updated!";
                }
                else
                {
                    _refFilterCoefList.Value = new ListValue(_filterCoefListCache.Value.ToArray());
                    displayMessage = "The user-defined ref filter's coefficient is updated!";
                }

                InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(displayMessage);
            }
            else
            {
                string displayMsg = "The table contains invalid characters!";
                InstrumentServiceProvider.GetService<IMessageService>().PostAdvisoryMsg(displayMsg);

                return;
            }

            Measurement.AbortAndRestart();
            Close();
        }

        private bool VerifyCoefList()
        {
            bool result = true;

            return result;
        }

        /// <summary>
        /// Builds the table shown by the view. The index column numbers rows from 1. The
        /// coefficient column is bound to the cache and shows scientific notation with eight
        /// decimals, so 0.5 appears as 5.00000000E-001.
        /// </summary>
        private void AddLocalTable()
        {
            LocalDataTable dataTable = CreateEmptyTable();            

            dataTable.AddColumn(new TableResultColumn("IndexColumn")
            {
                LabelFunction = () => "#",
                GetFunction = i => (i + 1).ToString()
            });

            // GetCoefsList refreshes the cache and returns it, so the column binds to the same
            // list object that every edit callback modifies.
            IListParameter coefListParameter = GetCoefsList();

            dataTable.AddColumn(new TableListNumericParameterColumn("YAxisColumn", this.Data, coefListParameter, () => new DoubleParameter())
            {
                LabelFunction = () => "Coefficient",
                FormatString = "{0:E8}"
            });

            // CreateEmptyTable stores its table in _localDataTable, so this publishes the table
            // created at the top of this method.
            Values[FilterCoefTableString].Value = _localDataTable;
        }

        #region FilterCoefTable
        /// <summary>
        /// Copies the measurement or reference coefficients into the cache, depending on the filter
        /// type, and returns the cache itself rather than the source list.
        /// </summary>
        private IListParameter GetCoefsList()
        {
            if (_selectedFilterParam.Value.Equals(SelectedFilterType.MeasurementFilter))
            {
                _filterCoefListCache.Value = new ListValue(_measFilterCoefList.Value.ToArray());
            }
            else
            {
                _filterCoefListCache.Value = new ListValue(_refFilterCoefList.Value.ToArray());
            }

            return _filterCoefListCache;
        }

        protected LocalDataTable _localDataTable;
        /// <summary>
        /// The table's row count is the cache length. Deletions and new-row commits are routed to
        /// this class together with the shared notifier, and UpdateResultSource does nothing. The
        /// cache is also registered as the CoefList value.
        /// </summary>
        private LocalDataTable CreateEmptyTable()
        {
            const string dataTableName = "FilterCoefListTable";

            _localDataTable = new LocalDataTable(dataTableName)
            {
                RowCountFunction = () => GetTableCount(),
                UpdateResultSource = () => { },
                DeleteAction = (index, count) => OnDeleteAction(index, _notifier),
                NewRowInitializationAction = (viewTable, row, index) => NewRowInitializationAction(viewTable, row, index),
                NewRowCommitAction = (row, index) => NewRowCommitAction(row, index, _notifier),
                ModelCollectionChangedNotifier = _notifier
            };
            AddValue(_localDataTable);

            const string coefString = "CoefList";
            var coefList = new ListParamValue(_filterCoefListCache, coefString);
            AddValue(coefList);
            coefList.OnChange = () =>
            {
                // Resets only when the lengths differ. A value change that keeps the same length
                // does not force a rebuild from this handler.
                if (_localDataTable.RowCount != coefList.Value.Length)
                {
                    _notifier.Reset();
                }
            };

            return _localDataTable;
        }

        private int GetTableCount()
        {
            return _filterCoefListCache.Value.Length;
        }

        private void OnDeleteAction(int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var coefList = _filterCoefListCache;

            TableEditingUtilities.DeleteAction(index, notifier, coefList);
        }

        /// <summary>
        /// Prefills a new row with the coefficient just above it. At row index 3 it copies
        /// cache[2]. At row index 0 there is no row above, so it gets 0.0, as does any index past
        /// the view's row count.
        /// </summary>
        private void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex)
        {
            var coefList = _filterCoefListCache;
            var index = newRowIndex - 1;

            if (index > -1 && index < viewTable.Count)
            {
                newRow["YAxisColumn"].Value = coefList.Value[index];
            }
            else
            {
                     newRow["YAxisColumn"].Value = 0.0;
            }
        }

        /// <summary>
        /// Copies the cache's double entries into a list and inserts the committed value at the
        /// row's index. The current column is captured first so that focus can return to the same
        /// column after the table is rebuilt.
        /// </summary>
        private void NewRowCommitAction(ITableRow newRow, int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            List<double> yValues = _filterCoefListCache.Value.OfType<double>().ToList();

            LocalValue<LocalDataTable> table = (LocalValue<LocalDataTable>)Values[FilterCoefTableString];

            CellPosition currentCell = table.Value.CurrentCell;
            int selectedColumnIndex = currentCell.ColumnIndex;

            double thisYValue = (double)newRow["YAxisColumn"].Value;

            yValues.Insert(index, thisYValue);
            SortStoreSetFocusAndNotify(notifier, yValues, thisYValue, table, selectedColumnIndex);
        }

        /// <summary>
        /// Stores the list as the new cache value in its current order. Then it scans for the last
        /// entry equal to the committed value within Double.Epsilon and moves focus there. For
        /// values 1, 2, 1 after committing 1, focus goes to index 2. Without a match, focus is left
        /// alone. The notifier is reset in both cases.
        /// </summary>
        private void SortStoreSetFocusAndNotify(LocalDataTable.TableCollectionChangedNotifier notifier, List<double> yValues, double currentYValue, LocalValue<LocalDataTable> table, int selectedColumnIndex)
        {
            List<double> sortedValues = yValues;
            _filterCoefListCache.Value = new ListValue(sortedValues.ToArray());

            int indexGoTo = -1;
            for (int i = 0; i < sortedValues.Count; i++)
            {
                if (Math.Abs(currentYValue - sortedValues[i]) < Double.Epsilon)
                {
                    indexGoTo = i;
                }
            }

            if (indexGoTo != -1)
            {
                table.Value.CurrentCell = new CellPosition(indexGoTo, selectedColumnIndex);
                table.Value.FocusCurrentCell();
            }

            notifier.Reset();
        }
        #endregion
    }
}
