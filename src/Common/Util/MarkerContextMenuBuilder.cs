/*
 * Fills a trace view's context menu with marker entries: marker properties, Y-axis properties,
 * three marker-mode choices, and up to six search actions. The constructor copies the feature
 * switches from a config and keeps the trace view model's context menu. Build then reads the
 * marker mode array and the selected marker from the data dictionary, registers the items, and
 * calls CreateItems at the end. A search item is added only when its switch is on and the
 * dictionary holds an action under its name. Choosing the item looks up that action again and
 * invokes it, passing the selected marker when the callback takes parameters.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Methods = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Common.Util
{
    internal class MarkerContextMenuBuilder
    {
        public MarkerContextMenuBuilder(
            TraceResultViewModelBase traceVM,
            MarkerAdapter markerAdapter,
            IDataDictionary dataDictionary,
            MarkerContextMenuBuilderConfig config)
        {
            // A null config falls back to the defaults, which turn on every search item.
            config = config ?? new MarkerContextMenuBuilderConfig();
            IsZeroDeltaEnabled = config.IsZeroDeltaEnabled;
            IsPeakToPeakEnabled = config.IsPeakToPeakEnabled;
            IsMinSearchEnabled = config.IsMinSearchEnabled;
            IsNextPeakLeftEnabled = config.IsNextPeakLeftEnabled;
            IsNextPeakRightEnabled = config.IsNextPeakRightEnabled;
            IsPeakSearchEnabled = config.IsPeakSearchEnabled;
            _traceVM = traceVM;
            // The context menu model is read once here, so Build registers into the menu the trace
            // view model held at construction.
            _contextMenuVM = _traceVM.ContextMenuViewModel;
            _markerAdapter = markerAdapter;
            _dataDictionary = dataDictionary;
        }

        public void Build()
        {
            var mode = _dataDictionary.SafeGet<IParameterArray>(_markerAdapter.Keys.Mode);
            var selectedMarkerParameter = _dataDictionary.SafeGet<IIntParameter>(_markerAdapter.Keys.SelectedMarker);
            // Wraps the marker mode array as an enum value; the modifier sets ActiveIndex to one
            // below the selected marker value, so selected marker 3 makes index 2 the active
            // entry.
            var markerModeEnumParam = new EnumParamValue(mode, 0, typeof(MarkerType))
                                    {
                                      Modifier = new ValueModifier<ParamValue>(
                                        paramValue =>
                                          {
                                              paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;
                                          },
                                        selectedMarkerParameter),
                                    };

            // The three mode items registered below all share this one value, so choosing a mode
            // acts on the selected marker's entry.
            _traceVM.AddValue(markerModeEnumParam);

            _contextMenuVM.RegisterMarkerPropertiesItem();
            _contextMenuVM.RegisterYAxisPropertiesItem();
            _contextMenuVM.RegisterMarkerModeItem(() => MarkerType.Normal.GetGuiName(), markerModeEnumParam, MarkerType.Normal);
            _contextMenuVM.RegisterMarkerModeItem(() => MarkerType.Delta.GetGuiName(), markerModeEnumParam, MarkerType.Delta);
            _contextMenuVM.RegisterMarkerModeItem(() => MarkerType.Noise.GetGuiName(), markerModeEnumParam, MarkerType.Noise);

            if (IsPeakSearchEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("PeakSearchAction", Methods.PeakSearch);
            }

            if (IsNextPeakRightEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("NextPeakRightAction", Methods.NextPeakRight);
            }

            if (IsNextPeakLeftEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("NextPeakLeftAction", Methods.NextPeakLeft);
            }

            if (IsMinSearchEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("MinSearchAction", Methods.MinimumPeak);
            }

            if (IsPeakToPeakEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("PeakToPeakAction", Methods.PkToPkSearch);
            }

            if (IsZeroDeltaEnabled)
            {
                RegisterMarkerPeakSearchItemIfValid("ZeroDeltaAction", Methods.MarkerDelta);
            }

            // Called after every registration above, including the optional search items.
            _contextMenuVM.CreateItems();
        }

        public bool IsZeroDeltaEnabled { get; }

        public bool IsPeakToPeakEnabled { get; }

        public bool IsMinSearchEnabled { get; }

        public bool IsNextPeakLeftEnabled { get; }

        public bool IsNextPeakRightEnabled { get; }

        public bool IsPeakSearchEnabled { get; }
        
        /// <summary>
        /// The item name is both the dictionary key tested here and the action name looked up when
        /// the item is chosen; a missing key leaves the item out without an error.
        /// </summary>
        private void RegisterMarkerPeakSearchItemIfValid(string itemName, Func<string> itemLabelTextFunc)
        {
            if (_dataDictionary.Contains(itemName))
            {
                _contextMenuVM.RegisterMarkerPeakSearchItem(itemLabelTextFunc, () => ExecuteMarkerActionNew(itemName));
            }
        }

        /// <summary>
        /// Looks up the action each time the item is chosen. A callback with any parameters gets
        /// the current selected marker value as its one argument, so with marker 2 selected it runs
        /// as DynamicInvoke(2).
        /// </summary>
        private void ExecuteMarkerActionNew(string actionName)
        {
            var action = _dataDictionary.SafeGet<ImmediateAction>(actionName);
            if (action.CallbackDelegate.Method.GetParameters().Any())
            {
                var targetMarkerIndex = _dataDictionary.SafeGet<IIntParameter>(_markerAdapter.Keys.SelectedMarker).Value;
                action.CallbackDelegate.DynamicInvoke(targetMarkerIndex);
            }
            else
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }

        private readonly IDataDictionary _dataDictionary;
        private readonly MarkerAdapter _markerAdapter;
        private readonly TraceResultContextMenuViewModel _contextMenuVM;
        private readonly TraceResultViewModelBase _traceVM;
    }
}
