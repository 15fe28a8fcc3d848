using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Xsa.Presentation
{
    /// <summary>
    /// Hardkey panel that owns one MarkerViewModel per marker, numbered 1..TotalMarkerNumber, and
    /// keeps the selected-marker parameter in step with navigation.
    /// </summary>
    public class MarkersHardkeyPanelViewModel : CollectionHardkeyPanelViewModelEx
    {
        /// <summary>
        /// Marker State Parameter Key.
        /// </summary>
        private readonly string _markerStateKey;

        /// <summary>
        /// Marker Selected Marker Parameter Key.
        /// </summary>
        protected string _selectedMarkerKey;

        /// <summary>
        /// Marker Factory instances.
        /// </summary>
        private IEnumerable<MarkerPanelFactoryBase> _factories;

        /// <summary>
        /// Service context.
        /// </summary>
        private ServiceContext _serviceContext;

        /// <summary>
        /// The view locator to be used for creating the panels
        /// </summary>
        private Locator _viewLocator;

        /// <summary>
        /// Created lazily by GetSettingDiagramViewModel and shared by every caller; disposed with
        /// this panel.
        /// </summary>
        private MarkerSettingsDiagramViewModel _settingsDiagramViewModel;

        /// <summary>
        /// Gets or sets a function that maps a marker number to a marker trace color.
        /// </summary>
        public Func<int, Brush> MarkerTraceBrushFunc { get; set; }

        /// <summary>
        /// Get the total marker number.
        /// </summary>
        public int TotalMarkerNumber { get; private set; }

        /// <summary>
        /// Constructor with the standard marker keys, "SelectedMarker" and "MarkerState".
        /// </summary>
        /// <param name="meas">The instrument the marker is connected to.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator to be used for creating the panels.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="factories">The factories to create this object.</param>
        public MarkersHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, IEnumerable<MarkerPanelFactoryBase> factories)
            : this(meas, parent, viewLocator, serviceContext, factories, "SelectedMarker", "MarkerState")
        {
        }

        /// <summary>
        /// Constructor without total marker number: one marker per entry of the marker state array.
        /// </summary>
        /// <param name="meas">The instrument the marker is connected to.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator to be used for creating the panels.</param>
        /// <param name="serviceContext">The service context.</param>
        /// <param name="factories">The factories to create this object.</param>
        /// <param name="selectedMarkerKey">The selected marker key.</param>
        /// <param name="markerStateKey">The state key.</param>
        public MarkersHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, IEnumerable<MarkerPanelFactoryBase> factories, string selectedMarkerKey, string markerStateKey)
            : this(meas, parent, viewLocator, serviceContext, factories, selectedMarkerKey, markerStateKey, (int)meas.DataDictionary.SafeGet<IBooleanParameterArray>(markerStateKey).Size)
        {
        }

        /// <summary>
        /// Constructor with total marker number
        /// </summary>
        /// <param name="meas">The instrument the marker is connected to.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator to be used for creating the panels.</param>
        /// <param name="factories">The factories to create this object.</param>
        /// <param name="selectedMarkerKey">The selected marker key.</param>
        /// <param name="markerStateKey">The state key.</param>
        /// <param name="totalMarkerNumber">The total marker number.</param>
        /// <param name="serviceContext">The service context.</param>
        public MarkersHardkeyPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, IEnumerable<MarkerPanelFactoryBase> factories, string selectedMarkerKey, string markerStateKey, int totalMarkerNumber)
            : base(meas, parent, viewLocator, serviceContext)
        {
            _markerStateKey = markerStateKey;
            _selectedMarkerKey = selectedMarkerKey;
            TotalMarkerNumber = totalMarkerNumber;
            _factories = factories;
            _serviceContext = serviceContext;
            _viewLocator = viewLocator;

            //allow the MarkerPanel to turn on a marker (e.g. selecting the clear command).
            var measVmbEx = parent as MeasurementViewModelBaseEx;
            if (measVmbEx != null)
            {
                // Replaces any handler already set on the parent, so only the most recently
                // constructed markers panel receives hardkey presses.
                measVmbEx.MarkerHardkeyPressed = TurnOnMarkerIfMarkerDisabled;
            }

            // Runs Initialize only for the exact type, so a derived class can finish its own setup
            // first and call Initialize itself.
            if (GetType() == typeof(MarkersHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Selected Marker
            var selected = new NumericParamValue((IParameter)Data.SafeGet<IIntParameter>(_selectedMarkerKey), "SelectedMarker")
            {
                OnChange = ModelSelectedMarkerChanged,
                Undoable = false,
            };
            // Registered under the key "SelectedMarker", which the SelectedMarker property and
            // SelectedItemChanged look up by that string.
            AddValue(selected);

            // Add Markers
            Name.GetFunction = () => SoftpanelResources.Marker;
            SelectedCollectionItem.LabelFunc = SoftpanelResources.Methods.SelectMarkerTitle;

            var markerFactories = new List<MarkerPanelFactoryBase>();
            foreach (var factory in _factories)
            {
                // Factories visible at the super-master level get one view model per marker; the
                // rest are created once, with marker number 0, directly under this panel.
                if (factory.IsSuperMasterVisible)
                {
                    markerFactories.Add(factory);
                }
                else
                {
                    var child = factory.CreateViewModel(0, this, _serviceContext);
                    AddChild(child, true, false);
                }
            }

            // Loop index is 0-based; MarkerViewModel stores markerNumber + 1, so children end up
            // numbered 1..TotalMarkerNumber in order.
            for (var markerNumber = 0; markerNumber < TotalMarkerNumber; ++markerNumber)
            {
                var markerViewModel = new MarkerViewModel(Data, markerNumber, this, _viewLocator.CreateChild("Marker", markerNumber + 1), _serviceContext);
                AddChild(markerViewModel, false, false);
                markerFactories.ForEach(factory =>
                {
                    // Per-marker factories receive the 0-based index here, while the marker view
                    // model itself holds the 1-based number.
                    markerViewModel.AddChildVM(factory.CreateViewModel(markerNumber, markerViewModel, ServiceContext));
                });
            }
        }

        /// <summary>
        /// Selected Marker.
        /// </summary>
        /// <remarks>
        /// This is the <see cref="IParameter{Int32}"/> of (the 1-based) index of the
        /// currently-selected marker.
        /// </remarks>
        public NumericParamValue SelectedMarker
        {
            get
            {
                return (NumericParamValue)Values["SelectedMarker"];
            }
        }

        /// <summary>
        /// Clean up the view model.
        /// </summary>
        /// <param name="isDisposing"></param>
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            if (isDisposing)
            {
                if (_settingsDiagramViewModel != null)
                {
                    _settingsDiagramViewModel.Dispose();
                    _settingsDiagramViewModel = null;
                }
            }
        }

        /// <summary>
        /// Turns on the selected marker when the parameter changes, if it is off.
        /// </summary>
        private void ModelSelectedMarkerChanged()
        {
            // The parameter is 1-based; for example a value of 3 gives index 2, the third
            // MarkerViewModel child. An out-of-range value yields null and nothing happens.
            var index = ((int)SelectedMarker.Parameter.Value) - 1;
            var markerVm = this.ChildViewModels.OfType<MarkerViewModel>().ElementAtOrDefault(index);
            if (markerVm != null)
            {
                // Navigation only follows the parameter while an aggregating marker panel is
                // showing, so an open soft key panel is not replaced.
                if (ActiveChild != null && ActiveChild.Value.View is AggregatingPanelView)
                {
                    // We should only navigate to the new selection, 
                    // if the current active child is not a soft key panel
                    if (markerVm != ActiveChild.Value)
                    {
                        // And the new marker selection is different from the current selection
                        NavigationService.Select(markerVm);
                    }
                }
            }
        }

        /// <summary>
        /// Activate the view mode
        /// </summary>
        /// <param name="info">info object that describes conditions of the new state</param>
        public override void Activate(ViewModelActivationInfo info)
        {
            base.Activate(info);

            // Make "Peak Search Config" appear before "Peak Search"
            var peakSearchVm = UpperTabs.FirstOrDefault(t => t.GetType() == typeof(MarkerPeakSearchViewModel));
            var peakSearchConigVm = UpperTabs.FirstOrDefault(t => t.GetType() == typeof(MarkerPeakSearchConfigViewModel));
            // Moves the config tab to just before the peak search tab; if either tab is missing,
            // the order is left unchanged.
            if (peakSearchVm != null && peakSearchConigVm != null)
            {
                var peakSearchIndex = UpperTabs.IndexOf(peakSearchVm);
                var peakSearchConfigIndex = UpperTabs.IndexOf(peakSearchConigVm);
                UpperTabs.Move(peakSearchConfigIndex, peakSearchConfigIndex < peakSearchIndex ? peakSearchIndex - 1 : peakSearchIndex);
            }

            // Set up the marker panel after the tree is set up.
            ModelSelectedMarkerChanged();
        }

        /// <summary>
        /// Gets the child view model.
        /// </summary>
        /// <param name="viewModelType">Type of the view model.</param>
        /// <param name="markerNumber">The marker number.</param>
        /// <returns>Child view model base</returns>
        internal ViewModelBase GetChildViewModel(Type viewModelType, int markerNumber)
        {
            // markerNumber is 1-based; First throws if no marker has that number, while the other
            // lookups return null instead.
            var markerViewModel = ChildViewModels.OfType<MarkerViewModel>().First(model => model.MarkerNumber == markerNumber);
            var child = markerViewModel.ChildViewModels.FirstOrDefault(model => model.GetType() == viewModelType);
            return (ViewModelBase)child;
        }

        /// <summary>
        /// Gets the marker view values.
        /// </summary>
        /// <param name="markerNumber">The marker number.</param>
        /// <param name="key">The view value key.</param>
        /// <returns>List of the view values</returns>
        internal List<IViewValue> GetMarkerViewValuesList(int markerNumber, string key)
        {
            var value = new List<IViewValue>();
            var markerVm = GetMarkerChildViewModel(markerNumber);
            if (markerVm != null)
            {
                var tempValue = markerVm.GetMarkerViewValuesList(key);
                if (tempValue.Count > 0)
                {
                    value.AddRange(tempValue);
                }
            }
            return value;
        }

        /// <summary>
        /// Gets the marker view value.
        /// </summary>
        /// <param name="markerNumber">The marker number.</param>
        /// <param name="key">The view value key.</param>
        /// <returns>View value found</returns>
        internal IViewValue GetMarkerViewValue(int markerNumber, string key)
        {
            var markerVm = GetMarkerChildViewModel(markerNumber);
            // Throws a NullReferenceException when markerNumber matches no marker, unlike
            // GetMarkerViewValuesList, which returns an empty list.
            return markerVm.GetMarkerViewValue(key);
        }

        /// <summary>
        /// Gets the marker child view model
        /// Separated out to allow for marker number checking
        /// </summary>
        /// <param name="markerNumber">The marker number.</param>
        /// <returns>Marker View Model</returns>
        private MarkerViewModel GetMarkerChildViewModel(int markerNumber)
        {
            return ChildViewModels.OfType<MarkerViewModel>()
                .FirstOrDefault(child => child.MarkerNumber == markerNumber);
        }

        /// <summary>
        /// Gets the marker settings view model. This view model is the popup version of MarkerSettingView.
        /// </summary>
        internal IViewModel GetSettingDiagramViewModel()
        {
            // Built once and reused, so reopening the dialog shows the same view model and its
            // state.
            if (_settingsDiagramViewModel == null)
            {
                _settingsDiagramViewModel = new MarkerSettingsDiagramViewModel(this, ViewLocator.CreateChild("MarkerSettingsDiagram"), ServiceContext, this);
            }

            return _settingsDiagramViewModel;
        }

        /// <summary>
        /// Opens the marker settings dialog. If the marker setting dialog is already open this has no effect.
        /// </summary>
        internal void ShowSettingsDiagram()
        {
            var settingsDiagramViewModel = GetSettingDiagramViewModel();
            if (settingsDiagramViewModel != null)
            {
                NavigationService.OpenDialog(settingsDiagramViewModel);
            }
        }

        public IViewModel CreatePeakSearchHardkeyPanelViewModel(Locator viewLocator)
        {
            // The peak search hardkey panel is handed ExecutePeakSearch as a callback, so pressing
            // it acts on whichever marker is selected at that time.
            return new PeakSearchHardkeyPanelViewModel(Measurement, Parent, viewLocator, ServiceContext,
                        new Func<Locator>(ExecutePeakSearch)
                        );
        }

        /// <summary>
        /// Executes the peak search command.
        /// </summary>
        /// <returns>View locator of the view model of the associated peak search command widget view.</returns>
        private Locator ExecutePeakSearch()
        {
            // If no marker enabled, turn on a marker
            TurnOnMarkerIfNoMarkerEnabled();
            // Read after TurnOnMarkerIfNoMarkerEnabled, so the selected marker is on if no other
            // marker was on.
            var selectedMarker = Data.SafeGet<IIntParameter>(_selectedMarkerKey);
            // The selected-marker parameter is 1-based and matches MarkerNumber directly; First
            // throws if it lies outside 1..TotalMarkerNumber.
            var markerVm = ChildViewModels.OfType<MarkerViewModel>().First(model => model.MarkerNumber == selectedMarker.Value);
            // Matched by the locator leaf token "PeakSearch", not by type, so any child registered
            // under that token is used.
            var peakSearchVm = markerVm.ChildViewModels.FirstOrDefault(model => model.ViewLocator.LeafTokenName == "PeakSearch");
            if (peakSearchVm != null)
            {
                var peakSearchViewModel = (ViewModelBase)peakSearchVm;
                if (peakSearchViewModel.Values.ContainsKey("PeakSearch"))
                {
                    ((ActionValue)peakSearchViewModel.Values["PeakSearch"]).Invoke();
                }
                // The locator is returned even when the view model has no "PeakSearch" action, so
                // navigation still goes to the widget.
                return peakSearchVm.ViewLocator;
            }
            else
            {
                AssertUtil.DebugAssert("Peak Searh HKey pressed", false, "No Peak Search ViewModel found");
                return null;
            }
        }

        protected override Locator SelectionChanging(Locator previousSelection)
        {
            // Ensures at least one marker is on before the base class moves the selection.
            TurnOnMarkerIfNoMarkerEnabled();
            return base.SelectionChanging(previousSelection);
        }

        public virtual void TurnOnMarkerIfMarkerDisabled()
        {
            // If the selected marker is off, turn it on
            int selectedMarkerIndex = Data.SafeGet<IIntParameter>(_selectedMarkerKey).Value - 1;
            // Index is the 1-based selected marker minus one; for example selected marker 1 reads
            // state element 0.
            IBooleanParameter markerState = Data.SafeGet<IBooleanParameterArray>(_markerStateKey)[selectedMarkerIndex];
            if (markerState.Value == false)
            {
                markerState.Value = true;
            }
        }

        protected virtual void TurnOnMarkerIfNoMarkerEnabled()
        {
            var selectedMarker = Data.SafeGet<IIntParameter>(_selectedMarkerKey);
            var markerStates = Data.SafeGet<IBooleanParameterArray>(_markerStateKey);
            // Check for any markers on
            bool anyMarkerOn = markerStates.Cast<IBooleanParameter>().Any(markerState => markerState.Value);
            // Only when every marker is off is the selected one switched on; markers that are
            // already on are left as they are.
            if (anyMarkerOn == false)
            {
                // If no marker is enabled, turn on selected marker.
                markerStates[selectedMarker.Value - 1].Value = true;
            }
        }

        /// <summary>
        /// Called when vm property selected items changed
        /// </summary>
        /// <param name="value">selected vm</param>
        protected override void SelectedItemChanged(IViewModel value)
        {
            base.SelectedItemChanged(value);

            // Get the selected marker number
            int markerNumber = 1;
            bool markerFound = false;
            if (value is MarkerViewModel)
            {
                markerNumber = ((MarkerViewModel)value).MarkerNumber;
                markerFound = true;
            }
            else if (value.Parent is MarkerViewModel)
            {
                markerNumber = ((MarkerViewModel)value.Parent).MarkerNumber;
                markerFound = true;
            }

            // Writes only on change, so the resulting ModelSelectedMarkerChanged does not
            // renavigate to the same marker.
            if (markerFound && (int)Values["SelectedMarker"].Value != markerNumber)
            {
                Values["SelectedMarker"].Value = markerNumber;
            }
        }

        public void SetDefaultMarkerTraceBrushFunc()
        {
            // Colors cycle every six markers; for example marker 7 gives (7 - 1) % 6 = 0, the same
            // color as marker 1.
            MarkerTraceBrushFunc = (markerTrace) => TraceDetectorUtils.GetTraceColor((markerTrace - 1) % 6, View);
        }
    }
}
