/*
 * Edits the trace limits stored in a measurement's data dictionary: one point table per limit,
 * that limit's units, offsets, reference, test trace, description and comment, plus actions to
 * copy, delete and apply offsets. The constructor reads the limit parameter arrays by name and
 * builds units and converters. It then pre-builds a LocalDataTable for every combination of limit
 * number, X unit, Y unit and upper/lower type, and registers local values whose OnChange handlers
 * write back into the selected limit's entry. The 1-based SelectedLimit parameter is the shared
 * state: nearly every read and write indexes an array with its value minus one.
 * OnSelectedLimitChanged copies that limit's state into the local values and points
 * SelectedLimitTable at the matching table. Committed table rows are sorted, written back and
 * refocused inside an undo transaction, and InitializeOnDialogOpen must run before any method that
 * uses the XY undo snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SpecAn.VMA.DataStore;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using PhysicalAnalysisResult = Agilent.SpecAn.VMA.DataStore.PhysicalAnalysisResult;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Every value added here is stored in the base class's Values dictionary under a string key,
    /// and later methods find it by that key, so renaming a key means changing each place it is
    /// looked up.
    /// </summary>
    public class TraceLimitViewData : ViewData
    {
        #region Fields

        #region Model

        /// <summary>
        /// The LimitX parameter array
        /// </summary>
        protected IListParameterArray _limitXArray;
        /// <summary>
        /// Lower-limit Y lists, one per limit; GetLimitYArray returns this array whenever the limit
        /// type is not upper.
        /// </summary>
        private IListParameterArray _limitLowerArray;
        /// <summary>
        /// The LimitUpper parameter array
        /// </summary>
        protected IListParameterArray _limitUpperArray;
        /// <summary>
        /// One integer per limit; SetTestTrace reads it and the LimitTestTrace value's OnChange
        /// writes it.
        /// </summary>
        private IIntParameterArray _limitTraceArray;
        /// <summary>
        /// One upper/lower choice per limit; when this array is null, GetLimitType treats the limit
        /// as upper.
        /// </summary>
        private IEnumParameterArray _limitTypeArray;
        /// <summary>
        /// Per-limit X unit enum; together with the Y unit and the type it decides which pre-built
        /// table SetLimitTable shows.
        /// </summary>
        private IEnumParameterArray _limitXUnitArray;
        /// <summary>
        /// Per-limit Y unit enum; OnLimitYUnitsChanged reads the matching local value to pick the Y
        /// column, offset and margin units.
        /// </summary>
        private IEnumParameterArray _limitYUnitArray;
        /// <summary>
        /// The 1-based number of the limit being edited; per-limit arrays are indexed with Value -
        /// 1, so limit 1 is entry 0.
        /// </summary>
        private IIntParameter _selectedLimit;
        /// <summary>
        /// Set by NewRowCommitAction just before it sorts and writes the lists; the next call to
        /// the public SortStoreSetFocusAndNotify clears it and returns at once, so a committed row
        /// is not sorted twice.
        /// </summary>
        private bool _isRowInserted = false;
        /// <summary>
        /// Optional per-limit reference enum; when null, the LimitXReference value is never added
        /// and every later use is skipped behind the same null check.
        /// </summary>
        private IEnumParameterArray _limitXReference;
        /// <summary>
        /// Unlike the arrays of parameters, this is one list parameter whose Value holds one string
        /// per limit, read as Value[limit - 1].
        /// </summary>
        private IListParameter _limitDescription;
        private IListParameter _limitComment;
        /// <summary>
        /// Optional per-limit offsets; the apply-offsets action is added only when both arrays
        /// exist.
        /// </summary>
        private IDoubleParameterArray _limitXOffsetArray;
        private IDoubleParameterArray _limitYOffsetArray;

        #endregion

        #region Display - Enums

        /// <summary>
        /// The which limit local enum value
        /// </summary>
        protected LocalEnumValue<WhichLimit> _whichLimitLocalEnumValue;
        #endregion

        #region Display -  Strings/Numerics

        #endregion

        #region Display - Meta

        /// <summary>
        /// Created only in InitializeOnDialogOpen and null before then, so OnUndoRedoListsChanged,
        /// SortStoreSetFocusAndNotify and row commits need that call to have run first.
        /// </summary>
        private XYTableUndoRedoManager _xyTableUndoRedoManager;
        /// <summary>
        /// Built once in the constructor; the units-changed handlers assign these same objects to
        /// the offset values and to the table columns.
        /// </summary>
        private Units _freqUnits;
        private Units _secondUnits;
        private Units _symbolUnits;
        private Units _dBmUnits;
        private Units _dBUnits;
        private Units _voltUnits;
        private Units _percentUnits;
        private Units _degreeUnits;

        /// <summary>
        /// Each converter is built once over the matching Units and shared by every table column
        /// and offset value that uses that unit; GetXConverter and GetYConverter hand out these
        /// same instances.
        /// </summary>
        private NumericConverter _freqUnitConverter;
        private NumericConverter _secondUnitConverter;
        private NumericConverter _symbolUnitConverter;
        private NumericConverter _dBmUnitConverter;
        private NumericConverter _dBUnitConverter;
        private NumericConverter _voltUnitConverter;
        private NumericConverter _percentUnitConverter;
        private NumericConverter _degreeUnitConverter;
        /// <summary>
        /// Used when a limit's Y unit is LimitYUnitNone, for both the Y column and the margin
        /// value.
        /// </summary>
        private NumericConverter _noUnitConverter;
        private bool _isSelectedLimitChanged;

        private LocalIntValue _limitGoToRow;
        private LocalIntValue _selectedIndexLocalIntValue;
        private LocalBoolValue _isLimitVisible;
        private string limitXReferenceDisabledMsg;

        #endregion

        #region Display - Menus

        /// <summary>
        /// Gets the limit property collection.
        /// </summary>
        /// <value>
        /// The limit property collection.
        /// </value>
        public List<IViewDataEx> LimitPropertyCollection { get; private set; }

        #endregion


        #endregion

        /// <summary>
        /// Initializes a new instance of the TraceLimitViewData class.
        /// </summary>
        public TraceLimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Data is the dictionary from which every limit parameter below is read by name.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // The engine keeps one entry per limit in each array; the optional ones are left null
            // where the measurement has none, which the setters above check.
            _selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
            _limitXArray = Data.SafeGet<IListParameterArray>("LimitX");
            _limitUpperArray = Data.SafeGet<IListParameterArray>("LimitUpper");
            _limitLowerArray = Data.SafeGet<IListParameterArray>("LimitLower");
            _limitTraceArray = Data.SafeGet<IIntParameterArray>("LimitTrace");
            _limitTypeArray = Data.SafeGet<IEnumParameterArray>("LimitType");
            _limitXUnitArray = Data.SafeGet<IEnumParameterArray>("LimitXUnits");
            _limitYUnitArray = Data.SafeGet<IEnumParameterArray>("LimitYUnits");
            // An as-cast gives null rather than throwing when the entry is not of the expected
            // interface, so these five fields can be null and their users check for that.
            _limitXReference = Data["LimitXReference"] as IEnumParameterArray;
            _limitDescription = Data["LimitDescription"] as IListParameter;
            _limitComment = Data["LimitComment"] as IListParameter;
            _limitXOffsetArray = Data["LimitXOffset"] as IDoubleParameterArray;
            _limitYOffsetArray = Data["LimitYOffset"] as IDoubleParameterArray;

            // Most units are parsed from their termination sets without semantics; volts come from
            // a ready-made Units object.
            _freqUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            _secondUnits = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            _symbolUnits = Units.ParseWithoutSemantics(UnitTerminations.SymbolsTerminations);
            _dBmUnits = Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
            _dBUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            _voltUnits = UnitTerminations.VoltUnits;
            _percentUnits = Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
            _degreeUnits = Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
            // Each single-argument converter wraps one unit; the margin converter in
            // OnLimitYUnitsChanged is built separately with a second argument of 2.
            _freqUnitConverter = new NumericConverter(_freqUnits);
            _secondUnitConverter = new NumericConverter(_secondUnits);
            _symbolUnitConverter = new NumericConverter(_symbolUnits);
            _dBmUnitConverter = new NumericConverter(_dBmUnits);
            _dBUnitConverter = new NumericConverter(_dBUnits);
            _voltUnitConverter = new NumericConverter(_voltUnits);
            _percentUnitConverter = new NumericConverter(_percentUnits);
            _degreeUnitConverter = new NumericConverter(_degreeUnits);
            _noUnitConverter = new NumericConverter(Units.NoUnits);

            // One property panel per displayable limit, as the limits panel makes one per
            // LimitDisplay entry.
            var limitCount = Data.SafeGet<IBooleanParameterArray>("LimitDisplay").Size;
            // Each slice gets the 0-based limit index, so OnLimitYUnitsChanged reaches the
            // selected limit's slice as LimitPropertyCollection[selected - 1].
            LimitPropertyCollection = Enumerable.Range(0, limitCount)
                .Select(i => (IViewDataEx)new TraceLimitViewDataSlice(meas, i, info, serviceContext)).ToList();

            // Limits are chosen by their 1-based number; each change of the selected limit shows
            // that limit's units, table and settings.
            AddValue(new EnumParamValue(Data, "SelectedLimit", Enumerable.Range(1, limitCount).ToDictionary(
                         i => (object)i, i => new LabelProvider { LabelFunc = () => string.Format(SoftpanelResources.LimitFormat, i) }))
                     {
                         // The choices are boxed integers 1 to limitCount, each labelled by
                         // formatting its number into LimitFormat, so with four limits the keys
                         // are 1, 2, 3 and 4.
                         LabelFunc = SoftpanelResources.Methods.SelectLimit,
                         OnChange = OnSelectedLimitChanged,
                     });

            // SetLimitTable picks among these by limit, units and type, so every combination has
            // its table.
            for (var limNum = 1; limNum <= limitCount; limNum++)
            {
                // This makes limitCount × (X units) × (Y units) × 2 tables; for example 2 limits
                // with 3 X units and 8 Y units would give 2 × 3 × 8 × 2 = 96 tables, each
                // registered in Values under its own name.
                foreach (LimitXUnit xUnit in Enum.GetValues(typeof(LimitXUnit)))
                {
                    foreach (LimitYUnit yUnit in Enum.GetValues(typeof(LimitYUnit)))
                    {
                        foreach (var limitType in new[] { LimitUpperLower.LimitTypeUpper, LimitUpperLower.LimitTypeLower })
                        {
                            // CreateEmptyLimitTable registers the table and a companion Y-list
                            // value, and returns the table so its three columns can be added.
                            var table = CreateEmptyLimitTable(limNum, xUnit, yUnit, limitType);
                            AddIndexColumn(table);
                            // The X column binds to the limit's single X list whatever the type,
                            // while the Y column binds to the upper or lower list, so a limit's
                            // upper and lower tables share X but not Y points.
                            AddXAxisColumn(table, Data, _limitXArray[limNum - 1], xUnit);
                            AddYAxisColumn(table, Data, GetLimitYArray(limitType)[limNum - 1], yUnit);
                        }
                    }
                }
            }
            // Holds a reference to one of the pre-built tables; SetLimitTable swaps which one, and
            // the row and sort handlers read the current cell through it.
            AddValue(new LocalValue<LocalDataTable>("SelectedLimitTable"));

            // The offsets show the selected limit's entry; their units follow the limit's units.
            AddValue(new NumericParamValue(Data, "LimitXOffset", 0)
                     {
                         LabelFunc = SoftpanelResources.Methods.XOffset,
                         Modifier = new ValueModifier<ParamValue>(p => { p.ActiveIndex = _selectedLimit.Value - 1; }, _selectedLimit),
                     });
            // Like the X offset above, the modifier runs whenever _selectedLimit changes and sets
            // ActiveIndex to that limit's 0-based entry, so selecting limit 3 makes the value read
            // and write element 2 of the offset array.
            AddValue(new NumericParamValue(Data, "LimitYOffset", 0)
                     {
                         LabelFunc = SoftpanelResources.Methods.YOffset,
                         Modifier = new ValueModifier<ParamValue>(p => { p.ActiveIndex = _selectedLimit.Value - 1; }, _selectedLimit),
                     });

            // Added only when the reference array exists; every later Values["LimitXReference"]
            // lookup sits behind the same null check, which avoids a missing key.
            if (_limitXReference != null)
            {
                // A chosen reference is cast to int and written into the selected limit's entry of
                // _limitXReference under the edit-limit undo title.
                AddValue(new LocalEnumValue<LimitXReference>("LimitXReference")
                         {
                             LabelFunc = SoftpanelResources.Methods.Reference,
                             OnChange = value => EditorUtil.SetEnumArrayValue((int)value, _selectedLimit, _limitXReference,
                                                                              SoftpanelResources.Methods.EditLimitTitle()),
                         });
            }

            // A unit written here goes to the selected limit's entry, then the table and the
            // offsets take the new units.
            AddValue(new LocalEnumValue<LimitXUnit>("LimitXUnit")
                     {
                         LabelFunc = SoftpanelResources.Methods.XAxisUnit,
                         OnChange = value =>
                                        {
                                            // The array is written before OnLimitXUnitsChanged
                                            // runs, because SetLimitTable inside it reads the unit
                                            // arrays to find the table for the new unit.
                                            EditorUtil.SetEnumArrayValue((int)value, _selectedLimit, _limitXUnitArray,
                                                                         SoftpanelResources.Methods.EditLimitTitle());
                                            OnLimitXUnitsChanged(_selectedLimit);
                                            if (_limitXReference != null)
                                            {
                                                // After a unit change, the reference choices are
                                                // re-enabled to suit the new unit.
                                                UpdateLimitXReferenceEnabled((LocalEnumValue<LimitXReference>)Values["LimitXReference"]);
                                            }
                                        },
                     });
            AddValue(new LocalEnumValue<LimitYUnit>("LimitYUnit")
                     {
                         LabelFunc = SoftpanelResources.Methods.YAxisUnit,
                         OnChange = value =>
                                        {
                                            // Written first for the same reason as the X unit: the
                                            // table lookup in OnLimitYUnitsChanged reads the Y
                                            // unit array.
                                            EditorUtil.SetEnumArrayValue((int)value, _selectedLimit, _limitYUnitArray,
                                                                         SoftpanelResources.Methods.EditLimitTitle());
                                            OnLimitYUnitsChanged(_selectedLimit);
                                        },
                     });

            // Description and comment are optional; each is written as the selected limit's string
            // in its list parameter.
            if (_limitDescription != null)
            {
                AddValue(new LocalStringValue("LimitDescription")
                         {
                             LabelFunc = SoftpanelResources.Methods.Description,
                             OnChange = value => EditorUtil.SetStringListValue(value, _selectedLimit, _limitDescription,
                                                                               SoftpanelResources.Methods.Description()),
                         });
            }
            if (_limitComment != null)
            {
                AddValue(new LocalStringValue("LimitComment")
                         {
                             LabelFunc = SoftpanelResources.Methods.Comment,
                             OnChange = value => EditorUtil.SetStringListValue(value, _selectedLimit, _limitComment,
                                                                               SoftpanelResources.Methods.Comment()),
                         });
            }

            // These adders are virtual so a derived view can replace them. The copy action reads
            // _whichLimitLocalEnumValue only when it runs, so it needs AddLimitCopyFromLimitValue
            // to have set that field.
            AddLimitTestTraceValue();
            AddLimitCopyFromLimitValue();
            AddLimitCopyValue();
            AddLimitDeleteValue();
            AddLimitApplyOffsetsAction();

            // The values start with the selected limit's state.
            OnSelectedLimitChanged();
        }


        /// <summary>
        /// Called when [selected limit changed].
        /// </summary>
        public void OnSelectedLimitChanged()
        {
            // The unit local values are filled first because the two handlers that follow read
            // them to choose the column and offset units.
            SetLimitXUnits(_selectedLimit);
            SetLimitYUnits(_selectedLimit);
            OnLimitXUnitsChanged(_selectedLimit);
            OnLimitYUnitsChanged(_selectedLimit);

            // The remaining setters each copy the selected limit's entry into its local value, and
            // the optional ones skip when their array is null.
            SetLimitTable(_selectedLimit);
            SetTestTrace(_selectedLimit);
            SetLimitXReference(_selectedLimit);
            SetDescription(_selectedLimit);
            SetComment(_selectedLimit);
        }

        #region OnValueChanged Methods

        /// <summary>Adds the limit test trace value.</summary>
        protected virtual void AddLimitTestTraceValue()
        {
            // The window number is limited to 1 through 6 with RoundingLimitUpper; a change is
            // written to the selected limit's entry of _limitTraceArray under a transaction named
            // from the edit-limit title and the test-trace label.
            var LimitTestTrace = new LocalIntValue("LimitTestTrace")
                                     {
                                         LabelFunc = () => { return "Apply To Window"; },
                                         Range = new DoubleRange(1, 6, RangeOptions.RoundingLimitUpper),
                                         OnChange = value =>
                                                        {
                                                            var transactionName = (SoftpanelResources.Methods.EditLimitTitle() + " " +
                                                                                   SoftpanelResources.Methods.TestTrace());
                                                            EditorUtil.SetIntArrayValue(value, _selectedLimit, _limitTraceArray,
                                                                                        transactionName);
                                                        }
                                     };
            AddValue(LimitTestTrace);

            // Fills the value at once with the selected limit's test trace when the SelectedLimit
            // parameter was found.
            if (_selectedLimit != null)
            {
                SetTestTrace(_selectedLimit);
            }
        }

        /// <summary>
        /// Adds the limit copy from limit value.
        /// </summary>
        protected virtual void AddLimitCopyFromLimitValue()
        {
            // Has no OnChange: the chosen source limit is only read when the LimitCopy action
            // runs.
            _whichLimitLocalEnumValue = new LocalEnumValue<WhichLimit>("LimitCopyFromLimit")
                                            {
                                                LabelFunc = SoftpanelResources.Methods.CopyFromLimitTitle,
                                            };
            AddValue(_whichLimitLocalEnumValue);
        }

        /// <summary>
        /// Adds the limit apply offsets action.
        /// </summary>
        protected virtual void AddLimitApplyOffsetsAction()
        {
            // Both offset arrays must exist for the action to be offered.
            if (_limitXOffsetArray != null && _limitYOffsetArray != null)
            {
                var applyToTrace = new ActionValue("LimitApplyOffsetsToTable",
                                                   null
                                        ) { LabelFunc = SoftpanelResources.Methods.ApplyOffsetToLimitTable };
                applyToTrace.Action = () =>
                                          {
                                              if (_selectedLimit != null)
                                              {
                                                  // Passes the 1-based limit number straight to
                                                  // UpdateOffset, which works on the data dictionary.
                                                  VmaLimitUiFunctionality.UpdateOffset(Data, _selectedLimit.Value);
                                              }
                                          };
                AddValue(applyToTrace);
            }
        }

        /// <summary>
        /// Whatever array is passed, the entry read is always the currently selected limit's, cast
        /// through object so the boxed value can be unboxed to LimitUpperLower; a null array yields
        /// LimitTypeUpper.
        /// </summary>
        private LimitUpperLower GetLimitType(IEnumParameterArray limitTypeArray)
        {
            var selectedLimitValue =
                (limitTypeArray != null)
                    ? (LimitUpperLower)(object)limitTypeArray[_selectedLimit.Value - 1].Value
                    : LimitUpperLower.LimitTypeUpper;
            return selectedLimitValue;
        }

        /// <summary>
        /// Called when [undo redo lists changed].
        /// </summary>
        public void OnUndoRedoListsChanged()
        {
            // Takes a fresh snapshot of the current XY lists, so a later RestorePreviousXYValues
            // compares against the lists as they are now.
            _xyTableUndoRedoManager.StoreCurrentXyValues();
        }

        /// <summary>
        /// Sorts the store set focus and notify.
        /// </summary>
        public void SortStoreSetFocusAndNotify()
        {
            // One call is skipped after a row commit, because NewRowCommitAction has already
            // sorted and written the lists.
            if (_isRowInserted)
            {
                _isRowInserted = false;
                return;
            }

            // Copies the selected limit's X list and its upper or lower Y list into List<double>,
            // keeping only elements that are doubles.
            var xOriginal = _limitXArray[_selectedLimit.Value - 1].Value.OfType<double>().ToList();
            var limitType = GetLimitType(_limitTypeArray);
            var yArray = GetLimitYArray(limitType);
            var yOriginal = yArray[_selectedLimit.Value - 1].Value.OfType<double>().ToList();
            var selectedLimit = _selectedLimit.Value;

            bool xChanged;
            bool yChanged;
            // The undo manager reports through xChanged and yChanged whether the lists differ from
            // its snapshot; when neither changed, nothing is sorted or rewritten.
            _xyTableUndoRedoManager.RestorePreviousXYValues(xOriginal, yOriginal, selectedLimit, out xChanged, out yChanged);

            if (!xChanged && !yChanged)
            {
                return;
            }

            var selectedLimitTable = (LocalValue<LocalDataTable>)Values["SelectedLimitTable"];
            // The current cell identifies the edited point; its X and Y are captured before
            // sorting so the same point can be found and refocused afterwards, which needs the row
            // index to lie inside both lists.
            var cp = selectedLimitTable.Value.CurrentCell;
            var selectedIndex = cp.RowIndex;
            var selectedColumnIndex = cp.ColumnIndex;
            
            var currentXValue = xOriginal[selectedIndex];
            var currentYValue = yOriginal[selectedIndex];

            // Sorting and writing happen only when the table's notifier is the
            // TableCollectionChangedNotifier that CreateEmptyLimitTable installs.
            var ctcn = selectedLimitTable.Value.ModelCollectionChangedNotifier as LocalDataTable.TableCollectionChangedNotifier;
            if (ctcn != null)
            {
                SortStoreSetFocusAndNotify(ctcn, xOriginal, yOriginal, selectedLimit, currentXValue, currentYValue, selectedLimitTable, selectedColumnIndex);
            }
        }

        /// <summary>
        /// Cancels the new table row.
        /// </summary>
        public void CancelNewTableRow()
        {
            // Delegates to TableEditingUtilities for whichever table is currently shown.
            var table = (LocalValue<LocalDataTable>)Values["SelectedLimitTable"];
            TableEditingUtilities.CancelNewTableRow(table);
        }

        /// <summary>
        /// Sets the limit x units.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void SetLimitXUnits(IIntParameter selectedLimit)
        {
            // Copies the selected limit's X unit from the data array into the LimitXUnit local
            // value, and does nothing when the unit array is missing.
            if (_limitXUnitArray != null)
            {
                Values["LimitXUnit"].Value = _limitXUnitArray[selectedLimit.Value - 1].Value;
            }
        }

        /// <summary>
        /// Sets the limit y units.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void SetLimitYUnits(IIntParameter selectedLimit)
        {
            if (_limitYUnitArray != null)
            {
                Values["LimitYUnit"].Value = _limitYUnitArray[selectedLimit.Value - 1].Value;
            }
        }

        /// <summary>
        /// Called when [limit x units changed].
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void OnLimitXUnitsChanged(IIntParameter selectedLimit)
        {
            // The shown table is chosen from the unit arrays first; its XAxisColumn and the
            // LimitXOffset value then take units from the LimitXUnit local value.
            SetLimitTable(_selectedLimit);

            var table = (LocalDataTable)(Values["SelectedLimitTable"].Value);
            var xAxisColumn = (TableListNumericParameterColumn)(table.Columns["XAxisColumn"]);

            // Frequency gives Hz units and time gives seconds, while any other X unit, including
            // symbols, falls through to symbol units.
            if ((LimitXUnit)Values["LimitXUnit"].Value == LimitXUnit.LimitXUnitFreq)
            {
                ((NumericParamValue)Values["LimitXOffset"]).Units = _freqUnits;
                ((ParamValue)Values["LimitXOffset"]).Converter = _freqUnitConverter;
                xAxisColumn.Units = _freqUnits;
                xAxisColumn.Converter = _freqUnitConverter;
            }
            else if ((LimitXUnit)Values["LimitXUnit"].Value == LimitXUnit.LimitXUnitTime)
            {
                ((NumericParamValue)Values["LimitXOffset"]).Units = _secondUnits;
                ((ParamValue)Values["LimitXOffset"]).Converter = _secondUnitConverter;
                xAxisColumn.Units = _secondUnits;
                xAxisColumn.Converter = _secondUnitConverter;
            }
            else
            {
                ((NumericParamValue)Values["LimitXOffset"]).Units = _symbolUnits;
                ((ParamValue)Values["LimitXOffset"]).Converter = _symbolUnitConverter;
                xAxisColumn.Units = _symbolUnits;
                xAxisColumn.Converter = _symbolUnitConverter;
            }

            // Refresh makes the column show its existing values again in the new units and
            // converter.
            xAxisColumn.Refresh();
        }

        /// <summary>
        /// Called when [limit y units changed].
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void OnLimitYUnitsChanged(IIntParameter selectedLimit)
        {
            SetLimitTable(_selectedLimit);

            var table = (LocalDataTable)(Values["SelectedLimitTable"].Value);
            var yAxisColumn = (TableListNumericParameterColumn)(table.Columns["YAxisColumn"]);
            // Defaults cover dBm: the Y units are dBm while the margin stays in dB, using a dB
            // converter built with a second argument of 2; the dB case changes only the Y side.
            Units limitYUnit = _dBmUnits, limitMarginUnits = Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
            var yUnitConverter = _dBmUnitConverter;
            var marginConverter = new NumericConverter(new Units("dB"), 2);

            // Each case sets the Y units and, except for dB, the margin units too. For example,
            // volts give V for the offset, the column and the margin, and the margin units land on
            // LimitMarginVal in the slice at selectedLimit.Value - 1, so limit 2 updates slice 1.
            switch ((LimitYUnit)Values["LimitYUnit"].Value)
            {
                case LimitYUnit.LimitYUnitDB:
                    limitYUnit = _dBUnits;
                    yUnitConverter = _dBUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitVolt:
                    limitYUnit = _voltUnits;
                    yUnitConverter = _voltUnitConverter;
                    limitMarginUnits = _voltUnits;
                    marginConverter = _voltUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitFreq:
                    limitYUnit = _freqUnits;
                    yUnitConverter = _freqUnitConverter;
                    limitMarginUnits = _freqUnits;
                    marginConverter = _freqUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitPercent:
                    limitYUnit = _percentUnits;
                    yUnitConverter = _percentUnitConverter;
                    limitMarginUnits = _percentUnits;
                    marginConverter = _percentUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitDegree:
                    limitYUnit = _degreeUnits;
                    yUnitConverter = _degreeUnitConverter;
                    limitMarginUnits = _degreeUnits;
                    marginConverter = _degreeUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitTime:
                    limitYUnit = _secondUnits;
                    yUnitConverter = _secondUnitConverter;
                    limitMarginUnits = _secondUnits;
                    marginConverter = _secondUnitConverter;
                    break;
                case LimitYUnit.LimitYUnitNone:
                    limitYUnit = Units.NoUnits;
                    yUnitConverter = _noUnitConverter;
                    limitMarginUnits = Units.NoUnits;
                    marginConverter = _noUnitConverter;
                    break;
            }

            ((NumericParamValue)Values["LimitYOffset"]).Units = limitYUnit;
            ((ParamValue)Values["LimitYOffset"]).Converter = yUnitConverter;
            ((NumericParamValue)((ViewData)LimitPropertyCollection[selectedLimit.Value - 1]).Values["LimitMarginVal"]).Units = limitMarginUnits;
            ((ParamValue)((ViewData)LimitPropertyCollection[selectedLimit.Value - 1]).Values["LimitMarginVal"]).Converter = marginConverter;

            // The Y column is updated last and refreshed so its stored values show in the chosen
            // units.
            yAxisColumn.Units = limitYUnit;
            yAxisColumn.Converter = yUnitConverter;
            yAxisColumn.Refresh();
        }

        private ILimitParamFactory GetLimitFunctionality()
        {
            // The LimitFunctionality entry is cast to ILimitParamFactory; copy and delete call it
            // inside their undo transactions.
            return (ILimitParamFactory)Data["LimitFunctionality"];
        }

        private IListParameter GetLimitEditXArray()
        {
            return _limitXArray[_selectedLimit.Value - 1];
        }

        private IListParameter GetLimitEditYArray()
        {
            var limitType = GetLimitType(_limitTypeArray);
            var yAxisArray = (limitType == LimitUpperLower.LimitTypeLower)
                                 ? _limitLowerArray
                                 : _limitUpperArray;
            return yAxisArray[_selectedLimit.Value - 1];
        }

        /// <summary>Sets the limit test trace.</summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void SetTestTrace(IIntParameter selectedLimit)
        {
            // Copies the selected limit's test trace number into the LimitTestTrace local value.
            Values["LimitTestTrace"].Value = _limitTraceArray[selectedLimit.Value - 1].Value;
        }

        /// <summary>
        /// With a frequency X unit only the relative-to-frequency reference is enabled; with any
        /// other unit the two symbol references are enabled and the frequency one is disabled. The
        /// unit is read from the data array, not from the local value.
        /// </summary>
        private void UpdateLimitXReferenceEnabled(LocalEnumValue<LimitXReference> limitXRefLocalEnumValue)
        {
            var limitXUnits = Data["LimitXUnits"] as IEnumParameterArray;

            if (limitXUnits != null)
            {
                var limitXUnit = (LimitXUnit)limitXUnits[_selectedLimit.Value - 1].Value;

                bool isEnabled = limitXUnit == LimitXUnit.LimitXUnitFreq;

                limitXRefLocalEnumValue.Values[LimitXReference.LimitXRefRelativeToSymbol].IsEnabled = !isEnabled;
                limitXRefLocalEnumValue.Values[LimitXReference.LimitXRefRelativeToSymbolClock].IsEnabled = !isEnabled;
                limitXRefLocalEnumValue.Values[LimitXReference.LimitXRefRelativeToFrequency].IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Sets the comment.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetComment(IIntParameter selectedLimit)
        {
            if (_limitComment != null)
            {
                // Comments are stored as one string per limit, so limit 3 shows Value[2].
                Values["LimitComment"].Value = _limitComment.Value[selectedLimit.Value - 1];
            }
        }

        /// <summary>
        /// Sets the description.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetDescription(IIntParameter selectedLimit)
        {
            if (_limitDescription != null)
            {
                Values["LimitDescription"].Value = _limitDescription.Value[selectedLimit.Value - 1];
            }
        }

        /// <summary>
        /// Sets the limit X axis reference.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        private void SetLimitXReference(IIntParameter selectedLimit)
        {
            if (_limitXReference != null)
            {
                Values["LimitXReference"].Value = _limitXReference[selectedLimit.Value - 1].Value;
            }
        }

        /// <summary>
        /// Sets the limit table.
        /// </summary>
        /// <param name="selectedLimit">The selected limit.</param>
        public void SetLimitTable(IIntParameter selectedLimit)
        {
            // The table name is built from the selected limit's number, its current units and its
            // upper/lower type, so it always matches one of the tables the constructor registered.
            var limitType = GetLimitType(_limitTypeArray);
            var tableName = GetTableName(selectedLimit.Value, GetCurrentXAxisUnit(_selectedLimit.Value - 1), GetCurrentYAxisUnit(_selectedLimit.Value - 1), limitType);
            // Showing a different limit or unit only changes which pre-built table
            // SelectedLimitTable refers to; no table is built here.
            var localDataTable = (LocalDataTable)Values[tableName];

            Values["SelectedLimitTable"].Value = localDataTable;
        }

        /// <summary>
        /// Each table's delegates capture limNum and limitType, so a table always counts, deletes
        /// and seeds rows from its own limit's lists, whichever limit is selected. The one notifier
        /// created here is shared by the delete and commit handlers and by the Y-list watcher.
        /// </summary>
        private LocalDataTable CreateEmptyLimitTable(int limNum, LimitXUnit xAxisUnit, LimitYUnit yAxisUnit, LimitUpperLower limitType)
        {
            var tableName = GetTableName(limNum, xAxisUnit, yAxisUnit, limitType);
            var ctcn = new LocalDataTable.TableCollectionChangedNotifier();

            var localDataTable = new LocalDataTable(tableName)
                                     {
                                         RowCountFunction = () => GetTableCount(limNum, limitType),
                                         DeleteAction = (index, count) => OnDeleteAction(index, count, limNum, limitType, ctcn),
                                         NewRowInitializationAction = (viewTable, row, index) =>
                                                                          NewRowInitializationAction(viewTable, row, index,
                                                                                                     limNum, limitType),
                                         NewRowCommitAction = (row, index) => NewRowCommitAction(row, index, limNum, limitType, ctcn),
                                         ModelCollectionChangedNotifier = ctcn,
                                     };



            AddValue(localDataTable);

            // A companion ListParamValue named with the table name plus YArray watches the limit's
            // Y list; when that list's length no longer equals the table's row count, the notifier
            // is reset so the table reloads its rows.
            var dataName = tableName + "YArray";
            var yArray = GetLimitYArray(limitType);
            var yListParamValue = new ListParamValue(yArray[limNum - 1], dataName);
            AddValue(yListParamValue);
            yListParamValue.OnChange = () =>
                                           {
                                               if (localDataTable.RowCount != yListParamValue.Value.Length)
                                               {
                                                   ctcn.Reset();
                                               }
                                           };
            return localDataTable;
        }

        /// <summary>Adds the index column.</summary>
        /// <param name="table">The table.</param>
        protected virtual void AddIndexColumn(LocalDataTable table)
        {
            // Rows are numbered from 1 for display, so row index 0 shows "#" 1.
            table.AddColumn(new TableResultColumn("IndexColumn")
                                {
                                    LabelFunction = () => { return "#"; },
                                    GetFunction = (i) => { return (i + 1).ToString(); },
                                });
        }

        private static string GetTableName(int limitNum, LimitXUnit xAxisUnit, LimitYUnit yAxisUnit, LimitUpperLower upperLower)
        {
            // Concatenates the enum names and the limit number; for example limit 2 with frequency
            // X, dBm Y and upper type gives LimitTableLimitXUnitFreqLimitYUnitDBMLimitTypeUpper2.
            var tableName = "LimitTable" + xAxisUnit.ToString() + yAxisUnit.ToString() + upperLower.ToString() +
                            limitNum.ToString();
            return tableName;
        }

        private LimitXUnit GetCurrentXAxisUnit(int index)
        {
            // Takes a 0-based index, as SetLimitTable passes the selected value minus one.
            var unit = (LimitXUnit)_limitXUnitArray[index].Value;
            return unit;
        }

        private LimitYUnit GetCurrentYAxisUnit(int index)
        {
            var unit = (LimitYUnit)_limitYUnitArray[index].Value;
            return unit;
        }

        /// <summary>
        /// Runs only when an IUndoRedoManager service is registered; without one, nothing is
        /// inserted into the lists.
        /// </summary>
        private void NewRowCommitAction(ITableRow newRow, int index, int limNum, LimitUpperLower limitType, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();

            if (undoRedoManager != null)
            {
                undoRedoManager.TransactChange(SoftpanelResources.Methods.InsertRowBelow,
                                                  () =>
                                                      {
                                                          // Copies of the limit's lists get the new point
                                                          // inserted at the row index. For example, X [1, 5]
                                                          // with 3 inserted at index 2 gives [1, 5, 3], which
                                                          // the sort turns into [1, 3, 5], with focus moved to
                                                          // row 1.
                                                          var limitXList = _limitXArray[limNum - 1].Value.OfType<double>().ToList();
                                                          var limitYArray = GetLimitYArray(limitType);
                                                          var limitYList = limitYArray[limNum - 1].Value.OfType<double>().ToList();
                                                          var selectedLimit = _selectedLimit.Value;

                                                          var selectedLimitTable = (LocalValue<LocalDataTable>)Values["SelectedLimitTable"];
                                                          var cp = selectedLimitTable.Value.CurrentCell;
                                                          var selectedColumnIndex = cp.ColumnIndex;
                                                          var currentXValue = (double)newRow.Values["XAxisColumn"].Value;
                                                          var currentYValue = (double)newRow.Values["YAxisColumn"].Value;

                                                          limitXList.Insert(index, currentXValue);
                                                          limitYList.Insert(index, currentYValue);

                                                          // Makes sorting take place only once
                                                          _isRowInserted = true;

                                                          SortStoreSetFocusAndNotify(notifier, limitXList, limitYList, selectedLimit, currentXValue, currentYValue, selectedLimitTable, selectedColumnIndex);
                                                          // The snapshot is taken after the sorted lists are
                                                          // written, so the next RestorePreviousXYValues
                                                          // compares against the lists that include the new
                                                          // row.
                                                          _xyTableUndoRedoManager.StoreCurrentXyValues();
                                                      });
            }
        }

        /// <summary>
        /// Sorts the paired X and Y lists together, writes them to the selected limit's X list and
        /// to its upper or lower Y list, refocuses the edited point and resets the notifier so the
        /// table reloads.
        /// </summary>
        private void SortStoreSetFocusAndNotify(LocalDataTable.TableCollectionChangedNotifier notifier, List<double> xValues, List<double> yValues, int selectedLimit, double currentXValue, double currentYValue, LocalValue<LocalDataTable> table, int selectedColumnIndex)
        {
            List<double> newXList;
            List<double> newYList;

            TableEditingUtilities.SortedValues(xValues, yValues, out newXList, out newYList);

            _limitXArray[selectedLimit - 1].Value = new ListValue(newXList.ToArray());
            var limitType = GetLimitType(_limitTypeArray);
            GetLimitYArray(limitType)[selectedLimit - 1].Value = new ListValue(newYList.ToArray());

            var newIndex = -1;
            for (var i = 0; i < newXList.Count; i++)
            {
                // Points are matched by exact double equality on both coordinates; the loop does
                // not stop early, so with duplicate points the last match wins, and with no match
                // newIndex stays -1.
                if (currentXValue == newXList[i] && currentYValue == newYList[i])
                {
                    newIndex = i;
                }
            }

            if (newIndex != -1)
            {
                //WPF requires us to manually force the selection for some reason
                table.Value.CurrentCell = new CellPosition(newIndex, selectedColumnIndex);
                table.Value.FocusCurrentCell();
            }

            // The reset happens whether or not the point was found, so the table always reloads
            // from the written lists.
            notifier.Reset();
        }

        /// <summary>
        /// Called when [setup limit value].
        /// </summary>
        /// <param name="viewTable">The view table.</param>
        /// <param name="newRow">The new row.</param>
        /// <param name="newRowIndex">Index of the new row.</param>
        /// <param name="limNum">The lim num.</param>
        /// <param name="limitType">Type of the limit.</param>
        protected virtual void NewRowInitializationAction(IViewTable viewTable, ITableRow newRow, int newRowIndex, int limNum, LimitUpperLower limitType)
        {
            // A new row is seeded from the row above it: newRowIndex 3 copies the values at index
            // 2. It copies only when that index lies inside the view table.
            var limitXListValue = _limitXArray[limNum - 1];
            var yAxisArray = GetLimitYArray(limitType);
            var limitYListValue = yAxisArray[limNum - 1];
            var index = newRowIndex - 1;
            if ((-1 < index) && (index < viewTable.Count))
            {
                newRow.Values["XAxisColumn"].Value = limitXListValue.Value[index];
                newRow.Values["YAxisColumn"].Value = limitYListValue.Value[index];
                return;
            }
            var isFreq = false;

            if (Values["LimitXUnits"] != null)
            {
                isFreq = (LimitXUnit)((EnumParamValue)Values["LimitXUnits"]).Value ==
                                     LimitXUnit.LimitXUnitFreq;
            }

            // With frequency X units, a new point starts at the center frequency and the reference
            // level when those entries exist in Data; otherwise each coordinate starts at 0.0.
            if (isFreq && Data.Contains("Center Frequency"))
            {
                var centerFrequency = Data.SafeGet<IFrequencyParameter>("Center Frequency");
                newRow.Values["XAxisColumn"].Value = centerFrequency.Value;
            }
            else
            {
                newRow.Values["XAxisColumn"].Value = 0.0;
            }

            if (isFreq && Data.Contains("ReferenceLevel"))
            {
                var refLevel = Data.SafeGet<IAmplitudeParameter>("ReferenceLevel");
                newRow.Values["YAxisColumn"].Value = refLevel.Value;
            }
            else
            {
                newRow.Values["YAxisColumn"].Value = 0.0;
            }
        }

        private int GetTableCount(int limNum, LimitUpperLower limitType)
        {
            // Rows are counted as the shorter of the two lists, so an X list of 5 and a Y list of
            // 4 show 4 rows.
            var limitXListValue = _limitXArray[limNum - 1];
            var yAxisArray = GetLimitYArray(limitType);
            var limitYListValue = yAxisArray[limNum - 1];
            return Math.Min(limitXListValue.Value.Length, limitYListValue.Value.Length);
        }

        private void OnDeleteAction(int index, int count, int limNum, LimitUpperLower limitType, LocalDataTable.TableCollectionChangedNotifier notifier)
        {
            var limitXListValue = _limitXArray[limNum - 1];
            var yAxisArray = GetLimitYArray(limitType);
            var limitYListValue = yAxisArray[limNum - 1];
            // Removes the point at index from both lists through TableEditingUtilities, which is
            // also given the notifier.
            TableEditingUtilities.DeleteAction(index, notifier, limitXListValue, limitYListValue);
        }

        /// <summary>
        /// Initializes the on dialog open.
        /// </summary>
        public void InitializeOnDialogOpen()
        {
            // GetLimitYArray is passed as a method group, so the manager can fetch the Y array
            // when it calls the delegate rather than receiving a fixed array now.
            _xyTableUndoRedoManager = new XYTableUndoRedoManager(_limitXArray, GetLimitYArray);
            _xyTableUndoRedoManager.Initialize();
        }

        #endregion
        
        #region Populate Methods

        /// <summary>
        /// Detaches the sub view data.
        /// </summary>
        public override void Detach()
        {
            // Detaches each per-limit slice created in the constructor.
            for (var i = 0; i < LimitPropertyCollection.Count; i++)
            {
                ((ViewData)LimitPropertyCollection[i]).Detach();
            }
        }

        private IListParameterArray GetLimitYArray(LimitUpperLower limitType)
        {
            // Only the upper type selects the upper array; any other value selects the lower
            // array.
            return limitType == LimitUpperLower.LimitTypeUpper ? _limitUpperArray : _limitLowerArray;
        }

        private IListParameterArray GetLimitYArray()
        {
            // Uses the selected limit's type, so the result can change when the selected limit
            // changes.
            var limitType = GetLimitType(_limitTypeArray);
            return GetLimitYArray(limitType);
        }

        private void AddXAxisColumn(LocalDataTable table, IDataDictionary data, IListParameter xListParam, LimitXUnit xUnit)
        {
            // Cells may hold NaN because the column's parameters are created with NanAllowed; the
            // label shows the unit, for example X (Hz).
            var xAxisColumn = new TableListNumericParameterColumn("XAxisColumn", data, xListParam)
            {
                LabelFunction = () => { return "X (" + GetXUnitString(xUnit) + ")"; },
                ParameterCreateAction = () => new DoubleParameter { NanAllowed = true },
            };
            // Units are parsed afresh for each column, while the converter is one of the shared
            // instances.
            xAxisColumn.Units = GetXUnits(xUnit);
            xAxisColumn.Converter = GetXConverter(xUnit);

            table.AddColumn(xAxisColumn);
        }

        private string GetXUnitString(LimitXUnit xUnit)
        {
            // Any X unit other than time or symbols is labelled Hz.
            switch (xUnit)
            {
                case LimitXUnit.LimitXUnitFreq:
                    return "Hz";
                case LimitXUnit.LimitXUnitTime:
                    return "s";
                case LimitXUnit.LimitXUnitSymbol:
                    return "symbols";
                default:
                    return "Hz";
            }
        }

        private Units GetXUnits(LimitXUnit xUnit)
        {
            switch (xUnit)
            {
                case LimitXUnit.LimitXUnitFreq:
                    return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                case LimitXUnit.LimitXUnitTime:
                    return Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                case LimitXUnit.LimitXUnitSymbol:
                    return Units.ParseWithoutSemantics(UnitTerminations.SymbolsTerminations);
                default:
                    return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            }
        }

        private NumericConverter GetXConverter(LimitXUnit xUnit)
        {
            switch (xUnit)
            {
                case LimitXUnit.LimitXUnitFreq:
                    return _freqUnitConverter;
                case LimitXUnit.LimitXUnitTime:
                    return _secondUnitConverter;
                case LimitXUnit.LimitXUnitSymbol:
                    return _symbolUnitConverter;
                default:
                    return _freqUnitConverter;
            }
        }

        /// <summary>
        /// Adds the y axis column.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="data">The data.</param>
        /// <param name="yListParam">The y list parameter.</param>
        /// <param name="yUnit">The y unit.</param>
        protected void AddYAxisColumn(LocalDataTable table, IDataDictionary data, IListParameter yListParam, LimitYUnit yUnit)
        {
            var yAxisColumn = new TableListNumericParameterColumn("YAxisColumn", data, yListParam)
            {
                LabelFunction = () => { return "Y (" + GetYUnitString(yUnit) + ")"; },
                ParameterCreateAction = () => new DoubleParameter { NanAllowed = true },
            };
            yAxisColumn.Units = GetYUnits(yUnit);
            yAxisColumn.Converter = GetYConverter(yUnit);
            table.AddColumn(yAxisColumn);
        }

        private string GetYUnitString(LimitYUnit yUnit)
        {
            // LimitYUnitNone gives an empty unit, so the column label reads Y (); unknown units
            // fall back to dBm.
            switch (yUnit)
            {
                case LimitYUnit.LimitYUnitNone:
                    return "";
                case LimitYUnit.LimitYUnitDBM:
                    return "dBm";
                case LimitYUnit.LimitYUnitDB:
                    return "dB";
                case LimitYUnit.LimitYUnitVolt:
                    return "V";
                case LimitYUnit.LimitYUnitFreq:
                    return "Hz";
                case LimitYUnit.LimitYUnitPercent:
                    return "%";
                case LimitYUnit.LimitYUnitDegree:
                    return "deg";
                case LimitYUnit.LimitYUnitTime:
                    return "s";
                default:
                    return "dBm";
            }
        }

        private Units GetYUnits(LimitYUnit yUnit)
        {
            // The choice follows the same mapping as GetYUnitString, with dBm for any value not
            // listed.
            switch (yUnit)
            {
                case LimitYUnit.LimitYUnitNone:
                    return Units.NoUnits;
                case LimitYUnit.LimitYUnitDBM:
                    return Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
                case LimitYUnit.LimitYUnitDB:
                    return Units.ParseWithoutSemantics(UnitTerminations.DbTermination);
                case LimitYUnit.LimitYUnitVolt:
                    return _voltUnits;
                case LimitYUnit.LimitYUnitFreq:
                    return Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                case LimitYUnit.LimitYUnitPercent:
                    return Units.ParseWithoutSemantics(UnitTerminations.PercentTerminations);
                case LimitYUnit.LimitYUnitDegree:
                    return Units.ParseWithoutSemantics(UnitTerminations.DegreeTerminations);
                case LimitYUnit.LimitYUnitTime:
                    return Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                default:
                    return Units.ParseWithoutSemantics(UnitTerminations.DbmTermination);
            }
        }

        private NumericConverter GetYConverter(LimitYUnit yUnit)
        {
            switch (yUnit)
            {
                case LimitYUnit.LimitYUnitNone:
                    return _noUnitConverter;
                case LimitYUnit.LimitYUnitDBM:
                    return _dBmUnitConverter;
                case LimitYUnit.LimitYUnitDB:
                    return _dBUnitConverter;
                case LimitYUnit.LimitYUnitVolt:
                    return _voltUnitConverter;
                case LimitYUnit.LimitYUnitFreq:
                    return _freqUnitConverter;
                case LimitYUnit.LimitYUnitPercent:
                    return _percentUnitConverter;
                case LimitYUnit.LimitYUnitDegree:
                    return _degreeUnitConverter;
                case LimitYUnit.LimitYUnitTime:
                    return _secondUnitConverter;
                default:
                    return _dBmUnitConverter;
            }
        }

        /// <summary>
        /// Adds the limit copy value.
        /// </summary>
        protected virtual void AddLimitCopyValue()
        {
            var copy = new ActionValue("LimitCopy", null) { LabelFunc = SoftpanelResources.Methods.Copy };
            // Copies the limit chosen in LimitCopyFromLimit onto the selected limit inside one
            // undo transaction; without an undo manager service the action does nothing.
            copy.Action = () =>
            {
                var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                if (undoRedoManager != null)
                {
                    undoRedoManager.TransactChange(SoftpanelResources.Methods.CopyFromLimitTitle,
                                                   () =>
                                                   {
                                                       var limitFunctionality = GetLimitFunctionality();
                                                       limitFunctionality.CopyLimit(_whichLimitLocalEnumValue.Value, _selectedLimit.Value);
                                                   });
                }
            };
            AddValue(copy);
        }

        /// <summary>Adds the limit delete value.</summary>
        protected virtual void AddLimitDeleteValue()
        {
            var delete = new ActionValue("LimitDelete", null) { LabelFunc = SoftpanelResources.Methods.DeleteLimit };
            // Asks for a Yes/No confirmation naming the selected limit's number; the deletion runs
            // only in the dialog's CloseAction, after a Yes.
            delete.Action = () =>
                {
                    if (_selectedLimit != null)
                    {
                        var messageBox = new XMessageBox
                        {
                            Message = string.Format(MessageResource.MsgDeleteLimit,
                                                    _selectedLimit.Value, Environment.NewLine),
                            Buttons = DialogButtons.YesNo,
                            Placement = Placement.CursorAbsolute,
                            Icon = MessageBoxIcon.Warning,
                            TakeFocus = true
                        };
                        messageBox.CloseAction = () =>
                        {
                            var result = messageBox.Result;
                            if (result == DialogButtons.Yes)
                            {
                                var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                                if (undoRedoManager != null)
                                {
                                    undoRedoManager.TransactChange(SoftpanelResources.Methods.DeleteLimit,
                                                                       () =>
                                                                       {
                                                                           var limitFunctionality = GetLimitFunctionality();
                                                                           // The limit is deleted by its 1-based number through
                                                                           // the limit functionality, inside an undo
                                                                           // transaction so it can be undone.
                                                                           limitFunctionality.DeleteLimit(_selectedLimit.Value);
                                                                       });
                                }
                                // Runs after any Yes, even without an undo manager, so
                                // SelectedLimitTable is looked up again from the limit's current
                                // units and type.
                                SetLimitTable(_selectedLimit);
                            }
                        };
                        ServiceContext.Get<IDialogService>().Show(messageBox, null, null, true, Placement.Default, null, false);
                    }
                };
            AddValue(delete);
        }
        #endregion
    }
}
