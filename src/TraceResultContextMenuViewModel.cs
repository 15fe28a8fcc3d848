/*
 * Builds and drives the context menu for a trace result view. Callers register the entries they
 * want through the Register methods, then call CreateItems once to lay them out in a fixed order,
 * with separators, into Items, followed by a help entry. Afterwards the five context flags
 * (marker, Y axis, trace, grid, map) show or hide the matching groups, and each flag change
 * re-evaluates whether the help entry stays visible; ResetContext clears all the flags. Commands
 * are nested ActionCommand instances that run a delegate. Nested item types keep checked state in
 * step with parameter values or place markers through a map gesture callback.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Utils;
using Keysight.XFramework.Model.Common;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    public class TraceResultContextMenuViewModel : INotifyPropertyChanged
    {
        #region events

        /// <summary>
        /// Add and remove are empty, so subscribers are never stored and this class raises no
        /// PropertyChanged of its own; visibility changes reach bindings through each item's own
        /// event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        #endregion

        /// <summary>
        /// Groups of entries that are shown or hidden together; each list is filled by its Register
        /// method and copied into Items by CreateItems.
        /// </summary>
        private readonly List<MenuItemViewModel> _markerModeItems = new List<MenuItemViewModel>();
        private readonly List<MenuItemViewModel> _peakSearchItems = new List<MenuItemViewModel>();
        private readonly List<MenuItemViewModel> _mapPeakSearchItems = new List<MenuItemViewModel>();
        private readonly List<MenuItemViewModel> _traceTypeItems = new List<MenuItemViewModel>();
        private readonly List<MenuItemViewModel> _traceWritingItems = new List<MenuItemViewModel>();

        /// <summary>
        /// Flags start false and items start hidden, so the whole menu is invisible until a flag is
        /// set or ResetContext runs.
        /// </summary>
        private bool _isInMarkerContext;
        private bool _isInYAxisContext;
        private bool _isInTraceContext;
        private bool _isInGridContext;
        private bool _isInMapContext;
        private MenuItemViewModel _zoomingModeItem;
        private MenuItemViewModel _zoomSeparator;
        private MenuItemViewModel _zoomOutItem;

        private MenuItemViewModel _markerPropertiesItem;
        private MenuItemViewModel _tracePropertiesItem;
        private MenuItemViewModel _yAxisPropertiesItem;
        /// <summary>
        /// The separator fields are created only inside CreateItems, so they stay null before it
        /// runs, and every setter checks them for null.
        /// </summary>
        private MenuItemViewModel _markerModeSeparator;
        private MenuItemViewModel _peakSearchSeparator;
        private MenuItemViewModel _traceTypeSeparator;
        private MenuItemViewModel _traceWritingSeparator;
        private MenuItemViewModel _markerNumberAvailable;
        private MenuItemViewModel _markerNumberSelected;
        private MenuItemViewModel _tracePeakSearchItem;
        private MenuItemViewModel _helpItem;
        private MenuItemViewModel _measSetupItem;

        /// <summary>
        /// Optional extra conditions for the zoom entries, consulted only when IsInMapContext
        /// changes; a null callback adds no condition.
        /// </summary>
        private Func<bool> _zoomingModeVisibilityCallback;
        private Func<bool> _zoomOutVisibilityCallback;
        private INavigationService _navigationService;
        private MeasurementViewModelBase _measurementViewModel;

        public virtual bool IsInMarkerContext
        {
            get { return _isInMarkerContext; }
            set
            {
                // Shows or hides the marker properties entry, every marker mode and marker
                // peak-search entry, and their two separators together, then rechecks the help
                // entry.
                if (_isInMarkerContext != value)
                {
                    _isInMarkerContext = value;

                    if (_markerPropertiesItem != null)
                        _markerPropertiesItem.IsVisible = _isInMarkerContext;
                    _markerModeItems.ForEach(item => item.IsVisible = _isInMarkerContext);
                    _peakSearchItems.ForEach(item => item.IsVisible = _isInMarkerContext);
                    if (_markerModeSeparator != null)
                        _markerModeSeparator.IsVisible = _isInMarkerContext;
                    if (_peakSearchSeparator != null)
                        _peakSearchSeparator.IsVisible = _isInMarkerContext;
                    SetHelpItemVisibility();
                }
            }
        }
        public virtual bool IsInYAxisContext
        {
            get { return _isInYAxisContext; }
            set
            {
                if (_isInYAxisContext != value)
                {
                    _isInYAxisContext = value;

                    // Only the Y axis properties entry follows this flag; it may be null when no
                    // measurement view model was supplied or the item was never registered.
                    if (_yAxisPropertiesItem != null)
                        _yAxisPropertiesItem.IsVisible = _isInYAxisContext;
                    SetHelpItemVisibility();
                }
            }
        }
        public virtual bool IsInTraceContext
        {
            get { return _isInTraceContext; }
            set
            {
                if (_isInTraceContext != value)
                {
                    _isInTraceContext = value;

                    // SetItemVisibility does the null check for entries that may not have been
                    // registered or created.
                    SetItemVisibility(_tracePropertiesItem, _isInTraceContext);
                    SetItemVisibility(_tracePeakSearchItem, _isInTraceContext);
                    SetItemVisibility(_traceTypeSeparator, _isInTraceContext);
                    SetItemVisibility(_traceWritingSeparator, _isInTraceContext);

                    _traceTypeItems.ForEach(item => item.IsVisible = _isInTraceContext);
                    _traceWritingItems.ForEach(item => item.IsVisible = _isInTraceContext);
                    SetHelpItemVisibility();
                }
            }
        }
        public virtual bool IsInGridContext
        {
            get { return _isInGridContext; }
            set
            {
                if (_isInGridContext != value)
                {
                    _isInGridContext = value;
                    // Grid context controls only the zoom-in entry; the zoom-out entry and the
                    // zoom separator are left as they are, and the visibility callback is not
                    // consulted here.
                    if (_zoomingModeItem != null)
                        _zoomingModeItem.IsVisible = _isInGridContext;
                    SetHelpItemVisibility();
                }
            }
        }
        public virtual bool IsInMapContext
        {
            get { return _isInMapContext; }
            set
            {
                if (_isInMapContext != value)
                {
                    _isInMapContext = value;
                    // hasItem records whether either zoom entry ended up visible, so the separator
                    // appears only when it has something to separate. For example, map context on
                    // with the zoom-in callback returning false and no zoom-out entry gives
                    // hasItem false and a hidden separator.
                    bool hasItem = false;

                    if (_zoomingModeItem != null)
                    {
                        // The callback runs only while entering map context, because &&
                        // short-circuits on false; its result is not read again until the flag
                        // changes.
                        _zoomingModeItem.IsVisible = _isInMapContext && 
                            (_zoomingModeVisibilityCallback == null || _zoomingModeVisibilityCallback());
                        hasItem |= _zoomingModeItem.IsVisible;
                    }
                    if (_zoomOutItem != null)
                    {
                        _zoomOutItem.IsVisible = _isInMapContext &&
                            (_zoomOutVisibilityCallback == null || _zoomOutVisibilityCallback());
                        hasItem |= _zoomOutItem.IsVisible;
                    }
                    if (_zoomSeparator != null)
                    {
                        _zoomSeparator.IsVisible = hasItem && _isInMapContext;
                    }

                    // These two are dereferenced without a null check, so RegisterMarkerNumber
                    // must have run before this flag changes.
                    _markerNumberAvailable.IsVisible = _isInMapContext;
                    _markerNumberSelected.IsVisible = _isInMapContext;
                    _mapPeakSearchItems.ForEach(item => item.IsVisible = _isInMapContext);
                    if (_measSetupItem != null)
                        _measSetupItem.IsVisible = _isInMapContext;
                    
                    SetHelpItemVisibility();
                }
            }
        }
        /// <summary>
        /// Filled only by CreateItems: entries registered afterwards do not appear, and a second
        /// CreateItems call appends everything again.
        /// </summary>
        public List<MenuItemViewModel> Items { get; private set; }

        /// <summary>
        /// ShowMarkerPropertiesTab, ShowMeasSetupSettingsTab and CreateHardkeyPanelItem check these
        /// dependencies for null before using them.
        /// </summary>
        public TraceResultContextMenuViewModel(INavigationService navigationService, MeasurementViewModelBase measurementViewModel)
        {
            _navigationService = navigationService;
            _measurementViewModel = measurementViewModel;
            Items = new List<MenuItemViewModel>();
        }

        public void RegisterZoomingModeItem(Action action, Func<bool> isVisibleCallback = null)
        {
            // Replaces any earlier zoom-in entry and callback; the entry reaches Items only if
            // this runs before CreateItems.
            _zoomingModeItem = new MenuItemViewModel()
            {
                LabelFunc = () => "Zoom In",
                Command = new ActionCommand()
                {
                    CommandAction = action,
                }
            };
            _zoomingModeVisibilityCallback = isVisibleCallback;
        }
        public void RegisterZoomOutItem(Action action, Func<bool> isVisibleCallback = null)
        {
            _zoomOutItem = new MenuItemViewModel()
            {
                LabelFunc = () => "Zoom Out",
                Command = new ActionCommand()
                {
                    CommandAction = action,
                }
            };
            _zoomOutVisibilityCallback = isVisibleCallback;
        }

        public void RegisterMarkerPropertiesItem()
        {
            Func<string> label = () => "Marker Properties...";
            // The command goes through ShowMarkerPropertiesTab, which looks up the panel when the
            // item is clicked, not at registration.
            _markerPropertiesItem = new MenuItemViewModel()
            {
                LabelFunc = label,
                Command = new ActionCommand()
                {
                    CommandAction = ShowMarkerPropertiesTab,
                }
            };
        }
        /// <summary>
        /// Selects the first markers panel among the measurement's hardkey panels, then switches
        /// its upper tab to the marker properties tab when one exists. The panel is selected before
        /// the tab is set; without a navigation service or a markers panel nothing happens.
        /// </summary>
        private void ShowMarkerPropertiesTab()
        {
            if (_measurementViewModel == null)
                return;

            MarkersHardkeyPanelViewModel measPanel = _measurementViewModel.HardkeyPanels.OfType<MarkersHardkeyPanelViewModel>().FirstOrDefault();
            if (_navigationService != null && measPanel != null)
            {
                _navigationService.Select(measPanel);

                MarkerPropertiesViewModel tab = measPanel.UpperTabs.OfType<MarkerPropertiesViewModel>().FirstOrDefault();
                if (tab != null)
                {
                    measPanel.SelectedUpperTab.Value = tab;
                }
            }
        }

        public void RegisterTracePropertiesItem(Func<IViewModel, bool> selector = null)
        {
            if (selector == null)
            {
                // The default selector matches the first hardkey panel of either of the two
                // trace/detector panel types, in the order HardkeyPanels yields them.
                selector = vm => (vm is TraceDetHardkeyPanelViewModel) || (vm is SingleTraceDetectorHardkeyPanelViewModelNew);
            }
            Func<string> label = () => "Trace Properties...";
            _tracePropertiesItem = CreateHardkeyPanelItem(label, selector);
        }

        /// <summary>
        /// This function is for the case where we have multiple DetectorVMs and want to specify the right one for SingleTraceResult/DualTraceResult
        /// </summary>
        /// <param name="traceHardkeyPanelVMType"></param>
        public void RegisterTracePropertiesItem(Type traceHardkeyPanelVMType)
        {
            Func<string> label = () => "Trace Properties...";
            // Compares exact runtime types, so a subclass of traceHardkeyPanelVMType does not
            // match.
            _tracePropertiesItem = CreateHardkeyPanelItem(label, vm => vm.GetType() == traceHardkeyPanelVMType);
        }

        public void RegisterYAxisPropertiesItem()
        {
            Func<string> label = () => "Y Axis Properties...";
            _yAxisPropertiesItem = CreateHardkeyPanelItem(label,
                vm => vm is AmplitudeHardkeyPanelViewModel);
        }

        /// <summary>
        /// Returns null when no measurement view model was given, which leaves the caller's field
        /// null and keeps the entry out of Items. The selector runs each time the command executes,
        /// so it sees the panels present at that moment; with no match or no navigation service the
        /// command does nothing.
        /// </summary>
        protected MenuItemViewModel CreateHardkeyPanelItem(Func<string> labelFunc, Func<IViewModel, bool> selector)
        {
            if (_measurementViewModel == null)
                return null;

            ActionCommand command = new ActionCommand()
            {
                CommandAction = () =>
                {
                    IViewModel measPanel = _measurementViewModel.HardkeyPanels.FirstOrDefault(selector);
                    if (_navigationService != null && measPanel != null)
                    {
                        _navigationService.Select(measPanel);
                    }
                }
            };

            return new MenuItemViewModel()
            {
                LabelFunc = labelFunc,
                Command = command,
            };
        }

        public void RegisterMarkerModeItem(Func<string> labelFunc, ParamValue modeParamValue, object mode)
        {
            // The entry shows as checked while modeParamValue equals mode, and checking it writes
            // mode into the parameter.
            AddCheckableMenuItem(_markerModeItems, labelFunc, modeParamValue, mode);
        }

        public void RegisterMarkerNumber(EnumParamValue[] markerModeParamArray, object defaultOnMode, object offMode, ParamValue selectedMarkerParamValue, IMapGestureCallback mapGesture)
        {
            // Replaces both marker-number entries; they share the same parameters and gesture
            // callback.
            _markerNumberAvailable = new MarkerNumberAvailableMenuItemViewModel(markerModeParamArray, defaultOnMode, offMode, selectedMarkerParamValue, mapGesture);
            _markerNumberSelected = new MarkerNumberSelectedMenuItemViewModel(markerModeParamArray, defaultOnMode, offMode, selectedMarkerParamValue, mapGesture);
        }

        public void RegisterMarkerPeakSearchItem(Func<string> labelFunc, Action action)
        {
            // Marker peak-search entries follow the marker context, while map peak-search entries
            // from RegisterMapPeakSearchItem follow the map context and get no separator in
            // CreateItems.
            _peakSearchItems.Add(new MenuItemViewModel()
            {
                LabelFunc = labelFunc,
                Command = new ActionCommand()
                {
                    CommandAction = action,
                }
            });
        }
        public void RegisterMapPeakSearchItem(Func<string> labelFunc, Action action)
        {
            _mapPeakSearchItems.Add(new MenuItemViewModel()
            {
                LabelFunc = labelFunc,
                Command = new ActionCommand()
                {
                    CommandAction = action,
                }
            });
        }
        public void RegisterTracePeakSearchItem(Func<string> labelFunc, Action action)
        {
            // Only one trace peak-search entry is kept; a later call replaces the earlier one.
            _tracePeakSearchItem = new MenuItemViewModel()
            {
                LabelFunc = labelFunc,
                Command = new ActionCommand()
                {
                    CommandAction = action,
                }
            };
        }
        public void RegisterTraceTypeItem(Func<string> labelFunc, IViewValue paramValue, object value)
        {
            AddCheckableMenuItem(_traceTypeItems, labelFunc, paramValue, value);
        }
        public void RegisterTraceWritingItem(Func<string> labelFunc, IViewValue paramValue, object value)
        {
            AddCheckableMenuItem(_traceWritingItems, labelFunc, paramValue, value);
        }

        private static void AddCheckableMenuItem(List<MenuItemViewModel> list, Func<string> labelFunc, IViewValue paramValue, object value)
        {
            // Each checkable entry subscribes to paramValue in its constructor, so several entries
            // registered with the same paramValue and different values act as a single-choice
            // group: a parameter change rechecks every one of them.
            list.Add(new CheckableMenuItemViewModel(paramValue, value)
            {
                LabelFunc = labelFunc,
            });
        }

        public void UpdateMarkerNumberLabels()
        {
            // The marker-number entries override Header to return a stored string, so their labels
            // change only when this pushes a fresh LabelFunc result into Header, which raises the
            // notification. Evaluating the available-marker label also picks which marker that
            // entry will create. Requires RegisterMarkerNumber to have run.
            _markerNumberAvailable.Header = _markerNumberAvailable.LabelFunc.Invoke();
            _markerNumberSelected.Header = _markerNumberSelected.LabelFunc.Invoke();
        }

        public void RegisterMeasSetupItem<PanelType>()
        {
            Func<string> label = () => "Capture Time...";
            // The command opens the first panel of PanelType at its settings tab, with capture
            // time as the active function.
            _measSetupItem = new MenuItemViewModel()
            {
                LabelFunc = label,
                Command = new ActionCommand()
                {
                    CommandAction = ShowMeasSetupSettingsTab<PanelType>,
                }
            };
        }
        private void ShowMeasSetupSettingsTab<PanelType>()
        {
            if (_measurementViewModel == null)
                return;

            // PanelType is used only as a filter, so a type not derived from
            // HardkeyPanelViewModelEx yields null and the command does nothing.
            HardkeyPanelViewModelEx measPanel = _measurementViewModel.HardkeyPanels.OfType<PanelType>().FirstOrDefault() as HardkeyPanelViewModelEx;
            if (_navigationService != null && measPanel != null)
            {
                SettingsPanelViewModelEx tab = measPanel.UpperTabs.OfType<SettingsPanelViewModelEx>().FirstOrDefault();
                if (tab != null)
                {
                    IActiveFunctionService activeFunctionService = _measurementViewModel.ServiceContext.Get<IActiveFunctionService>();
                    // Capture time is used only when the tab's Values holds it as a ParamValue.
                    // Otherwise the panel and tab are still selected, but no active function is
                    // requested.
                    ParamValue captureTimeParamValue = (tab.Values != null && tab.Values.ContainsKey("CaptureTime")) ? 
                        tab.Values["CaptureTime"] as ParamValue : null;
                    if (captureTimeParamValue != null && activeFunctionService != null)
                    {
                        // Marks capture time as the tab's active function, then raises a change on
                        // the value; both happen before the panel and tab are selected.
                        activeFunctionService.RequestActiveFunction(tab, "CaptureTime");
                        captureTimeParamValue.NotifyChange();
                    }

                    _navigationService.Select(measPanel);
                    measPanel.SelectedUpperTab.Value = tab;
                }
            }
        }

        internal void CreateItems()
        {
            // Lays out registered entries in a fixed order: zoom-in, zoom-out, a zoom separator,
            // the three properties entries, marker modes, marker peak searches, map peak searches,
            // the two marker-number entries, trace peak search, trace types, trace writing modes,
            // help and capture time. Call it once, after all Register calls. It also creates the
            // separator and help fields that the context setters and SetHelpItemVisibility depend
            // on.
            if (_zoomingModeItem != null)
                Items.Add(_zoomingModeItem);
            if (_zoomOutItem != null)
                Items.Add(_zoomOutItem);
            if (_zoomingModeItem != null || _zoomOutItem != null)
            {
                _zoomSeparator = MenuItemViewModel.CreateSeparator();
                Items.Add(_zoomSeparator);
            }
            if (_markerPropertiesItem != null)
                Items.Add(_markerPropertiesItem);
            if (_tracePropertiesItem != null)
                Items.Add(_tracePropertiesItem);
            if (_yAxisPropertiesItem != null)
                Items.Add(_yAxisPropertiesItem);

            // The marker-mode separator is added only after a marker properties entry. Without
            // one, the mode entries follow the previous group directly and the marker context
            // setter has no separator to toggle.
            if (_markerModeItems.Any())
            {
                if (_markerPropertiesItem != null)
                {
                    _markerModeSeparator = MenuItemViewModel.CreateSeparator();
                    Items.Add(_markerModeSeparator);
                }
                Items.AddRange(_markerModeItems);
            }
            if (_peakSearchItems.Any())
            {
                _peakSearchSeparator = MenuItemViewModel.CreateSeparator();
                Items.Add(_peakSearchSeparator);
                Items.AddRange(_peakSearchItems);
            }
            if (_mapPeakSearchItems.Any())
            {
                _mapPeakSearchItems.ForEach(item => Items.Add(item));
            }
            if (_markerNumberAvailable != null)
                Items.Add(_markerNumberAvailable);
            if (_markerNumberSelected != null)
                Items.Add(_markerNumberSelected);
            if (_tracePeakSearchItem != null)
                Items.Add(_tracePeakSearchItem);

            if (_traceTypeItems.Any())
            {
                _traceTypeSeparator = MenuItemViewModel.CreateSeparator();
                Items.Add(_traceTypeSeparator);
                Items.AddRange(_traceTypeItems);
            }
            if (_traceWritingItems.Any())
            {
                _traceWritingSeparator = MenuItemViewModel.CreateSeparator();
                Items.Add(_traceWritingSeparator);
                Items.AddRange(_traceWritingItems);
            }
            // The help entry is always added, and its label is read from resources whenever Header
            // is read; it stays hidden until ResetContext or a context change shows it.
            Items.Add(_helpItem = new MenuItemViewModel()
            {
                LabelFunc = () => SoftpanelResources.Methods.VfpHelp(),
                Command = new ActionCommand()
                {
                    CommandAction = ShowHelp,
                }
            });
            // Capture time follows help, so it is the last entry when registered.
            if (_measSetupItem != null)
                Items.Add(_measSetupItem);
        }

        private void ShowHelp()
        {
            // Looks up the help service from the measurement's service context on each click and
            // passes it the measurement view model.
            _measurementViewModel.ServiceContext.Get<IHelpService>().ShowHelp(_measurementViewModel);
        }

        internal virtual void ResetContext()
        {
            // Each setter acts only if its flag is currently true, and each such change rechecks
            // help visibility; flags that are already false leave their entries untouched. The
            // final assignment then forces help visible, whatever those checks decided.
            IsInMarkerContext = false;
            IsInYAxisContext = false;
            IsInTraceContext = false;
            IsInGridContext = false;
            IsInMapContext = false;
            AssertUtil.DebugAssert("_helpItem is null. Call TraceResultContextMenuViewModel.CreateItesm() in your initialize().", _helpItem != null);
            if (_helpItem != null)
                _helpItem.IsVisible = true;
        }

        private void SetHelpItemVisibility()
        {
            AssertUtil.DebugAssert("_helpItem is null. Call TraceResultContextMenuViewModel.CreateItesm() in your initialize().", _helpItem != null);
            if (_helpItem == null)
                return;

            // The count includes the help entry itself and any visible separators. No visible
            // entries shows help. Exactly two with zoom-in among them keeps help beside zoom-in.
            // More than one otherwise hides it, and exactly one leaves it unchanged. For example,
            // grid context alone after ResetContext leaves zoom-in and help visible, a count of 2,
            // so help stays; adding marker context with a properties entry raises the count and
            // hides help.
            int itemCount = Items.Count(item => item.IsVisible);
            if (itemCount == 0)
            {
                _helpItem.IsVisible = true;
                return;
            }
            if (itemCount == 2 && _zoomingModeItem != null && _zoomingModeItem.IsVisible)
            {
                _helpItem.IsVisible = true;
                return;
            }
            if (itemCount > 1)
            {
                _helpItem.IsVisible = false;
            }
        }
        private static void SetItemVisibility(MenuItemViewModel item, bool isVisible)
        {
            if (item != null)
            {
                item.IsVisible = isVisible;
            }
        }

        /// <summary>
        /// Always executable and never raises CanExecuteChanged, since its add and remove are
        /// empty; Execute ignores the parameter and runs CommandAction when one is set.
        /// </summary>
        private class ActionCommand : ICommand
        {
            public Action CommandAction { get; set; }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            public void Execute(object parameter)
            {
                if (CommandAction != null)
                    CommandAction();
            }
        }

        /// <summary>
        /// Keeps IsChecked and a parameter value in step in both directions.
        /// </summary>
        private class CheckableMenuItemViewModel : MenuItemViewModel
        {
            private IViewValue _modeParamValue;
            private readonly object _mode;

            public override bool IsChecked
            {
                get { return base.IsChecked; }
                set
                {
                    base.IsChecked = value;
                    // Checking writes the mode into the parameter only when it differs; unchecking
                    // writes nothing, so the parameter keeps its value when an entry is cleared.
                    if (base.IsChecked && !_modeParamValue.Value.Equals(_mode))
                    {
                        _modeParamValue.Value = _mode;
                    }
                }
            }

            public CheckableMenuItemViewModel(IViewValue modeParamValue, object mode)
            {
                IsCheckable = true;
                _modeParamValue = modeParamValue;
                _mode = mode;
                // Parameter changes set base.IsChecked directly, bypassing the override above, so
                // an outside change updates the check mark without writing back to the parameter.
                // The checked state stays false until the first Changed event.
                _modeParamValue.Changed += (sender, e) => { base.IsChecked = Object.Equals(_modeParamValue.Value, _mode); };
            }
        }

        /// <summary>
        /// Menu entry that turns on the first marker whose mode is off and places it through the
        /// map gesture.
        /// </summary>
        private class MarkerNumberAvailableMenuItemViewModel : MenuItemViewModel
        {
            private EnumParamValue[] _modeParamArray;
            private object _offMode;
            private object _defaultOnMode;
            private ParamValue _selectedMarkerParamValue;
            private int _markerNumber;
            private IMapGestureCallback _mapGesture;
            private string _header;

            public MarkerNumberAvailableMenuItemViewModel(EnumParamValue[] markerModeParamArray, object defaultOnMode, object offMode, ParamValue selectedMarkerParamValue, IMapGestureCallback mapGesture)
            {
                IsCheckable = false;
                _modeParamArray = markerModeParamArray;
                _offMode = offMode;
                _defaultOnMode = defaultOnMode;
                _selectedMarkerParamValue = selectedMarkerParamValue;
                // Converts the 1-based selected marker to a 0-based index, clamped at 0: a
                // selected value of 3 gives index 2, and a value of 0 gives 0.
                _markerNumber = ((int)_selectedMarkerParamValue.Value - 1 < 0) ? 0 : (int)_selectedMarkerParamValue.Value - 1;
                _mapGesture = mapGesture;
                LabelFunc = AvailableMarkerLabel;
                Command = new ActionCommand()
                {
                    CommandAction = CreateNewMarker,
                };
            }

            protected string AvailableMarkerLabel()
            {
                // Picks the target marker as a side effect of building the label, so
                // CreateNewMarker uses the index found at the last label evaluation; the Header
                // override returns a stored string and does not call this.
                _markerNumber = NextAvailableMarkerNumber();
                return SoftpanelResources.AddMarkerHere;
            }

            protected int NextAvailableMarkerNumber()
            {
                // Falls back to the selected marker value minus one, without the clamp used in the
                // constructor, when no marker mode is off.
                int nextMarkerNumber = (int)_selectedMarkerParamValue.Value - 1;

                for (int i = 0; i < _modeParamArray.Length; i++)
                {
                    // Takes the first mode equal to the off mode: for modes On, On, Off, Off the
                    // result is 2, meaning marker 3.
                    if (Object.Equals(_modeParamArray[i].Value, _offMode))
                    {
                        nextMarkerNumber = i;
                        break;
                    }
                }
                return nextMarkerNumber;
            }

            protected void CreateNewMarker()
            {
                // A marker that is not off is first switched off, so the following write of the
                // default on mode is always a change from off, even if the marker already held
                // that mode. The position is set before the selected-marker parameter, which takes
                // the 1-based number.
                if (!Object.Equals(_modeParamArray[_markerNumber].Value, _offMode))
                {
                    _modeParamArray[_markerNumber].Value = _offMode;
                }
                _modeParamArray[_markerNumber].Value = _defaultOnMode;
                _mapGesture.SetMarkerPosition(_markerNumber);
                _selectedMarkerParamValue.Value = _markerNumber + 1;
            }

            public override string Header
            {
                // Returns the stored header and raises the change on assignment, unlike the base
                // getter, which calls LabelFunc on every read.
                get { return _header; }
                set
                {
                    _header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Menu entry that turns the currently selected marker on again and moves it to the gesture
        /// position.
        /// </summary>
        private class MarkerNumberSelectedMenuItemViewModel : MenuItemViewModel
        {
            private EnumParamValue[] _modeParamArray;
            private object _offMode;
            private object _defaultOnMode;
            private ParamValue _selectedMarkerParamValue;
            private int _markerNumber;
            private IMapGestureCallback _mapGesture;
            private string _header;

            public MarkerNumberSelectedMenuItemViewModel(EnumParamValue[] markerModeParamArray, object defaultOnMode, object offMode, ParamValue selectedMarkerParamValue, IMapGestureCallback mapGesture)
            {
                IsCheckable = false;
                _modeParamArray = markerModeParamArray;
                _offMode = offMode;
                _defaultOnMode = defaultOnMode;
                _selectedMarkerParamValue = selectedMarkerParamValue;
                _markerNumber = ((int)_selectedMarkerParamValue.Value - 1 < 0) ? 0 : (int)_selectedMarkerParamValue.Value - 1;
                _mapGesture = mapGesture;
                LabelFunc = SelectedMarkerLabel;
                Command = new ActionCommand()
                {
                    CommandAction = SetSelectedMarkerNumber
                };
            }

            protected string SelectedMarkerLabel()
            {
                // Refreshes the target index from the selected-marker parameter, clamped at 0, and
                // shows it 1-based: a selected value of 2 gives index 1 and the number 2 in the
                // label.
                _markerNumber = ((int)_selectedMarkerParamValue.Value - 1 < 0) ? 0 : (int)_selectedMarkerParamValue.Value - 1;
                return SoftpanelResources.MoveMarker + " " + (_markerNumber + 1).ToString() + " " + SoftpanelResources.Here;
            }

            protected void SetSelectedMarkerNumber()
            {
                // Uses the same off-then-on sequence as CreateNewMarker, on the index from the
                // last label evaluation or from the constructor.
                if (!Object.Equals(_modeParamArray[_markerNumber].Value, _offMode))
                {
                    _modeParamArray[_markerNumber].Value = _offMode;
                }
                _modeParamArray[_markerNumber].Value = _defaultOnMode;
                _mapGesture.SetMarkerPosition(_markerNumber);
                _selectedMarkerParamValue.Value = _markerNumber + 1;
            }

            public override string Header
            {
                get { return _header; }
                set
                {
                    _header = value;
                    OnPropertyChanged("Header");
                }
            }
        }
    }    
}
