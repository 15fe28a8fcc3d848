/*
 * Builds the swept-analyzer measurement's view-model tree: the hardkey panels for frequency,
 * amplitude, bandwidth, input/output, measurement setup, sweep, display, marker, trace/detector
 * and trigger, each created on its own child locator and added as a child. The marker panels are
 * assembled from several factories that register data-dictionary keys by name. Those factories
 * stay in fields so that later callbacks can change which keys are visible. Callbacks for result
 * set, layout, dirty state, frequency and display show, hide, enable or disable keys based on the
 * current main panel (spectrogram, trace zoom, zone span) and on whether the selected view is the
 * built-in "Normal", "Marker Table" or "Peak Table". AddHardkeyPanels must run before those
 * callbacks fire, because they dereference the marker factories and the display view-model that it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Threading;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using MarkerMode = Agilent.SA.Types.MarkerMode;

namespace Xsa.Presentation.SweptSA
{
  // Base class of view-model for Swept SA.
  public class SweptSABaseViewModel : MeasurementViewModelBaseEx
  {
    #region member variables.
    /// <summary>
    /// Set by AddBwHardkeyPanel to the bandwidth panel that is also added as a child.
    /// </summary>
    protected BwHardkeyPanelViewModel _bwPanelVM;
    /// <summary>
    /// Set by AddTraceDetectorHardkeyPanel to the trace/detector panel built from the trace
    /// view-data manager.
    /// </summary>
    protected TraceDetHardkeyPanelViewModel _tracePanelVM;
    // ReSharper disable SuggestBaseTypeForParameter
    protected MarkerSettingsPanelFactory _markerSettingsFactory;
    /// <summary>
    /// Used by OnDisplayResultSetOrResultChanged to show or hide the per-marker "peak search all"
    /// key for markers 0 to 11.
    /// </summary>
    protected MarkerPeakSearchPanelFactory _peakSearchFactory;
    /// <summary>
    /// Kept only so SetNormalViewOnlyKeysVisibility can toggle the peak-table key; it is null until
    /// AddMarkerHardkeyPanel runs.
    /// </summary>
    private MarkerPeakSearchConfigPanelFactory _peakSearchConfigFactory;
    protected MarkerToPanelFactory _markerToFactory;
    protected MarkerBandFunctionsPanelFactory _markerFunctionFactory;
    // ReSharper restore SuggestBaseTypeForParameter
    protected MarkerPanelFactoryBase[] _markerfactories;

    /// <summary>
    /// Created in CreateDisplayVMs; OnDisplayResultSetOrResultChanged calls it without a null
    /// check, so display callbacks must not fire before CreateDisplayVMs.
    /// </summary>
    protected GpsaMeasDisplayViewModel _measDisplayVM;
    /// <summary>
    /// Created only by Initialize; it wraps the AutoTune and measure-at-marker actions, and Dispose
    /// releases it when it exists.
    /// </summary>
    private XBusyIndicator _busyIndicator;

    // for table
    protected SweptResultViewModel _sweptResult;
    protected SpectrogramResultViewModel _spectrogramResult;
    protected MarkerTableViewModel _markerTable;
    /// <summary>
    /// Null-checked before every use in OnDisplayResultSetOrResultChanged, so the display callback
    /// also works when no zoom result is set.
    /// </summary>
    protected TraceZoomZoomWindowViewModel _zoomResult;

    // for plot and metrics view
    protected SpectrogramViewModel _spectrogramView;
    protected SingleResultMetricsViewModel _sweptTraceView;

    /// <summary>
    /// These three flags record which parameters OnIsDirtyChanged disabled itself. On the way back
    /// it re-enables only those and leaves alone any parameter that was already disabled for
    /// another reason.
    /// </summary>
    private bool _changedMAMEnable;
    private bool _changedMkrTableEnable;
    private bool _changedPeakTableEnable;

    #endregion member variables.

    #region constructors

    /// <summary>
    /// Initialize is called here only when the runtime type is exactly SweptSABaseViewModel. A
    /// derived class's constructor gets no Initialize call, and so no _busyIndicator, unless it
    /// calls Initialize itself.
    /// </summary>
    public SweptSABaseViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext) :
      base(measurement, parent, locator, serviceContext)
    {
      if (GetType() == typeof (SweptSABaseViewModel))
      {
        Initialize();
      }

      // The five-argument TimeSpan is days, hours, minutes, seconds and milliseconds, so Interval
      // becomes 25 ms. It is set for every instance, whether or not Initialize ran above.
      Interval = new TimeSpan(0, 0, 0, 0, 25);
    }


    /// <summary>
    /// Runs the base initialization first and then creates the busy indicator used by the wrapped
    /// actions.
    /// </summary>
    protected void Initialize()
    {
      base.Initialize();
      _busyIndicator = new XBusyIndicator();
    }

    /// <summary>
    /// Wraps the display panel's RestoreLayout action so that results are refreshed after a layout
    /// restore. Each First() throws if the display hardkey panel or its view tab is absent, so this
    /// must run after AddDisplayPanel. The cast throws if the value is not a LocalActionValue.
    /// </summary>
    protected void InitializeUserViews()
    {
      var hardkeyPanelViewModel = ChildViewModels.OfType<DisplayHardkeyPanelViewModel>().First();
      DisplayViewPanelViewModel displayViewPanelViewModel = hardkeyPanelViewModel.UpperTabs.OfType<DisplayViewPanelViewModel>().First();
      var restoreLayout = (LocalActionValue) displayViewPanelViewModel.Values["RestoreLayout"];
      var restoreLayoutAction = restoreLayout.Action;

      // The original action is captured before being replaced, so the new one runs it and then
      // ResultsChange. Calling this method twice would wrap the action twice, and ResultsChange
      // would then run twice.
      restoreLayout.Action = () =>
        {
          restoreLayoutAction.Invoke();
          ResultsChange();
        };
    }
    #endregion constructors


    #region overrides

    protected override void Dispose(bool isDisposing)
    {
      // _busyIndicator stays null when Initialize was never called, so this check avoids disposing
      // nothing.
      if (isDisposing && _busyIndicator != null)
      {
        _busyIndicator.Dispose();
      }

      base.Dispose(isDisposing);
    }

    protected virtual void AddMeasBar(IMeasurementEx measurement)
    {
      // Unlike the other children created here, this one's locator uses
      // LocatorTokenFlags.KeepChildLocator.
      var measBar = new SweptSaMeasBarViewModel(ViewData,
        this,
        ViewLocator.CreateChild("SA MeasBar", LocatorTokenFlags.KeepChildLocator),
        ServiceContext);

      AddChild(measBar);
    }

    protected void AddBlockDiagram()
    {
      var vm = new SweptBlockDiagramSelector(ViewData,
        this,
        ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None),
        ServiceContext);
      
      AddChild(vm);
    }

    protected void AddMenuTree(IMeasurementEx measurement)
    {
      var menuTree = new SweptSAMenuTreeViewModel(this.ViewData,
        this,
        ViewLocator.CreateChild("MenuTree", LocatorTokenFlags.None),
        ServiceContext);

      AddChild(menuTree);
    }

    /// <summary>
    /// Adds the panels in a fixed order. Display comes before marker, and marker before trace. The
    /// display callback registered in AddDisplayPanel dereferences the marker factories, so they
    /// must exist before any result-set change fires. The same info object is written to by the
    /// display, marker and trace steps.
    /// </summary>
    protected void AddHardkeyPanels(ValuesInfo info, int totalTraceNum)
    {
      AddFrequencyHardkeyPanel();
      AddAmplitudeHardkeyPanel();
      AddBwHardkeyPanel();
      AddChild(new InputOutputHardkeyPanelViewModel(ViewData,
        this,
        ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None),
        ServiceContext));
      AddMeasSetupHardkeyPanel();

      AddSweepHardkeyPanel();
      AddDisplayHardkeyPanel(info);
      AddMarkerHardkeyPanel(info);
      AddTraceDetectorHardkeyPanel(info, totalTraceNum);
      AddTriggerHardkeyPanel();
    }

		protected void AddFrequencyHardkeyPanel()
    {
      // The same handler is registered under two callback names, so frequency-key visibility is
      // recomputed on both result-set changes and result changes.
      ViewData.Frequency.ValuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnFrequencyResultSetOrResultChanged));
      ViewData.Frequency.ValuesInfo.Callbacks.Add("ResultChanged", new Action<IViewModel>(OnFrequencyResultSetOrResultChanged));

	    // When AutoTune is absent or not an ActionValue, the `as` cast yields null and the action
	    // keeps its original behavior without the busy indicator.
	    ActionValue autoTunevalue = ViewData.Frequency.Values["AutoTune"] as ActionValue;
	    if (autoTunevalue != null)
	    {
		    var tuneAction = autoTunevalue.Action;
		    // Does nothing while View is null. Otherwise it shows the busy indicator, and in the
		    // indicator's callback shows the dialog and then runs the original tune.
		    Action localAction = () =>
			    {
				    if (View != null)
				    {
					    _busyIndicator.Show(View, DialogService,
						    () =>
						    {
							    DialogService.Show(_busyIndicator);
							    // The tune is queued with BeginInvoke at Normal priority rather
							    // than run inline. It therefore starts after the current
							    // dispatcher work, that is, after DialogService.Show returns.
							    View.Dispatcher.BeginInvoke(DispatcherPriority.Normal, tuneAction);
						    });
				    }
			    };
		    autoTunevalue.Action = localAction;
	    }

      AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency,
        this,
        ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None),
        ServiceContext));
    }

    /// <summary>
    /// Picks one of three cases. A trace-zoom main panel, or TraceZoomState true, hides AutoTune
    /// and the zone keys. A zone-span main panel hides AutoTune and shows ZoneCenter and ZoneSpan.
    /// Any other panel shows AutoTune and hides the zone keys. The zoom check is tested first, so
    /// it wins when both could apply.
    /// </summary>
    protected void OnFrequencyResultSetOrResultChanged(IViewModel viewModel)
    {
		  bool visible = true;
			bool zoneVisible = false;
      IBooleanParameter isInZoomMode = Data.SafeGet<IBooleanParameter>("TraceZoomState");
      if (NavigationService.CurrentMainPanel is TraceZoomViewModel || isInZoomMode.Value)
      {
        visible = false;
      }
      else if (NavigationService.CurrentMainPanel is ZoneSpanViewModel)
      {
        zoneVisible = true;
        visible = false;
      }

		  // Scans every frequency view value. Only AutoTune and the ZoneCenter/ZoneSpan parameters
		  // are changed; all other values keep their visibility.
		  foreach (IViewValue viewVal in ViewData.Frequency.Values)
		  {
			  ParamValue paramValue = viewVal as ParamValue;
				ActionValue actionValue = viewVal as ActionValue;

			  if (actionValue != null && actionValue.Name == "AutoTune")
			  {
				  actionValue.IsVisible = visible;
			  }

			  if (paramValue != null)
			  {
				  if (paramValue.Parameter.Key == "ZoneCenter")
				  {
					  paramValue.IsVisible = zoneVisible;
				  }
				  if (paramValue.Parameter.Key == "ZoneSpan")
				  {
					  paramValue.IsVisible = zoneVisible;
				  }
			  }
		  }
    }

    protected virtual void AddAmplitudeHardkeyPanel()
    {
      AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude,
        this,
        ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None),
        ServiceContext));
    }

    private void AddBwHardkeyPanel()
    {
      _bwPanelVM = new BwHardkeyPanelViewModel(ViewData.BandWidth,
        this,
        ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None),
        ServiceContext);
      AddChild(_bwPanelVM);
    }

    protected virtual void AddMeasSetupHardkeyPanel()
    {
      AddChild(new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup,
        this,
        ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
        ServiceContext));
    }

    /// <summary>
    /// The sweep-config view-model is registered on ViewData.Sweep under "SweepConfigVM" before the
    /// sweep hardkey panel is constructed from the same ViewData.Sweep.
    /// </summary>
    protected virtual void AddSweepHardkeyPanel()
    {
      var sweepConfigVM = new SweepConfigPanelViewModel(ViewData.Sweep,
        this,
        ViewLocator.CreateChild(SoftpanelResources.SweepConfig, LocatorTokenFlags.None),
        ServiceContext);

      ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigVM);

      AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep,
        this,
        ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None),
        ServiceContext));
    }

    /// <summary>
    /// Fills info's key map with the display defaults and maps TraceMarkerAction and
    /// ColorAdjustAction to null. It then creates _measDisplayVM and registers it under
    /// "MeasDisplayVM", where the display panel built from the same info can find it.
    /// </summary>
    protected void CreateDisplayVMs(ValuesInfo info, bool isVisibleTraceAnnot, bool isReadonlyTraceAnnot)
    {
      DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);
			info.KeyMap.Add("TraceMarkerAction", null);
			info.KeyMap.Add("ColorAdjustAction", null);

      _measDisplayVM = new GpsaMeasDisplayViewModel(ViewData.Display,
        this,
        ViewLocator.CreateChild(SoftpanelResources.MeasDisplay, LocatorTokenFlags.None),
        ServiceContext);

      info.ViewModels.Add("MeasDisplayVM", _measDisplayVM);
    }

    protected void AddDisplayPanel(ValuesInfo info)
    {
      // OnDisplayResultSetOrResultChanged is virtual, so a derived class's override is the one
      // that receives these callbacks.
      ViewData.Display.ValuesInfo.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnDisplayResultSetOrResultChanged));
      AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display,
        info,
        this,
        ViewLocator.CreateChild("Display", LocatorTokenFlags.None),
        ServiceContext));
    }

    private void AddDisplayHardkeyPanel(ValuesInfo info)
    {
      // The trace annotation is made visible and editable here (visible true, read-only false).
      CreateDisplayVMs(info, true, false);
      AddDisplayPanel(info);
    }

    protected override void OnLayoutChanged(object sender, LayoutEventArgs e)
    {
      base.OnLayoutChanged(sender, e);
      // Only RefreshAll and RefreshLayoutRelated trigger ResultsChange, after the base handling;
      // every other layout change is left to the base class.
      switch (e.LayoutChange)
      {
				case LayoutChange.RefreshAll:
				case LayoutChange.RefreshLayoutRelated:

          ResultsChange();
          return;
        default:
          break;
      }
    }

    /// <summary>
    /// While the selected result set is a view cloned for editing, this disables the marker-table,
    /// measure-at-marker and peak-table parameters and hides the normal-view-only keys. When
    /// editing ends, it re-enables whatever it disabled. Example: the marker table is enabled and a
    /// view is opened for edit, so Enabled becomes false and the flag true. Returning to a view
    /// makes Enabled true and clears the flag. If the table was already disabled before the edit,
    /// the flag stays false and it stays disabled.
    /// </summary>
    protected override void OnIsDirtyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnIsDirtyChanged(sender, e);
      // This is a hard cast, so a selected result set of another type throws here rather than
      // returning null; only a null selection exits quietly.
      var resultSet = (ResultSetViewModelEx)NavigationService.SelectedResultSet;
      if (resultSet == null)
      {
        return;
      }

      IViewInfo viewInfo = resultSet.ViewInfo;

      if (viewInfo.IsClonedForEdit)
      {
        var markerTableState = Data.SafeGet<IBooleanParameter>("MarkerTableState");
        if (markerTableState.Enabled)
        {
          markerTableState.Enabled = false;
          // Explains the disabled key by pointing to the normal view. The restore branch below
          // switches the message back to the upper-pane message.
          markerTableState.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(CommonResources.NormalView);
          _changedMkrTableEnable = true;
        }

        var mamState = Data.SafeGet<IBooleanParameter>("MAMGUIWindow");
        if (mamState.Enabled)
        {
          mamState.Enabled = false;
          // The measure-at-marker parameter is disabled without a disabled-error message, and the
          // restore branch sets none either.
          _changedMAMEnable = true;
        }

        var peakTableState = Data.SafeGet<IBooleanParameter>("PeakTableOn");
        if (peakTableState.Enabled)
        {
          peakTableState.Enabled = false;
          peakTableState.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(CommonResources.NormalView);
          _changedPeakTableEnable = true;
        }

        SetNormalViewOnlyKeysVisibility(false);
      }
      else
      {
        // when combo box back to sweep result, we need to reset disabled keys.

        if (_changedMAMEnable)
        {
          var mamState = Data.SafeGet<IBooleanParameter>("MAMGUIWindow");
          mamState.Enabled = true;
          _changedMAMEnable = false;
        }

        if (_changedMkrTableEnable)
        {
          var markerTableState = Data.SafeGet<IBooleanParameter>("MarkerTableState");
          markerTableState.Enabled = true;
          markerTableState.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(CommonResources.TRC_336_DISABLEDUPPERPANE);
          _changedMkrTableEnable = false;
        }

        if (_changedPeakTableEnable)
        {
          var peakTableState = Data.SafeGet<IBooleanParameter>("PeakTableOn");
          peakTableState.Enabled = true;
          peakTableState.DisabledErrorMessage = ApplicationResourceHelper.GetMessage(CommonResources.TRC_336_DISABLEDUPPERPANE);
          _changedPeakTableEnable = false;
        }

        // Normal-view-only keys reappear only for built-in (not user-generated) views named
        // Normal, Marker Table or Peak Table. Any other view falls through and hides them.
        if (!viewInfo.IsUserGen)
        {
          if (viewInfo.Name == "Normal" ||
            viewInfo.Name == "Marker Table" ||
            viewInfo.Name == "Peak Table")
          {
            SetNormalViewOnlyKeysVisibility(true);
            return;
          }
        }
        SetNormalViewOnlyKeysVisibility(false);
      }
    }

    /// <summary>
    /// In spectrogram context it shows the spectrogram trace-marker keys and, for each of the 12
    /// markers, the Z-position and "peak search all" keys, and makes the zoom result navigable.
    /// Outside spectrogram it hides those keys and turns zoom navigation off only while the
    /// zone-span panel is the main panel. This method is also the marker settings factory's
    /// activation callback.
    /// </summary>
    protected virtual void OnDisplayResultSetOrResultChanged(IViewModel viewModel)
    {
      if (NavigationService.CurrentMainPanel is SpectrogramViewModel || viewModel is SpectrogramResultViewModel)
      {
        _measDisplayVM.ToggleSpectrogramVisibility(true, "TraceMarker", "TraceMarkerTimeUI");
        // The 12 matches the marker count passed to MarkersHardkeyPanelViewModel and to the
        // dependency setup calls. Each lookup result is dereferenced without a check, so the
        // factories must return a value for indices 0 to 11.
        for (int i = 0; i < 12; i++)
        {
          ParamValue markerZPosValue = _markerSettingsFactory.GetMarkerZViewParameter(i);
          markerZPosValue.IsVisible = true;

          ActionValue peakSearchAllActionValue = _peakSearchFactory.GetPeakSearchAllParameter(i);
          peakSearchAllActionValue.IsVisible = true;
        }

        if (_zoomResult != null)
        {
          _zoomResult.Navigable.Value = true;
        }
      }
      else
      {
        _measDisplayVM.ToggleSpectrogramVisibility(false, "TraceMarker", "TraceMarkerTimeUI");
        for (int i = 0; i < 12; i++)
        {
          ParamValue markerZPosValue = _markerSettingsFactory.GetMarkerZViewParameter(i);
          markerZPosValue.IsVisible = false;

          ActionValue peakSearchAllActionValue = _peakSearchFactory.GetPeakSearchAllParameter(i);
          peakSearchAllActionValue.IsVisible = false;
        }

        if (_zoomResult != null)
        {
          if (NavigationService.CurrentMainPanel is ZoneSpanViewModel)
          {
            _zoomResult.Navigable.Value = false;
          }
          else
          {
            _zoomResult.Navigable.Value = true;
          }
        }
      }
    }

    /// <summary>
    /// Builds the marker factories and the marker and peak-search hardkey panels, sets up the
    /// cross-marker visibility dependencies, and wraps the measure-at-marker action. It reads
    /// info.KeyMap["MkrtoFreqKeyVisibleBool"] by indexer, so info must already map that key.
    /// </summary>
    protected void AddMarkerHardkeyPanel(ValuesInfo info)
    {
      _markerSettingsFactory = CreateMarkerSettingsFactory(info);
      MarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory(info);
      _markerFunctionFactory = CreateMarkerFunctionFactory(info);
      _peakSearchConfigFactory = CreatePeakSearchConfigFactory(info);
      _peakSearchFactory = CreateMarkerPeakSearchFactory();
      _markerToFactory = CreateMarkerToFactory(info);

      // With MarkerCountState excluded there are six factories; otherwise the counter factory is
      // appended as a seventh, after the others.
      if (info.ExcludeKeys.Contains("MarkerCountState"))
      {
        _markerfactories = new MarkerPanelFactoryBase[]
        {
          _markerSettingsFactory,
          _peakSearchFactory,
          _peakSearchConfigFactory,
          markerPropertiesFactory,
          _markerFunctionFactory,
          _markerToFactory
        };
      }
      else
      {
        MarkerCounterPanelFactory markerCounterFactory = CreateMarkerCounterFactory();
        _markerfactories = new MarkerPanelFactoryBase[]
        {
          _markerSettingsFactory,
          _peakSearchFactory,
          _peakSearchConfigFactory,
          markerPropertiesFactory,
          _markerFunctionFactory,
          _markerToFactory,
          markerCounterFactory
        };
      }

      // The panel covers 12 markers. "SelectedMarker" and "MarkerState" name the data-dictionary
      // parameters for the selected marker and the per-marker state.
      var markerPanelVM = new MarkersHardkeyPanelViewModel(Measurement,
        this,
        ViewLocator.CreateChild("Marker", LocatorTokenFlags.None),
        ServiceContext,
        _markerfactories,
        "SelectedMarker", "MarkerState", 12);

      markerPanelVM.SetDefaultMarkerTraceBrushFunc();
      AddChild(markerPanelVM);
      // The peak-search hardkey panel is created from the marker panel, so it works over the same
      // factories.
      AddChild(markerPanelVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None)));

      // Each setup call covers the same 12 markers as the panel and receives the factory whose
      // keys it acts on.
      MarkerUIDependencyUtilities.SetupMarkerYVisibility(MarkerMode.Fixed, 12, _markerSettingsFactory);
      MarkerUIDependencyUtilities.SetupBandSpanVisibility(BandFunctionMode.Band, 12, _markerFunctionFactory);
      MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblityForFixedMarker(BandFunctionMode.Off, MarkerMode.Fixed, 12,
                                                 _markerFunctionFactory, markerPanelVM);
      MarkerUIDependencyUtilities.SetupMarkerXLabelForZeroSpan(MarkerMode.Delta, MarkerMode.Off,
                                                 Data.SafeGet<IBooleanParameter>(info.KeyMap["MkrtoFreqKeyVisibleBool"]), markerPanelVM);

      // Uses the same exclusion test as CreateMarkerFunctionFactory, which registers the MAM key
      // only under this condition. A null lookup result leaves the action unwrapped.
      if (!info.ExcludeKeys.Contains("MeasureAtMarker"))
      {
        var mamViewAction = _markerFunctionFactory.GetMAMViewParameter(0);

        if (mamViewAction != null)
        {
          var mamAction = mamViewAction.Action;
          Action localAction = () =>
          {
            if (View != null)
            {
              // Unlike AutoTune, the original MAM action is passed straight to the busy indicator
              // as its callback, with no separate dialog or dispatcher queuing; nothing happens
              // while View is null.
              _busyIndicator.Show(View, DialogService, mamAction);
            }
          };
          mamViewAction.Action = localAction;
        }
      }
    }

    /// <summary>
    /// Returns a new list on each read, in the order Position, Delta, Fixed, Off.
    /// CreateMarkerSettingsFactory uses it for the MarkerMode key.
    /// </summary>
    public override List<object> MarkerModeEntries
    {
      get
      {
        return new List<object>() { MarkerMode.Position, MarkerMode.Delta, MarkerMode.Fixed, MarkerMode.Off };
      }
    }

    /// <summary>
    /// Every factory gets its own MarkerXValueConverter, but all are built over the same MarkerX
    /// array and SelectedMarker parameter. The marker-table key is registered only when not
    /// excluded, and SetNormalViewOnlyKeysVisibility later toggles it.
    /// </summary>
    private MarkerSettingsPanelFactory CreateMarkerSettingsFactory(ValuesInfo info)
    {
      var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
      var xConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterMarkerXKey("MarkerX", null, null, xConverter);
      factory.RegisterMarkerModeKey("MarkerMode", MarkerModeEntries, MarkerMode.Off, MarkerMode.Delta);
      if (!info.ExcludeKeys.Contains("MarkerTable"))
      {
        factory.RegisterMarkerTableKey("MarkerTableState");
      }
      factory.RegisterMarkerYKey("MarkerY", null);
      factory.RegisterMarkerZKey<IIntParameterArray>("MarkerZPosUI");
      factory.RegisterAllMarkerOffKey("AllOffAction");
      factory.RegisterZeroDeltaKey("ZeroDeltaAction");
      factory.RegisterMarkerCouplingKey("MarkerCoupledState");
      // Registering OnDisplayResultSetOrResultChanged here means the marker settings panel's
      // activation also runs the spectrogram visibility update.
      factory.RegisterActivationCallback(OnDisplayResultSetOrResultChanged);
      return factory;
    }

    private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory(ValuesInfo info)
    {
      var factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
      var xConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterMarkerXKey("MarkerX", null, null, xConverter);
      factory.RegisterReferenceMarkerKey("MarkerRef");
      var markerReadOutEntries = new List<object>();
      markerReadOutEntries.Add(MarkerReadOutType.Frequency);
      markerReadOutEntries.Add(MarkerReadOutType.Time);
      markerReadOutEntries.Add(MarkerReadOutType.Channel);
      markerReadOutEntries.Add(MarkerReadOutType.Lambda);
      // Readout choices are offered in the order Frequency, Time, Channel, Lambda, with
      // MarkerXAuto as the auto key.
      factory.RegisterXAxisScaleKey("MarkerXReadOut", markerReadOutEntries, "MarkerXAuto");
      factory.RegisterMarkerLinesKey("MarkerLines");
      // When present, the TraceNames entry is cast to List<string>, so an entry of any other type
      // throws here.
      if (info.MiscItems.ContainsKey("TraceNames"))
      {
        factory.RegisterMarkerTraceKey("MarkerTraceNum", (List<string>)info.MiscItems["TraceNames"], null, null);
      }
      else
      {
        factory.RegisterMarkerTraceKey("MarkerTraceNum", null, null, null);
      }
      factory.RegisterAutoInitializeKey("MarkerTraceAuto");
      return factory;
    }

    /// <summary>
    /// Band span, left and right each get a converter over their own array (MarkerWidth, BandLeft,
    /// BandRight), all indexed by the shared SelectedMarker parameter.
    /// </summary>
    private MarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory(ValuesInfo info)
    {
      var factory = new MarkerBandFunctionsPanelFactory(Measurement.DataDictionary);
      var xConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterMarkerXKey("MarkerX", null, null, xConverter);
      var bandFunctionEntries = new List<object>();
      bandFunctionEntries.Add(BandFunctionMode.Band);
      bandFunctionEntries.Add(BandFunctionMode.NdBandwidth);
      bandFunctionEntries.Add(BandFunctionMode.Rms);
      bandFunctionEntries.Add(BandFunctionMode.Off);
      factory.RegisterBandFunctionKey("MarkerFunction", bandFunctionEntries, SoftpanelResources.Methods.BandFunction);
      if (!info.ExcludeKeys.Contains("MeasureAtMarker"))
      {
        factory.RegisterMeasureAtMarkerKey("MAMGUIWindow");
      }
      var bandSpanConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerWidth"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterBandSpanKey("MarkerWidth", null, null, bandSpanConverter);
      var bandLeftConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("BandLeft"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterBandLeftKey("BandLeft", null, null, bandLeftConverter);
      var bandRightConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("BandRight"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterBandRightKey("BandRight", null, null, bandRightConverter);
      factory.RegisterBandSpanAutoKey("BandSpanAuto", null);
      factory.RegisterNDbPointsKey("NdBValue", "NdBState");
      return factory;
    }

    /// <summary>
    /// The peak-table keys, readout and sort are registered only when PeakTableOnOff is not
    /// excluded. Search criteria offer Peak then Pit.
    /// </summary>
    private MarkerPeakSearchConfigPanelFactory CreatePeakSearchConfigFactory(ValuesInfo info)
    {
      var factory = new MarkerPeakSearchConfigPanelFactory(Measurement.DataDictionary);
      factory.RegisterPeakExcursionKey("PeakExcursion", "PeakExcursionOn");
      factory.RegisterPeakThresholdKey("PeakThreshold", "PeakThresholdOn");
      factory.RegisterPeakThresholdLineKey("PeakThreshLineState");
      factory.RegisterDeltaToLimitLineKeys("DeltaLimitLine", "DeltaToLimitOn");
      var searchModeEntries = new List<object>();
      searchModeEntries.Add(PeakCriteriaType.Peak);
      searchModeEntries.Add(PeakCriteriaType.Pit);
      factory.RegisterPeakSearchModeKey("PeakSearchCriteria", searchModeEntries, typeof(PeakCriteriaType));
      if (!info.ExcludeKeys.Contains("PeakTableOnOff"))
      {
        factory.RegisterPeakTableKey("PeakTableOn");
        factory.RegisterPeakTableReadOutKey("PeakReadout");

        var peakSortLabels = new Dictionary<object, LabelProvider>
        {
          { PkSortType.PkSortByAscFreq, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.Frequency} },
          { PkSortType.PkSortByAscAmptd, new LabelProvider(){LabelFunc = SoftpanelResources.Methods.Amplitude} },
          { PkSortType.PkSortByAscDeltaToLimit, new LabelProvider(){LabelFunc = ()=>string.Format(SoftpanelResources.Methods.DeltaToLimitLine(), "", "")} }
        };

        factory.RegisterPeakTableSortKey("PeakSort", peakSortLabels, typeof(PkSortType));
      }
      return factory;
    }

    /// <summary>
    /// ZeroDeltaAction, MarkerToCFAction and MarkerToRefLevelAction are also registered by other
    /// factories, so the same actions show up in several panels. ContinuousPeak is registered
    /// together with the MarkerMode key.
    /// </summary>
    private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
    {
      var factory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
      var xConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterMarkerXKey("MarkerX", null, null, xConverter);
      factory.RegisterPeakSearchKey("PeakSearchAction");
      factory.RegisterPeakSearchAllKey("PeakSearchAllAction");
      factory.RegisterNextPeakKey("NextPeakAction");
      factory.RegisterNextPeakRightKey("NextPeakRightAction");
      factory.RegisterNextPeakLeftKey("NextPeakLeftAction");
      factory.RegisterMinimumPeakKey("MinSearchAction");
      factory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
      factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
      factory.RegisterMarkerToCfKey("MarkerToCFAction");
      factory.RegisterMarkerToRefLevelKey("MarkerToRefLevelAction");
      factory.RegisterContiunuousPeakSearchKey("ContinuousPeak", "MarkerMode");
      return factory;
    }

    /// <summary>
    /// The marker-to-zoom-center and marker-to-zone-center keys are paired with the TraceZoomState
    /// and ZoneSpanViewOn parameters. The delta-to-span key is registered with false.
    /// </summary>
    private MarkerToPanelFactory CreateMarkerToFactory(ValuesInfo info)
    {
      var factory = new MarkerToPanelFactory(Measurement.DataDictionary, info);
      var xConverter = new MarkerXValueConverter(Data.SafeGet<ITimeFreqParameterArray>("MarkerX"), Data.SafeGet<IIntParameter>("SelectedMarker"));
      factory.RegisterMarkerXKey("MarkerX", null, null, xConverter);
      factory.RegisterMarkerToCfKey("MarkerToCFAction");
      factory.RegisterMarkerToCfStepKey("MarkerToCFStepAction");
      factory.RegisterMarkerToStartFrequencyKey("MarkerToStartAction");
      factory.RegisterMarkerToStopFrequencyKey("MarkerToStopAction");
      factory.RegisterMarkerToRefLevelKey("MarkerToRefLevelAction");
      factory.RegisterMarkerDeltaToCfKey("MarkerDeltaToCFAction");
      factory.RegisterMarkerDeltaToSpanKey("MarkerDeltaToSpanAction", false);
      factory.RegisterMarkerToZoomCenter("MarkerToZoomCFAction", "TraceZoomState");
      factory.RegisterMarkerToZoneCenter("MarkerToZoneCFAction", "ZoneSpanViewOn");
      factory.RegisterDisplayTraceToMarker("MoveDisplayTraceToMarkerAction");
      factory.RegisterMarkerToDisplayTrace("MoveMarkerToDisplayTraceAction");
      return factory;
    }

    private MarkerCounterPanelFactory CreateMarkerCounterFactory()
    {
      var factory = new MarkerCounterPanelFactory(Measurement.DataDictionary);
      factory.RegisterMarkerCounterKey("MarkerCountState");
      // The gate-time parameter name contains spaces and is paired with the
      // MarkerCountGateTimeAuto key.
      factory.RegisterCounterGateKey("Marker Count Gate Time", "MarkerCountGateTimeAuto");
      return factory;
    }

    protected void AddTriggerHardkeyPanel()
    {
      AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger,
        this,
        ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None),
        ServiceContext));
    }

    /// <summary>
    /// Fills info with the trace key maps, enum types and label dictionaries, and then builds the
    /// trace view-data manager from it. That manager creates the trace control, detector and math
    /// view data, adds the trace function and normalize sub-panels, is stored in ViewData.Trace,
    /// and backs the trace panel. The Add calls on info mean each info object is meant to pass
    /// through here once.
    /// </summary>
    protected void AddTraceDetectorHardkeyPanel(ValuesInfo info, int totalTraceNum)
    {
      info.EnumTypes.Add("WhichTrace", typeof (WhichTrace));
      Dictionary<object, LabelProvider> whichtrace = TraceDetectorUtils.GetWhichTraceEnumLabels(totalTraceNum);
      info.EnumTypeDictionary.Add("WhichTrace", whichtrace);
      info.KeyMap.Add("SelectedTrace", "SelectedTrace");
      info.KeyMap.Add("TraceViewBlank", "TraceViewBlank");
      info.EnumTypes.Add("TraceViewBlank", typeof (TraceViewBlank));
      Dictionary<object, LabelProvider> traceviewblank = TraceDetectorUtils.GetTraceViewBlankEnumLabels();
      info.EnumTypeDictionary.Add("TraceViewBlank", traceviewblank);
      info.KeyMap.Add("TraceUpdateArray", "Trace Update");
      info.KeyMap.Add("TraceVisibleArray", "Trace Display");
      info.KeyMap.Add("TraceTypeArray", "Trace Type");
      info.EnumTypes.Add("TraceTypeArray", typeof (TraceType));
      var tracetypelabels = new Dictionary<object, LabelProvider>
        {
          { TraceType.ClearWrite, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite} },
          { TraceType.Average, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage} },
          { TraceType.MaxHold, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold} },
          { TraceType.MinHold, new LabelProvider(){EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold} },
        };
      info.EnumTypeDictionary.Add("TraceType", tracetypelabels); // make an alias for the enum-label mapping
      // Both names refer to the same dictionary instance. The WhichTrace, MathSource and MathDest
      // labels, by contrast, are three separately built dictionaries.
      info.EnumTypeDictionary.Add("TraceTypeLabels", tracetypelabels);
      info.KeyMap.Add("TouchSetting", "TouchSetting");
      info.VisibleState.Add("TraceSettingsTable", true);
      info.MiscItems.Add("NUM_TRACES", totalTraceNum);
      info.MiscItems.Add("TraceIndexSync", true);
      info.KeyMap.Add("MathFunction", "TraceMathType");
      info.EnumTypes.Add("MathFunction", typeof (TraceMathMode));
      Dictionary<object, LabelProvider> mathfunction = TraceDetectorUtils.GetMathFunctionEnumLabels();
      info.EnumTypeDictionary.Add("MathFunction", mathfunction);
      info.KeyMap.Add("MathSource", "TraceMathOp1");
      info.EnumTypes.Add("MathSource", typeof (WhichTrace));
      Dictionary<object, LabelProvider> mathsource = TraceDetectorUtils.GetWhichTraceEnumLabels(totalTraceNum);
      info.EnumTypeDictionary.Add("MathSource", mathsource);
      info.KeyMap.Add("MathDest", "TraceMathOp2");
      info.EnumTypes.Add("MathDest", typeof (WhichTrace));
      Dictionary<object, LabelProvider> mathdest = TraceDetectorUtils.GetWhichTraceEnumLabels(totalTraceNum);
      info.EnumTypeDictionary.Add("MathDest", mathdest);
      info.KeyMap.Add("TraceCopy", "TraceCopy");
      info.KeyMap.Add("TraceExchange", "TraceExchange");
      info.KeyMap.Add("ClearAndWrite", "ClearAndWrite");
      // Built after info is filled, so the manager sees every key map, enum type and label entry
      // added above.
      var viewDataManager = new TraceHardkeyViewDataManager(Measurement, info, ServiceContext);
      var restartLabelFunctions = new Dictionary<object, Func<string>>();
      restartLabelFunctions.Add(TraceType.ClearWrite, SoftpanelResources.Methods.ClearAndWrite);
      restartLabelFunctions.Add(TraceType.Average, SoftpanelResources.Methods.RestartAveraging);
      restartLabelFunctions.Add(TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold);
      restartLabelFunctions.Add(TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold);
      viewDataManager.CreateTraceControlViewData(totalTraceNum, restartLabelFunctions);
      // True only when IgnoreNumDetectors is present and equals a boxed true; absent or any other
      // value gives false.
      bool ignoreDetectors = info.MiscItems.ContainsKey("IgnoreNumDetectors") &&
        info.MiscItems["IgnoreNumDetectors"].Equals(true);
      // NumDetectors, when present, must be a boxed int for the cast. Otherwise the detector count
      // falls back to totalTraceNum.
      if (info.MiscItems.ContainsKey("NumDetectors"))
        viewDataManager.CreateDetectorViewData(((int)info.MiscItems["NumDetectors"]), null, ignoreDetectors);
      else
        viewDataManager.CreateDetectorViewData(totalTraceNum, null, ignoreDetectors);
      // Forces UseDetectorEnumEntries to true, whether the entry exists or not. It is set after
      // CreateDetectorViewData, so that call sees info's earlier value.
      if (info.MiscItems.ContainsKey("UseDetectorEnumEntries"))
      {
        info.MiscItems["UseDetectorEnumEntries"] = true;
      }
      else
      {
        info.MiscItems.Add("UseDetectorEnumEntries", true);
      }
      viewDataManager.CreateMathViewData(totalTraceNum, null);
      AddTraceFunctionViewData(viewDataManager, info);
      AddNormalizeViewData(viewDataManager, info);
      // Assigned before the trace panel is created, so ViewData.Trace already refers to this
      // manager when the panel is built.
      ViewData.Trace = viewDataManager;
      _tracePanelVM = new TraceDetHardkeyPanelViewModel(viewDataManager,
      this,
      ViewLocator.CreateChild("Trace", LocatorTokenFlags.None),
      ServiceContext);
      AddChild(_tracePanelVM);
    }

    /// <summary>
    /// Pairs the trace-function factory's view data with a creator. Given a trace number, a parent
    /// and view data, the creator builds a copy/exchange panel on a "TraceFunction" child of that
    /// parent's locator.
    /// </summary>
    private void AddTraceFunctionViewData(TraceHardkeyViewDataManager viewDataManager, ValuesInfo info)
    {
      var funcFactory = new TraceFunctionViewDataFactory(Measurement, info, ServiceContext);
      TraceHardkeyViewDataManager.ViewDataAndCreator dataCreator = new TraceHardkeyViewDataManager.ViewDataAndCreator()
      {
        ViewDataList = funcFactory.ViewDataList,
        ViewModelCreator = (traceNumber, parent, viewData) => new CopyExchangePanelViewModel(viewData,
                                     traceNumber,
                                     parent,
                                     parent.ViewLocator.CreateChild("TraceFunction", LocatorTokenFlags.None),
                                     ServiceContext,
        SoftpanelResources.Methods.TraceFunction)
      };
      viewDataManager.AddViewDataAndCreator(dataCreator);
    }

    /// <summary>
    /// Same pairing as AddTraceFunctionViewData, but the creator builds a normalize panel on a
    /// "Normalize" child locator.
    /// </summary>
    private void AddNormalizeViewData(TraceHardkeyViewDataManager viewDataManager, ValuesInfo info)
    {
      var normalizeFactory = new NormalizeViewDataFactory(Measurement, info, ServiceContext);
      TraceHardkeyViewDataManager.ViewDataAndCreator dataCreator = new TraceHardkeyViewDataManager.ViewDataAndCreator()
      {
        ViewDataList = normalizeFactory.ViewDataList,
        ViewModelCreator = (traceNumber, parent, viewData) => new NormalizePanelViewModel(viewData,
                                                 traceNumber,
                                                 parent,
                                                  parent.ViewLocator.CreateChild("Normalize", LocatorTokenFlags.None),
                                                 ServiceContext)
      };
      viewDataManager.AddViewDataAndCreator(dataCreator);
    }

    /// <summary>
    /// After the base handling, normal-view-only keys are shown only when this is not a user view
    /// and the selection resolves to a ResultSetViewModel named Normal, Marker Table or Peak Table.
    /// Example: selecting "Peak Table" shows them, and selecting any other result set hides them.
    /// </summary>
    protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
    {
      base.OnSelectedResultSetChanged(e);
      IViewModel viewModel = NavigationService.GetViewModel(e.Selection);
      var resultSet = viewModel as ResultSetViewModel;
      if (!ViewUtil.IsUserView() && resultSet != null)
      {
        if (resultSet.ResultSetName == "Normal" ||
          resultSet.ResultSetName == "Marker Table" ||
          resultSet.ResultSetName == "Peak Table")
        {
          SetNormalViewOnlyKeysVisibility(true);
          return;
        }
      }
      SetNormalViewOnlyKeysVisibility(false);
    }

    /// <summary>
    /// Both factories are created in AddMarkerHardkeyPanel, so calling this earlier dereferences
    /// null. The peak-table call is made even when the peak-table keys were excluded from
    /// registration.
    /// </summary>
    protected void SetNormalViewOnlyKeysVisibility(bool state)
    {
      _markerSettingsFactory.SetMarkerTableKeyVisibility(state);
      _peakSearchConfigFactory.SetPeakTableKeyVisibility(state);
    }


    /// <summary>
    /// The save and recall view-models are built from this measurement's ViewData on a child
    /// locator named by childName.
    /// </summary>
    protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
    {
      return new Xsa.Presentation.SweptSA.SaveRecall.SaSaveViewModel(ViewData,
        this,
        ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
        ServiceContext);
    }
    protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
    {
      return new Xsa.Presentation.SweptSA.SaveRecall.SaRecallViewModel(ViewData,
        this,
        ViewLocator.CreateChild(childName, LocatorTokenFlags.None),
        ServiceContext);
    }

    #endregion overrides
  }
}
