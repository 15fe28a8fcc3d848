using Agilent.SA.Vsa;
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Agilent.SA.Application;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Controls.Infrastructure;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// ViewData that holds common Widgets used by Editable and Immutable Limits.
    /// </summary>
    public abstract partial class LimitViewData : ViewData
    {
        /// <summary>
        /// The limit x values
        /// </summary>
        protected IListParameterArray _limitXArray;

        /// <summary>
        /// The limit lower values
        /// </summary>
        private IListParameterArray _limitLowerArray;

        /// <summary>
        /// The limit upper values
        /// </summary>
        protected IListParameterArray _limitUpperArray;

        /// <summary>
        /// The limit trace array
        /// </summary>
        private IIntParameterArray _limitTraceArray;

        /// <summary>
        /// The limit type array
        /// </summary>
        private IEnumParameterArray _limitTypeArray;

        /// <summary>
        /// The current selected index for the limit being edited.
        /// </summary>
        private IIntParameter _selectedLimit;

        /// <summary>
        /// Used to determine if we have inserted a row. If we have inserted we do not persist the row until further action is
        /// taken.
        /// </summary>
        private bool _isRowInserted;

        /// <summary>
        /// The limit freq interpolation array
        /// </summary>
        private IEnumParameterArray _limitFreqInterpolationArray;

        /// <summary>
        /// The limit rel to cf array
        /// </summary>
        private IBooleanParameterArray _limitRelToCfArray;

        /// <summary>
        /// The limit amptd interpolation array
        /// </summary>
        private IEnumParameterArray _limitAmptdInterpolationArray;

        /// <summary>
        /// The limit rel to rl array
        /// </summary>
        private IBooleanParameterArray _limitRelToRlArray;

        /// <summary>
        /// The limit description
        /// </summary>
        private IListParameter _limitDescription;

        /// <summary>
        /// The limit comment
        /// </summary>
        private IListParameter _limitComment;

        /// <summary>
        /// The limit x offset array
        /// </summary>
        private ITimeFreqParameterArray _limitXOffsetArray;

        /// <summary>
        /// The limit y offset array
        /// </summary>
        private IRelativeAmplitudeParameterArray _limitYOffsetArray;

        /// <summary>
        /// The LocalInt for the GoToRow
        /// </summary>
        private LocalIntValue _limitGoToRow;

        /// <summary>
        /// The selected index local int value
        /// </summary>
        private LocalIntValue _selectedIndexLocalIntValue;

        /// <summary>
        /// The WhichLimit Local enum value
        /// </summary>
        protected LocalEnumValue<WhichLimit> _whichLimitLocalEnumValue;

        /// <summary>
        /// The LimitBuildFromTrace Local Enum value
        /// </summary>
        protected LocalEnumValue<WhichTrace> _limitBuildFromTraceLocalEnumValue;

        /// <summary>
        /// The traces that are hidden from the trace choices.
        /// </summary>
        protected WhichTrace[] TracesToBeDisabled;

        /// <summary>
        /// The _xy table undo redo manager
        /// </summary>
        private XYTableUndoRedoManager _xyTableUndoRedoManager;

        /// <summary>
        /// Performance Enhancement: to avoid the logic reiterating on handlers of functions (Write-Read)s of all widgets
        /// defined on that sweep. Therefore a flag is used to detect change in values to avoid such enormous function calls.
        /// </summary>
        private bool _isSelectedLimitChanged;

        /// <summary>
        /// Gets the LimitPropertyCollection IViewData list. These are the collection of widgets used when editing a limit.
        /// </summary>
        public List<IViewDataEx> LimitPropertyCollection
        {
            get;
            private set;
        }

        /// <summary>
        /// Defines the value that determines whether the Limits are Shown or Hidden.
        /// </summary>
        private LocalBoolValue _isLimitVisible;

        /// <summary>
        /// Initializes a new instance of the LimitViewData class.
        /// </summary>
        public LimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Each limit array holds one element per limit. The settings the file checks for null
            // are optional: a measurement without them leaves the field null and its setter skips it.
            this._selectedLimit = this.Data.SafeGet<IIntParameter>("SelectedLimit");
            this._limitXArray = this.Data.SafeGet<IListParameterArray>("LimitX");
            this._limitUpperArray = this.Data.SafeGet<IListParameterArray>("LimitUpper");
            this._limitLowerArray = this.Data.SafeGet<IListParameterArray>("LimitLower");
            this._limitTraceArray = this.Data.SafeGet<IIntParameterArray>("LimitTrace");
            this._limitTypeArray = this.Data["LimitType"] as IEnumParameterArray;
            this._limitFreqInterpolationArray = this.Data["LimitFreqInterpolation"] as IEnumParameterArray;
            this._limitRelToCfArray = this.Data["LimitFreqReference"] as IBooleanParameterArray;
            this._limitAmptdInterpolationArray = this.Data["LimitAmptdInterpolation"] as IEnumParameterArray;
            this._limitRelToRlArray = this.Data["LimitAmptdReference"] as IBooleanParameterArray;
            this._limitDescription = this.Data["LimitDescription"] as IListParameter;
            this._limitComment = this.Data["LimitComment"] as IListParameter;
            this._limitXOffsetArray = this.Data["LimitXOffset"] as ITimeFreqParameterArray;
            this._limitYOffsetArray = this.Data["LimitYOffset"] as IRelativeAmplitudeParameterArray;
            this.TracesToBeDisabled = new WhichTrace[0];
            this.LimitPropertyCollection = new List<IViewDataEx>();

            // Limits are shown unless a measurement hides them.
            this._isLimitVisible = new LocalBoolValue("LimitsVisible") { Value = true };
            this.AddValue(this._isLimitVisible);

            if (this.Data.Contains("LimitXUnits"))
            {
                this.AddValue(new EnumParamValue(this.Data, "LimitXUnits", typeof(EnumFreqTime)));
            }

            // One property slice, one choice and one table per unit, type and y reference for
            // each limit; LimitDisplay has one element per limit.
            this.AddValue(new LocalValue<LocalDataTable>("SelectedLimitTable"));
            var limitChoices = new Dictionary<object, LabelProvider>();
            int limitCount = ((IParameterArray)this.Data.SafeGet<IBooleanParameterArray>("LimitDisplay")).Size;
            for (int limNum = 1; limNum <= limitCount; limNum++)
            {
                int number = limNum;
                limitChoices.Add(number, new LabelProvider { LabelFunc = () => string.Format(SoftpanelResources.LimitFormat, number) });
                this.LimitPropertyCollection.Add(new LimitViewDataSlice(meas, limNum - 1, info, serviceContext));
                foreach (var xAxisUnit in new[] { EnumFreqTime.Freq, EnumFreqTime.Time })
                {
                    foreach (var limitType in new[] { LimitUpperLower.Upper, LimitUpperLower.Lower })
                    {
                        foreach (var yFixedOrRelToRef in new[] { LimitControlMode.Fixed, LimitControlMode.Relative })
                        {
                            var table = this.CreateEmptyLimitTable(limNum, xAxisUnit, limitType, yFixedOrRelToRef);
                            this.AddIndexColumn(table);
                            if (xAxisUnit == EnumFreqTime.Time)
                            {
                                this.AddXTimeAxisColumn(table, this.Data, this._limitXArray[limNum - 1]);
                            }
                            else
                            {
                                this.AddXFreqAxisColumn(table, this.Data, this._limitXArray[limNum - 1]);
                            }

                            this.AddYAxisColumn(table, this.Data, this.GetLimitYArray(limitType)[limNum - 1], yFixedOrRelToRef);
                        }
                    }
                }
            }

            // The offsets show the selected limit's element (limit numbers are 1-based).
            var xOffset = new NumericParamValue(this.Data, "LimitXOffset", this._selectedLimit.Value - 1) { LabelFunc = SoftpanelResources.Methods.XOffset };
            var yOffset = new NumericParamValue(this.Data, "LimitYOffset", this._selectedLimit.Value - 1) { LabelFunc = SoftpanelResources.Methods.YOffset };
            this.AddValue(xOffset);
            this.AddValue(yOffset);

            // A new selected limit moves the offsets to it, then OnSelectedLimitChanged refills
            // the table and every per-limit value.
            this.AddValue(new EnumParamValue(this.Data, "SelectedLimit", limitChoices)
            {
                LabelFunc = SoftpanelResources.Methods.SelectLimit,
                OnChange = () =>
                {
                    xOffset.ActiveIndex = this._selectedLimit.Value - 1;
                    yOffset.ActiveIndex = this._selectedLimit.Value - 1;
                    this.OnSelectedLimitChanged();
                },
            });

            // The selected row is 0-based and the go-to row 1-based.
            this._selectedIndexLocalIntValue = new LocalIntValue("SelectedLimitIndex")
            {
                OnChange = value =>
                {
                    this._isSelectedLimitChanged = true;
                    TableUtil.SetGoToRow(value, this._limitGoToRow);
                }
            };
            this.AddValue(this._selectedIndexLocalIntValue);
            this._limitGoToRow = new LocalIntValue("LimitGoToRow")
            {
                LabelFunc = SoftpanelResources.Methods.GoToRow,
                OnChange = value =>
                {
                    var listParams = new List<IListParameterArray>() { this._limitXArray, this.GetLimitYArray() };
                    TableUtil.GoToRow(value, this._limitGoToRow, this._selectedIndexLocalIntValue, this._selectedLimit, listParams, this._isSelectedLimitChanged);
                    this._isSelectedLimitChanged = false;
                },
                Range = new DoubleRange(0, 1000, RangeOptions.IsInteger),
                Value = this._selectedIndexLocalIntValue.Value + 1,
                CalcStepFunc = (value, increment) => increment
            };
            this.AddValue(this._limitGoToRow);
            this.AddValue(new TransformedValue<IListParameter>("SelectedLimitXArray") { GetFunction = this.GetLimitEditXArray });
            this.AddValue(new TransformedValue<IListParameter>("SelectedLimitYArray") { GetFunction = this.GetLimitEditYArray });

            // Each per-limit setting writes the selected limit's element of its array.
            string editLimit = SoftpanelResources.Methods.EditLimitTitle() + " ";
            this.AddValue(new LocalEnumValue<EnumLogLin>("LimitFreqInterpolation")
            {
                LabelFunc = SoftpanelResources.Methods.FreqInterpolation,
                OnChange = value => EditorUtil.SetEnumArrayValue((int)value, this._selectedLimit, this._limitFreqInterpolationArray, editLimit + SoftpanelResources.Methods.FreqInterpolation()),
            });
            this.AddValue(new LocalEnumValue<LimitControlMode>("LimitFreqReference")
            {
                LabelFunc = SoftpanelResources.Methods.FreqReference,
                OnChange = value => EditorUtil.SetBooleanArrayValue(value == LimitControlMode.Relative, this._selectedLimit, this._limitRelToCfArray, editLimit + SoftpanelResources.Methods.FreqReference()),
            });
            this.AddValue(new LocalEnumValue<EnumLogLin>("LimitAmptdInterpolation")
            {
                LabelFunc = SoftpanelResources.Methods.AmptdInterpolation,
                OnChange = value => EditorUtil.SetEnumArrayValue((int)value, this._selectedLimit, this._limitAmptdInterpolationArray, editLimit + SoftpanelResources.Methods.AmptdInterpolation()),
            });

            // The y reference picks the fixed or the relative table, so the table is picked again.
            this.AddValue(new LocalEnumValue<LimitControlMode>("LimitAmptdReference")
            {
                LabelFunc = SoftpanelResources.Methods.AmptdReference,
                OnChange = value =>
                {
                    EditorUtil.SetBooleanArrayValue(value == LimitControlMode.Relative, this._selectedLimit, this._limitRelToRlArray, editLimit + SoftpanelResources.Methods.AmptdReference());
                    this.SetLimitTable(this._selectedLimit);
                },
            });
            this.AddValue(new LocalValue<string>("LimitDescription")
            {
                LabelFunc = SoftpanelResources.Methods.Description,
                OnChange = value => EditorUtil.SetStringListValue(value, this._selectedLimit, this._limitDescription, editLimit + SoftpanelResources.Methods.Description()),
            });
            this.AddValue(new LocalValue<string>("LimitComment")
            {
                LabelFunc = SoftpanelResources.Methods.Comment,
                OnChange = value => EditorUtil.SetStringListValue(value, this._selectedLimit, this._limitComment, editLimit + SoftpanelResources.Methods.Comment()),
            });

            this.AddLimitTestTraceValue();
            this.AddLimitBuildFromTraceValue();
            this.AddLimitBuildValue();
            this.AddLimitCopyFromLimitValue();
            this.AddLimitCopyValue();
            this.AddLimitScaleXAxisValue();
            this.AddLimitApplyOffsetsAction();
            this.AddLimitDeleteValue();
        }

        /// <summary>
        /// Gets the current x axis unit.
        /// </summary>
        /// <returns>The current x axis unit.</returns>
        protected abstract EnumFreqTime GetCurrentXAxisUnit();

        /// <summary>
        /// Called when [selected limit changed].
        /// </summary>
        public void OnSelectedLimitChanged()
        {
            // The table is set first; each later setter reads the same 1-based selected limit.
            this.SetLimitTable(this._selectedLimit);
            this.SetTestTrace(this._selectedLimit);
            this.SetFreqInterpolation(this._selectedLimit);
            this.SetFreqReference(this._selectedLimit);
            this.SetAmptdInterpolation(this._selectedLimit);
            this.SetAmptdReference(this._selectedLimit);
            this.SetDescription(this._selectedLimit);
            this.SetComment(this._selectedLimit);
        }

        /// <summary>
        /// Adds the limit test trace value.
        /// </summary>
        protected virtual void AddLimitTestTraceValue()
        {
            var testTraceValue = new LocalEnumValue<WhichTrace>("LimitTestTrace")
            {
                LabelFunc = SoftpanelResources.Methods.TestTrace,
                OnChange = value =>
                {
                    string operationString = SoftpanelResources.Methods.EditLimitTitle() + " " + SoftpanelResources.Methods.TestTrace();
                    EditorUtil.SetIndexArrayValue((int)value, this._selectedLimit, this._limitTraceArray, operationString);
                },
            };

            //// Disable the Math Functions trace choices.
            testTraceValue.Values.Where(i => TracesToBeDisabled.Contains((WhichTrace)i.Value)).ForEach(i => i.IsVisible = false);
            this.AddValue(testTraceValue);

            // The initial value is shown only when a limit is already selected;
            // OnSelectedLimitChanged fills it later.
            if (this._selectedLimit != null)
            {
                this.SetTestTrace(this._selectedLimit);
            }
        }

        /// <summary>
        /// Adds the limit build from trace value.
        /// </summary>
        protected virtual void AddLimitBuildFromTraceValue()
        {
            this._limitBuildFromTraceLocalEnumValue = new LocalEnumValue<WhichTrace>("LimitBuildFromTrace")
            {
                LabelFunc = SoftpanelResources.Methods.BuildFromTraceTitle
            };

            // This uses the same hiding rule as the test-trace choices, so disabled traces cannot
            // be build sources.
            this._limitBuildFromTraceLocalEnumValue.Values.Where(i => TracesToBeDisabled.Contains((WhichTrace)i.Value)).ForEach(i => i.IsVisible = false);
            this.AddValue(this._limitBuildFromTraceLocalEnumValue);
        }

        /// <summary>
        /// Adds the limit copy from limit value.
        /// </summary>
        protected virtual void AddLimitCopyFromLimitValue()
        {
            this._whichLimitLocalEnumValue = new LocalEnumValue<WhichLimit>("LimitCopyFromLimit")
            {
                LabelFunc = SoftpanelResources.Methods.CopyFromLimitTitle
            };

            this.AddValue(this._whichLimitLocalEnumValue);
        }

        /// <summary>
        /// Adds the limit apply offsets action.
        /// </summary>
        protected virtual void AddLimitApplyOffsetsAction()
        {
            // The apply-offsets action exists only when both offset arrays are present.
            if (this._limitXOffsetArray != null && this._limitYOffsetArray != null)
            {
                var value = new ActionValue("LimitApplyOffsetsToTable")
                {
                    LabelFunc = SoftpanelResources.Methods.ApplyOffsetToLimitTable,
                    Action = () =>
                    {
                        if (this._selectedLimit != null)
                        {
                            LimitUiFunctionality.UpdateOffset(this.Data, this._selectedLimit.Value);
                        }
                    },
                };
                this.AddValue(value);
            }
        }

        /// <summary>
        /// Gets the limit type.
        /// </summary>
        /// <param name="limitTypeArray">The limit type array.</param>
        /// <returns>returns the limit type</returns>
        private LimitUpperLower GetLimitType(IEnumParameterArray limitTypeArray)
        {
            // With no type array, the cast of 0 gives the first LimitUpperLower value. This call
            // needs _selectedLimit to be non-null.
            var currentLimitType = (LimitUpperLower)((limitTypeArray != null) ? (int)limitTypeArray[this._selectedLimit.Value - 1].Value : 0);
            return currentLimitType;
        }

        #region Table stuff

        /// <summary>
        /// Called when [undo redo lists changed].
        /// </summary>
        public void OnUndoRedoListsChanged()
        {
            // The stored snapshot is refreshed after undo or redo, so the next edit is compared
            // with the restored values.
            this._xyTableUndoRedoManager.StoreCurrentXyValues();
        }

        /// <summary>
        /// Sorts Stores the sort store set focus and notify.
        /// </summary>
        public void SortStoreSetFocusAndNotify()
        {
            // The flag is set by NewRowCommitAction, which has already sorted and stored the new
            // row. The first call after a commit only clears the flag, so that row is not stored a
            // second time.
            if (this._isRowInserted)
            {
                this._isRowInserted = false;
                return;
            }

            // The manager compares these values with its stored snapshot. xIsChanged and
            // yIsChanged report which column differs.
            var xValues = this._limitXArray[this._selectedLimit.Value - 1].Value.OfType<double>().ToList();
            var limitType = this.GetLimitType(this._limitTypeArray);
            var limitYArray = this.GetLimitYArray(limitType);
            // Limit numbers are 1-based while the parameter arrays are 0-based, so limit 1 reads
            // element 0. The same offset is used in every indexer in this class.
            var yValues = limitYArray[this._selectedLimit.Value - 1].Value.OfType<double>().ToList();
            int selectedLimit = this._selectedLimit.Value;
            bool xIsChanged = false;
            bool yIsChanged = false;
            this._xyTableUndoRedoManager.RestorePreviousXYValues(xValues, yValues, selectedLimit, out xIsChanged, out yIsChanged);

            // If neither column changed since the last snapshot, nothing is sorted, stored or
            // recorded for undo.
            if (!xIsChanged && !yIsChanged)
            {
                return;
            }

            var localDataTable = (LocalValue<LocalDataTable>)this.Values["SelectedLimitTable"];
            CellPosition cellPosition = localDataTable.Value.CurrentCell;
            int selectedRowIndex = cellPosition.RowIndex;
            int selectedColumnIndex = cellPosition.ColumnIndex;
            // The current cell's row selects the edited point in the unsorted lists. This assumes
            // the table rows and the lists are still in step.
            double currentXValue = xValues[selectedRowIndex];
            double currentYValue = yValues[selectedRowIndex];

            var tableCollectionChangedNotifier = localDataTable.Value.ModelCollectionChangedNotifier as LocalDataTable.TableCollectionChangedNotifier;

            // If the table has no notifier of this type, the edit is not sorted or recorded.
            if (tableCollectionChangedNotifier != null)
            {
                // This overload is passed as the delegate, so replaying the action comes back
                // through the same snapshot check.
                _xyTableUndoRedoManager.DoAction(new XYTableActionDelegate(SortStoreSetFocusAndNotify), tableCollectionChangedNotifier, xValues, yValues, selectedLimit, currentXValue, currentYValue, localDataTable, selectedColumnIndex);
            }
        }

        /// <summary>
        /// Method to cancel out of a row being inserted in limit table
        /// </summary>
        public void CancelNewTableRow()
        {
            var value = (LocalValue<LocalDataTable>)this.Values["SelectedLimitTable"];
            TableEditingUtilities.CancelNewTableRow(value);
        }

        /// <summary>
        /// Sets the limit x units.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="val">The val.</param>
        private void SetLimitXUnits(IParameter param, EnumFreqTime val)
        {
            var messageBox = new XMessageBox()
            {
                Message = string.Format(MessageResource.MsgXAxisUnit, Environment.NewLine),
                Buttons = DialogButtons.OK | DialogButtons.Cancel,
                Placement = Placement.Center,
                TakeFocus = true
            };

            // The unit is written only when the user confirms with OK; Cancel leaves every limit
            // unchanged.
            messageBox.CloseAction = () =>
            {
                DialogButtons result = messageBox.Result;
                if (result == DialogButtons.OK)
                {
                    this.Values["LimitXUnits"].Value = val;
                }
            };

            this.ServiceContext.Get<IDialogService>().Show(messageBox);
        }

        /// <summary>
        /// Changes the limit x units.
        /// </summary>
        private void ChangeLimitXUnits()
        {
            ILimitParamFactory limitFunctionality = this.GetLimitFunctionality();
            // Every limit is deleted before the axis unit changes, because existing points would
            // be read in the wrong unit.
            limitFunctionality.DeleteAllLimits();

            this.SetLimitTable(this._selectedLimit);

            ((LocalEnumValue<EnumLogLin>)this.Values["LimitFreqInterpolation"]).IsReadOnly = (EnumFreqTime)((EnumParamValue)this.Values["LimitXUnits"]).Value != EnumFreqTime.Frequency;
            // Frequency interpolation only applies on a frequency axis, which is why it is
            // read-only for time.
            if ((EnumFreqTime)((EnumParamValue)this.Values["LimitXUnits"]).Value == EnumFreqTime.Frequency)
            {
                Units xOffsetUnit = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                var xOffsetConverter = new NumericConverter(Units.Hz, 4);
                ((NumericParamValue)this.Values["LimitXOffset"]).Units = xOffsetUnit;
                ((NumericParamValue)this.Values["LimitXOffset"]).Converter = xOffsetConverter;
            }
            else
            {
                // The time offset accepts ks through ns, with 4 significant digits, like the Hz
                // converter.
                Units xOffsetUnit = Units.ParseWithoutSemantics(new string[] { "ks", "s", "ms", "us", "ns" });
                var xOffsetConverter = new NumericConverter(new Units("s, ks, ms, us, ns"), 4);
                ((NumericParamValue)this.Values["LimitXOffset"]).Units = xOffsetUnit;
                ((NumericParamValue)this.Values["LimitXOffset"]).Converter = xOffsetConverter;
            }
        }

        /// <summary>
        /// Gets limits LimitFunctionality.
        /// </summary>
        /// <returns>Limit Functionality Class</returns>
        private ILimitParamFactory GetLimitFunctionality()
        {
            var limitFunctionality = (ILimitParamFactory)this.Data["LimitFunctionality"];
            return limitFunctionality;
        }

        /// <summary>
        /// Gets the limit edit x array.
        /// </summary>
        /// <returns>selected limit arrays.</returns>
        private IListParameter GetLimitEditXArray()
        {
            var value = this._limitXArray[this._selectedLimit.Value - 1];
            return value;
        }

        /// <summary>
        /// Gets the limit edit y array.
        /// </summary>
        /// <returns>selected limit arrays.</returns>
        private IListParameter GetLimitEditYArray()
        {
            var limitType = this.GetLimitType(this._limitTypeArray);
            // Any type other than Lower edits the upper array.
            var limitYArray = limitType == LimitUpperLower.Lower ? this._limitLowerArray : this._limitUpperArray;
            var value = limitYArray[this._selectedLimit.Value - 1];
            return value;
        }

        /// <summary>
        /// Sets the test trace.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetTestTrace(IIntParameter selectedLimit)
        {
            // The trace array holds 1-based trace numbers and WhichTrace is 0-based. A stored 1
            // shows as the first enum member (value 0).
            this.Values["LimitTestTrace"].Value = (WhichTrace)((this._limitTraceArray[selectedLimit.Value - 1].Value) - 1);
        }

        /// <summary>
        /// Sets the comment.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetComment(IIntParameter selectedLimit)
        {
            if (this._limitComment != null)
            {
                this.Values["LimitComment"].Value = this._limitComment.Value[selectedLimit.Value - 1];
            }
        }

        /// <summary>
        /// Sets the description.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetDescription(IIntParameter selectedLimit)
        {
            if (this._limitDescription != null)
            {
                this.Values["LimitDescription"].Value = this._limitDescription.Value[selectedLimit.Value - 1];
            }
        }

        /// <summary>
        /// Sets the amptd reference.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetAmptdReference(IIntParameter selectedLimit)
        {
            if (this._limitRelToRlArray != null)
            {
                this.Values["LimitAmptdReference"].Value = this._limitRelToRlArray[selectedLimit.Value - 1].Value ? LimitControlMode.Relative : LimitControlMode.Fixed;
            }
        }

        /// <summary>
        /// Sets the amptd interpolation.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetAmptdInterpolation(IIntParameter selectedLimit)
        {
            if (this._limitAmptdInterpolationArray != null)
            {
                this.Values["LimitAmptdInterpolation"].Value = this._limitAmptdInterpolationArray[selectedLimit.Value - 1].Value;
            }
        }

        /// <summary>
        /// Sets the freq reference.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetFreqReference(IIntParameter selectedLimit)
        {
            if (this._limitRelToCfArray != null)
            {
                this.Values["LimitFreqReference"].Value = this._limitRelToCfArray[selectedLimit.Value - 1].Value ? LimitControlMode.Relative : LimitControlMode.Fixed;
            }
        }

        /// <summary>
        /// Sets the freq interpolation.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetFreqInterpolation(IIntParameter selectedLimit)
        {
            if (this._limitFreqInterpolationArray != null)
            {
                this.Values["LimitFreqInterpolation"].Value = this._limitFreqInterpolationArray[selectedLimit.Value - 1].Value;
            }
        }

        /// <summary>
        /// Sets the limit table.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void SetLimitTable(IIntParameter selectedLimit)
        {
            var limitType = this.GetLimitType(this._limitTypeArray);
            var limitMode = LimitControlMode.Fixed;

            if (this._limitRelToRlArray != null)
            {
                limitMode = this._limitRelToRlArray[selectedLimit.Value - 1].Value ? LimitControlMode.Relative : LimitControlMode.Fixed;
            }

            // This looks up a table already added under that name by CreateEmptyLimitTable. If the
            // combination was never created, the cast gets no table.
            string tableName = GetTableName(selectedLimit.Value, this.GetCurrentXAxisUnit(), limitType, limitMode);
            var localDataTable = (LocalDataTable)(this.Values[tableName]);
            this.Values["SelectedLimitTable"].Value = localDataTable;
        }

        /// <summary>
        /// Creates the empty limit table.
        /// </summary>
        /// <param name="limNum">The lim num.</param>
        /// <param name="xAxisUnit">Unit of the x axis.</param>
        /// <param name="limitType">Type of the limit.</param>
        /// <param name="yFixedOrRelToRef">The y fixed or rel to ref.</param>
        /// <returns>A LocalDataTable</returns>
        private LocalDataTable CreateEmptyLimitTable(int limNum, EnumFreqTime xAxisUnit, LimitUpperLower limitType, LimitControlMode yFixedOrRelToRef)
        {
            string tableName = GetTableName(limNum, xAxisUnit, limitType, yFixedOrRelToRef);

            var tableCollectionChangedNotifier = new LocalDataTable.TableCollectionChangedNotifier();

            var localDataTable = new LocalDataTable(tableName)

            {
                RowCountFunction = () => this.GetTableCount(limNum, limitType),
                DeleteAction = (index, count) =>
                {
                    this.OnDeleteAction(index, count, limNum, limitType, tableCollectionChangedNotifier);
                },
                NewRowInitializationAction = (viewTable, row, index) =>
                {
                    this.NewRowInitializationAction(viewTable, row, index, limNum, limitType);
                },
                NewRowCommitAction = (row, index) =>
                {
                    this.NewRowCommitAction(row, index, limNum, limitType, tableCollectionChangedNotifier);
                },
                ModelCollectionChangedNotifier = tableCollectionChangedNotifier
            };

            this.AddValue(localDataTable);

            // The y list value is named after its table, so each table and y list pair has a
            // unique name.
            var valueName = tableName + "YArray";
            var limitYArray = this.GetLimitYArray(limitType);
            var yListValue = new ListParamValue(limitYArray[limNum - 1], valueName);
            this.AddValue(yListValue);

            // Each y list is watched, so changes made outside the grid still update the row count.
            yListValue.OnChange = () =>
            {
                //// When the table row count differs from the length of the underlying list,
                //// resetting the notifier informs the table that a row was added or removed.
                if (localDataTable.RowCount != yListValue.Value.Length)
                {
                    tableCollectionChangedNotifier.Reset();
                }
            };

            return localDataTable;
        }

        /// <summary>
        /// Adds the index column.
        /// This is a virtual method so that derived data can overload this to change the resource string if needed
        /// </summary>
        /// <param name="table">The table.</param>
        protected virtual void AddIndexColumn(LocalDataTable table)
        {
            table.AddColumn(new TableResultColumn("IndexColumn")
            {
                LabelFunction = () => "#",
                GetFunction = (i) => (i + 1).ToString()
            });
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <param name="limitNum">The limit num.</param>
        /// <param name="xAxisUnit">Unit of the x axis.</param>
        /// <param name="upperLower">The Upper or Lower limit.</param>
        /// <param name="yFixedOrRelToRef">The fixed or relative y axis.</param>
        /// <returns>
        /// The name of the table
        /// </returns>
        private static string GetTableName(int limitNum, EnumFreqTime xAxisUnit, LimitUpperLower upperLower, LimitControlMode yFixedOrRelToRef)
        {
            // The name keys the table widget by unit, type, mode and limit. For example:
            // LimitTableFrequencyUpperFixed1.
            return "LimitTable" + xAxisUnit.ToString() + upperLower.ToString() + yFixedOrRelToRef.ToString() + limitNum.ToString();
        }

        /// <summary>
        /// Method to handle event of a row being committed from inserting or adding a new row in limit table
        /// </summary>
        /// <param name="newRow">a ITableRow created by the inserter</param>
        /// <param name="index">index of the inserted/added row</param>
        /// <param name="limNum">Selected Limit</param>
        /// <param name="limitType">Upper or lower</param>
        /// <param name="notifier">outputs an event when default data values are inserted/ a new row is inserted </param>
        private void NewRowCommitAction(ITableRow newRow, int index, int limNum, LimitUpperLower limitType, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();

            if (undoRedoService != null)
            {
                // When no undo service is available, the committed row is not written to the limit
                // at all.
                undoRedoService.TransactChange(
                    SoftpanelResources.Methods.InsertRowBelow,
                    () =>
                {
                    var xArray = this._limitXArray[limNum - 1].Value.OfType<double>().ToList();
                    var limitYArray = this.GetLimitYArray(limitType);
                    var yArray = limitYArray[limNum - 1].Value.OfType<double>().ToList();
                    int selectedLimity = this._selectedLimit.Value;

                    var localDataTable = (LocalValue<LocalDataTable>)this.Values["SelectedLimitTable"];
                    CellPosition position = (localDataTable.Value).CurrentCell;
                    int selectedColumnIndex = position.ColumnIndex;
                    // The new row's cells are cast straight to double, so
                    // NewRowInitializationAction must have set them.
                    double currentXValue = (double)newRow["XAxisColumn"].Value;
                    double currentYValue = (double)newRow["YAxisColumn"].Value;

                    // The new point goes in at the grid's index first; the sort that follows moves
                    // it into x order.
                    xArray.Insert(index, currentXValue);
                    yArray.Insert(index, currentYValue);

                    // The flag is set before the sort and store, so the next call to the
                    // parameterless SortStoreSetFocusAndNotify returns early and the new row is
                    // not sorted twice.
                    this._isRowInserted = true;

                    this.SortStoreSetFocusAndNotify(notifier, xArray, yArray, selectedLimity, currentXValue, currentYValue, localDataTable, selectedColumnIndex);
                    // The snapshot is taken after the sorted arrays are stored, so the next edit
                    // is compared against the table that now includes this row.
                    this._xyTableUndoRedoManager.StoreCurrentXyValues();
                });
            }
        }

        /// <summary>
        /// Helper function to encapsulate sorting all arrays, updating array stores, updating cell focus, and notifying the tableChangedNotifier.
        /// </summary>
        /// <param name="notifier">Notifier used to notify the grid that the underlying source has changed. This will make it re-run the underlying arrays.</param>
        /// <param name="xValues">The x values to be sorted.</param>
        /// <param name="yValues">The y values to be sorted.</param>
        /// <param name="selectedLimit">The current selected limit</param>
        /// <param name="currentXValue">The current x table value </param>
        /// <param name="currentYValue">The current y table value.</param>
        /// <param name="table">The local data table value.</param>
        /// <param name="selectedColumnIndex">Index of the selected column in the table. Used for focusing on the inserted cell.</param>
        private void SortStoreSetFocusAndNotify(
                    LocalDataTable.TableCollectionChangedNotifier notifier, 
                    List<double> xValues, 
                    List<double> yValues, 
                    int selectedLimit, 
                    double currentXValue, 
                    double currentYValue, 
                    LocalValue<LocalDataTable> table, 
                    int selectedColumnIndex)
        {
            //// Sorted both the arrays 
            List<double> sortedXArray;
            List<double> sortedYArray;
            // The x and y lists are sorted together so that each y stays paired with its x.
            TableEditingUtilities.SortedValues(xValues, yValues, out sortedXArray, out sortedYArray);

            //// Store new arrays
            this._limitXArray[selectedLimit - 1].Value = new ListValue(sortedXArray.ToArray());
            LimitUpperLower currentLimitType = this.GetLimitType(this._limitTypeArray);
            IListParameterArray limitYArray = this.GetLimitYArray(currentLimitType);
            limitYArray[selectedLimit - 1].Value = new ListValue(sortedYArray.ToArray());

            //// Set focus on cell added
            int foundRowIndex = -1;
            // There is no break, so if duplicate points match, focus goes to the last matching
            // row.
            for (int i = 0; i < sortedXArray.Count; i++)
            {
                if (currentXValue == sortedXArray[i] && currentYValue == sortedYArray[i])
                {
                    foundRowIndex = i;
                }
            }

            // When no row matches, the focus is left unchanged but the grid is still reset.
            if (foundRowIndex != -1)
            {
                table.Value.CurrentCell = new CellPosition(foundRowIndex, selectedColumnIndex);
                table.Value.FocusCurrentCell();
            }

            //// Updates the grid
            notifier.Reset();
        }

        /// <summary>
        /// Method to initialize the values of the new row 
        /// </summary>
        /// <param name="viewTable">The entire view table</param>
        /// <param name="newRow">The new element in the view table which has to be initialized</param>
        /// <param name="newRowIndex">The index at which this row will be inserted/added</param>
        /// <param name="limNum">The limit against which the new row will be added</param>
        /// <param name="limitType">Upper or lower</param>
        protected virtual void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex, int limNum, LimitUpperLower limitType)
        {
            IListParameter xListParam = this._limitXArray[limNum - 1];
            var limitYArray = this.GetLimitYArray(limitType);
            IListParameter yListParam = limitYArray[limNum - 1];

            // A new row copies the row above it. At index 0 (rowIndex -1), or past the end,
            // defaults are used instead.
            int rowIndex = newRowIndex - 1;

            if (rowIndex > -1 && rowIndex < viewTable.Count)
            {
                newRow["XAxisColumn"].Value = xListParam.Value[rowIndex];
                newRow["YAxisColumn"].Value = yListParam.Value[rowIndex];
            }
            else
            {
                bool xAxisIsFreq = false;

                //// Widget may be null during design-time.
                if (this.Values["LimitXUnits"] != null)
                {
                    xAxisIsFreq = (EnumFreqTime)((EnumParamValue)this.Values["LimitXUnits"]).Value == EnumFreqTime.Frequency;
                }
                
                // Default x is the center frequency, and only for a frequency axis that has the
                // parameter; time axes start at 0.
                if (xAxisIsFreq && this.Data.Contains("Center Frequency UI"))
                {
                    var cf = this.Data.SafeGet<IFrequencyParameter>("Center Frequency UI");
                    newRow["XAxisColumn"].Value = cf.Value;
                }
                else
                {
                    newRow["XAxisColumn"].Value = 0d;
                }
                
                // The reference-level default also needs a frequency axis; otherwise y starts at
                // 0.
                if (xAxisIsFreq && this.Data.Contains("ReferenceLevel"))
                {
                    var rl = this.Data.SafeGet<IAmplitudeParameter>("ReferenceLevel");
                    newRow["YAxisColumn"].Value = rl.Value;
                }
                else
                {
                    newRow["YAxisColumn"].Value = 0d;
                }
            }
        }

        /// <summary>
        /// Gets the count of the table.
        /// </summary>
        /// <param name="limNum">The limit num.</param>
        /// <param name="limitType">The Upper/Lower limit type</param>
        /// <returns>
        /// number of XY points
        /// </returns>
        private int GetTableCount(int limNum, LimitUpperLower limitType)
        {
            IListParameter xListParam = this._limitXArray[limNum - 1];
            var limitYArray = this.GetLimitYArray(limitType);
            IListParameter yListParam = limitYArray[limNum - 1];

            // If the x and y lists differ in length, only complete pairs are shown. For example, 5
            // x and 4 y values give 4 rows.
            return Math.Min(xListParam.Value.Length, yListParam.Value.Length);
        }

        /// <summary>
        /// Method handles deletion of points based on index and count corresponding to deleted row
        /// </summary>
        /// <param name="index">Index of the row deleted</param>
        /// <param name="count">Count of number of rows deleted (should be 1 for single row)</param>
        /// <param name="limNum">Selected Limit</param>
        /// <param name="limitType">Upper or lower</param>
        /// <param name="notifier">outputs an event when the deletion of row is done</param>
        private void OnDeleteAction(int index, int count, int limNum, LimitUpperLower limitType, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            IListParameter xListParam = this._limitXArray[limNum - 1];
            var limitYArray = this.GetLimitYArray(limitType);
            IListParameter yListParam = limitYArray[limNum - 1];
            // This deletes only the row at index; the count argument is not passed on.
            TableEditingUtilities.DeleteAction(index, notifier, xListParam, yListParam);
        }

        #endregion

        /// <summary>
        /// Initializes the on dialog open.
        /// </summary>
        public void InitializeOnDialogOpen()
        {
            // The manager reads the y array through a method, so it follows the current upper or
            // lower type rather than a fixed array.
            this._xyTableUndoRedoManager = new XYTableUndoRedoManager(this._limitXArray, this.GetLimitYArray);
            this._xyTableUndoRedoManager.Initialize();
        }

        /// <summary>
        /// Detaches this instance.
        /// </summary>
        public override void Detach()
        {
            // Each collected property widget is detached; the collection must have been filled
            // before this runs.
            for (int i = 0; i < this.LimitPropertyCollection.Count; i++)
            {
                ((ViewData)this.LimitPropertyCollection[i]).Detach();
            }
        }

        /// <summary>
        /// Gets the limit y array.
        /// </summary>
        /// <param name="limitType">Type of the limit.</param>
        /// <returns>The appropriate property array depending on limit type.</returns>
        private IListParameterArray GetLimitYArray(LimitUpperLower limitType)
        {
            // Any type other than Upper maps to the lower array.
            return (limitType == LimitUpperLower.Upper) ? this._limitUpperArray : this._limitLowerArray;
        }

        /// <summary>
        /// Gets the limit y array.
        /// </summary>
        /// <returns>The appropriate property array.</returns>
        private IListParameterArray GetLimitYArray()
        {
            var limitType = this.GetLimitType(this._limitTypeArray);
            return this.GetLimitYArray(limitType);
        }

        /// <summary>
        /// Adds the x freq axis column.
        /// </summary>
        /// <param name="localDataTable">The local data table.</param>
        /// <param name="data">The data.</param>
        /// <param name="xListParam">The x list param.</param>
        private void AddXFreqAxisColumn(LocalDataTable localDataTable, IDataDictionary data, IListParameter xListParam)
        {
            localDataTable.AddColumn(new TableListFreqParameterColumn("XAxisColumn", data, xListParam)
            {
                LabelFunction = () => SoftpanelResources.Methods.Freq
            });
        }

        /// <summary>
        /// Adds the x time axis column.
        /// </summary>
        /// <param name="localDataTable">The local data table.</param>
        /// <param name="data">The data.</param>
        /// <param name="xListParam">The x list param.</param>
        private void AddXTimeAxisColumn(LocalDataTable localDataTable, IDataDictionary data, IListParameter xListParam)
        {
            localDataTable.AddColumn(new TableListTimeParameterColumn("XAxisColumn", data, xListParam)
            {
                LabelFunction = () => SoftpanelResources.Methods.Time()
            });
        }

        /// <summary>
        /// Adds the y axis column.
        /// Virtual so that we can overload and provide and unsupported column for the Immutable Limit diaglog
        /// </summary>
        /// <param name="table">The local data table.</param>
        /// <param name="data">The data.</param>
        /// <param name="yListParam">The y list param.</param>
        /// <param name="yFixedOrRelToRef">The y fixed or rel to ref.</param>
        protected virtual void AddYAxisColumn(LocalDataTable table, IDataDictionary data, IListParameter yListParam, LimitControlMode yFixedOrRelToRef)
        {
            if (yFixedOrRelToRef == LimitControlMode.Fixed)
            {
                table.AddColumn(new TableListAmplitudeParameterColumn("YAxisColumn", data, yListParam)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Amptd(),
                    FormatString = "{0:A5}dBm"
                });
            }
            else
            {
                table.AddColumn(new TableListRelativeAmplitudeParameterColumn("YAxisColumn", data, yListParam)
                {
                    LabelFunction = () => SoftpanelResources.Methods.Amptd(),
                    FormatString = "{0:A5}dB"
                });
            }
        }

        #region Add actions

        /// <summary>
        /// Adds the limit scale x axis value.
        /// </summary>
        protected virtual void AddLimitScaleXAxisValue()
        {
            // Scaling the x axis is offered only when the data holds LimitXUnits.
            if (this.Data.Contains("LimitXUnits"))
            {
                var value = new ActionValue("LimitScaleXAxis")
                {
                    LabelFunc = SoftpanelResources.Methods.ScaleXAxis,
                    Action = () =>
                    {
                        var undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                        if (undoRedoService != null)
                        {
                            // Scaling runs inside an undo transaction, so it can be undone as a
                            // single step.
                            undoRedoService.TransactChange(SoftpanelResources.Methods.ScaleXAxis, this.ScaleLimitXAxis);
                        }
                    }
                };

                this.AddValue(value);
            }
        }

        /// <summary>
        /// Adds the limit copy value.
        /// </summary>
        protected virtual void AddLimitCopyValue()
        {
            var value = new ActionValue("LimitCopy")
            {
                LabelFunc = SoftpanelResources.Methods.Copy,
                Action = () =>
                {
                    var undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                    if (undoRedoService != null)
                    {
                        undoRedoService.TransactChange(SoftpanelResources.Methods.CopyFromLimitTitle, () => 
                        {
                            if (this._selectedLimit != null)
                            {
                                // copy
                                ILimitParamFactory limitFunctionality = this.GetLimitFunctionality();

                                // This copies from the limit chosen in LimitCopyFromLimit into the
                                // selected limit.
                                limitFunctionality.CopyLimit(this._whichLimitLocalEnumValue.Value, this._selectedLimit.Value);                                
                            }
                        });
                    }
                }
            };

            this.AddValue(value);
        }

        /// <summary>
        /// Adds the limit build value.
        /// </summary>
        protected virtual void AddLimitBuildValue()
        {
            var value = new ActionValue("LimitBuild")
            {
                LabelFunc = SoftpanelResources.Methods.Build,
                Action = () =>
                {
                    var undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                    if (undoRedoService != null)
                    {
                        undoRedoService.TransactChange(SoftpanelResources.Methods.BuildFromTraceTitle, () => 
                        {
                            if (this._selectedLimit != null)
                            {
                                ILimitParamFactory limitFunctionality = this.GetLimitFunctionality();

                                // The limit is built from the trace chosen in LimitBuildFromTrace.
                                limitFunctionality.BuildLimit(this._limitBuildFromTraceLocalEnumValue.Value, this._selectedLimit.Value);
                            }
                        });
                    }
                }
            };
            this.AddValue(value);
        }

        /// <summary>
        /// Adds the limit delete value.
        /// </summary>
        protected virtual void AddLimitDeleteValue()
        {
            var value = new ActionValue("LimitDelete")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteLimit,
                Action = () =>
                {
                    if (this._selectedLimit != null)
                    {
                        var messageBox = new XMessageBox()
                        {
                            Message = string.Format(MessageResource.MsgDeleteLimit, this._selectedLimit.Value, Environment.NewLine),
                            Buttons = DialogButtons.OK | DialogButtons.Cancel,
                            Placement = Placement.Center,
                            Icon = MessageBoxIcon.Question,
                            TakeFocus = true
                        };

                        messageBox.CloseAction = () =>
                        {
                            DialogButtons result = messageBox.Result;
                            if (result == DialogButtons.OK)
                            {
                                var undoRedoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                                if (undoRedoService != null)
                                {
                                    undoRedoService.TransactChange(SoftpanelResources.Methods.DeleteLimit, () => 
                                    {
                                        ILimitParamFactory limitFunctionality = this.GetLimitFunctionality();

                                        limitFunctionality.DeleteLimit(this._selectedLimit.Value);
                                    });
                                }

                                // This runs whether or not an undo service was found, so the table
                                // is reselected for the current limit either way.
                                this.SetLimitTable(this._selectedLimit);
                            }
                        };

                        this.ServiceContext.Get<IDialogService>().Show(messageBox);
                    }
                }
            };
            this.AddValue(value);
        }
        #endregion
    }
}
