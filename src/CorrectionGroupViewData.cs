using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using UnitNames = Keysight.XFramework.Controls.SemanticNames;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// View data for the grouped amplitude-correction screen. It holds the range table (start,
    /// stop, files, error flag per range), a composite frequency/amplitude table per range, and
    /// colour-coded file labels. Editing one range's start or stop ripples through the neighbouring
    /// ranges so that each range starts where the previous one stops and no span falls below
    /// _minSpan.
    /// </summary>
    class CorrectionGroupViewData : ViewData
    {
        #region Properties

        // Correction Range table values
        private IFrequencyParameterArray _corrGroupStartFreq;
        private IFrequencyParameterArray _corrGroupStopFreq;
        private LocalIntValue _selectedIndexLocalIntValue;
        private IListParameter _corrGroupFileDisp;              // corrGroupFile + corrGroupSelectedRnage
        private IListParameterArray _corrGroupFile;
        private IListParameterArray _corrGroupError;
        private IIntParameter _corrGroupSelectedRange;
        private IIntParameter _corrGroupNumOfRange;
        private LocalIntValue _corrGroupGoToRange;
        private LocalIntValue _selectedRangeLocalIntValue;
        private HppCclUtil.Delegate_int _deleteRangeDelegate;
        /// <summary>
        /// The minimum span between a range's start and stop, in the units of the frequency arrays,
        /// enforced by DoRangeFreqCoupling.
        /// </summary>
        public const double _minSpan = 1000.0;

        // Correction Composite Table Values
        private IListParameterArray _corrGroupCompX;
        private IListParameterArray _corrGroupCompY;
        private LocalIntValue _corrGroupCompGoToRow;

        /// <summary>
        /// Trace color available to correction group traces. Each item is assigned under corrGroupTraceNumber.
        /// </summary>
        public static readonly Color[] CorrGroupTraceColor =
        {
            Color.FromRgb(0xFF, 0xED, 0x00),    // 1 Yellow                                   
            Color.FromRgb(0x00, 0xB0, 0x18),    // 2 Green                                    
            Color.FromRgb(0x42, 0x42, 0xEE),    // 3 Blue                                     
            Color.FromRgb(0x8C, 0x65, 0xD3),    // 4 Purple                                   
            Color.FromRgb(0x41, 0xB3, 0xF7),    // 5 Cyan                                     
            Color.FromRgb(0xFA, 0x9D, 0x00),    // 6 Orange                                   
            Color.FromRgb(0xF6, 0x92, 0xA0),    // 7 Pink                                     
            Color.FromRgb(0xEF, 0x3E, 0x5B),    // 8 Red                                      
            Color.FromRgb(0x12, 0xF7, 0x29),    // composite Dev portion 
        };

        /// <summary>
        /// Trace Width tied to CorrGroupTraceColor.
        /// Trace 1 ~ 8 width is 0.5f, but composite trace width is 2f.
        /// </summary>
        public static readonly float[] CorrGroupTraceWidth =
        {
            0.5f,        // 1 Yellow                                   
            0.5f,        // 2 Green                                    
            0.5f,        // 3 Blue                                     
            0.5f,        // 4 Purple                                   
            0.5f,        // 5 Cyan                                     
            0.5f,        // 6 Orange                                   
            0.5f,        // 7 Pink                                     
            0.5f,        // 8 Red                                      
            2.0f,        // composite Dev portion 
        };
        #endregion // Properties

        #region Constructor
        public CorrectionGroupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context) : base(meas, info, context)
        {
            this.Measurement = meas;
            this.Data = meas.DataDictionary;

            // Range Table
            _corrGroupStartFreq = this.Data.SafeGet<IFrequencyParameterArray>("AmpcorGroupRangeStart");
            _corrGroupStopFreq = this.Data.SafeGet<IFrequencyParameterArray>("AmpcorGroupRangeStop");
            _corrGroupCompX = this.Data.SafeGet<IListParameterArray>("AmpcorGroupRangeCompositeX");
            _corrGroupCompY = this.Data.SafeGet<IListParameterArray>("AmpcorGroupRangeCompositeY");
            _corrGroupFileDisp = this.Data.SafeGet<IListParameter>("AmpcorGroupRangeCorrFileDisp");
            _corrGroupFile = this.Data.SafeGet<IListParameterArray>("AmpcorGroupRangeCorrFile");
            _corrGroupError = this.Data.SafeGet<IListParameterArray>("AmpcorGroupRangeCorrFileError");
            _corrGroupSelectedRange = this.Data.SafeGet<IIntParameter>("AmpCorGroupSelectedRange");
            _corrGroupNumOfRange = this.Data.SafeGet<IIntParameter>("AmpCorGroupNumOfRanges");
            _deleteRangeDelegate = this.Data["AmpcorGroupDeleteRange"] as HppCclUtil.Delegate_int;

            AddRangeTableValues();
            AddCompositeTableValues();
        }
        #endregion // Constructor
        #region Table Values

        /// <summary>
        /// Adding all table related values in the Range Table 
        /// </summary>
        private void AddRangeTableValues()
        {
            AddAmpCorGroupTable();

            var desc = new StringParamValue(this.Data, "AmpcorGroupDescription");
            desc.LabelFunc = SoftpanelResources.Methods.Description;
            this.AddValue(desc);

            var comment = new StringParamValue(this.Data, "AmpcorGroupComment");
            comment.LabelFunc = SoftpanelResources.Methods.Comment;
            this.AddValue(comment);

            // This lambda reads the field _corrGroupGoToRange when it runs, so that field can be
            // assigned just below.
            _selectedRangeLocalIntValue = new LocalIntValue("SelectedAmpcorGroupRange") { OnChange = value => TableUtil.SetGoToRow(value, _corrGroupGoToRange) };
            this.AddValue(_selectedRangeLocalIntValue);

            _corrGroupGoToRange = new LocalIntValue("AmpCorGroupGoToRow")
            {
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value => {
                    TableUtil.GoToRow(value, _corrGroupGoToRange, _selectedRangeLocalIntValue, _corrGroupNumOfRange.Value);
                    // The selected-range parameter receives the 1-based Go To Row value. The
                    // composite lookups therefore subtract 1, and the composite tables are named
                    // from 1.
                    _corrGroupSelectedRange.Value = value;
                    // The composite view is switched to the newly selected range's table.
                    SetAmpCorGroupCompTable();
                },
                Range = new DoubleRange(0, 9, RangeOptions.Fixed),
                Value = _selectedRangeLocalIntValue.Value + 1,  // LocalValues are zero-indexed so add 1 to display value. 
                CalcStepFunc = (value, increment) => increment  // row index NOT zero-indexed so step is linear.
            };
            this.AddValue(_corrGroupGoToRange);


            var insertRowButton = new ActionValue("AmpCorGroupInsertRowBelow");
            insertRowButton.LabelFunc = SoftpanelResources.Methods.InsertRowBelow;
            insertRowButton.Action = () =>
            {
                var tb = (LocalDataTable)this.Values["AmpCorGroupTable"];
                // An insert is ignored once the number of ranges has reached the parameter's
                // maximum.
                if (_corrGroupNumOfRange.Value < _corrGroupNumOfRange.MaxValue)
                {
                    // The new row goes directly below the currently selected range.
                    tb.InsertNewRowAt(_selectedRangeLocalIntValue.Value + 1);
                }
            };
            this.AddValue(insertRowButton);

            var deleteRowButton = new ActionValue("AmpCorGroupDeleteRow");
            deleteRowButton.LabelFunc = SoftpanelResources.Methods.DeleteRow;
            deleteRowButton.Action = () =>
            {
                var tb = (LocalDataTable)this.Values["AmpCorGroupTable"];
                // The Delete button removes the selected row. The table's DeleteAction,
                // OnDeleteAction, then keeps the neighbouring ranges contiguous.
                tb.RemoveAt(_selectedRangeLocalIntValue.Value);
            };
            this.AddValue(deleteRowButton);
        }

        /// <summary>
        /// Adding the main amplitude correction group table and its column values
        /// </summary>
        private void AddAmpCorGroupTable()
        {
            var tableCollectionChangedNotifier = new LocalDataTable.TableCollectionChangedNotifier();

            var newRowInitializationAction = new Action<IViewTable, ITableRow, int>(OnNewRowInitializationAction);
            var argumentItem = new LocalDataTable("AmpCorGroupTable")
            {
                RowCountFunction = () => GetAmpCorGroupTableCount(),
                DeleteAction = (index, count) => OnDeleteAction(index, tableCollectionChangedNotifier),
                NewRowInitializationAction = newRowInitializationAction,
                NewRowCommitAction = (row, index) => OnNewAmpCorGroupRowCommitAction(row, index, tableCollectionChangedNotifier),
                ModelCollectionChangedNotifier = tableCollectionChangedNotifier,
            };
            this.AddValue(argumentItem);

            var numOfRangeParamValue = new NumericParamValue(_corrGroupNumOfRange, null, true);
            this.AddValue(numOfRangeParamValue);
            numOfRangeParamValue.OnChange = () =>
            {
                // The table is rebuilt only when the range count differs from the rows shown. This
                // happens after a change made outside this table's insert and delete paths.
                if (argumentItem.RowCount != numOfRangeParamValue.Value)
                {
                    tableCollectionChangedNotifier.Reset();
                }
            };

            argumentItem.AddColumn(new TableResultColumn("RangeColumn")
            {
                LabelFunction = () => { return SoftpanelResources.Methods.Range(); },
                GetFunction = (i) => ((i + 1).ToString()),
            });

            // The units are parsed from the frequency terminations so that entries with a suffix
            // are accepted in both frequency columns.
            var kHzRange = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            argumentItem.AddColumn(new TableNumericViewFreqParameterArrayColumn("StartFreqColumn", this.Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.StartFreq(),
                Units = kHzRange,
                ParameterKeyName = "AmpcorGroupRangeStart"
            });

            argumentItem.AddColumn(new TableNumericViewFreqParameterArrayColumn("StopFreqColumn", this.Data)
            {
                LabelFunction = () => SoftpanelResources.Methods.StopFreq(),
                Units = kHzRange,
                ParameterKeyName = "AmpcorGroupRangeStop"
            });
            
            argumentItem.AddColumn(new TableResultColumn("FileColumn")
            {
                LabelFunction = () => SoftpanelResources.Methods.LoadCorrectionFromSingleLine(),
                GetFunction = (i) => GetFile(i)
            });
            
            argumentItem.AddColumn(new TableResultColumn("ErrorColumn")
            {
                GetFunction = (i) => { return GetErrorStatus(i); },
                StyleFunc = (i) => { return Brushes.Red; },
            });
        }

        /// <summary>
        /// Get correction file path names visible on the table row
        /// </summary>
        /// <param name="rowIndex">Row index that the value is placed</param>
        /// <returns>Correction file path name</returns>
        private string GetFile(int rowIndex)
        {
            return _corrGroupFileDisp.Value[rowIndex].ToString();
        }

        /// <summary>
        /// Checks "AmpcorGroupRangeCorrFileError" to see file error condition of corresponding correction file.
        /// </summary>
        /// <param name="rowIndex">Parameter Array index that describes the para</param>
        /// <returns>"!" - Errors for any file in the row. "" - else.</returns>
        private string GetErrorStatus(int rowIndex)
        {
            for (int fileIndex = 0; fileIndex < 8; fileIndex++)
            {
                // There are 8 file error flags per range, stored as list items. A null item counts
                // as no error, and only the exact text "true" marks an error.
                if(_corrGroupError[rowIndex].Value[fileIndex] != null && _corrGroupError[rowIndex].Value[fileIndex].ToString() == "true")
                {
                    // Found error. Return immediately.
                    return "!";
                }
            }
            // An empty string leaves the error cell blank; the column's red style applies only to
            // "!".
            return "";
        }

        /// <summary>
        /// Keeps frequency range 'increment, decrement, and spin knob' behavior: adjusts stop freq range based on freq invariance rule.
        /// Specialized for Delete case.
        /// </summary>
        /// <param name="index">Row Index</param>
        /// <param name="notifier">Flag to tell the change of table content</param>
        private void OnDeleteAction(int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            // Prev range's startFreq = Currant range's stopFreq
            // Pre -> Delete -> Post
            if (index < _corrGroupNumOfRange.Value -1 && index > 0)
            {
                // Deleting a middle row copies its start onto the following row's start. The
                // following range then stretches down over the removed span and the ranges stay
                // contiguous. The first and last rows are skipped because no gap would open
                // between two remaining neighbours.
                _corrGroupStartFreq[index+1].Value = _corrGroupStartFreq[index].Value;
            }

            // The front-end start is adjusted before the back-end delete, while the row at index+1
            // still refers to the range after the deleted one.
            _deleteRangeDelegate.Invoke(index);
            // The count is decremented and the notifier is reset only after the delete, so the
            // table rebuilds with the new row count.
            --_corrGroupNumOfRange.Value;
            notifier.Reset();
        }

        // Keeps frequency range 'increment, decrement, and spin knob' behavior: adjusts stop freq range based on freq invariance rule.
        // Specialized for Insert case.
        private void OnNewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex)
        {
            /* newRowIndex refers away to indicate where in the thread of the table the new row will be.
               Before row is finalized, count - 1 == Currently selected Range. */

            int currentRowIndex = newRowIndex - 1;

            // A row inserted after an existing range starts as a zero-span range at that range's
            // stop. The commit step widens it through DoRangeFreqCoupling. A row at position 0, or
            // one outside the current rows, starts at 0 to 0.
            if (-1 < currentRowIndex && currentRowIndex < viewTable.Count )
            {
                newRow["StartFreqColumn"].Value = _corrGroupStopFreq[currentRowIndex].Value;
                newRow["StopFreqColumn"].Value = _corrGroupStopFreq[currentRowIndex].Value;
            }
            else
            {
                newRow["StartFreqColumn"].Value = 0d;
                newRow["StopFreqColumn"].Value = 0d;
            }
        }

        // Specialized for Insert case
        // newRow is not finalized until NewRowCommitAction is finished.
        private void OnNewAmpCorGroupRowCommitAction(ITableRow newRow, int index, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var viewTable = (LocalDataTable)this.Values["AmpCorGroupTable"];

            // Store current cell
            CellPosition currentCell = viewTable.CurrentCell;
            int colIndex = currentCell.ColumnIndex;

            // Get start stop freq. Required due to underlying details of indexing and indexed property functions.
            double startFreq = (double)newRow["StartFreqColumn"].Value;
            double stopFreq = (double)newRow["StopFreqColumn"].Value;

            ((HppCclUtil.Delegate_int)this.Data["AmpcorGroupInsertRange"]).Invoke(index);   //apply insertion in back-end
            _corrGroupStartFreq[index].Value = startFreq;
            _corrGroupStopFreq[index].Value = stopFreq;
            ++_corrGroupNumOfRange.Value;

            // Column 0 of the table is the read-only Range number, so subtracting 1 maps
            // StartFreqColumn to 0 and StopFreqColumn to 1, which is what DoRangeFreqCoupling
            // expects. A commit from any other column gives a value other than 0 or 1, and no
            // coupling is done.
            DoRangeFreqCoupling(index, currentCell.ColumnIndex-1);                          //Then apply the freq adjustment.
        }

        // 'minSpan' is second SET priority when any of rows are set less than minSpan
        private void DoRangeFreqCoupling(int rowOfChange, int columnChange)
        {
            // Start-driven edit. If the new start reaches or passes this row's stop, the stop is
            // pushed up by _minSpan; for example, start 5000 and stop 4000 become 5000 to 6000.
            // The later ranges are then re-chained from this stop, and the earlier ranges from
            // this start.
            if (columnChange == 0)      //Start Freq. Invariance is based upon START FREQ CHANGE.
            {
                if (_corrGroupStartFreq[rowOfChange].Value >= _corrGroupStopFreq[rowOfChange].Value)    //1st SET Priority
                {
                    _corrGroupStopFreq[rowOfChange].Value = _corrGroupStartFreq[rowOfChange].Value + _minSpan;
                }

                SetSubsequenctRanges(rowOfChange);      //Apply Freq Coupling to rows AFTER (higher freq) rowOfChange
                // Row 0 has no earlier range to couple to.
                if (rowOfChange > 0)
                {
                    SetPrevRanges(rowOfChange);         //Apply Freq Coupling to rows BEFORE (lower freq) rowOfChange
                }

            }
            else if (columnChange == 1) //Stop Freq. Invariance is based upon STOP FREQ CHANGE.
            {
                // Stop-driven edit. The mirror case: the start is pulled down so the span is
                // _minSpan; for example, start 3500 and stop 3000 become 2000 to 3000. The earlier
                // ranges are always re-chained, and the later ones only when this is not the last
                // row.
                if (_corrGroupStartFreq[rowOfChange].Value >= _corrGroupStopFreq[rowOfChange].Value)    //1st SET Priority
                {
                    _corrGroupStartFreq[rowOfChange].Value = _corrGroupStopFreq[rowOfChange].Value - _minSpan;
                }
                
                SetPrevRanges(rowOfChange);                                                             //Apply Freq Coupling to rows BEFORE (lower freq) rowOfChange
                if( rowOfChange < _corrGroupNumOfRange.Value-1 )
                {
                    SetSubsequenctRanges(rowOfChange);                                                  //Apply Freq Coupling to rows AFTER (higher freq) rowOfChange
                }
            }
        }

        private void SetPrevRanges(int rowOfChange)
        {
            // Walks from rowOfChange down to row 1, each step fixing row i-1 against row i. The
            // previous stop is made equal to this start. If that collapses the previous range, its
            // start is moved down to keep _minSpan. For example, rows [0-2000] and [2000-4000]
            // with row 1's start set to 0 give row 0 a stop of 0 and a start of -1000.
            for (int i = rowOfChange; i > 0; i--)
            {
                // starts from rowOfChange and move downwards by 1 to reach 0th row

                // 2nd SET Priority: Range Start Freq HAS TO BE EQUAL to Prev Range Stop Freq
                if (_corrGroupStopFreq[i-1].Value != _corrGroupStartFreq[i].Value)
                {
                    _corrGroupStopFreq[i-1].Value = _corrGroupStartFreq[i].Value;
                }

                // 3rd SET Priority: Minimum Span HAS TO BE met.
                if (_corrGroupStartFreq[i-1].Value >= _corrGroupStopFreq[i-1].Value)
                {
                    _corrGroupStartFreq[i-1].Value = _corrGroupStopFreq[i-1].Value - _minSpan;
                }
            }
        }

        private void SetSubsequenctRanges(int rowOfChange)
        {
            // The bound is NumOfRanges-1, so i+1 is always an existing range. Each next start is
            // made equal to this stop, and the next stop is pushed up to keep _minSpan if needed.
            // For example, [1000-5000] followed by [3000-4000] becomes [5000-6000] for the next
            // row.
            for (int i = rowOfChange; i < _corrGroupNumOfRange.Value-1; i++)
            {
                // starts from selectedRangeTableIndex and move upwards by 1 to reach 9th row
                // In normal range of functionality, range index zero does not need consideration: Start (on editing) at row 1.

                // 2nd SET Priority: Range Stop Freq HAS TO BE EQUAL to Prev Range Start Freq
                if (_corrGroupStartFreq[i+1].Value != _corrGroupStopFreq[i].Value)
                {
                    _corrGroupStartFreq[i+1].Value = _corrGroupStopFreq[i].Value;                
                }

                // 3rd SET Priority: Minimum Span HAS TO BE met.
                if (_corrGroupStartFreq[i+1].Value >= _corrGroupStopFreq[i+1].Value)
                {
                    _corrGroupStopFreq[i+1].Value = _corrGroupStartFreq[i+1].Value + _minSpan;
                }
            }
        }

        /// <summary>
        /// Return the AmpcorGroupValue about the main table row count
        /// </summary>
        /// <returns>The number of ranges in the correction range table</returns>
        private int GetAmpCorGroupTableCount()
        {
            // The count is read from the data dictionary on every call, so the row count follows
            // the back-end number of ranges.
            var numOfRange = this.Data.SafeGet<IIntParameter>("AmpCorGroupNumOfRanges");
            return numOfRange.Value;
        }
        #endregion

        #region Composite Table Values
        /// <summary>
        /// Adding all table related values in the Composite Table
        /// </summary>
        private void AddCompositeTableValues()
        {
            var ampCorGroup = new LocalValue<LocalDataTable>("AmpCorGroupCompTable");
            this.AddValue(ampCorGroup);

            // Generate tables for each range and add
            for (int i = 1; i <= _corrGroupStartFreq.Size; i++)
            {
                AddAmpCorGroupCompTable("AmpCorGroupRangeCompTable", i, new LocalDataTable.TableCollectionChangedNotifier());
            }

            // This runs after AmpCorGroupCompTable exists, so the selected range's composite table
            // is bound at construction.
            SetAmpCorGroupCompTable();

            // Adding globally accessible paramters which is selected based on selected range
            var ampCorCompXArray = new TransformedValue<IListParameter>("AmpCorGroupCompXArray")
            {
                GetFunction = GetAmpCorGroupCompXArray,
            };
            this.AddValue(ampCorCompXArray);

            // Adding globally accessible paramters which is selected based on selected range
            var ampCorCompYArray = new TransformedValue<IListParameter>("AmpCorGroupCompYArray")
            {
                GetFunction = GetAmpCorGroupCompYArray,
            };
            this.AddValue(ampCorCompYArray);

            _selectedIndexLocalIntValue = new LocalIntValue("AmpCorGroupCompSelectedIndex") { OnChange = value => TableUtil.SetGoToRow(value, _corrGroupCompGoToRow) };
            this.AddValue(_selectedIndexLocalIntValue);

            _corrGroupCompGoToRow = new LocalIntValue("AmpCorGroupCompGoToRow")
            {
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value => {
                    var viewDataArray = new List<IListParameterArray>() { _corrGroupCompX, _corrGroupCompY };   
                    TableUtil.GoToRow(value, _corrGroupCompGoToRow, _selectedIndexLocalIntValue, _corrGroupSelectedRange, viewDataArray, false);
                },
                Range = new DoubleRange(0, 1000, RangeOptions.Fixed),
                Value = _selectedIndexLocalIntValue.Value + 1,  // LocalValues are zero-indexed so add 1 to display value. 
                CalcStepFunc = (value, increment) => increment  // row index NOT zero-indexed so step is linear.
            };
            this.AddValue(_corrGroupCompGoToRow);

            // File Name display values
            for ( int i = 0; i < 8; i++ )    // There are 8 files that are combined.
            {
                var localLabel = new LocalLabelEx("AmpCorGroupCompFile" + (i+1)); // File Number indexes as 1-8. 
                localLabel.Modifier = new ValueModifier<LocalLabelEx>(pv =>
                {
                    // The file index comes from the last character of the label name. This works
                    // only while the label numbers stay single digits, 1 to 8. For example,
                    // AmpCorGroupCompFile3 gives index 2.
                    int fileIndex = Convert.ToInt32(pv.Name.Last().ToString()) - 1;  // File Number Index minus 1 makes it into an 0-index.
                    // File labels use colours 0 to 7. The ninth colour and the ninth width are for
                    // the composite trace.
                    pv.StyleFunc = () => GetFileTextStyle(fileIndex);
                    pv.IsVisible = GetFileTextVisibility(fileIndex);
                    pv.LabelFunc = () => GetFileText(fileIndex);
                },
                _corrGroupFile,
                _corrGroupSelectedRange);

                this.AddValue(localLabel);
            } 

        }
        /// <summary>
        /// Adding the amplitude correction group composite table and its column values
        /// </summary>
        /// <param name="tableNameBase">A main portion of the table name</param>
        /// <param name="rangeNum">An rangeth portion of the table name</param>
        /// <param name="tableCollectionChangedNotifier">Flag to tell the change of table content</param>
        private void AddAmpCorGroupCompTable(string tableNameBase, int rangeNum, LocalDataTable.TableCollectionChangedNotifier tableCollectionChangedNotifier)
        {
            var tableName = tableNameBase + rangeNum.ToString();
            var ampCorGroupCompTable = new LocalDataTable(tableName)
            {
                 RowCountFunction = () => GetAmpCorGroupCompTableCount(rangeNum),
                 ModelCollectionChangedNotifier = tableCollectionChangedNotifier,
            };
            this.AddValue(ampCorGroupCompTable);

            // Each range's Y array gets a name suffixed with its table name, so the per-range
            // arrays do not share one key.
            var yArrayName = tableName + "YArray";  // This avoids globally accessible TableNameYArray.
            var compositeY = _corrGroupCompY[rangeNum-1];
            var ampCorGroupCompTableInfo = new ListParamValue(compositeY, yArrayName);
            this.AddValue(ampCorGroupCompTableInfo);
            ampCorGroupCompTableInfo.OnChange = () =>
            {
                // The composite table is rebuilt when the number of Y points differs from its
                // shown row count.
                if (ampCorGroupCompTable.RowCount != ampCorGroupCompTableInfo.Value.Length)
                {
                    tableCollectionChangedNotifier.Reset();
                }
            };

            // Adding column values            
            ((LocalDataTable)this.Values[tableName]).AddColumn(new TableResultColumn("CompIndexColumn")
            {
                GetFunction = (i) => ((i + 1).ToString()),
            });
            
            ((LocalDataTable)this.Values[tableName]).AddColumn(new TableListFreqParameterColumn("CompXAxisColumn", this.Data, _corrGroupCompX[rangeNum-1])
            { 
                LabelFunction = () => SoftpanelResources.Methods.Freq 
            });

            var dbMRange = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);

            ((LocalDataTable)this.Values[tableName]).AddColumn(new TableListNumericParameterColumn("CompYAxisColumn", this.Data, _corrGroupCompY[rangeNum-1], () => new RelativeAmplitudeParameter())
            { 
                LabelFunction = () => SoftpanelResources.Methods.Amptd(), 
                FormatString = "{0:A5}dB",
                Units = dbMRange 
            });                    
        }
        
        // The following two methods return XArray correction data based on the result of selected range
        private IListParameter GetAmpCorGroupCompXArray()
        {
            return _corrGroupCompX[_corrGroupSelectedRange.Value - 1];
        }
        private IListParameter GetAmpCorGroupCompYArray()
        {
            return _corrGroupCompY[_corrGroupSelectedRange.Value - 1];
        }

        /// <summary>
        /// Makes textstyle for each displayed file according predetermined color order.
        /// </summary>
        /// <param name="index">file # -1 </param>
        /// <returns></returns>
        private SolidColorBrush GetFileTextStyle(int index)
        {
            // The index must be within 0 to 8, the length of CorrGroupTraceColor.
            return new SolidColorBrush(CorrGroupTraceColor[index]);
        }
        /// <summary>
        /// Gives Text to be displayed under GetFunction via ListParameter[FileIndexked ith index]
        /// </summary>
        /// <param name="index">File index for SetFunc: 0.</param>
        /// <returns></returns>
        private string GetFileText(int index)
        {
            // Avoid errors in 9th and higher ranges that have less than or equal to 8 correction files.
            if (_corrGroupFile[_corrGroupSelectedRange.Value - 1].Value[index].ToString() != "")
            {
                // For example, index 0 gives the FileFormat text for file 1, followed by ": " and
                // that file's name in the selected range.
                return string.Format(SoftpanelResources.FileFormat, (index + 1)) + ": " + _corrGroupFile[_corrGroupSelectedRange.Value - 1].Value[index].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Gives visibility feature for files 
        /// </summary>
        /// <param name="index">Index of files</param>
        /// <returns></returns>
        private bool GetFileTextVisibility(int index)
        {
            // An empty file name hides its label, so unused file slots do not show.
            return _corrGroupFile[_corrGroupSelectedRange.Value - 1].Value[index].ToString() != "";   // Avoid errors in 9th and higher ranges that have less than or equal to 8 correction files.
        }

        /// <summary>
        /// Based on the selected value of GoToRow in the Range Values dialog, the
        /// composite value on the right view hand side is updated accordingly, as well.
        /// </summary>
        private void SetAmpCorGroupCompTable()
        {
            var value = (this.Values["AmpCorGroupCompTable"] as LocalValue<LocalDataTable>);
            // The Go To Row handler can run before AddCompositeTableValues has added the composite
            // value. In that case there is nothing to switch yet.
            if (value == null)
            {
                return;
            }
            // The selected range is 1-based, matching the composite table names built from 1.
            var tableName = "AmpCorGroupRangeCompTable" + _corrGroupSelectedRange.Value;
            var localDataTable = (LocalDataTable)this.Values[tableName];
            value.Value = localDataTable;
        }

        /// <summary>
        /// Return the AmpcorGroupValue about the respective composite table row count
        /// </summary>
        /// <param name="rangeNum">Range Number</param>
        private int GetAmpCorGroupCompTableCount(int rangeNum)
        {
            var localCompX = _corrGroupCompX[rangeNum - 1];
            var localCompY = _corrGroupCompY[rangeNum - 1];
            // Rows are limited to the shorter of the X and Y lists, so no row reads past either
            // array.
            return Math.Min(localCompX.Value.Length, localCompY.Value.Length);
        }
        #endregion

        #region Control / Data Buttons
        /// <summary>
        /// Based on the selected values in the data table (xmin, xmax), the 
        /// corresponding global frequency range is changed for CorrGrouRange Dialog
        /// </summary>
        public void SetFocusAndNotifyAmpCorGroup()
        {
            LocalDataTable viewTable = (LocalDataTable)this.Values["AmpCorGroupTable"];
            CellPosition currentCell = viewTable.CurrentCell;
            Int32 currentRowIndex = currentCell.RowIndex;
            Int32 currentColumnIndex = currentCell.ColumnIndex;
            Double selectedRowstartFrequency = Double.NaN;
            Double selectedRowstopFrequency = Double.NaN;

            // current cell will be -1 if no rows are selected. Avoid using -1 value to access range start stop frequency 
            if ((0 <= currentRowIndex) && (currentRowIndex < _corrGroupNumOfRange.Value))
            {
                selectedRowstartFrequency = _corrGroupStartFreq[currentRowIndex].Value;
                selectedRowstopFrequency = _corrGroupStopFreq[currentRowIndex].Value;
            }
            else
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert("CorrectionGroupViewData.SetFocusAndNotifyAmpCorGroup.selectedRowIndex", false, "Invalid selected row index",
                    "Invalid selected row index: " + currentRowIndex);
                return;
            }

            DoRangeFreqCoupling(currentRowIndex, currentColumnIndex-1);
        }

        /// <summary>
        /// If the new row is canceled, no position shift is applied to the rows below
        /// this newly added row.
        /// </summary>
        public void CancelAmpCorGroupNewTableRow()
        {
            LocalDataTable viewTable = (LocalDataTable)this.Values["AmpCorGroupTable"];
            // Cancelling is only attempted while an uncommitted new row exists. No coupling has
            // been applied to a row that was never committed.
            if (viewTable.NewRowExists)
            {
                viewTable.CancelNewRow();
            }
        }
        #endregion
    }
}
