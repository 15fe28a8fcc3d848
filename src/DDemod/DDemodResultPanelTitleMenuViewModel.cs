/*
 * Runs a popup dialog in which the user picks which demodulation result a panel shows and the
 * trace format to draw it in. Initialize builds a tree of result nodes in groups, relabels some of
 * them from the ModulationFormat parameter in the data dictionary, and switches between the Decode
 * group and the search/time nodes depending on the View parameter. Show loads the current choices
 * with change handlers detached and then reattaches them, so any later user pick closes the dialog
 * and marks the selected result set dirty. The close callback copies the picks into a shared
 * parameter set and passes it to the caller, except while an automatic close is running.
 * LocalEnumConverter gives format-dependent display names for result types and parses text back
 * into them.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Measurements.DDemod;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(DDemodResultPanelTitleMenuView))]
    public class DDemodResultPanelTitleMenuViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Source of the ModulationFormat and View parameters; ModFormatSelection reads the
        /// parameter from it on every access.
        /// </summary>
        private IDataDictionary _dict;
        /// <summary>
        /// Created once and reused, so every resultCallback receives the same object, overwritten
        /// on each close.
        /// </summary>
        private WindowDropDownParameterSet _params;

        /// <summary>
        /// These nodes are kept as fields so that their labels and visibility can still be changed
        /// after the tree is built.
        /// </summary>
        private XCascadingListNode _rawMainTimeNode;
        private XCascadingListNode _searchTimeNode;
        private XCascadingListNode _timeNode;
        private XCascadingListNode _spectrumNode;
        private XCascadingListNode _iqMeasTimeNode;
        private XCascadingListNode _iqRefTimeNode;
        private XCascadingListNode _iqMeasSpecNode;
        private XCascadingListNode _iqRefSpecNode;
        private XCascadingListNode _evmNode;
        private XCascadingListNode _evmSpecNode;
        private XCascadingListNode _magErrNode;
        private XCascadingListNode _phaseErrNode;
        private XCascadingListNode _responseNode;
        private XCascadingListNode _chFreqRespNode;
        private XCascadingListNode _eqImpRespNode;
        private XCascadingListNode _decodeNode;

        public const string DataResultViewValueKey = "DataResult";
        public const string SelectedFormatValueKey = "SelectedFormat";

        // Result is already visible
        private bool _isAutoClose;
        private const string ResultIsAlreadyVisible = "Result is already visible";
        private Action<bool> _editModeCallback;

        public DDemodResultPanelTitleMenuViewModel(IViewModel parent, Locator locator, ServiceContext serviceContext, IDataDictionary dict) : base(parent, locator, serviceContext)
        {
            _dict = dict;
            _params = new WindowDropDownParameterSet();

            // Initialize runs here only when the object is exactly this type; for a subclass this
            // constructor skips it, so setup happens only if the subclass calls it.
            if (GetType() == typeof(DDemodResultPanelTitleMenuViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Hides the base Initialize rather than overriding it, so a call made through a base-typed
        /// reference reaches the base version, not this one; the base setup still runs first.
        /// </summary>
        protected new void Initialize()
        {
            //Register the required Local Values
            base.Initialize();
            var lv_showResultSelection = new LocalBoolValue("ShowResultSelection")
            {
                Default = false
            };
            AddValue(lv_showResultSelection);

            // Shown or hidden by UpdateTraceFormatComboBoxVisibility, depending on the chosen
            // result type.
            var visible = new LocalBoolValue("IsVisible")
            {
                Default = true
            };
            AddValue(visible);

            var dataFormatValue = new LocalEnumValue<TraceFormatType>(SelectedFormatValueKey);
            AddValue(dataFormatValue);

            // Result selection
            LocalEnumValue<TraceDataType> dataResultValue = new LocalEnumValue<TraceDataType>(DataResultViewValueKey)
            {
                LabelFunc = SoftpanelResources.Methods.Data,   //Data
                Value = TraceDataType.Decode
            };
            // The converter keeps the ModulationFormat parameter object and reads its Value on
            // each conversion, so result names follow later format changes.
            dataResultValue.Converter = new LocalEnumConverter<TraceDataType>(dataResultValue, ModFormatSelection);
            AddValue(dataResultValue);

            // Each leaf carries its TraceDataType as data and is labelled with the enum's GUI name
            // until UpdateDataResultCascadingInfoVisibility replaces the label.
            _rawMainTimeNode = CreateCascadingListNode(TraceDataType.RawMainTimeData);
            _searchTimeNode = CreateCascadingListNode(TraceDataType.SearchTimeData);
            _timeNode = CreateCascadingListNode(TraceDataType.TimeData);
            _spectrumNode = CreateCascadingListNode(TraceDataType.Spectrum);
            _iqMeasTimeNode = CreateCascadingListNode(TraceDataType.IQMeasTime);
            _iqRefTimeNode = CreateCascadingListNode(TraceDataType.IQRefTime);
            _iqMeasSpecNode = CreateCascadingListNode(TraceDataType.IQMeasSpectrum);
            _iqRefSpecNode = CreateCascadingListNode(TraceDataType.IQRefSpectrum);
            _evmNode = CreateCascadingListNode(TraceDataType.ErrorVectorTimeData);
            _evmSpecNode = CreateCascadingListNode(TraceDataType.ErrorVectorSpectrum);
            _magErrNode = CreateCascadingListNode(TraceDataType.AmplitudeError);
            _phaseErrNode = CreateCascadingListNode(TraceDataType.PhaseError);
            _chFreqRespNode = CreateCascadingListNode(TraceDataType.ChannelFrequencyResponse);
            _eqImpRespNode = CreateCascadingListNode(TraceDataType.ChannelImpulseResponse);

            _responseNode = new XCascadingListNode(labelFunction: SoftpanelResources.Methods.Response)
            {
                _chFreqRespNode,
                _eqImpRespNode
            };

            // The DecodeTable leaf is built inline because only this group's visibility is
            // switched, never the leaf itself.
            _decodeNode = new XCascadingListNode(labelFunction: SoftpanelResources.Methods.Decode)
            {
                CreateCascadingListNode(TraceDataType.DecodeTable)
            };

            // The root node holds two header labels and six groups in this order: Predemod, Demod,
            // Demod Errors, Tables, Response and Decode.
            AddValue(
                new LocalValue<object>("DataResultCascadingInfo")
                {
                    Value =
                        new XCascadingListNode(null, SoftpanelResources.Methods.RootString,
                            new XCascadingListNodeParams(new Func<string>[]
                            {
                                SoftpanelResources.Methods.GroupWithoutSymbol,
                                SoftpanelResources.Methods.Result
                            }, null))
                        {
                            //Predemod
                            new XCascadingListNode(labelFunction: SoftpanelResources.Methods.Predemod)
                            {
                                _rawMainTimeNode,
                                _searchTimeNode,
                                _timeNode,
                                _spectrumNode
                            },
                            //Demod
                            new XCascadingListNode(labelFunction: SoftpanelResources.Methods.Demod)
                            {
                                _iqMeasTimeNode,
                                _iqRefTimeNode,
                                _iqMeasSpecNode,
                                _iqRefSpecNode
                            },
                            //Demod Errors
                            new XCascadingListNode(labelFunction: SoftpanelResources.Methods.DemodError)
                            {
                                _evmNode,
                                _evmSpecNode,
                                _magErrNode,
                                _phaseErrNode
                            },
                            //Tables
                            new XCascadingListNode(labelFunction: SoftpanelResources.Methods.Tables)
                            {
                                CreateCascadingListNode(TraceDataType.SymbolTable),
                                CreateCascadingListNode(TraceDataType.ErrorSummary)
                            },
                            _responseNode,
                            _decodeNode
                        }
                }
            );
            // Watches the ModulationFormat parameter so that the node labels are rebuilt whenever
            // the format changes.
            AddValue(new DependencyValue(_dict, "ModulationFormatDependency",
                    ModFormatSelection)
            {
                ChangedAction = UpdateDataResultCascadingInfoVisibility,
            }
        );
            // Called once now so that the labels already match the current format before any
            // change fires.
            UpdateDataResultCascadingInfoVisibility();
            // Without a View key the fallbacks keep the nodes' own defaults; with one, a View
            // lacking a Decode member hides the Decode group and shows the search and time nodes,
            // otherwise the reverse.
            if (_dict.Contains("View"))
            {
                var view = _dict.SafeGet<IEnumParameter>("View");
                if (view.GetEnumMemberInfo(DDemodView.Decode) == null)
                {
                    _decodeNode.IsVisibleFallback = false;
                    _searchTimeNode.IsVisibleFallback = true;
                    _timeNode.IsVisibleFallback = true;
                }
                else
                {
                    _decodeNode.IsVisibleFallback = true;
                    _searchTimeNode.IsVisibleFallback = false;
                    _timeNode.IsVisibleFallback = false;
                }
            }
        }

        /// <summary>
        /// The flag is true only for the duration of the base call, so a close callback running
        /// inside it skips reporting the picks; resetting it afterwards lets later user closes
        /// report again.
        /// </summary>
        public override void AutoClose(DialogCloseRequestSource source)
        {
            _isAutoClose = true;
            base.AutoClose(source);
            _isAutoClose = false;
        }

        private IEnumParameter ModFormatSelection
        {
            get { return _dict.SafeGet<IEnumParameter>("ModulationFormat"); }
        }

        /// <summary>
        /// Labels are lambdas, evaluated when a label is shown, so IsAskFormat is re-read then. For
        /// Binary_ASK the measured time node reads "ASK Meas Time", for TIA_FSK "FSK Meas Time",
        /// and for a format outside the seven "IQ Meas Time". Mag Error becomes "Mag Error
        /// (Carrier)" only in the FSK case.
        /// </summary>
        private void UpdateDataResultCascadingInfoVisibility()
        {
            if ( ModFormatSelection.Value.Equals(ModulationFormat.P25) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.CQPSK_C4FM) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.APCO_FSK) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.TIA_FSK) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.Binary_FSK) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.Binary_ASK) ||
                            ModFormatSelection.Value.Equals(ModulationFormat.Binary_CPSR))

            {
                _iqMeasTimeNode.LabelFunction = () => IsAskFormat() ? "ASK Meas Time" : "FSK Meas Time";
                _iqRefTimeNode.LabelFunction = () => IsAskFormat() ? "ASK Ref Time" : "FSK Ref Time";
                _iqMeasSpecNode.LabelFunction = () => IsAskFormat() ? "ASK Meas Spectrum" : "FSK Meas Spectrum";
                _iqRefSpecNode.LabelFunction = () => IsAskFormat() ? "ASK Ref Spectrum" : "FSK Ref Spectrum";
                _evmNode.LabelFunction = () => IsAskFormat() ? "ASK Error Time" : "FSK Error Time";
                _evmSpecNode.LabelFunction = () => IsAskFormat() ? "ASK Error Spectrum" : "FSK Error Spectrum";
                _magErrNode.LabelFunction = () => IsAskFormat() ? "Mag Error" : "Mag Error (Carrier)";
                
            }
            else
            {
                _iqMeasTimeNode.LabelFunction = () => "IQ Meas Time";
                _iqRefTimeNode.LabelFunction = () => "IQ Ref Time";
                _iqMeasSpecNode.LabelFunction = () => "IQ Meas Spectrum";
                _iqRefSpecNode.LabelFunction = () => "IQ Ref Spectrum";
                _evmNode.LabelFunction = () => "Error Vector Time";
                _evmSpecNode.LabelFunction = () => "Error Vector Spectrum";
                _magErrNode.LabelFunction = () => "Mag Error";
            }
           
        }

        /// <summary>
        /// Binary_ASK and Binary_CPSR are the two formats treated as ASK; the other five listed
        /// formats fall to the FSK labels.
        /// </summary>
        private bool IsAskFormat()
        {
            return ModFormatSelection.Value.Equals(ModulationFormat.Binary_ASK) || ModFormatSelection.Value.Equals(ModulationFormat.Binary_CPSR);
        }

        /// <summary>
        /// Every format is hidden first and then shown again if it equals any entry of the
        /// available list, so an empty list leaves all formats hidden.
        /// </summary>
        public void UpdateTraceFormatSelection(TraceDataType td)
        {
            List<TraceFormatType> formats = DDemodResultUtils.GetAvailableFormats(td);
            foreach (var format in DataFormatValue.Values)
            {
                format.IsVisible = false;
                foreach (var availableFormat in formats)
                {
                    if ((TraceFormatType)format.Value == availableFormat)
                    {
                        format.IsVisible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Vector plot and constellation view plots only
        /// </summary>
        public void UpdateTraceFormatComboBoxVisibility(TraceDataType td)
        {
            // Only these three result types show the format selector; for example Spectrum or
            // DecodeTable hides it.
            IsVisible.Value = (td == TraceDataType.IQMeasTime) || (td == TraceDataType.IQRefTime) || (td == TraceDataType.ChannelFrequencyResponse);
        }

        private XCascadingListNode CreateCascadingListNode(TraceDataType resultData)
        {
            // The lambda captures resultData, so each node keeps naming its own result type.
            return new XCascadingListNode(data: resultData, labelFunction: () => EnumUtils.GetGuiName(resultData));
        }

        public LocalBoolValue ShowResultSelection
        {
            get { return (LocalBoolValue)Values["ShowResultSelection"]; }
        }

        public LocalBoolValue IsVisible
        {
            get { return (LocalBoolValue)Values["IsVisible"]; }
        }

        public LocalValue<object> DataResultCascadingInfo { get { return (LocalValue<object>)Values["DataResultCascadingInfo"]; } }

        public void Show(FrameworkElement resultTitleControl, bool isVisble, bool editModeEnabled, WindowDropDownParameterSet paras, IEnumerable<int> resultsNamesDisplayed, Action<WindowDropDownParameterSet> resultCallback, Action<bool> editModeCallback)
        {
            _editModeCallback = editModeCallback;
            // Handlers are removed before loading the values, because a programmatic assignment
            // would otherwise run ResultSettingOnChanged, marking the result set dirty and closing
            // the dialog at once.
            DataResultValue.OnChange = null;
            DataFormatValue.OnChange = null;

            DataResultValue.Value = paras.ResultData;
            DataFormatValue.Value = paras.SelectedFormat;

            // Reattached after loading, so that the next user change to either value closes the
            // dialog.
            DataResultValue.OnChange = ResultSettingOnChanged;
            DataFormatValue.OnChange = ResultSettingOnChanged;

            // This callback runs when the dialog closes and reports the current picks through
            // resultCallback.
            DialogService.Show(this, resultTitleControl,
                () =>
                {
                    if (!_isAutoClose)
                    {
                        // Values are copied into the shared _params, and the format visibility is
                        // updated for the chosen result before the caller receives them.
                        _params.ResultData = DataResultValue.Value;
                        _params.SelectedFormat = DataFormatValue.Value;
                        UpdateTraceFormatSelection(_params.ResultData);
                        resultCallback(_params);
                    }
                });
        }

        public LocalEnumValue<TraceDataType> DataResultValue { get { return (LocalEnumValue<TraceDataType>)Values[DataResultViewValueKey]; } }

        public LocalEnumValue<TraceFormatType> DataFormatValue { get { return (LocalEnumValue<TraceFormatType>)Values[SelectedFormatValueKey]; } }

        /// <summary>
        /// Two overloads, one for each value type, so that a change to either the result or the
        /// format closes the dialog the same way.
        /// </summary>
        private void ResultSettingOnChanged(TraceDataType res)
        {
            CustomizedClose();
        }

        private void ResultSettingOnChanged(TraceFormatType res)
        {
            CustomizedClose();
        }

        /// <summary>
        /// Both callers use the default, so the selected result set is always marked dirty before
        /// closing. The cast throws InvalidCastException if SelectedResultSet is some other type,
        /// and then Close is not reached.
        /// </summary>
        private void CustomizedClose(bool changeIsDirty = true)
        {
            if (changeIsDirty)
            {
                ResultSetViewModel rsvm = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
                rsvm.IsDirty.Value = true;
            }


            Close();
        }
    }

    /// <summary>
    /// Converts result types to display text and back for the dropdown; the modulation-format
    /// parameter, when given, switches a few names to FSK or ASK forms.
    /// </summary>
    public class LocalEnumConverter<T> : ValueConverter
    {
        private LocalEnumValue<T> _lev;
        private IEnumParameter _modFormat;
        /// <summary>
        /// Leaves _modFormat null, so ConvertToString falls back to the plain enum GUI names.
        /// </summary>
        public LocalEnumConverter(LocalEnumValue<T> lev)
        {
            _lev = lev;
            _modFormat = null;
        }

        public LocalEnumConverter(LocalEnumValue<T> lev, IEnumParameter modFormat)
        {
            _lev = lev;
            _modFormat = modFormat;
        }
        /// <summary>
        /// Only TraceDataType values are converted; any other value throws a plain Exception.
        /// </summary>
        public string ConvertToString(object value, ValueConverterCulture culture = ValueConverterCulture.Invariant, object parameter = null)
        {
            if (value is TraceDataType)
            {
                if (_modFormat == null)
                {
                    return EnumUtils.GetGuiName((TraceDataType)value);
                }
                else
                {
                    return GetGuiName((TraceDataType)value);
                }

            }
            throw new Exception();
        }

        /// <summary>
        /// FSK-family formats and ASK-family formats get different names for seven result types;
        /// other types and other formats use the enum GUI name. For example, AmplitudeError under
        /// TIA_FSK gives "Mag Error (Carrier)", under Binary_CPSR gives "Mag Error", and under a
        /// format in neither list gives the enum name.
        /// </summary>
        private string GetGuiName(TraceDataType tdt)
        {
            if ((_modFormat.Value.Equals(ModulationFormat.P25) ||
                _modFormat.Value.Equals(ModulationFormat.CQPSK_C4FM) ||
                _modFormat.Value.Equals(ModulationFormat.APCO_FSK) ||
                _modFormat.Value.Equals(ModulationFormat.TIA_FSK) ||
                _modFormat.Value.Equals(ModulationFormat.Binary_FSK)))
            {
                switch (tdt)
                {
                    case TraceDataType.IQMeasTime:
                        return "FSK Meas Time";
                    case TraceDataType.IQRefTime:
                        return "FSK Ref Time";
                    case TraceDataType.IQMeasSpectrum:
                        return "FSK Meas Spectrum";
                    case TraceDataType.IQRefSpectrum:
                        return "FSK Ref Spectrum";
                    case TraceDataType.ErrorVectorSpectrum:
                        return "FSK Error Spectrum";
                    case TraceDataType.ErrorVectorTimeData:
                        return "FSK Error Time";
                    case TraceDataType.AmplitudeError:
                        return "Mag Error (Carrier)";
                    default:
                        return EnumUtils.GetGuiName(tdt);
                }
            }
            if ((_modFormat.Value.Equals(ModulationFormat.Binary_ASK) ||
                _modFormat.Value.Equals(ModulationFormat.Binary_CPSR)))
            {
                switch (tdt)
                {
                    case TraceDataType.IQMeasTime:
                        return "ASK Meas Time";
                    case TraceDataType.IQRefTime:
                        return "ASK Ref Time";
                    case TraceDataType.IQMeasSpectrum:
                        return "ASK Meas Spectrum";
                    case TraceDataType.IQRefSpectrum:
                        return "ASK Ref Spectrum";
                    case TraceDataType.ErrorVectorSpectrum:
                        return "ASK Error Spectrum";
                    case TraceDataType.ErrorVectorTimeData:
                        return "ASK Error Time";
                    case TraceDataType.AmplitudeError:
                        return "Mag Error";
                    default:
                        return EnumUtils.GetGuiName(tdt);
                }
            }
            return EnumUtils.GetGuiName(tdt);
        }

        /// <summary>
        /// Parses only when the value is typed to TraceDataType; for any other T it throws. The
        /// parse ignores case, so "spectrum" matches Spectrum, and unrecognised text yields Decode.
        /// </summary>
        public object ConvertFromString(string value, Type type, ValueConverterCulture culture = ValueConverterCulture.Invariant, object parameter = null)
        {
            if (_lev is LocalEnumValue<TraceDataType>)
            {
                // The initial value is only a placeholder, since TryParse always assigns ret;
                // because Enum.TryParse also accepts numeric text, a string such as "99" parses
                // even if no member has that value.
                TraceDataType ret = TraceDataType.Decode;
                if (Enum.TryParse(value, true, out ret))
                {
                    return ret;
                }
                else
                {
                    return TraceDataType.Decode;
                }
            }
            throw new Exception();
        }
    }

    /// <summary>
    /// Carries the chosen result type and trace format from the dialog back to the caller of Show.
    /// </summary>
    public class WindowDropDownParameterSet
    {
        public TraceDataType ResultData { get; set; }
        public TraceFormatType SelectedFormat { get; set; }
    }
}
