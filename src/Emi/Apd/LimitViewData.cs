/*
 * Exposes the APD limit-1 settings and two editable limit tables, frequency against distribution
 * level and frequency against probability, each backed by an X and a Y list parameter. The APD
 * method decides which pair, table and selected-index value the fields _limitX, _limitY,
 * _selectedIndex and _limitTable point to. Row actions and table callbacks all act through those
 * fields, so they edit whichever table is active. Committed rows are merged into the lists and
 * written back, then the table's change notifier is reset. Description and comment text is
 * mirrored between local string values and element 0 of list parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.Apd
{
    internal class LimitViewData : ViewData
    {
        /// <summary>
        /// Column keys shared by both tables; the new-row initialization and commit handlers read
        /// row cells by these same names.
        /// </summary>
        private string _column1Name = "XAxisColumn";
        private string _column2Name = "YAxisColumn";
        private IListParameter _limitDescription;
        private IListParameter _limitComment;
        private IEnumParameter _apdMethod;
        private IListParameter _distLevelLimitX;
        private IListParameter _distLevelLimitY;
        private IListParameter _prbltyLimitX;
        private IListParameter _probabilityLimitY;
        /// <summary>
        /// Alias for the X/Y pair of the active table. It stays null until OnApdMethodChanged first
        /// runs at the end of AddLimitTable, and it is re-pointed whenever the APD method changes.
        /// </summary>
        private IListParameter _limitX;
        private IListParameter _limitY;
        private LocalDataTable _limitTable;
        /// <summary>
        /// Alias for whichever of _distLevelSelectedIndex or _prbltySelectedIndex belongs to the
        /// active table.
        /// </summary>
        private LocalIntValue _selectedIndex;
        private LocalDataTable _distLevelLimitTable;
        private LocalDataTable _prbltyLimitTable;
        private LocalIntValue _goToRow;
        private LocalIntValue _distLevelSelectedIndex;
        private LocalIntValue _prbltySelectedIndex;
        private Dictionary<string, LocalDataTable> _tableCollection;

        public LimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext, bool checkLicense = true) : base(meas, info, serviceContext)
        {
            // Order matters: AddValues reads the parameter fields that InitDataObjects fetches,
            // including the list pairs that AddDataTable binds to columns.
            InitDataObjects();
            AddValues();
        }

        private void InitDataObjects()
        {
            _limitDescription = Data.SafeGet<IListParameter>("LimitDescription");
            _limitComment = Data.SafeGet<IListParameter>("LimitComment");
            _apdMethod = Data.SafeGet<IEnumParameter>("APD Method Limit1");
            _distLevelLimitX = Data.SafeGet<IListParameter>("Limit X Dist Level Limit1");
            _distLevelLimitY = Data.SafeGet<IListParameter>("Limit Y Dist Level Limit1");
            _prbltyLimitX = Data.SafeGet<IListParameter>("Limit X Prblty Limit1");
            _probabilityLimitY = Data.SafeGet<IListParameter>("Limit Y Prblty Limit1");
            // Re-points the shared aliases each time the method changes; the first call is made
            // explicitly at the end of AddLimitTable.
            _apdMethod.ValueChanged += OnApdMethodChanged;
        }

        private void AddValues()
        {
            AddValue(new BooleanParamValue(Data, "LimitTest", BoolLabelType.TurnOnOff)
            {
                LabelFunc = SoftpanelResources.Methods.TestLimits
            });

            AddValue(new BooleanParamValue(Data, "Limit Display Limit1", BoolLabelType.TurnOnOff)
            {
                LabelFunc = SoftpanelResources.Methods.Enabled
            });

            AddValue(new EnumParamValue<APDMethod>(Data, "APD Method Limit1")
            {
                LabelFunc = SoftpanelResources.Methods.APDMethod
            });

            AddValue(new EnumParamValue<Agilent.SA.Measurements.Apd.Probability>(Data, "Dist Level At Prblty Limit1")
            {
                LabelFunc = SoftpanelResources.Methods.ProbabilityOfTimeOneLine
            });

            AddNumericValue("Prblty At Dist Level Limit1", Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations),
                SoftpanelResources.Methods.DistLevel);

            AddStringLocalValue("LimitDescription", SetDescription, _limitDescription, SoftpanelResources.Methods.Description);
            AddStringLocalValue("LimitComment", SetComment, _limitComment, SoftpanelResources.Methods.Comment);

            AddValue(new EnumParamValue<Agilent.SA.Measurements.Apd.TraceType>(Data, "Limit Trace Limit1")
            {
                LabelFunc = SoftpanelResources.Methods.TestTrace
            });

            AddLimitTable();
        }

        /// <summary>
        /// Registers two linked values for one string stored in a list parameter. A DependencyValue
        /// named key plus Dependency re-runs action when it changes, copying the parameter into the
        /// local value. The LocalValue writes user edits back through SetStringListValue. The final
        /// action() call seeds the local value, so it must come after AddValue.
        /// </summary>
        private void AddStringLocalValue(string key, Action action, IListParameter listParameter, Func<string> labelFunc)
        {
            AddValue(new DependencyValue(Data, $"{key}Dependency", true, key)
            { ChangedAction = () => action() });

            var localValue = new LocalValue<string>(key)
            {
                LabelFunc = labelFunc,
                OnChange = value =>
                {
                    var listValue = new List<string> { value };
                    var transactionLabel = labelFunc();
                    SetStringListValue(value, listParameter, transactionLabel);
                }
            };

            AddValue(localValue);
            action();
        }

        /// <summary>
        /// Writes value as a one-element list. It needs a non-null value and a parameter holding at
        /// least one element, because it compares against element 0. A changed value is written
        /// inside an undo transaction labelled labelText, and an equal one is written directly.
        /// When no IUndoRedoManager service is found, the parameter is left unchanged.
        /// </summary>
        private void SetStringListValue(string value, IListParameter listParameter, string labelText)
        {
            var transactionRequired = false;
            var listValue = new List<string>();
            if (!value.Equals(listParameter.Value[0])) transactionRequired = true;
            listValue.Add(value);

            var undo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
            if (undo != null)
            {
                if (transactionRequired)
                {
                    undo.TransactChange(() => labelText
                , () => listParameter.Value = new ListValue(listValue.ToArray()));
                }
                else listParameter.Value = new ListValue(listValue.ToArray());
            }
        }

        private void SetDescription()
        {
            // Copies element 0 of the description list into the local value; an empty list would
            // throw here.
            Values["LimitDescription"].Value = _limitDescription.Value[0];
        }

        private void SetComment()
        {
            Values["LimitComment"].Value = _limitComment.Value[0];
        }

        private void AddLimitTable()
        {
            _tableCollection = new Dictionary<string, LocalDataTable>();

            _distLevelLimitTable = AddDataTable("Limit", "LimitTable",
                SoftpanelResources.Methods.Freq, SoftpanelResources.Methods.DistLevelElimitOneLine, _distLevelLimitX, _distLevelLimitY);

            _prbltyLimitTable = AddDataTable("Limit2", "LimitTable2",
                SoftpanelResources.Methods.Freq, SoftpanelResources.Methods.ProbabilityOfTimeOneLine, _prbltyLimitX, _probabilityLimitY, false);


            _goToRow = new LocalIntValue("GoToRow") { LabelFunc = SoftpanelResources.Methods.GoToRow };
            _goToRow.OnChange = value => UpdateSelectedIndex(value);
            // Row numbers are 1-based and limited to 0 through 1000. The step function returns the
            // increment unchanged, so each step moves by exactly that increment.
            _goToRow.Range = DoubleRange.FromBounds(0, 1000);
            _goToRow.CalcStepFunc = (value, increment) => increment;
            AddValue(_goToRow);

            _distLevelSelectedIndex = new LocalIntValue("SelectedIndex");
            // Either index changing refreshes GoToRow, but UpdateGoToRow reads the active
            // _selectedIndex, not necessarily the one that changed.
            _distLevelSelectedIndex.OnChange = value => UpdateGoToRow();
            AddValue(_distLevelSelectedIndex);

            _prbltySelectedIndex = new LocalIntValue("SelectedIndex2");
            _prbltySelectedIndex.OnChange = value => UpdateGoToRow();
            AddValue(_prbltySelectedIndex);

            ActionValue actionValue = new ActionValue("InsertRowBelow") { LabelFunc = SoftpanelResources.Methods.InsertRowBelow };
            actionValue.Action = () =>
            {
                if (_limitTable != null)
                {
                    // A negative selection is first clamped to 0, so the new row goes in at index
                    // 1. A selection of 2 inserts at index 3.
                    if (_selectedIndex.Value < 0)
                    {
                        _selectedIndex.Value = 0;
                    }
                    _limitTable.InsertNewRowAt(_selectedIndex.Value + 1);
                }
            };
            AddValue(actionValue);

            actionValue = new ActionValue("DeleteRow") { LabelFunc = SoftpanelResources.Methods.DeleteRow };
            actionValue.Action = () =>
            {
                if (_limitTable != null)
                {
                    if (_selectedIndex.Value < 0)
                    {
                        _selectedIndex.Value = 0;
                    }
                    // Removes one row at the selection; after clamping, a negative selection
                    // removes the first row.
                    _limitTable.RemoveAt(_selectedIndex.Value, 1);
                }
            };
            AddValue(actionValue);

            actionValue = new ActionValue("DeleteAllRow") { LabelFunc = SoftpanelResources.Methods.ClearTable };
            actionValue.Action = () =>
            {
                // Clears only the active pair; the other table's lists are left untouched.
                _limitX.Value = new ListValue(new double[] { });
                _limitY.Value = new ListValue(new double[] { });
            };

            AddValue(actionValue);
            // Must come last: it assigns the table and selected-index fields created above, and
            // the aliases stay null until it runs.
            OnApdMethodChanged(this, null);
        }

        /// <summary>
        /// Builds one table over a given X/Y list pair and registers three things: the table, a
        /// watcher on the Y list, and a holder named selectedTableName that points at the table.
        /// Its delete and commit callbacks work through the shared aliases rather than limitX and
        /// limitY, so they edit the active pair.
        /// </summary>
        private LocalDataTable AddDataTable(string name, string selectedTableName, Func<string> column1Label, Func<string> column2Label, IListParameter limitX, IListParameter limitY, bool isAmplitude = true)
        {
            LocalDataTable.TableCollectionChangedNotifier notifier = new LocalDataTable.TableCollectionChangedNotifier();
            // Rows shown are the shorter of the two lists: 5 X entries and 4 Y entries give 4
            // rows.
            var limitTable = new LocalDataTable(name)
            {
                RowCountFunction = () => Math.Min(limitX.Value.Length, limitY.Value.Length),
                DeleteAction = (index, count) => OnDeleteAction(index, notifier),
                NewRowInitializationAction = (viewTable, row, index) => OnNewRowInitializationAction(viewTable, row),
                NewRowCommitAction = (row, index) => OnNewRowCommitAction(row, index, notifier),
                ModelCollectionChangedNotifier = notifier
            };

            limitTable.AddColumn(new TableListFreqParameterColumn(_column1Name, Data, limitX)
            {
                LabelFunction = column1Label
            });

            if (isAmplitude)
            {
                limitTable.AddColumn(new TableListAmplitudeParameterColumn(_column2Name, Data, limitY)
                {
                    LabelFunction = column2Label
                });
            }
            else
            {
                // A unitless column shown in scientific notation; for example, 0.001 appears as
                // 1.00E-003.
                limitTable.AddColumn(new TableListNumericParameterColumn(_column2Name, Data, limitY)
                {
                    LabelFunction = column2Label,
                    FormatString = "{0:E2}",
                    ParameterCreateAction = () => new DoubleParameter(),
                    Units = Units.NoUnits
                });
            }

            // Display-only numbering column: row index 0 shows as 1.
            limitTable.AddColumn(new TableResultColumn("IndexColumn")
            {
                LabelFunction = () => "#",
                GetFunction = index => (index + 1).ToString()
            });

            AddValue(limitTable);

            var limitYValue = new ListParamValue(limitY);
            // When the Y list changes to a length that differs from the current row count,
            // resetting the notifier makes the table rebuild its rows.
            limitYValue.OnChange = () =>
            {
                if (limitTable.RowCount != limitY.Value.Length)
                {
                    notifier.Reset();
                }
            };

            AddValue(limitYValue);

            _tableCollection.Add(limitTable.Name, limitTable);

            var selectedTable = new LocalValue<LocalDataTable>(selectedTableName);
            selectedTable.Value = limitTable;

            AddValue(selectedTable);

            return limitTable;
        }

        protected virtual void OnDeleteAction(int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            TableEditingUtilities.DeleteAction(index, notifier, _limitX, _limitY);
        }

        /// <summary>
        /// Merges the new row into the active lists and passes them through
        /// TableEditingUtilities.SortedValues before writing them back. An X equal to an existing
        /// entry is rejected, but the lists are still processed and written. For example, inserting
        /// 2e6 into [1e6, 3e6] gives [1e6, 2e6, 3e6], and focus moves to row 1. The final notifier
        /// reset then reloads the table.
        /// </summary>
        protected virtual void OnNewRowCommitAction(ITableRow newRow, int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var newValue = (double)newRow[_column1Name].Value;

            // OfType<double> keeps only double elements, giving plain lists that Insert can work
            // on.
            var xValues = ((System.Collections.IEnumerable)_limitX.Value).OfType<double>().ToList();
            var yValues = ((System.Collections.IEnumerable)_limitY.Value).OfType<double>().ToList();
            // Deny input if there is same data in adding data.
            bool isInputDenied = xValues.Any(t => newValue == t);
            if (!isInputDenied)
            {
                xValues.Insert(index, (double)newRow[_column1Name].Value);
                yValues.Insert(index, (double)newRow[_column2Name].Value);
            }

            List<double> sortedX;
            List<double> sortedY;
            TableEditingUtilities.SortedValues(xValues, yValues, out sortedX, out sortedY);

            _limitX.Value = new ListValue(sortedX.ToArray());
            _limitY.Value = new ListValue(sortedY.ToArray());

            // Move focus of editmode by value.
            double xCellValue = (double)newRow[_column1Name].Value;
            double yCellValue = (double)newRow[_column2Name].Value;
            var currentCell = _limitTable.CurrentCell;
            var nextCellColumnIndex = currentCell.ColumnIndex;
            var nextCellRowIndex = -1;
            // The loop has no break, so when several rows match the X/Y pair the last one wins;
            // when nothing matches, focus stays where it is and the current column is kept.
            for (int i = 0; i < sortedX.Count; i++)
            {
                if (xCellValue == sortedX[i]
                    && yCellValue == sortedY[i])
                {
                    nextCellRowIndex = i;
                }
            }
            if (nextCellRowIndex != -1)
            {
                _limitTable.CurrentCell = new CellPosition(nextCellRowIndex, nextCellColumnIndex);
                _limitTable.FocusCurrentCell();
            }
            notifier.Reset();
        }

        /// <summary>
        /// Seeds a new row from the selected row of the active lists when the selection lies within
        /// the view's row count, and with zeros otherwise. For example, selection 2 of 5 rows
        /// copies X[2] and Y[2], while selection -1 gives 0 and 0.
        /// </summary>
        protected virtual void OnNewRowInitializationAction(IViewTable viewTable, ITableRow newRow)
        {
            var index = _selectedIndex.Value;
            if (0 <= index && index < viewTable.Count)
            {
                newRow[_column1Name].Value = _limitX.Value[index];
                newRow[_column2Name].Value = _limitY.Value[index];
            }
            else
            {
                newRow[_column1Name].Value = 0.0;
                newRow[_column2Name].Value = 0.0;
            }
        }

        /// <summary>
        /// Converts a 1-based row number into a 0-based selection, capped at the list length, which
        /// is one past the last row. With 4 X entries, 3 selects 2, 7 selects 4, and 0 selects -1.
        /// Does nothing before the aliases are set.
        /// </summary>
        protected virtual void UpdateSelectedIndex(int value)
        {
            if (_limitX != null)
            {
                _selectedIndex.Value = value <= _limitX.Value.Length ? value - 1 : _limitX.Value.Length;
            }
        }

        private void UpdateGoToRow()
        {
            // The inverse mapping: selection 2 shows as row 3, and -1 shows as 0. The null check
            // covers calls made before AddLimitTable creates the value.
            if (_goToRow != null)
            {
                _goToRow.Value = _selectedIndex.Value + 1;
            }
        }

        private void OnApdMethodChanged(object sender, EventArgs e)
        {
            // RelativeDistributionLevel selects the distribution-level pair; every other method
            // selects the probability pair.
            if ((APDMethod)_apdMethod.Value == APDMethod.RelativeDistributionLevel)
            {
                _limitX = _distLevelLimitX;
                _limitY = _distLevelLimitY;
                _selectedIndex = _distLevelSelectedIndex;
                _limitTable = _distLevelLimitTable;
            }
            else
            {
                _limitX = _prbltyLimitX;
                _limitY = _probabilityLimitY;
                _selectedIndex = _prbltySelectedIndex;
                _limitTable = _prbltyLimitTable;
            }
            // Refreshes the displayed row number from the newly active table's own selection.
            UpdateGoToRow();
        }
    }
}
