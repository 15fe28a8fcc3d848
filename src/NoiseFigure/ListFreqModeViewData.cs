using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.Ccl.Api;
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
    /// View data for freq mode dependent values
    /// </summary>
    class ListFreqModeViewData : ViewData
    {
        #region Fields
        /// <summary>
        /// Selected index of user frequency list
        /// </summary>
        private LocalIntValue _selIndexUserFreqList;

        /// <summary>
        /// Selected index of RF user frequency list
        /// </summary>
        private LocalIntValue _selIndexRfUserFreqList;

        /// <summary>
        /// Selected index of LO user frequency list
        /// </summary>
        private LocalIntValue _selIndexLoUserFreqList;

        /// <summary>
        /// Selected index of IF user frequency list
        /// </summary>
        private LocalIntValue _selIndexIfUserFreqList;

        /// <summary>
        /// Go to row
        /// </summary>
        private LocalIntValue _goToRow;

        /// <summary>
        /// Start frequency copied from global value.
        /// Used to prevent accidental updates to a snapshot's global value.
        /// </summary>
        private NumericParamValue _localStartFreq;

        /// <summary>
        /// Stop frequency copied from global value.
        /// Used to prevent accidental updates to a snapshot's global value.
        /// </summary>
        private NumericParamValue _localStopFreq;

        /// <summary>
        /// Points copied from global value.
        /// Used to prevent accidental updates to a snapshot's global value.
        /// </summary>
        private LocalIntValue _localPoints;

        /// <summary>
        /// User special frequency list table
        /// </summary>
        private LocalDataTable _userFreqListTable;

        /// <summary>
        /// RF user special frequency list table
        /// </summary>
        private LocalDataTable _rfUserFreqListTable;

        /// <summary>
        /// LO user special frequency list table
        /// </summary>
        private LocalDataTable _loUserFreqListTable;

        /// <summary>
        /// IF user special frequency list table
        /// </summary>
        private LocalDataTable _ifUserFreqListTable;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ListFreqModeViewData"/> class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx.</param>
        /// <param name="info">FreqList Measurement settings info</param>
        /// <param name="serviceContext">The Xframework service context</param>
        public ListFreqModeViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            AddParameters();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add parameters.
        /// </summary>
        private void AddParameters()
        {
            AddSelectedIndex();
            AddFreqListTables();
            AddSelectFreqList();
            AddGoToRow();
            AddInsertRow();
            AddDeleteRow();
            AddClearTable();
            AddFillUsingStartStopFreq();
        }

        /// <summary>
        /// Add FreqList tables
        /// One instance of UserFreqListTable class holds the table data and viewdata.
        /// </summary>
        private void AddFreqListTables()
        {
            // USER LIST Table
            Func<string> labelFunc = SoftpanelResources.Methods.Freq;
            UserFreqListTable userFreqListTable = new UserFreqListTable(this, this.Data, NameStrings.UserFrequencyList, labelFunc, true);
            _userFreqListTable = userFreqListTable.DataTable;

            // RF USER LIST Table
            labelFunc = SoftpanelResources.Methods.RfFreq;
            UserFreqListTable rfUserFreqListTable = new UserFreqListTable(this, this.Data, NameStrings.RFUserFreqList, labelFunc);
            _rfUserFreqListTable = rfUserFreqListTable.DataTable;

            // LO USER LIST Table
            labelFunc = SoftpanelResources.Methods.LoFreq;
            UserFreqListTable loUserFreqListTable = new UserFreqListTable(this, this.Data, NameStrings.LOUserFreqList, labelFunc);
            _loUserFreqListTable = loUserFreqListTable.DataTable;

            // IF USER LIST Table
            labelFunc = SoftpanelResources.Methods.IfFreq;
            UserFreqListTable ifUserFreqListTable = new UserFreqListTable(this, this.Data, NameStrings.IFUserFreqList, labelFunc);
            _ifUserFreqListTable = ifUserFreqListTable.DataTable;
        }

        /// <summary>
        /// Add FillUsingStartStopFreq action
        /// </summary>
        private void AddFillUsingStartStopFreq()
        {
            // LocalStart
            _localStartFreq = new NumericParamValue(this.Data, NameStrings.ListModeLocalStartFreq, null, true) { LabelFunc = SoftpanelResources.Methods.StartFreq, Units = UnitTerminations.FrequencyUnits };
            AddValue(_localStartFreq);

            // LocalStop
            _localStopFreq = new NumericParamValue(this.Data, NameStrings.ListModeLocalStopFreq, null, true) { LabelFunc = SoftpanelResources.Methods.StopFreq, Units = UnitTerminations.FrequencyUnits };
            AddValue(_localStopFreq);

            // LocalPoints
            _localPoints = new LocalIntValue("FreqListLocalPoints") { LabelFunc = SoftpanelResources.Methods.Points, Range = new DoubleRange(0, 501) };
            _localPoints.CalcStepFunc = (value, increment) =>
                {
                    // Steps that would leave the value outside 0..501 are dropped (a step of 0 is
                    // returned) rather than clipped, so the spinner stops at the boundary.
                    if ((value + increment < 502) && (value + increment >= 0))
                    {
                        return increment;
                    }
                    return 0;
                };
            _localPoints.OnChange = value =>
               {
                   // The allowed range is 0..501, but fewer than 2 points is raised to 2 on
                   // change. A typed 0 or 1 therefore becomes 2, and anything above 501 becomes
                   // 501.
                   if (value > 501)
                   {
                       _localPoints.Value = 501;
                   }

                   if (value < 2)
                   {
                       _localPoints.Value = 2;
                   }
               };
            AddValue(_localPoints);

            // DependencyValue is used to update local params when FrequencyMode changes
            AddValue(new DependencyValue(this.Data, "LocalValuesDep", createOnce: true, dependentValues: NameStrings.FrequencyMode)
            {
                ChangedAction = UpdateLocalValues
            });

            // FillUsingStartStopFreq
            ActionValue fillUsingStartStopFreqAction = new ActionValue("FillUsingStartStopFreq") { LabelFunc = SoftpanelResources.Methods.FillUsingStartAndStopFreq, Action = FillFromStartStopFreqs };
            this.AddValue(fillUsingStartStopFreqAction);
        }

        /// <summary>
        /// Add SelectedIndex
        /// </summary>
        private void AddSelectedIndex()
        {
            _selIndexUserFreqList = new LocalIntValue("SelectedIndex");
            // Every selected-index change, on any of the four lists, re-syncs GoToRow from
            // whichever list is currently active.
            _selIndexUserFreqList.OnChange = value => UpdateGoToRow();
            this.AddValue(_selIndexUserFreqList);

            _selIndexRfUserFreqList = new LocalIntValue("RfSelectedIndex");
            _selIndexRfUserFreqList.OnChange = value => UpdateGoToRow();
            this.AddValue(_selIndexRfUserFreqList);

            _selIndexLoUserFreqList = new LocalIntValue("LoSelectedIndex");
            _selIndexLoUserFreqList.OnChange = value => UpdateGoToRow();
            this.AddValue(_selIndexLoUserFreqList);

            _selIndexIfUserFreqList = new LocalIntValue("IfSelectedIndex");
            _selIndexIfUserFreqList.OnChange = value => UpdateGoToRow();
            this.AddValue(_selIndexIfUserFreqList);
        }

        /// <summary>
        /// Add SelectFreqList 
        /// SelectFreqList: (choices) User/RFUser/LOUser/IFUser
        /// </summary>
        private void AddSelectFreqList()
        {
            EnumParamValue selectFreqList = new EnumParamValue(this.Data, NameStrings.SelectedFreqList)
            {
                LabelFunc = SoftpanelResources.Methods.SelectedFreqListTitle,
                OnChange = UpdateGoToRow
            };

            this.AddValue(selectFreqList);
        }

        /// <summary>
        /// Add GoToRow 
        /// GoToRow: (integer) Range between zero and the maximum number of rows. 
        /// </summary>
        private void AddGoToRow()
        {
            _goToRow = new LocalIntValue("FreqListGoToRow") 
            { 
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value => UpdateSelectedIndex(value),
                Range = new DoubleRange(0, 1000),
                Value = 1,
                CalcStepFunc = (value, increment) => (increment)
            };

            this.AddValue(_goToRow);
        }

        /// <summary>
        /// Add InsertRow
        /// </summary>
        private void AddInsertRow()
        {
            ActionValue insertRowAction = new ActionValue("FreqListInsertRow") { LabelFunc = SoftpanelResources.Methods.InsertRowBelow,
                Action = () =>
                {
                    LocalDataTable freqTable = GetCurrentFreqTable();
                    LocalIntValue selIndexParamValue = GetCurrSelIndexParamValue();

                    if (freqTable != null)
                    {
                        // Insert a row after the SelectedIndex (GoToRow)
                        freqTable.InsertNewRowAt(selIndexParamValue.Value + 1);
                    }
                } };

            this.AddValue(insertRowAction);
        }

        /// <summary>
        /// Add DeleteRow
        /// </summary>
        private void AddDeleteRow()
        {
            ActionValue deleteRowAction = new ActionValue("FreqListDeleteRow") { LabelFunc = SoftpanelResources.Methods.DeleteRow, 
                Action = () =>
                {
                    LocalDataTable freqTable = GetCurrentFreqTable();
                    LocalIntValue selIndexParamValue = GetCurrSelIndexParamValue();

                    if (freqTable != null)
                    {
                        // Clamp a negative selected index to row zero
                        if (selIndexParamValue.Value < 0)
                        {
                            selIndexParamValue.Value = 0;
                        }

                        // Remove selected row
                        freqTable.RemoveAt(selIndexParamValue.Value, 1);
                    }
                }
            };

            this.AddValue(deleteRowAction);
        }

        /// <summary>
        /// Add ClearTable
        /// </summary>
        private void AddClearTable()
        {
            ActionValue clearTableAction = new ActionValue("FreqListClearTable") { LabelFunc = SoftpanelResources.Methods.ClearTable,
                Action = () =>
                {
                    // Clearing works on the selected list parameter itself rather than the local
                    // table, so the table refreshes through its change notification.
                    IListParameter selectedUserFreqList = NoiseFigureFunctions.GetSelectedUserFreqList(this.Data);
                    NoiseFigureFunctions.ClearTable(this.Data, selectedUserFreqList);
                } };

            this.AddValue(clearTableAction);
        }

        /// <summary>
        /// Fill from LocalStart and LocalStop Freqs
        /// </summary>
        private void FillFromStartStopFreqs()
        {
            double startFreq = _localStartFreq.Value;
            double stopFreq = _localStopFreq.Value;
            int points = _localPoints.Value;

            // The selected index is reset to row 0 after filling, because the old selection may
            // point past the end of the new list.
            NoiseFigureFunctions.FillFreqListFromStartStop(this.Data, startFreq, stopFreq, points);
            GetCurrSelIndexParamValue().Value = 0;
        }

        /// <summary>
        /// Update LocalValues
        /// </summary>
        private void UpdateLocalValues()
        {
            // only reset when freq mode is list
            IEnumParameter freqMode = this.Data.SafeGet<IEnumParameter>(NameStrings.FrequencyMode);
            NoiseFigureEnums.FreqMode curFreqMode = (NoiseFigureEnums.FreqMode)freqMode.Value;
            if (curFreqMode == NoiseFigureEnums.FreqMode.List)
            {
                IFrequencyParameter localStartFreq = this.Data.SafeGet<IFrequencyParameter>(NameStrings.ListModeLocalStartFreq);
                IFrequencyParameter localStopFreq = this.Data.SafeGet<IFrequencyParameter>(NameStrings.ListModeLocalStopFreq);

                IFrequencyParameter startFreq = NoiseFigureFunctions.GetSweptModeStartFreq(this.Data);
                IFrequencyParameter stopFreq = NoiseFigureFunctions.GetSweptModeStopFreq(this.Data);

                localStartFreq.Value = startFreq.Value;
                localStopFreq.Value = stopFreq.Value;

                IIntParameter sweepPointsParam = this.Data.SafeGet<IIntParameter>("Sweep Points");
                _localPoints.Value = sweepPointsParam.Value;
            }
        }

        /// <summary>
        /// UpdateSelectedIndex based on value and table row count.
        /// Triggers the update of the 'GoToRow' value based on the index written to the freq list params.
        /// </summary>
        /// <param name="value">Edited cell value</param>
        private void UpdateSelectedIndex(int value)
        {
            IListParameter currentSelectedFreqList = NoiseFigureFunctions.GetSelectedUserFreqList(this.Data);
            // The array built here is filled but not otherwise read in this method.
            ListParameterArray selParamArray = new ListParameterArray { Size = 1 };
            IListParameterArray listParamArray = selParamArray;
            listParamArray.Value[0] = currentSelectedFreqList;

            LocalIntValue selIndexParamValue = GetCurrSelIndexParamValue();

            if (currentSelectedFreqList != null)
            {
                // The value is a 1-based row number, so it must be in 0..Length. Row 1 selects
                // index 0, and 0 gives index -1, meaning no selection. Example: 5 rows accept
                // 0..5, so GoToRow 5 selects index 4.
                if (value <= currentSelectedFreqList.Value.Length && value >= 0)
                {
                    selIndexParamValue.Value = value - 1;
                }
                else
                {
                    // bring GoToRow back into range
                    if (_goToRow != null)
                    {
                        // An out-of-range request is rejected: GoToRow is rewritten from the
                        // unchanged selected index (index + 1) and an out-of-range error is posted
                        // with that clipped value.
                        _goToRow.Value = selIndexParamValue.Value + 1;
                        IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                        string message = string.Format(SoftpanelResources.GoToRowClippedTo, _goToRow.Value);
                        messageService.PostErrorMsg(ScpiStatusNumber.DATA_OUT_OF_RANGE, message);
                    }
                }
            }
        }

        /// <summary>
        /// Update GoToRow value. This action triggers when the selected freq index changes.
        /// Fill the 'GoTo' with the index from params.
        /// </summary>
        private void UpdateGoToRow()
        {
            LocalIntValue selIndexParamValue = GetCurrSelIndexParamValue();
            TableUtil.SetGoToRow(selIndexParamValue.Value, _goToRow);
        }

        /// <summary>
        /// Retrieves the corresponding selected freq index value
        /// </summary>
        /// <returns>User/Rf/Lo/If SelectedIndex values</returns>
        public LocalIntValue GetCurrSelIndexParamValue()
        {
            IEnumParameter dutParam = this.Data.SafeGet<IEnumParameter>("DUT");
            // Any DUT other than a frequency-converting mixer always uses the general user list.
            // The RF/LO/IF selection only matters for mixers.
            if ( (DUTTypes)dutParam.Value != DUTTypes.FreqConvMixer)
            {
                return _selIndexUserFreqList;
            }

            IEnumParameter selFreqList = this.Data.SafeGet<IEnumParameter>(NameStrings.SelectedFreqList);
            switch ((NoiseFigureEnums.SelectedFreqList)selFreqList.Value)
            {
                case NoiseFigureEnums.SelectedFreqList.LOUser:  return _selIndexLoUserFreqList;

                case NoiseFigureEnums.SelectedFreqList.IFUser:  return _selIndexIfUserFreqList;
            
                // Any SelectedFreqList value other than LO or IF, including User, maps to the RF
                // list when the DUT is a mixer.
                default:    // RF
                    return _selIndexRfUserFreqList;
            }
        }

        /// <summary>
        /// Retrieves the corresponding freq table
        /// </summary>
        /// <returns>User/Rf/IF/Lo table</returns>
        private LocalDataTable GetCurrentFreqTable()
        {
            IEnumParameter dutParam = this.Data.SafeGet<IEnumParameter>("DUT");
            // Must choose the same table as GetCurrSelIndexParamValue, or row actions would use
            // one list's index on another list's table.
            if ((DUTTypes)dutParam.Value != DUTTypes.FreqConvMixer)
            {
                return _userFreqListTable;
            }

            IEnumParameter selFreqList = this.Data.SafeGet<IEnumParameter>(NameStrings.SelectedFreqList);
            switch ((NoiseFigureEnums.SelectedFreqList)selFreqList.Value)
            {
                case NoiseFigureEnums.SelectedFreqList.LOUser:  return _loUserFreqListTable;

                case NoiseFigureEnums.SelectedFreqList.IFUser:  return _ifUserFreqListTable;
            
                default:    // RF
                    return _rfUserFreqListTable;
            }
        }

        /// <summary>
        /// Call from Instrument Shortkey and Onscreen Keyboard driver to 
        /// Cancel adding a new table row. The table may be in any state. 
        /// </summary>
        public void CancelNewTableRow()
        {
            // Call the Shortkey processing function with a boxed value so that it will accept any type of table
            LocalValue<LocalDataTable> boxedValue = new LocalValue<LocalDataTable> ("table") {Value = GetCurrentFreqTable()};
            TableEditingUtilities.CancelNewTableRow(boxedValue);
        }
        #endregion
    }
}
