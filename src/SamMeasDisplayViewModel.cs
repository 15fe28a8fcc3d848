using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

    /// <summary>
    /// Defines the SamMeasDisplayViewModel class.
    /// </summary>
    [View(typeof(SamMeasDisplayView))]
    internal sealed class SamMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The key of the selected row dependency value.
        /// </summary>
        public const string SelectedRowDependencyKey = "SelectedRowDependency";

        /// <summary>
        /// The index1 view value
        /// </summary>
        private NumericParamValue _index1ViewValue;

        /// <summary>
        /// The index2 view value
        /// </summary>
        private NumericParamValue _index2ViewValue;

        /// <summary>
        /// The numeric argument view value
        /// </summary>
        private NumericParamValue _numericArgumentViewValue;

        /// <summary>
        /// The numeric view value
        /// </summary>
        private NumericViewValueWrapper _numericViewValue;

        /// <summary>
        /// The boolean view value
        /// </summary>
        private EnumViewValueWrapper _booleanViewValue;

        /// <summary>
        /// The enum view value
        /// </summary>
        private EnumViewValueWrapper _enumViewValue;

        /// <summary>
        /// The string view value
        /// </summary>
        private ViewValueWrapper _stringViewValue;

        /// <summary>
        /// The action view value
        /// </summary>
        private ActionValue _actionValue;

        private ImmediateScpiCommand _immediateAction;

        private TwoDimensionalScpiCommand _twoDimensionScpiParameter;

        private bool _isParameterListSelected;

        /// <summary>
        /// Gets a value indicating whether the parameter always list.
        /// In the wave file, there are many IQData channels.
        /// We cannot change the ScpiMeasCommand Suffix values.
        /// VSA can change the active channel in user interface,
        /// but SAM only has one result area. So result type must be the parameter list.
        /// </summary>
        public bool IsResultAlwaysParameterList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the selected result type.
        /// </summary>
        private LocalEnumValueEx<ResultType> SelectedResultType
        {
            get { return (LocalEnumValueEx<ResultType>)Values["SelectedResultType"]; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SamMeasDisplayViewModel" /> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        public SamMeasDisplayViewModel(IViewDataEx viewData, ViewModelBase parent)
            : this(viewData, parent, false)
        {
        }

        public SamMeasDisplayViewModel(IViewDataEx viewData, ViewModelBase parent, bool isResultAlwaysParameterList) :
            base(viewData, parent, parent.ViewLocator.CreateChild(SoftpanelResources.MeasDisplay), parent.ServiceContext)
        {
            // Initialize runs before the flag is set and before any value exists, so whatever it
            // triggers sees IsResultAlwaysParameterList as false.
            Initialize();
            IsResultAlwaysParameterList = isResultAlwaysParameterList;

            // This dependency rebuilds the dynamic controls each time the selected row number in
            // the data changes.
            AddValue(new DependencyValue(Data, SelectedRowDependencyKey, new object[] { Data[SAMParameterNameString.SelectedRowNum] })
            {
                ChangedAction = UpdateParameterListViewValues
            });

            // Index1 is bounded to a minimum of 1 and Index2 to a minimum of 0, which matches the
            // one-based and zero-based suffixes. These are placeholder parameters until
            // SafeSwapParam binds stored ones.
            _index1ViewValue = new NumericParamValue(new IntParameter() { Key="Index1", MinValue = 1}, null, true)
            {
                OnChange = OnIndex1Changed,
                LabelFunc = SoftpanelResources.Methods.Index,
                Undoable =  false
            };
            AddValue(_index1ViewValue);

            _index2ViewValue = new NumericParamValue(new IntParameter() { Key = "Index2", MinValue = 0}, null, true)
            {
                OnChange = OnIndex2Changed,
                LabelFunc = SoftpanelResources.Methods.Index2,
                Undoable = false
            };
            AddValue(_index2ViewValue);

            // The argument value is shown only for commands with one integer argument.
            _numericArgumentViewValue = new NumericParamValue(new IntParameter() { Key = "Argument", MinValue = 0 }, null, true)
            {
                LabelFunc = SoftpanelResources.Methods.Argument,
                Undoable = false
            };
            AddValue(_numericArgumentViewValue);

            _numericViewValue = new NumericViewValueWrapper { Name = "Numeric" };
            AddValue(_numericViewValue);

            _booleanViewValue = new EnumViewValueWrapper { Name = "Boolean" };
            AddValue(_booleanViewValue);

            _enumViewValue = new EnumViewValueWrapper { Name = "Enum" };
            AddValue(_enumViewValue);

            _stringViewValue = new ViewValueWrapper { Name = "String" };
            AddValue(_stringViewValue);

            _actionValue = new ActionValue("Action")
            {
                LabelFunc = SoftpanelResources.Methods.ImmediateAction,
                Action = OnImmediateAction,
                Undoable = false
            };
            AddValue(_actionValue);

            // This has to be added before the modifiers below, because they read
            // SelectedResultType through Values.
            AddValue(new LocalEnumValueEx<ResultType>("SelectedResultType"));
            if (IsResultAlwaysParameterList)
            {
                // When the panel is fixed to the parameter list, the type is set here once,
                // because OnSelectedResultChanged ignores selection changes in that mode.
                SelectedResultType.Value = ResultType.ParameterList;
                // The flag is set directly, because the dependency that normally sets it is added
                // only when a parameter-list view exists.
                _isParameterListSelected = true;
            }


            if (ContainsMiscItemKey("MeasListViewName"))
            {
                var showAllItems = new BooleanParamValue(
                    Data.SafeGet<IBooleanParameter>(SAMParameterNameString.ShowAllSummaryItems))
                {
                    InitLabelType = BoolLabelType.SelectUnselect,
                    LabelFunc = SoftpanelResources.Methods.ShowAllItems,
                    Modifier = new ValueModifier<ParamValue>(
                        p => p.IsVisible = SelectedResultType.Value == ResultType.MeasurementList,
                        new object[] { SelectedResultType }),
                };
                AddValue(showAllItems);
            }

            if (ContainsMapKey("ResultType")
                && ContainsMiscItemKey("ResultMetricsViewName"))
            {
                const string form = "ResultType";
                var resultType = new EnumParamValue(Data.SafeGet<IEnumParameter>(ViewData.ValuesInfo.KeyMap[form]))
                {
                    LabelFunc = SoftpanelResources.Methods.ResultType,
                    Modifier = new ValueModifier<ParamValue>(
                        p => p.IsVisible = SelectedResultType.Value == ResultType.ResultMetrics,
                        new object[] { SelectedResultType }),
                };
                AddValue(form, resultType);
            }

            if (ContainsMiscItemKey("ParameterListViewName"))
            {
                // _isParameterListSelected is kept up to date only when a parameter-list view is
                // configured. Otherwise it keeps its earlier value.
                AddValue(new DependencyValue(Data, "SelectedResultDependency", new object[] { SelectedResultType })
                {
                    ChangedAction = UpdateParameterListViewValuesVisibility
                });
            }

            if (ContainsMiscItemKey("SelectedComponentCarrier"))
            {
                const string form = "SelectedComponentCarrier";
                var cevmCarrierDir = new EnumParamValue(Data.SafeGet<IEnumParameter>("CevmSelectedComponentCarrier"))
                {
                    LabelFunc = SoftpanelResources.Methods.SelectedComponentCarrier,
                };
                AddValue(form, cevmCarrierDir);
                var copyToCevmCarrierDir = new EnumParamValue(Data.SafeGet<IEnumParameter>("CevmCopyToComponentCarrier"))
                {
                    LabelFunc = () => "Copy " + ((IDataObject)Data.SafeGet<IEnumParameter>("CevmSelectedComponentCarrier")).Value.ToString() + " To",
                };
                AddValue("CopyToComponentCarrier", copyToCevmCarrierDir);
            }
            if (ContainsMiscItemKey("RFEnvelopeViewName") && ContainsMiscItemKey("PvtTraceViewName"))
            {
                var viewFreqIndex = new NumericParamValue(Data.SafeGet<IIntParameter>("ViewFreqIndex"), null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.FrequencyIndex,
                    Modifier = new ValueModifier<ParamValue>(
                        p => p.IsVisible = (SelectedResultType.Value == ResultType.RFEnvelope || SelectedResultType.Value == ResultType.PvtTrace),
                        new object[] { SelectedResultType }),
                };
                AddValue(viewFreqIndex);
            }
            if (ContainsMiscItemKey("PvtTraceViewName"))
            {
                var viewBurstIndex = new NumericParamValue(Data.SafeGet<IIntParameter>("ViewBurstIndex"), null, true)
                {
                    LabelFunc = SoftpanelResources.Methods.BurstIndex,
                    Modifier = new ValueModifier<ParamValue>(
                        p => p.IsVisible = SelectedResultType.Value == ResultType.PvtTrace,
                        new object[] { SelectedResultType }),
                };
                AddValue(viewBurstIndex);
            }
        }

        /// <summary>
        /// Determines whether the keymap contains the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True, if the misc items contains the key, otherwise false</returns>
        private bool ContainsMapKey(string key)
        {
            // Both conditions are needed: the form key has to be mapped, and the mapped data key
            // has to exist. Otherwise SafeGet further on would find nothing to bind.
            return ViewData.ValuesInfo.KeyMap.ContainsKey(key) && Data.Contains(ViewData.ValuesInfo.KeyMap[key]);
        }

        /// <summary>
        /// Determines whether the misc items contains the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>True, if the misc items contains the key, otherwise false</returns>
        private bool ContainsMiscItemKey(string key)
        {
            return ViewData.ValuesInfo.MiscItems.ContainsKey(key);
        }

        private void UpdateParameterListViewValuesVisibility()
        {
            _isParameterListSelected = SelectedResultType.Value == ResultType.ParameterList;
            UpdateParameterListViewValues();
        }

        /// <summary>
        /// Refreshes all parameters.
        /// </summary>
        protected override void Refresh()
        {
            base.Refresh();
            foreach (var value in ViewValueWrappers())
            {
                var nonDataObjValue = value.InnerViewValue as NonDataObjectValue;
                // Command values with no reference parameters get no change events, so they are
                // re-queried on every refresh. Values with reference parameters update through
                // AfterValueChanged.
                if (nonDataObjValue != null && nonDataObjValue.Command.RefParamArray == null)
                {
                    nonDataObjValue.NotifyChange();
                }
            }
        }

        /// <summary>
        /// Updates value's ActiveIndex property.
        /// </summary>
        /// <param name="elementNumber">The element number.</param>
        private void UpdateValueActiveIndex(int elementNumber)
        {
            // Only the wrappers that currently hold an inner value are affected. Wrappers with a
            // null inner value fail both casts and are skipped.
            foreach (var viewValue in ViewValueWrappers())
            {
                var paramValue = viewValue.InnerViewValue as ParamValue;
                if (paramValue != null && paramValue.Parameter != null && paramValue.Parameter.ParameterArray != null)
                {
                    // The element number is clamped to between 1 and the array size, and then made
                    // zero-based. For example, with an array size of 4, an input of 0 gives
                    // ActiveIndex 0 and an input of 9 gives ActiveIndex 3. The clamped number is
                    // written back to elementNumber, so the list-element branch below and any
                    // later wrappers in the loop see the clamped number, not the original.
                    elementNumber = Math.Max(elementNumber, 1);
                    elementNumber = Math.Min(elementNumber, paramValue.Parameter.ParameterArray.Size);
                    paramValue.ActiveIndex = elementNumber - 1;
                }

                var listValueElementViewValue = viewValue.InnerViewValue as ListValueElementValue;
                if (listValueElementViewValue != null)
                {
                    // This branch does not clamp. An elementNumber of 0 gives ActiveIndex -1, and
                    // Value then indexes the list with that number.
                    listValueElementViewValue.ActiveIndex = elementNumber - 1;
                }
            }
        }

        /// <summary>
        /// Resets the ListParameter of the TwoDimensionalScpiCommand.
        /// </summary>
        private void ResetListParameterOfTwoDimensionArray()
        {
            if (_twoDimensionScpiParameter == null)
            {
                return;
            }
            // Index1 is a one-based or base-offset suffix shown to the user, so subtracting
            // Suffix1Base turns it into a zero-based position in Array. For example, with
            // Suffix1Base 1 and Index1 showing 3, the list at Array[2] is used. If Index1 goes
            // outside the array's range, this indexer throws.
            var listParameter = _twoDimensionScpiParameter.Array[(int)_index1ViewValue.Value - _twoDimensionScpiParameter.Suffix1Base];
            // All three element-type overloads are called on purpose. Each one returns early
            // unless its cast matches, so at most one wrapper gets a new inner value for the list
            // under the new Index1.
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as IBooleanParameter);
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as IEnumParameter);
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as INumericParameter);
        }

        /// <summary>
        /// Handles the change of Index1ViewValue.
        /// </summary>
        private void OnIndex1Changed()
        {
            // This starts as Index1 for the plain list, parameter-array and command cases. For a
            // two-dimensional command, Index1 only picks the list, and Index2 becomes the element
            // index.
            var activeIndex = (int)_index1ViewValue.Value;
            // The list has to be rebound before the active index is set, or the index would land
            // on the element value of the list chosen by the old Index1.
            ResetListParameterOfTwoDimensionArray();
            if (_twoDimensionScpiParameter != null)
            {
                activeIndex = (int)_index2ViewValue.Value;
                // UpdateValueActiveIndex expects a one-based element number. When the second
                // suffix is zero-based, one is added here. For example, Index2 0 gives element
                // number 1, which is ActiveIndex 0.
                if (_twoDimensionScpiParameter.Suffix2Base == 0)
                {
                    activeIndex++;
                }
            }
            UpdateValueActiveIndex(activeIndex);
        }

        /// <summary>
        /// Handles the change of Index2ViewValue.
        /// </summary>
        private void OnIndex2Changed()
        {
            var activeIndex = (int)_index2ViewValue.Value;
            // This is the same zero-based-suffix correction as in OnIndex1Changed, so both
            // handlers pass a one-based element number.
            if (_twoDimensionScpiParameter != null && _twoDimensionScpiParameter.Suffix2Base == 0)
            {
                activeIndex++;
            }
            UpdateValueActiveIndex(activeIndex);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the ViewValueWrapper collection.
        /// </summary>
        /// <returns>
        /// A ViewValueWrapper that can be used to iterate through the collection.
        /// </returns>
        private IEnumerable<ViewValueWrapper> ViewValueWrappers()
        {
            yield return _numericViewValue;
            yield return _booleanViewValue;
            yield return _enumViewValue;
            yield return _stringViewValue;
        }

        /// <summary>
        /// Updates the visibility and associated parameter for dynamic MeasDisplay.
        /// </summary>
        private void UpdateParameterListViewValues()
        {
            // Every control is reset to hidden and unbound first. The typed overloads below then
            // switch on only the controls that fit the selected row. Without this reset, controls
            // from the previously selected row would stay visible.
            _index1ViewValue.IsVisible = false;
            _index2ViewValue.IsVisible = false;
            _numericViewValue.InnerViewValue = null;
            _booleanViewValue.InnerViewValue = null;
            _enumViewValue.InnerViewValue = null;
            _stringViewValue.InnerViewValue = null;
            _actionValue.IsVisible = false;
            // This is cleared so that ResetListParameterOfTwoDimensionArray and the index handlers
            // treat the row as one-dimensional, unless the TwoDimensionalScpiCommand overload sets
            // it again.
            _twoDimensionScpiParameter = null;
            _numericArgumentViewValue.IsVisible = false;

            // When the parameter-list view is not selected, the method stops here with every
            // control hidden and unbound.
            if (!_isParameterListSelected)
            {
                return;
            }

            // Listview's selected row number subtract(-) 1 is the dictionary index.
            int dictionaryIndex = Data.SafeGet<IIntParameter>(SAMParameterNameString.SelectedRowNum).Value - 1;
            var scpiCommandTable = SamParameterListViewModel.GetScpiCommandTable(Measurement);
            // A selected row past the end of the table, or a missing table, leaves all controls
            // hidden. A row number of 0 gives an index of -1, which is not rejected here and makes
            // ElementAt throw.
            if (scpiCommandTable == null || scpiCommandTable.Count <= dictionaryIndex)
            {
                return;
            }
            // The row maps to the table's enumeration order, so the order of the command table has
            // to match the order of the rows in the list view.
            var entry = scpiCommandTable.Cast<DictionaryEntry>().ElementAt(dictionaryIndex);
            var value = entry.Value;
            // Each overload returns at once when the cast gives null, so only the overloads that
            // match the entry's runtime type do any work. A type that matches more than one of
            // these casts runs each matching overload in this order.
            UpdateParameterListViewValues(value as IParameter);
            UpdateParameterListViewValues(value as IParameterArray);
            UpdateParameterListViewValues(value as NonDataObjectScpiCommand);
            UpdateParameterListViewValues(value as ImmediateScpiCommand);
            UpdateParameterListViewValues(value as OneDimensionalImmediateScpiCommand);
            UpdateParameterListViewValues(value as OneDimensionalImmediateScpiCommandWithOneArg<int>);
            UpdateParameterListViewValues(value as TwoDimensionalScpiCommand);
            UpdateParameterListViewValues(value as TwoDimensionalImmediateActionCommand);

            // If the Name ends with "?" then the value should be read only.
            // Because the command only has query parameter.
            if (entry.Key.ToString().EndsWith("?"))
            {
                MakeInnerViewValueReadOnly();
            }

            // The index handlers run last, after the overloads have swapped in the index
            // parameters. This way the new element value starts on the element that the stored
            // indices point to.
            if (_index1ViewValue.IsVisible)
            {
                OnIndex1Changed();
            }
            if (_index2ViewValue.IsVisible)
            {
                OnIndex2Changed();
            }
        }

        private void MakeInnerViewValueReadOnly()
        {
            // Only the first wrapper with an inner value is made read-only. The code relies on a
            // row filling at most one of the value wrappers.
            var innerViewValue =
                ViewValueWrappers().FirstOrDefault(wrapper => wrapper.InnerViewValue != null)?.InnerViewValue;
            var paramValue = innerViewValue as ParamValue;
            if (paramValue != null)
            {
                paramValue.Visibility = VisibilityType.ReadOnly;
            }
            var listValue = innerViewValue as ListValueElementValue;
            if (listValue != null)
            {
                listValue.Visibility = VisibilityType.ReadOnly;
            }
        }

        /// <summary>
        /// Updates the visibility and numeric value for dynamic MeasDisplay with numeric value.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void UpdateParameterListViewValues(IParameter parameter)
        {
            // A list parameter can also match one of the scalar interfaces. In that case both the
            // scalar and the list paths run, and the later list path overwrites the wrapper.
            UpdateParameterListViewValues(parameter as IBooleanParameter);
            UpdateParameterListViewValues(parameter as IEnumParameter);
            UpdateParameterListViewValues(parameter as INumericParameter);
            UpdateParameterListViewValues(parameter as IStringParameter);
            UpdateParameterListViewValues(parameter as IListParameter);
        }

        /// <summary>
        /// Updates BooleanViewValue.
        /// </summary>
        /// <param name="parameter">The boolean parameter.</param>
        private void UpdateParameterListViewValues(IBooleanParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _booleanViewValue.InnerViewValue = new BooleanParamValue(parameter, BoolLabelType.SelectUnselect);
        }

        /// <summary>
        /// Updates EnumViewValue.
        /// </summary>
        /// <param name="parameter">The enum parameter.</param>
        private void UpdateParameterListViewValues(IEnumParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _enumViewValue.InnerViewValue = new EnumParamValue(parameter);
        }

        /// <summary>
        /// Updates NumericViewValue.
        /// </summary>
        /// <param name="parameter">The numeric parameter.</param>
        private void UpdateParameterListViewValues(INumericParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _numericViewValue.InnerViewValue = new NumericParamValue(parameter) { Units = GetUnits(parameter) };
        }

        /// <summary>
        /// Updates StringViewValue.
        /// </summary>
        /// <param name="parameter">The string parameter.</param>
        private void UpdateParameterListViewValues(IStringParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _stringViewValue.InnerViewValue = new StringParamValue(parameter);
        }

        /// <summary>
        /// Updates BooleanViewValue or EnumViewValue or NumericViewValue.
        /// </summary>
        /// <param name="parameter">The list parameter.</param>
        private void UpdateParameterListViewValues(IListParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }
            UpdateParameterListViewValues(parameter, parameter.ElementType as IBooleanParameter);
            UpdateParameterListViewValues(parameter, parameter.ElementType as IEnumParameter);
            UpdateParameterListViewValues(parameter, parameter.ElementType as INumericParameter);

            // Index1 is bound to a per-list data parameter whose key is made from the list key, so
            // each list keeps its own selected element between row changes.
            _index1ViewValue.SafeSwapParam<IIntParameter>(
                Data,
                "SAMManager" + parameter.Key + "ActiveIndex");
            _index1ViewValue.IsVisible = true;
        }

        /// <summary>
        /// Updates BooleanViewValue.
        /// </summary>
        /// <param name="listParameter">The listParameter.</param>
        /// <param name="elementParameter">The element parameter.</param>
        private void UpdateParameterListViewValues(IListParameter listParameter, IBooleanParameter elementParameter)
        {
            if (listParameter == null || elementParameter == null)
            {
                return;
            }
            _booleanViewValue.InnerViewValue = new BooleanListElementValue(listParameter);
        }

        /// <summary>
        /// Updates EnumViewValue.
        /// </summary>
        /// <param name="listParameter">The listParameter.</param>
        /// <param name="elementParameter">The element parameter.</param>
        private void UpdateParameterListViewValues(IListParameter listParameter, IEnumParameter elementParameter)
        {
            if (listParameter == null || elementParameter == null)
            {
                return;
            }
            _enumViewValue.InnerViewValue = new EnumListElementValue(listParameter);
        }

        /// <summary>
        /// Updates NumericViewValue.
        /// </summary>
        /// <param name="listParameter">The listParameter.</param>
        /// <param name="elementParameter">The element numeric parameter.</param>
        private void UpdateParameterListViewValues(IListParameter listParameter, INumericParameter elementParameter)
        {
            if (listParameter == null || elementParameter == null)
            {
                return;
            }
            _numericViewValue.InnerViewValue = new NumericListElementValue(listParameter) { Units = GetUnits(elementParameter) };
        }

        /// <summary>
        /// Updates BooleanViewValue or EnumViewValue or NumericViewValue.
        /// </summary>
        /// <param name="command">The NonDataObjectScpiCommand.</param>
        private void UpdateParameterListViewValues(NonDataObjectScpiCommand command)
        {
            if (command == null)
            {
                return;
            }
            UpdateParameterListViewValues(command, command.ElementType as IBooleanParameter);
            UpdateParameterListViewValues(command, command.ElementType as IEnumParameter);
            UpdateParameterListViewValues(command, command.ElementType as INumericParameter);

            // The stored index key for a command is made from the command name, because the
            // command has no parameter key.
            _index1ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + command.Name + "ActiveIndex");
            _index1ViewValue.IsVisible = true;
        }

        /// <summary>
        /// Updates BooleanViewValue.
        /// </summary>
        /// <param name="command">The NonDataObjectScpiCommand.</param>
        /// <param name="elementParameter">The element parameter.</param>
        private void UpdateParameterListViewValues(NonDataObjectScpiCommand command, IBooleanParameter elementParameter)
        {
            if (command == null || elementParameter == null)
            {
                return;
            }
            _booleanViewValue.InnerViewValue = new BooleanNonDataObjectValue(command);
        }

        /// <summary>
        /// Updates EnumViewValue.
        /// </summary>
        /// <param name="command">The NonDataObjectScpiCommand.</param>
        /// <param name="elementParameter">The element parameter.</param>
        private void UpdateParameterListViewValues(NonDataObjectScpiCommand command, IEnumParameter elementParameter)
        {
            if (command == null || elementParameter == null)
            {
                return;
            }
            _enumViewValue.InnerViewValue = new EnumNonDataObjectValue(command);
        }

        /// <summary>
        /// Updates NumericViewValue.
        /// </summary>
        /// <param name="command">The NonDataObjectScpiCommand.</param>
        /// <param name="elementParameter">The element numeric parameter.</param>
        private void UpdateParameterListViewValues(NonDataObjectScpiCommand command, INumericParameter elementParameter)
        {
            if (command == null || elementParameter == null)
            {
                return;
            }
            _numericViewValue.InnerViewValue = new NumericNonDataObjectValue(command) { Units = GetUnits(elementParameter) };
        }

        /// <summary>
        /// Updates action view value.
        /// </summary>
        /// <param name="command">An ImmediateScpiCommand.</param>
        private void UpdateParameterListViewValues(ImmediateScpiCommand command)
        {
            if (command == null)
            {
                return;
            }
            _actionValue.IsVisible = true;
            _actionValue.Action = OnImmediateAction;
            _immediateAction = command;
        }

        /// <summary>
        /// Executes the immediate action.
        /// </summary>
        private void OnImmediateAction()
        {
            if (_immediateAction != null && _immediateAction.CallbackDelegate != null)
            {
                _immediateAction.CallbackDelegate.DynamicInvoke(_immediateAction.CallbackArgs);
            }
        }

        /// <summary>
        /// Updates BooleanViewValue or EnumViewValue or NumericViewValue.
        /// </summary>
        /// <param name="parameterArray">The parameter array.</param>
        private void UpdateParameterListViewValues(IParameterArray parameterArray)
        {
            if (parameterArray == null)
            {
                return;
            }
            UpdateParameterListViewValues(parameterArray as IBooleanParameterArray);
            UpdateParameterListViewValues(parameterArray as IEnumParameterArray);
            UpdateParameterListViewValues(parameterArray as INumericParameterArray);
            // Parameter arrays use a "ParamSuffix1" key, not "ActiveIndex". UpdateValueActiveIndex
            // then moves the bound ParamValue to the selected array element.
            _index1ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameterArray.Key + "ParamSuffix1");
            _index1ViewValue.IsVisible = true;
        }

        /// <summary>
        /// Updates BooleanViewValue.
        /// </summary>
        /// <param name="parameterArray">The boolean parameter array.</param>
        private void UpdateParameterListViewValues(IBooleanParameterArray parameterArray)
        {
            if (parameterArray == null)
            {
                return;
            }
            _booleanViewValue.InnerViewValue =
                new BooleanParamValue(parameterArray, 0, null, BoolLabelType.SelectUnselect);
        }

        /// <summary>
        /// Updates EnumViewValue.
        /// </summary>
        /// <param name="parameterArray">The enum parameter array.</param>
        private void UpdateParameterListViewValues(IEnumParameterArray parameterArray)
        {
            if (parameterArray == null)
            {
                return;
            }
            // This is built with index 0. The enum type comes from element 0, so this assumes the
            // array is not empty. Later changes of index go through ActiveIndex.
            _enumViewValue.InnerViewValue = new EnumParamValue(parameterArray, 0, parameterArray[0].Value.GetType(), null);
        }

        /// <summary>
        /// Updates NumericViewValue.
        /// </summary>
        /// <param name="parameterArray">The numeric parameter array.</param>
        private void UpdateParameterListViewValues(INumericParameterArray parameterArray)
        {
            if (parameterArray == null)
            {
                return;
            }
            _numericViewValue.InnerViewValue = new NumericParamValue(parameterArray, 0)
            {
                Units = GetUnits(parameterArray[0])
            };
        }

        /// <summary>
        /// Updates action view value.
        /// </summary>
        /// <param name="parameter">An OneDimensionalImmediateScpiCommand.</param>
        private void UpdateParameterListViewValues(OneDimensionalImmediateScpiCommand parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _index1ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameter.Name + "ParamSuffix1");
            _index1ViewValue.IsVisible = true;

            // The action is replaced instead of using OnImmediateAction. Index1 is read when the
            // action is clicked, not when it is bound, so the user can change the suffix first.
            _actionValue.Action = () =>
            {
                try
                {
                    parameter.CallbackDelegate((int)_index1ViewValue.Value);
                }
                    
                catch (Keysight.Ccl.Api.InstrumentException)
                {
                }
            };

            _actionValue.IsVisible = true;
        }

        private void UpdateParameterListViewValues(OneDimensionalImmediateScpiCommandWithOneArg<int> parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _index1ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameter.Name + "ParamSuffix1");
            _index1ViewValue.IsVisible = true;
            _numericArgumentViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameter.Name + "Argument1");
            _numericArgumentViewValue.IsVisible = true;

            _actionValue.Action = () =>
            {
                try
                {
                    // Both the suffix and the argument are read when the action is clicked, from
                    // their own stored per-command parameters.
                    parameter.CallbackDelegate((int)_index1ViewValue.Value, (int)_numericArgumentViewValue.Value);
                }

                catch (Keysight.Ccl.Api.InstrumentException)
                {
                }
            };

            _actionValue.IsVisible = true;
        }

        /// <summary>
        /// Updates TwoDimensionalListViewValue.
        /// </summary>
        /// <param name="parameter">A TwoDimensionalScpiCommand.</param>
        private void UpdateParameterListViewValues(TwoDimensionalScpiCommand parameter)
        {
            if (parameter == null)
            {
                return;
            }
            // This is stored so that later Index1 changes can rebind the inner list, and so that
            // the index handlers can apply Suffix2Base.
            _twoDimensionScpiParameter = parameter;
            _index2ViewValue.SafeSwapParam<IIntParameter>(
                Data,
                "SAMManager" + parameter.ObjectKeyName + "ParamSuffix2");
            _index2ViewValue.IsVisible = true;
            // Index1 has to be swapped before the array lookup below, because that lookup uses
            // Index1's current value.
            _index1ViewValue.SafeSwapParam<IIntParameter>(
                Data,
                "SAMManager" + parameter.ObjectKeyName + "ParamSuffix1");
            _index1ViewValue.IsVisible = true;

            // The starting list is picked from the stored Index1. Index2 then chooses the element
            // inside that list in OnIndex2Changed.
            var listParameter = parameter.Array[(int)_index1ViewValue.Value - parameter.Suffix1Base];
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as IBooleanParameter);
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as IEnumParameter);
            UpdateParameterListViewValues(listParameter, listParameter.ElementType as INumericParameter);
        }

        /// <summary>
        /// Updates TwoDimensionalActionViewValue.
        /// </summary>
        /// <param name="parameter">A TwoDimensionalImmediateScpiCommand.</param>
        private void UpdateParameterListViewValues(TwoDimensionalImmediateActionCommand parameter)
        {
            if (parameter == null)
            {
                return;
            }
            _index1ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameter.Name + "ParamSuffix1");
            _index1ViewValue.IsVisible = true;
            _index2ViewValue.SafeSwapParam<IIntParameter>(Data, "SAMManager" + parameter.Name + "ParamSuffix2");
            _index2ViewValue.IsVisible = true;

            _actionValue.Action = () =>
            {
                try
                {
                    // The two suffixes are passed as they are, with no base correction, unlike the
                    // element index used in OnIndex1Changed.
                    parameter.Callback((int)_index1ViewValue.Value, (int)_index2ViewValue.Value);
                }

                catch (Keysight.Ccl.Api.InstrumentException)
                {
                }
            };

            _actionValue.IsVisible = true;
        }

        /// <summary>
        /// Gets the Units.
        /// </summary>
        /// <param name="parameter">The numeric parameter.</param>
        /// <returns>The corresponding value of Units.</returns>
        private static Units GetUnits(IParameter parameter)
        {
            // The order of the checks matters. IRelativeAmplitudeParameter is tested before
            // IAmplitudeParameter, so a parameter that implements both gets dB units, not dBm.
            if (parameter is ITimeParameter)
            {
                return UnitTerminations.TimeUnits;
            }
            if (parameter is IFrequencyParameter)
            {
                return UnitTerminations.FrequencyUnits;
            }
            if (parameter is IRelativeAmplitudeParameter)
            {
                return UnitTerminations.DbUnits;
            }
            if (parameter is IAmplitudeParameter)
            {
                return UnitTerminations.DbmOnlyUnits;
            }
            return Units.NoUnits;
        }

        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            // When the panel is fixed to the parameter list, changing the selected result does not
            // change the result type, so the panel always stays in the parameter-list view.
            if (IsResultAlwaysParameterList)
            {
                return;
            }
            var viewModel = NavigationService.GetViewModel(e.Selection);
            // Setting the result type triggers the visibility modifiers and
            // SelectedResultDependency, which rebuild the parameter-list controls.
            SelectedResultType.Value = GetResultType(viewModel);
        }

        private static ResultType GetResultType(IViewModel vm)
        {
            if (vm is TableFormResultMetricsViewModel)
            {
                return ResultType.ResultMetrics;
            }
            if (vm is TableFormMeasListViewModel)
            {
                return ResultType.MeasurementList;
            }
            if (vm is SamParameterListViewModel)
            {
                return ResultType.ParameterList;
            }
            if (vm is Cgsm.RFEnvelopeResultViewModel)
            {
                return ResultType.RFEnvelope;
            }
            if (vm is Cgsm.PowerVsTimeTraceResultViewModel)
            {
                return ResultType.PvtTrace;
            }
            // Any view not listed here maps to Others, which hides all the result-specific
            // controls.
            return ResultType.Others;
        }

        /// <summary>
        /// Defines the ResultType enum.
        /// </summary>
        private enum ResultType
        {
            Others,
            MeasurementList,
            ParameterList,
            ResultMetrics,
            RFEnvelope,
            PvtTrace
        }


        /// <summary>
        /// Defines the Wrapper class for ViewValue.
        /// </summary>
        private class ViewValueWrapper : IViewValue, IViewValueLifecycleNotifications, IViewValueServices
        {
            /// <summary>
            /// A flag to tell me if we are attached or not.
            /// </summary>
            private bool _isAttached;

            /// <summary>
            /// Gets or sets the inner view value.
            /// </summary>
            /// <value>The inner view value.</value>
            public IViewValue InnerViewValue
            {
                get
                {
                    return _innerViewValue;
                }
                set
                {
                    // Assigning the same instance again does nothing, so the Attach and Detach
                    // calls stay balanced.
                    if (_innerViewValue == value)
                    {
                        return;
                    }
                    if (_innerViewValue != null)
                    {
                        _innerViewValue.Changed -= InnerViewValue_Changed;
                        _innerViewValue.MetadataChanged -= InnerViewValue_MetadataChanged;
                        // The old value is detached only while the wrapper is attached, so
                        // lifecycle calls on the inner value stay paired with the wrapper's own
                        // calls.
                        if (_isAttached)
                        {
                            (_innerViewValue as IViewValueLifecycleNotifications).Detach();
                        }
                    }
                    _innerViewValue = value;
                    if (_innerViewValue != null)
                    {
                        _innerViewValue.Changed += InnerViewValue_Changed;
                        _innerViewValue.MetadataChanged += InnerViewValue_MetadataChanged;
                        // The service context is set before Attach, because attaching and raising
                        // events need the dispatcher from the context.
                        UpdateServiceContext();
                        if (_isAttached)
                        {
                            (_innerViewValue as IViewValueLifecycleNotifications).Attach();
                        }
                    }
                    // Both events are raised, even when the new value is null, so the view hides a
                    // control whose value was cleared.
                    OnChanged();
                    OnMetadataChanged();
                }
            }

            /// <summary>
            /// Handles the Changed event of the InnerViewValue control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
            private void InnerViewValue_Changed(object sender, PropertyChangedEventArgs e)
            {
                OnChanged();
            }

            /// <summary>
            /// Handles the metadata changed event of the InnerViewValue control.
            /// </summary>
            /// <param name="sender">The source of the event.</param>
            /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
            private void InnerViewValue_MetadataChanged(object sender, PropertyChangedEventArgs e)
            {
                OnMetadataChanged();
            }

            /// <summary>
            /// Occurs when Value is changed.
            /// </summary>
                public event PropertyChangedEventHandler Changed;

            /// <summary>
            /// Raises the Changed event.
            /// </summary>
            private void OnChanged()
            {
                RaiseEvent(Changed);
            }

            /// <summary>
            /// Occurs when metadata is changed.
            /// </summary>
                public event PropertyChangedEventHandler MetadataChanged;

            /// <summary>
            /// Raises the MetadataChanged event.
            /// </summary>
            private void OnMetadataChanged()
            {
                RaiseEvent(MetadataChanged);
            }

            /// <summary>
            /// Raises the MetadataChanged event.
            /// </summary>
            /// <param name="eventHandler">The changed event handler.</param>
            private void RaiseEvent(PropertyChangedEventHandler eventHandler)
            {
                if (eventHandler != null)
                {
                    eventHandler(this, new PropertyChangedEventArgs(String.Empty));
                }
            }

            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
                public event PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        Changed += value;
                    }

                    remove
                    {
                        Changed -= value;
                    }
                }

            #region IViewValue Members

            /// <summary>
            ///     Gets the value converter
            /// </summary>
            public ValueConverter Converter
            {
                get
                {
                    return InnerViewValue == null ? null : InnerViewValue.Converter;
                }
            }

            /// <summary>
            ///     Gets the disabled message
            /// </summary>
            public string DisabledMessage
            {
                get
                {
                    return InnerViewValue == null ? string.Empty : InnerViewValue.DisabledMessage;
                }
            }

            /// <summary>
            ///     Gets whether the value is read only
            /// </summary>
            /// <remarks>
            ///     If Visibility is <c>VisibilityType.ReadOnly</c>, returns true.
            /// </remarks>
            public bool IsReadOnly
            {
                get
                {
                    return Visibility == VisibilityType.ReadOnly;
                }
            }

            /// <summary>
            ///     Gets whether the value is visible
            /// </summary>
            /// <remarks>
            ///     If Visibility is <c>VisibilityType.Hidden</c>, returns false.
            /// </remarks>
            public bool IsVisible
            {
                get
                {
                    return Visibility != VisibilityType.Hidden;
                }
            }

            /// <summary>
            ///     Gets the label
            /// </summary>
            public string Label
            {
                get
                {
                    // Every wrapper shows the same generic label, whatever the inner value's own
                    // label is.
                    return SoftpanelResources.Value;
                }
            }

            /// <summary>
            ///     Gets the label's note
            /// </summary>
            public string LabelNote
            {
                get
                {
                    return String.Empty;
                }
            }

            /// <summary>
            ///     Gets or sets the name.
            /// </summary>
                public string Name
                {
                    get;
                    set;
                }

            /// <summary>
            ///     Gets or sets Style property
            /// </summary>
            /// <seealso cref=System.Windows.Style />
            /// <value>The style which will be used on this model.</value>
            public object Style
            {
                get
                {
                    return InnerViewValue == null ? null : InnerViewValue.Style;
                }
            }

            /// <summary>
            ///     Gets the tool tip
            /// </summary>
            /// <remarks>
            ///     The tool tip is displayed to assist the user.
            /// </remarks>
            public string ToolTip
            {
                get
                {
                    return InnerViewValue == null ? string.Empty : InnerViewValue.ToolTip;
                }
            }

            /// <summary>
            ///     Gets the type of the value.
            /// </summary>
            public Type Type
            {
                get
                {
                    // These placeholder defaults (int, 0, "0", hidden) let the view bind safely
                    // while no row value is set.
                    return InnerViewValue == null ? typeof(int) : InnerViewValue.Type;
                }
            }

            /// <summary>
            ///     Gets or sets the value of the control.
            /// </summary>
            public object Value
            {
                get
                {
                    return InnerViewValue == null ? 0 : InnerViewValue.Value;
                }

                set
                {
                    if (InnerViewValue != null)
                    {
                        InnerViewValue.Value = value;
                    }
                }
            }

            /// <summary>
            ///     Gets or sets the value as a string.
            /// </summary>
            /// <value>The value expressed as a string.</value>
            public string ValueAsString
            {
                get
                {
                    return InnerViewValue == null ? "0" : InnerViewValue.ValueAsString;
                }

                set
                {
                    if (InnerViewValue != null)
                    {
                        InnerViewValue.ValueAsString = value;
                    }
                }
            }

            /// <summary>
            ///     Gets the visibility
            /// </summary>
            public VisibilityType Visibility
            {
                get
                {
                    return InnerViewValue == null ? VisibilityType.Hidden : InnerViewValue.Visibility;
                }
            }

            #endregion

            #region IViewValueLifecycleNotifications Members

            /// <summary>
            /// Attaches this instance to the services.
            /// </summary>
            public void Attach()
            {
                if (!_isAttached)
                {
                    if (InnerViewValue != null)
                    {
                        UpdateServiceContext();
                        (InnerViewValue as IViewValueLifecycleNotifications).Attach();
                    }
                    _isAttached = true;
                }
            }

            /// <summary>
            /// Detaches this instance from the services.
            /// </summary>
            public void Detach()
            {
                if (_isAttached)
                {
                    if (InnerViewValue != null)
                    {
                        (InnerViewValue as IViewValueLifecycleNotifications).Detach();
                    }
                    _isAttached = false;
                }
            }

            /// <summary>
            /// Refreshes this instance.
            /// </summary>
            public void Refresh()
            {
            }

            /// <summary>
            /// Refreshes the metadata of this instance.
            /// </summary>
            public void RefreshMetadata()
            {
                OnMetadataChanged();
            }

            #endregion

            #region IViewValueServices Members

            /// <summary>
            /// Gets or sets the service context.
            /// </summary>
            /// <value>The service context.</value>
            public IUiServiceProvider ServiceContext
            {
                get { return _serviceContext; }
                set
                {
                    _serviceContext = value;
                    UpdateServiceContext();
                }
            }

            /// <summary>
            /// Updates the service context of the inner view value if this value is not null.
            /// </summary>
            private void UpdateServiceContext()
            {
                if (InnerViewValue != null)
                {
                    (InnerViewValue as IViewValueLifecycleNotifications).ServiceContext = ServiceContext;
                }
            }

            #endregion

            #region Private Fields

            /// <summary>
            /// The inner view value.
            /// </summary>
            private IViewValue _innerViewValue;

            /// <summary>
            /// The service context.
            /// </summary>
            private IUiServiceProvider _serviceContext;

            #endregion
        }

        /// <summary>
        /// Defines the Wrapper class for NumericViewValue.
        /// </summary>
        private class NumericViewValueWrapper : ViewValueWrapper, INumericViewValue
        {
            /// <summary>
            /// Gets the InnerViewValue as INumericViewValue.
            /// </summary>
            private INumericViewValue InnerNumericViewValue
            {
                get
                {
                    return (INumericViewValue)InnerViewValue;
                }
            }

            /// <summary>
            /// Gets the value as string.
            /// </summary>
            /// <param name="valueAsString">The value as string.</param>
            /// <param name="unitAsString">The unit as string.</param>
            public void GetValueAsString(out string valueAsString, out string unitAsString)
            {
                if (InnerNumericViewValue == null)
                {
                    // With no inner value this reports "1", which differs from the base wrapper's
                    // "0".
                    valueAsString = "1";
                    unitAsString = string.Empty;
                    return;
                }
                InnerNumericViewValue.GetValueAsString(out valueAsString, out unitAsString);
            }

            /// <summary>
            /// Steps the specified steps.
            /// </summary>
            /// <param name="steps">The steps.</param>
            public void Step(int steps)
            {
                if (InnerNumericViewValue != null)
                {
                    InnerNumericViewValue.Step(steps);
                }
            }

            /// <summary>
            /// Steps the down.
            /// </summary>
            public void StepDown()
            {
                if (InnerNumericViewValue != null)
                {
                    InnerNumericViewValue.StepDown();
                }
            }

            /// <summary>
            /// Steps the left.
            /// </summary>
            public void StepLeft()
            {
                if (InnerNumericViewValue != null)
                {
                    InnerNumericViewValue.StepLeft();
                }
            }

            /// <summary>
            /// Steps the right.
            /// </summary>
            public void StepRight()
            {
                if (InnerNumericViewValue != null)
                {
                    InnerNumericViewValue.StepRight();
                }
            }

            /// <summary>
            /// Steps the up.
            /// </summary>
            public void StepUp()
            {
                if (InnerNumericViewValue != null)
                {
                    InnerNumericViewValue.StepUp();
                }
            }

            /// <summary>
            /// Gets the units.
            /// </summary>
            /// <remarks>If Units is <c>Units.NoUnits</c>, means no check units.</remarks>
            public Units Units
            {
                get
                {
                    return InnerNumericViewValue == null ? Units.NoUnits : InnerNumericViewValue.Units;
                }
            }
        }

        /// <summary>
        /// Defines the Wrapper class for EnumViewValue.
        /// </summary>
        private class EnumViewValueWrapper : ViewValueWrapper, IEnumViewValue
        {
            /// <summary>
            /// Gets the InnerViewValue as IEnumViewValue.
            /// </summary>
            private IEnumViewValue InnerEnumViewValue
            {
                get
                {
                    return (IEnumViewValue)InnerViewValue;
                }
            }

            /// <summary>
            /// Gets the values.
            /// </summary>
            public IEnumerable<EnumMemberInfo> Values
            {
                get
                {
                    // With no inner value, two placeholder members (true and false) keep an enum
                    // or boolean control bindable.
                    return InnerEnumViewValue == null
                        ? new[]
                        {
                            new EnumMemberInfo(true, true, true, string.Empty),
                            new EnumMemberInfo(false, true, true, string.Empty),
                        }
                        : InnerEnumViewValue.Values;
                }
            }
        }

        /// <summary>
        /// Defines the ViewValue Wrapper class for list element, which use the index (ActiveIndex) for specified element.
        /// </summary>
        private abstract class ListValueElementValue : IViewValue, IEnumViewValue, INumericViewValue, IViewValueLifecycleNotifications, IViewValueServices
        {
            /// <summary>
            /// The active index.
            /// </summary>
            private int _activeIndex;

            /// <summary>
            /// Gets the list value.
            /// </summary>
            protected Keysight.Ccl.Api.UI.ListValue ListValue
            {
                get
                {
                    return GetListValue();
                }
            }

            /// <summary>
            /// Gets the value of the list.
            /// </summary>
            /// <returns>The value of the list.</returns>
            protected abstract Keysight.Ccl.Api.UI.ListValue GetListValue();

            /// <summary>
            /// Sets the value of the list.
            /// </summary>
            /// <param name="value">The value of the list.</param>
            protected abstract void SetListValue(Keysight.Ccl.Api.UI.ListValue value);

            /// <summary>
            /// Gets the ViewValue of this element.
            /// </summary>
            protected IViewValue ElementViewValue
            {
                get;
                private set;
            }

            /// <summary>
            /// Gets the UndoRedoManager.
            /// </summary>
            protected IUndoRedoManager UndoRedoManager
            {
                get;
                private set;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ListValueElementValue" /> class.
            /// </summary>
            /// <param name="elementViewValue">The element view value.</param>
            public ListValueElementValue(IViewValue elementViewValue)
            {
                ElementViewValue = elementViewValue;
                // The undo manager is taken from the global provider when the value is built, not
                // from ServiceContext.
                UndoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                Visibility = VisibilityType.Visible;
            }

            /// <summary>
            /// Gets or sets the index of the active.
            /// </summary>
            public int ActiveIndex
            {
                get
                {
                    return _activeIndex;
                }
                set
                {
                    if (_activeIndex != value)
                    {
                        _activeIndex = value;
                        OnChanged();
                    }
                }
            }

            /// <summary>
            /// Notifies the changed.
            /// </summary>
            public void NotifyChange()
            {
                OnChanged();
            }

            #region IViewValue Members

            /// <summary>
            /// Occurs when Value is changed.
            /// </summary>
                public event PropertyChangedEventHandler Changed;

            /// <summary>
            /// Raises the Changed event.
            /// </summary>
                protected void OnChanged()
                {
                RaiseEvent(Changed);
            }

            /// <summary>
            /// Occurs when metadata is changed.
            /// </summary>
                public event PropertyChangedEventHandler MetadataChanged;

            /// <summary>
            /// Raises the MetadataChanged event.
            /// </summary>
                protected void OnMetadataChanged()
                {
                RaiseEvent(MetadataChanged);
            }

            /// <summary>
            /// Raises the MetadataChanged event.
            /// </summary>
            /// <param name="eventHandler">The changed event handler.</param>
            private void RaiseEvent(PropertyChangedEventHandler eventHandler)
            {
                // ServiceContext has to be set before any event is raised, or this line throws.
                // ViewValueWrapper sets it before Attach.
                var dispatcher = ServiceContext.Get<System.Windows.Threading.Dispatcher>();

                if (eventHandler != null)
                {
                    var eventArgs = new PropertyChangedEventArgs(String.Empty);
                    if (dispatcher.CheckAccess())
                    {
                        eventHandler(this, eventArgs);
                    }
                    else
                    {
                        // Changes from a thread other than the UI thread are moved onto the
                        // dispatcher asynchronously, so handlers run on the UI thread.
                        dispatcher.BeginInvoke(eventHandler, this, eventArgs);
                    }
                }
            }

            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
                public event PropertyChangedEventHandler PropertyChanged
                {
                    add
                    {
                        Changed += value;
                    }

                    remove
                    {
                        Changed -= value;
                    }
                }

            /// <summary>
            ///     Gets the value converter
            /// </summary>
            public ValueConverter Converter
            {
                get
                {
                    return ElementViewValue.Converter;
                }
            }

            /// <summary>
            ///     Gets or sets the disabled message
            /// </summary>
            public string DisabledMessage
            {
                get;
                set;
            }

            /// <summary>
            ///     Gets whether the value is read only
            /// </summary>
            /// <remarks>
            ///     If Visibility is <c>VisibilityType.ReadOnly</c>, returns true.
            /// </remarks>
            public bool IsReadOnly
            {
                get
                {
                    return Visibility == VisibilityType.ReadOnly;
                }
            }

            /// <summary>
            ///     Gets whether the value is visible
            /// </summary>
            /// <remarks>
            ///     If Visibility is <c>VisibilityType.Hidden</c>, returns false.
            /// </remarks>
            public bool IsVisible
            {
                get
                {
                    return Visibility != VisibilityType.Hidden;
                }
            }

            /// <summary>
            ///     Gets or sets the label displayed to assist the user.
            /// </summary>
                public string Label
                {
                    get;
                    set;
                }

            /// <summary>
            ///     Gets or sets the label's note
            /// </summary>
            public string LabelNote
            {
                get;
                set;
            }

            /// <summary>
            ///     Gets or sets the name which is used for refer from style XSD.
            /// </summary>
                public string Name
                {
                    get;
                    set;
                }

            /// <summary>
            ///     Gets or sets Style property
            /// </summary>
            /// <seealso cref=System.Windows.Style />
            /// <value>The style which will be used on this model.</value>
                public object Style
                {
                    get;
                    set;
                }

            /// <summary>
            ///     Gets or sets the tool tip
            /// </summary>
            /// <remarks>
            ///     The tool tip is displayed to assist the user.
            /// </remarks>
            public string ToolTip
            {
                get;
                set;
            }

            /// <summary>
            ///     Gets the type of Value held by this object.
            /// </summary>
            public Type Type
            {
                get
                {
                    return ElementViewValue.Type;
                }
            }

            /// <summary>
            /// Gets or sets the value of view value.
            /// </summary>
            /// <value>The value of the view value.</value>
            public object Value
            {
                get
                {
                    return ListValue[_activeIndex];
                }
                set
                {
                    // The whole list is copied, changed and written back as a new ListValue, so
                    // each edit of an element writes the entire list through SetListValue.
                    var array = ListValue.ToArray();
                    array.SetValue(value, _activeIndex);
                    SetListValue(new Keysight.Ccl.Api.UI.ListValue(array));
                }
            }

            /// <summary>
            ///     Gets or sets the value as string.
            /// </summary>
            /// <value>The value expressed as a string.</value>
            public string ValueAsString
            {
                get
                {
                    // The shared element editor is loaded with the active element before
                    // formatting, because the editor holds only one value at a time.
                    ElementViewValue.Value = Value;
                    return ElementViewValue.ValueAsString;
                }

                set
                {
                    ElementViewValue.ValueAsString = value;
                    // Parsing is done by the element editor, so its range and conversion rules
                    // apply. The result is then written into the active slot.
                    Value = ElementViewValue.Value;
                }
            }

            /// <summary>
            ///     Gets or sets the visibility
            /// </summary>
            public VisibilityType Visibility
            {
                get;
                set;
            }

            #endregion

            #region IEnumViewValue Members

            /// <summary>
            /// Gets the values.
            /// </summary>
            public IEnumerable<EnumMemberInfo> Values
            {
                get
                {
                    var elementViewValueAsEnum = ElementViewValue as IEnumViewValue;
                    return elementViewValueAsEnum == null ? Enumerable.Empty<EnumMemberInfo>() : elementViewValueAsEnum.Values;
                }
            }
            #endregion

            #region INumericViewValue Members

            /// <summary>
            /// Gets the value as string.
            /// </summary>
            /// <param name="valueAsString">The value as string.</param>
            /// <param name="unitAsString">The unit as string.</param>
            public void GetValueAsString(out string valueAsString, out string unitAsString)
            {
                var elementViewValueAsNumeric = ElementViewValue as INumericViewValue;
                if (elementViewValueAsNumeric == null)
                {
                    valueAsString = string.Empty;
                    unitAsString = string.Empty;
                    return;
                }
                elementViewValueAsNumeric.Value = Value;
                elementViewValueAsNumeric.GetValueAsString(out valueAsString, out unitAsString);
            }

            /// <summary>
            /// Steps the specified steps.
            /// </summary>
            /// <param name="steps">The steps.</param>
            public void Step(int steps)
            {
                var numericViewValue = ElementViewValue as INumericViewValue;
                if (numericViewValue != null)
                {
                    InvokeNumericElementAction(() => numericViewValue.Step(steps));
                }
            }

            /// <summary>
            /// Steps the down.
            /// </summary>
            public void StepDown()
            {
                var elementViewValueAsNumeric = ElementViewValue as INumericViewValue;
                if (elementViewValueAsNumeric != null)
                {
                    InvokeNumericElementAction(() => elementViewValueAsNumeric.StepDown());
                }
            }

            /// <summary>
            /// Steps the left.
            /// </summary>
            public void StepLeft()
            {
                var elementViewValueAsNumeric = ElementViewValue as INumericViewValue;
                if (elementViewValueAsNumeric != null)
                {
                    InvokeNumericElementAction(() => elementViewValueAsNumeric.StepLeft());
                }
            }

            /// <summary>
            /// Steps the right.
            /// </summary>
            public void StepRight()
            {
                var elementViewValueAsNumeric = ElementViewValue as INumericViewValue;
                if (elementViewValueAsNumeric != null)
                {
                    InvokeNumericElementAction(() => elementViewValueAsNumeric.StepRight());
                }
            }

            /// <summary>
            /// Steps the up.
            /// </summary>
            public void StepUp()
            {
                var elementViewValueAsNumeric = ElementViewValue as INumericViewValue;
                if (elementViewValueAsNumeric != null)
                {
                    InvokeNumericElementAction(() => elementViewValueAsNumeric.StepUp());
                }
            }

            /// <summary>
            /// Invokes the numeric element action.
            /// </summary>
            /// <param name="action">The action.</param>
            private void InvokeNumericElementAction(Action action)
            {
                var elementViewValueAsNumeric = (INumericViewValue)ElementViewValue;
                // A step is done by loading the element into the editor, stepping it and writing
                // it back. The element editor's limits and step rules then apply to each list
                // element.
                elementViewValueAsNumeric.Value = Value;
                action();
                Value = elementViewValueAsNumeric.Value;
            }

            /// <summary>
            /// Gets or sets the units.
            /// </summary>
            /// <value>The units.</value>
            /// <remarks>If Units is <c>Units.NoUnits</c>, means no check units.</remarks>
                public Units Units
                {
                    get;
                    set;
                }

            #endregion

            #region IViewValueLifecycleNotifications Members

            /// <summary>
            /// Attaches the lifecycle notifications.
            /// </summary>
            public void Attach()
            {
                if (!_isAttached)
                {
                    AttachOverride();
                    _isAttached = true;
                }
            }

            /// <summary>
            /// Detaches the lifecycle notifications.
            /// </summary>
            public void Detach()
            {
                if (_isAttached)
                {
                    DetachOverride();
                    _isAttached = false;
                }
            }

            /// <summary>
            /// Refreshes this instance.
            /// </summary>
            public void Refresh()
            {
            }

            /// <summary>
            /// Refreshes the metadata.
            /// </summary>
            public void RefreshMetadata()
            {
                OnMetadataChanged();
            }

            #endregion

            #region IViewValueServices Members

            /// <summary>
            /// Gets or sets the service context.
            /// </summary>
            /// <value>The service context.</value>
            public IUiServiceProvider ServiceContext
                {
                    get;
                    set;
                }

            #endregion

            /// <summary>
            /// A flag to tell me if we are attached or not.
            /// </summary>
            private bool _isAttached;

            /// <summary>
            /// Attaches additional behaviors to each object of derived ListValueElementValue.
            /// </summary>
            protected virtual void AttachOverride()
            {
            }

            /// <summary>
            /// Detaches the additional behaviors of each object of derived ListValueElementValue.
            /// </summary>
            protected virtual void DetachOverride()
            {
            }
        }

            /// <summary>
            /// Defines the element value object for IListValueParameter.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.ListValueElementValue" />
            private abstract class ListElementValue : ListValueElementValue
            {
                /// <summary>
                /// Gets IListValueParameter.
                /// </summary>
                public IListParameter IListParameter
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="ListElementValue" /> class.
                /// </summary>
                /// <param name="listParameter">The list parameter.</param>
                /// <param name="elementViewValue">The element view value.</param>
                public ListElementValue(IListParameter listParameter, IViewValue elementViewValue)
                    : base(elementViewValue)
                {
                    IListParameter = listParameter;
                    Name = listParameter.Key;
                    Label = IListParameter.Key;
                }

                /// <summary>
                /// Called when the IListParameter's value changed.
                /// </summary>
                /// <param name="sender">The source of the event.</param>
                /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
                private void OnListParameterValueChanged(object sender, EventArgs e)
                {
                    OnChanged();
                }

                /// <summary>
                /// Gets the value of IListParameter.
                /// </summary>
                /// <returns> The value of IListParameter.</returns>
                protected override Keysight.Ccl.Api.UI.ListValue GetListValue()
                {
                    return IListParameter.Value;
                }

                /// <summary>
                /// Sets the value of IListParameter.
                /// </summary>
                /// <param name="value">The value of IListParameter.</param>
                protected override void SetListValue(Keysight.Ccl.Api.UI.ListValue value)
                {
                    // The write goes through the undo manager as one transaction, labelled with
                    // this value's label, so each edit of an element can be undone. The inner
                    // editors are built with Undoable set to false so they do not log it a second
                    // time.
                    UndoRedoManager.TransactChange(IListParameter, () => Label, () => IListParameter.Value = value);
                }

                /// <summary>
                /// Attaches additional behaviors to each object of derived ListElementValue.
                /// </summary>
                protected override void AttachOverride()
                {
                    // The UI is refreshed when the list parameter changes from anywhere else.
                    // Detach has to remove this handler again to avoid a leak.
                    IListParameter.AfterValueChanged += OnListParameterValueChanged;
                }

                /// <summary>
                /// Detaches the additional behaviors of each object of derived ListElementValue.
                /// </summary>
                protected override void DetachOverride()
                {
                    IListParameter.AfterValueChanged -= OnListParameterValueChanged;
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for INumericParameter in IListParameter.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.ListElementValue" />
            private class NumericListElementValue : ListElementValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="NumericListElementValue"/> class.
                /// </summary>
                /// <param name="listParameter">The list parameter.</param>
                public NumericListElementValue(IListParameter listParameter)
                    : base(listParameter, new NumericParamValue(listParameter.ElementType) { Undoable = false })
                {
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for IBooleanParameter in IListParameter.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.ListElementValue" />
            private class BooleanListElementValue : ListElementValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="BooleanListElementValue"/> class.
                /// </summary>
                /// <param name="listParameter">The list parameter.</param>
                public BooleanListElementValue(IListParameter listParameter)
                    : base(
                        listParameter,
                        new BooleanParamValue(
                            (IBooleanParameter)listParameter.ElementType,
                            BoolLabelType.TrueFalse)
                        {
                            Undoable = false,
                            InitLabelType = BoolLabelType.SelectUnselect
                        })
                {
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for IEnumParameter in IListParameter.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.ListElementValue" />
            private class EnumListElementValue : ListElementValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="EnumListElementValue"/> class.
                /// </summary>
                /// <param name="listParameter">The list parameter.</param>
                public EnumListElementValue(IListParameter listParameter)
                    : base(listParameter, new EnumParamValue((IEnumParameter)listParameter.ElementType) { Undoable = false })
                {
                }
            }

            /// <summary>
            /// Defines the element value object for NonDataObjectScpiCommand.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.ListValueElementValue" />
            private abstract class NonDataObjectValue : ListValueElementValue
            {
                /// <summary>
                /// Gets the NonDataObjectScpiCommand.
                /// </summary>
                public NonDataObjectScpiCommand Command
                {
                    get;
                    private set;
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="NonDataObjectValue" /> class.
                /// </summary>
                /// <param name="command">The command.</param>
                /// <param name="elementViewValue">The element view value.</param>
                public NonDataObjectValue(NonDataObjectScpiCommand command, IViewValue elementViewValue)
                    : base(elementViewValue)
                {
                    Command = command;
                    Name = command.Name;
                    Label = command.Name;
                }

                /// <summary>
                /// Called when the reference parameter value changed.
                /// </summary>
                /// <param name="sender">The source of the event.</param>
                /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
                private void OnReferenceParameterValueChanged(object sender, EventArgs e)
                {
                    OnChanged();
                }

                /// <summary>
                /// Gets the value of parameter.
                /// </summary>
                /// <returns> The value of parameter.</returns>
                protected override Keysight.Ccl.Api.UI.ListValue GetListValue()
                {
                    // Reading the value runs the command's query on every read.
                    return (Keysight.Ccl.Api.UI.ListValue)Command.QueryDelegate.DynamicInvoke(Command.QueryArgs);
                }

                /// <summary>
                /// Sets the value of parameter.
                /// </summary>
                /// <param name="value">The value of parameter.</param>
                protected override void SetListValue(Keysight.Ccl.Api.UI.ListValue value)
                {
                    var args = new object[Command.CommandArgs.Length];
                    for (int i = 0; i < args.Length; i++)
                    {
                        // Only the argument slots that hold a ListValue are replaced with the new
                        // list. All other arguments are passed as configured.
                        if (Command.CommandArgs[i] is Keysight.Ccl.Api.UI.ListValue)
                        {
                            args[i] = value;
                        }
                        else
                        {
                            args[i] = Command.CommandArgs[i];
                        }
                    }
                    var action = new Action(() => Command.CommandDelegate.DynamicInvoke(args));
                    UndoRedoManager.TransactChange(Command, () => Label, action);
                }

                /// <summary>
                /// Attaches additional behaviors to each object of derived NonDataObjectValue.
                /// </summary>
                protected override void AttachOverride()
                {
                    if (Command.RefParamArray != null)
                    {
                        var valueChangedAction = new EventHandler(OnReferenceParameterValueChanged);

                        foreach (IParameter parameter in Command.RefParamArray)
                        {
                            parameter.AfterValueChanged += valueChangedAction;
                        }
                    }
                }

                /// <summary>
                /// Detaches the additional behaviors of each object of derived NonDataObjectValue.
                /// </summary>
                protected override void DetachOverride()
                {
                    if (Command.RefParamArray != null)
                    {
                        // Removing a new delegate still works, because delegate equality compares
                        // the target and the method, so the handler added in AttachOverride is
                        // found.
                        var valueChangedAction = new EventHandler(OnReferenceParameterValueChanged);

                        foreach (IParameter parameter in Command.RefParamArray)
                        {
                            parameter.AfterValueChanged -= valueChangedAction;
                        }
                    }
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for INumericParameter in NonDataObjectScpiCommand.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.NonDataObjectValue" />
            private class NumericNonDataObjectValue : NonDataObjectValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="NumericNonDataObjectValue" /> class.
                /// </summary>
                /// <param name="command">The command.</param>
                public NumericNonDataObjectValue(NonDataObjectScpiCommand command)
                    : base(command, new NumericParamValue(command.ElementType) { Undoable = false })
                {
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for IBooleanParameter in NonDataObjectScpiCommand.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.NonDataObjectValue" />
            private class BooleanNonDataObjectValue : NonDataObjectValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="BooleanNonDataObjectValue" /> class.
                /// </summary>
                /// <param name="command">The command.</param>
                public BooleanNonDataObjectValue(NonDataObjectScpiCommand command)
                    : base(
                        command,
                        new BooleanParamValue((IBooleanParameter)command.ElementType, BoolLabelType.TrueFalse)
                        {
                            Undoable = false,
                            InitLabelType = BoolLabelType.SelectUnselect
                        })
                {
                }
            }

            /// <summary>
            /// Defines the ViewValue wrapper class for IEnumParameter in NonDataObjectScpiCommand.
            /// </summary>
            /// <seealso cref="SamMeasDisplayViewModel.NonDataObjectValue" />
            private class EnumNonDataObjectValue : NonDataObjectValue
            {
                /// <summary>
                /// Initializes a new instance of the <see cref="EnumNonDataObjectValue" /> class.
                /// </summary>
                /// <param name="command">The command.</param>
                public EnumNonDataObjectValue(NonDataObjectScpiCommand command)
                    : base(command, CreateEnumParamValue((IEnumParameter)command.ElementType))
                {
                }

                /// <summary>
                /// Creates the EnumParamValue.
                /// </summary>
                /// <param name="parameter">An IEnumParameter.</param>
                /// <returns>An EnumParamValue.</returns>
                private static IViewValue CreateEnumParamValue(IEnumParameter parameter)
                {
                    if (parameter.Members.Count == 0)
                    {
                        parameter = new EnumParameter(parameter.Value.GetType(), true);
                    }
                    return new EnumParamValue(parameter)
                    {
                        Undoable = false
                    };
                }
            }
    }
}
