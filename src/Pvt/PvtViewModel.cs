/*
 * Abstract PVT measurement screen that builds its children in a fixed order. First come the burst,
 * metrics, rise and fall results, grouped into two composite layouts, then the hardkey panels,
 * measurement bar and block diagram, and finally user view-state recall and an optional
 * continuous-mode dependency. Standards supply the result and setup view models through abstract
 * methods and the marker trace list through a virtual one, and must assign ViewData before
 * Initialize. The marker properties factory is kept in a protected field so subclasses can attach
 * modifiers to per-marker trace parameters afterwards.
 */
using Xsa.Presentation.SaveRecall;
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LtePvT;
using Agilent.SA.Measurements.WlanPvT;
using Keysight.SA.Data;
using Keysight.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;

namespace Xsa.Presentation.Pvt
{
	/// <summary>
	/// PVT measurement view model
	/// </summary>
	public abstract class PvtViewModel : MeasurementViewModelBaseEx
	{
		#region Constructor / Initialize
        /// <summary>
        /// PVT measurement view model constructor
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <param name="parent">parent view model</param>
        /// <param name="locator">view locator</param>
        /// <param name="serviceContext">service context</param>
        public PvtViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
			: base(measurement, parent, locator, serviceContext)
		{
			// Initialization is left to the concrete class's constructor, which runs its own
			// Initialize after setting up ViewData.
			if (GetType() == typeof(PvtViewModel))
				Initialize();
		}
		/// <summary>
		/// Initialize measurement dialog population view models and so forth.
		/// </summary>
		protected void Initialize()
		{
			// Base setup runs first; every step below reads ViewData, which the derived Initialize
			// assigns before calling here.
			base.Initialize();

			Interval = new TimeSpan(0, 0, 0, 0, 25); // 25 msec should be good

			// set up result views
			AddResultViewModel();

			//set up hardkey panels
			AddHardkeyPanels();

			//set up annotation panel
			AddAnnotationPanel();

			// diagram adaptor
			AddBlockDiagram();

			// This comes after every child view model has been added.
			RecallUserViewState();

			AddDependencyData();
        }
		#endregion


        /// <summary>
        /// AddResultViewModel
        /// </summary>
        private void AddResultViewModel()
		{
			GeneralTraceResultViewModel burstResultVM = GetBurstViewModel();
			AddChild(burstResultVM);

			// One metrics view model is added once and shared by both composite views below.
			ResultViewModelEx metricsResultVM = GetMetricsViewModel();
			AddChild(metricsResultVM);

			GeneralTraceResultViewModel riseResultVM = GetRiseViewModel();
			AddChild(riseResultVM);

			GeneralTraceResultViewModel fallResultVM = GetFallViewModel();
			AddChild(fallResultVM);

			// This composite layout pairs the burst trace with the metrics; the subclass hook
			// adjusts its fractions before the results are assigned.
			DualHorizontalResultViewModel burstViewRef = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("PVT Burst", 0), ServiceContext);
			SetBurstViewSize(burstViewRef);
			burstViewRef.SetName("PVT Burst");
			burstViewRef.SetResults(new List<ResultViewModelEx> { burstResultVM, metricsResultVM });

			AddResultView(burstViewRef);

			DualVertHorzResultViewModel riseFallViewRef = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("PVT Rise Fall", 0), ServiceContext);
			SetRiseFallViewSize(riseFallViewRef);
			riseFallViewRef.SetName("PVT Rise Fall");
			// The rise/fall layout holds three results: rise, fall and the same metrics instance
			// used in the burst view.
			riseFallViewRef.SetResults(new List<ResultViewModelEx> { riseResultVM, fallResultVM, metricsResultVM });

			AddResultView(riseFallViewRef);

			// This hook does nothing here; a subclass can add a further result view after the two
			// standard layouts.
			AddMultiSlotViewModel();
		}

		/// <summary>
		/// AddMultiSlotViewModel
		/// </summary>
		protected virtual void AddMultiSlotViewModel()
		{
		}

		/// <summary>
		/// SetBurstViewSize
		/// </summary>
		/// <param name="vm">vm</param>
		protected virtual void SetBurstViewSize(DualHorizontalResultViewModel vm)
		{
			// Default fractions for the burst layout, used unless a subclass overrides this method
			// (LTE uses 0.6 and 0.4).
			vm.SetSize(0.66, 0.33);
		}

		/// <summary>
		/// SetRiseFallViewSize
		/// </summary>
		/// <param name="vm">vm</param>
		protected virtual void SetRiseFallViewSize(DualVertHorzResultViewModel vm)
		{
			// Default rise/fall fractions; the first pair matches the burst default and the second
			// pair is 0.5 and 0.5.
			vm.SetSize(0.66, 0.33, 0.5, 0.5);
		}

		/// <summary>
		/// AddAnnotationPanel
		/// </summary>
		protected virtual void AddAnnotationPanel()
        {
			// Unlike the other children, the measurement bar locator is created with the
			// CreateToken flag instead of 0.
			AddChild(new MeasBarViewModelStandard(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.CreateToken), ServiceContext));
		}

        /// <summary>
        /// Add block diagram view model
        /// </summary>
        private void AddBlockDiagram()
		{
			var iqBlockDiagramVM = new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram", 0), ServiceContext);
			AddChild(iqBlockDiagramVM);
		}

        #region HardkeyPanels
        /// <summary>
        /// Add hardkey panels
        /// </summary>
        private void AddHardkeyPanels()
		{
			//setup frequency hardkey panel
			AddFrequencyHardkeyPanel();

			//setup amplitude hardkey panel
			AddAmplitudeHardkeyPanel();

			//setup sweep hardkey panel
			AddSweepHardkeyPanel();

			//setup bw hardkey panel
			AddBwHardkeyPanel();

			//setup display hardkey panel
			AddDisplayHardkeyPanel();

			//setup settings
			AddMeasSetupHardkeyPanel();

			//setup trace-detector hardkey panel
			AddTraceDetectorHardkeyPanel();

			//setup marker hardkey panel
			AddMarkerHardkeyPanel();

			//setup trigger hardkey panel
			AddTriggerHardkeyPanel();

			//setup input-output hardkey panel
			AddInputOutputHardkeyPanel();
		}

        protected virtual void AddFrequencyHardkeyPanel()
		{
			AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency", 0), ServiceContext));
		}

        /// <summary>
        /// AddAmplitudeHardkeyPanel
        /// </summary>
        private void AddAmplitudeHardkeyPanel()
		{
			// YScale
			var amplitudeYScaleVM = new PvtAmplitudeYScaleViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this, ViewLocator.CreateChild(SoftpanelResources.YScale, 0), ServiceContext);
			// The Y scale view model is stored in the amplitude view data's misc items under this
			// key before the amplitude panel is built from that same view data.
			ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", amplitudeYScaleVM);

			AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude", 0), ServiceContext));
		}

		private void AddSweepHardkeyPanel()
		{
			// X_Scale
			var sweepXScaleVM = new PvtSweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild(SoftpanelResources.XScale, 0), ServiceContext);
			// This follows the same pattern for X scale, but stores the view model in the sweep
			// view data's ViewModels collection rather than MiscItems.
			ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", sweepXScaleVM);

			AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep", 0), ServiceContext));
		}

		/// <summary>
		/// AddBwHardkeyPanel
		/// </summary>
		private void AddBwHardkeyPanel()
		{
			AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth", 0), ServiceContext));
		}

		/// <summary>
		/// AddDisplayHardkeyPanel
		/// </summary>
		/// <param name="isVisibleTraceAnnot">isVisibleTraceAnnot</param>
		/// <param name="isReadonlyTraceAnnot">isReadonlyTraceAnnot</param>
		private void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
		{
			// A fresh ValuesInfo collects the default display key map and the Meas Display view
			// model, and is then handed to the display panel.
			ValuesInfo miscInfo = new ValuesInfo();

			// Create view model for Meas Display menu
			DisplayHardkeyPanelViewModel.AddDefaultKeyMap(miscInfo, true, true);
			StdSettingsPanelViewModel<PvtDisplayMeasDisplayPanelView> measDisplayPanelViewModel = new StdSettingsPanelViewModel<PvtDisplayMeasDisplayPanelView>(ViewData.Display, this, ViewLocator.CreateChild(SoftpanelResources.MeasDisplay, 0), ServiceContext);
			miscInfo.ViewModels.Add("MeasDisplayVM", measDisplayPanelViewModel);

			AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, miscInfo, this, ViewLocator.CreateChild("Display", 0), ServiceContext));
		}

		protected virtual void AddTraceDetectorHardkeyPanel()
        {
			AddChild(new PvtTraceDetectorHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace", 0), ServiceContext));
		}

		/// <summary>
		/// Each standard supplies its own measurement-setup panel; it is created between the
		/// display and trace panels.
		/// </summary>
		abstract protected void AddMeasSetupHardkeyPanel();

		/// <summary>
		/// AddTriggerHardkeyPanel
		/// </summary>
		private void AddTriggerHardkeyPanel()
		{
			AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger", 0), ServiceContext));
		}

		/// <summary>
		/// AddInputOutputHardkeyPanel
		/// </summary>
		private void AddInputOutputHardkeyPanel()
        {
			AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput", 0), ServiceContext));
		}

		/// <summary>
		/// Assigned in AddMarkerHardkeyPanel during Initialize and null before that; derived
		/// classes read it afterwards to reach the per-marker trace parameters.
		/// </summary>
		protected MarkerPropertiesPanelFactory _markerPropertiesFactory;

		/// <summary>
		/// Marker count given to the marker panel; the derived loops over marker indexes 0 to 11
		/// use the same constant.
		/// </summary>
		protected const int TotalMarkerNum = 12;

		private void AddMarkerHardkeyPanel()
		{
			// Marker settings
			MarkerSettingsPanelFactory markerSettingsFactory = CreateMarkerSettingsFactory();

			// Marker properties
			_markerPropertiesFactory = CreateMarkerPropertiesFactory();

			// Peak search
			MarkerPeakSearchPanelFactory markerPeakSearchFactory = CreateMarkerPeakSearchFactory();

			// Creation of markers MENU panel
			var panelFactories = new MarkerPanelFactoryBase[] { markerSettingsFactory, markerPeakSearchFactory, _markerPropertiesFactory };
			// The three factories are passed in the order settings, peak search, properties,
			// together with the marker count.
			var markersHardkeyPanelViewModel = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker", 0), ServiceContext, panelFactories, "SelectedMarker", "MarkerState", TotalMarkerNum);
			AddChild(markersHardkeyPanelViewModel);

			// Peak search
			AddChild(markersHardkeyPanelViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch", 0)));

			// Set up markers label
			MarkerUIDependencyUtilities.SetupMarkerXLabelWithTraceUnits(MarkerType.MARKER_TYPE_DELTA, MarkerType.MARKER_TYPE_OFF, base.Data.SafeGet<IEnumParameterArray>("MarkerTraceEnum"), markersHardkeyPanelViewModel, (index) => UnitTerminations.TimeUnits);
		}

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
		{
			// Marker settings
			var markerSettingsFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);

			//
			// Marker X key registration
			//
			Func<string> addMarkerFunc = SoftpanelResources.Methods.MarkerTime;
			// Marker X values are parsed and formatted with time terminations, matching the time
			// units used for the marker X label below.
			var markerXMarkerXFormat = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
			markerSettingsFactory.RegisterMarkerXKey("MarkerXValue", addMarkerFunc, markerXMarkerXFormat, null);

			//
			// Mode modifier
			// 
			var modeChoices = new List<object>
			{
				MarkerType.MARKER_TYPE_ABSOLUTE,
				MarkerType.MARKER_TYPE_DELTA,
				MarkerType.MARKER_TYPE_OFF
			};
			// MARKER_TYPE_OFF, the last of the three mode choices, is also passed separately as
			// the all-markers-off value.
			var allMarkersOffv = MarkerType.MARKER_TYPE_OFF;
			markerSettingsFactory.RegisterMarkerModeKey("MarkerTypeEnum", modeChoices, allMarkersOffv, null);

			// Zero delta
			markerSettingsFactory.RegisterZeroDeltaKey("ZeroDeltaAction");

			// All markers off
			markerSettingsFactory.RegisterAllMarkerOffKey("AllOffAction");

			// Coupling
			markerSettingsFactory.RegisterMarkerCouplingKey("CoupleMarkers");

			return markerSettingsFactory;
		}

		
        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
		{
			var markerPropertiesFactory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);

			//
			// X key registration
			//
			markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue");
			// Reference
			markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");

			// Trace key registration
			var traceChoices = CreateMarkerTracesForProperties();
			// The trace list is the only standard-specific part of this factory and comes from the
			// virtual override.
			markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceEnum", traceChoices, false, false);

			return markerPropertiesFactory;
		}

		/// <summary>
		/// The base version asserts in debug builds and returns null, so every concrete standard is
		/// expected to override it.
		/// </summary>
		virtual protected List<object> CreateMarkerTracesForProperties()
		{
			// Should be called only for specific standard
			System.Diagnostics.Debug.Assert(false);
			return null;
		}

		
        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
		{
			// ZeroDeltaAction is registered here as well; it is the same entry the settings
			// factory uses for its zero delta key.
			MarkerPeakSearchPanelFactory markerPeakSearchFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);

			//
			// X key registration
			//
			markerPeakSearchFactory.RegisterMarkerXKey("MarkerXValue");
			// Peak search
			markerPeakSearchFactory.RegisterPeakSearchKey("PeakSearchAction");
			// Zero Delta
			markerPeakSearchFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

			return markerPeakSearchFactory;
		}

		#endregion HardkeyPanels

		#region Value Modifiers
		/// <summary>
		/// False by default; a subclass that needs the continuous-mode prompt sets it to true
		/// before calling Initialize, as the LTE view model does.
		/// </summary>
		protected bool _hasSingleModeLimitation = false;

		/// <summary>
		/// AddDependencyData
		/// </summary>
		private void AddDependencyData()
		{
			// Add data dependency for Continuous mode
			if (_hasSingleModeLimitation)
			{
				var contParm = Data.SafeGet<IBooleanParameter>("Continuous Mode");
				// The DependencyValue watches the Continuous Mode boolean, and its ChangedAction
				// runs the warning check on each change.
				AddValue(new DependencyValue(Data, "Continuous Mode", true, contParm)
				{
					ChangedAction = () =>
					{
						ContMeasWarningInfo();
					}
				});
			}
		}

        /// <summary>
        /// Shows an OK/Cancel prompt only when the instrument lacks a single attenuator, continuous
        /// mode is on and the active measurement is named PVT; cancelling sets continuous mode back
        /// to false. That change fires the dependency again, but the check then stops at the
        /// continuous-mode test, so the prompt does not reappear.
        /// </summary>
        private void ContMeasWarningInfo()
		{
			Hashtable platformDatabaseHT = Data.SafeGet<Hashtable>("PlatformDatabase");
			// The SingleAttenuator entry must be present as a boolean, because the unboxing cast
			// throws if it is missing.
			bool singleAttn = (bool)platformDatabaseHT["SingleAttenuator"];
			IBooleanParameter contModeParam = Data.SafeGet<IBooleanParameter>("Continuous Mode");

			// No warning if an instrument has single attenuator
			if (singleAttn)
				return;

			// App State == continuous
			if (!contModeParam.Value)
				return;

			// No warning if the current measurement is not PVT
			string measName = string.Empty;
			var appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();
			var app = appContainer.CurrentApplication as IApplication;
			// If there is no current application, measName stays empty and the check below returns
			// without a prompt.
			if (app != null)
			{
				measName = app.CurrentMeasurement.Name;
			}
			if (measName != "PVT")
				return;

			// The resource text receives five newline arguments, and one more newline is appended
			// after formatting.
			string messageText = string.Format(MessageResource.MsgPvtContMeas, Environment.NewLine, Environment.NewLine, Environment.NewLine, Environment.NewLine, Environment.NewLine) + Environment.NewLine;
			XMessageBox messageBox = new XMessageBox
			{
				Message = messageText,
				IsModal = true,
				Placement = Placement.Center,
				Buttons = DialogButtons.OkCancel,
				Icon = MessageBoxIcon.Question,
			};
			// Any result other than Ok, such as Cancel, turns continuous mode off; Ok leaves it
			// on.
			messageBox.CloseAction = () =>
			{
				if (messageBox.Result != DialogButtons.Ok)
				{
					contModeParam.Value = false;
				}
			};

			// show Warning
			ServiceContext.Get<IDialogService>().Show(messageBox);
		}
		#endregion Value Modifiers

		/// <summary>
		/// GetMetricsViewModel
		/// </summary>
		/// <returns>ResultViewModelEx</returns>
		abstract protected ResultViewModelEx GetMetricsViewModel();
		/// <summary>
		/// GetBurstViewModel
		/// </summary>
		/// <returns>PvtTraceResultViewModel</returns>
		abstract protected PvtTraceResultViewModel GetBurstViewModel();
		/// <summary>
		/// GetRiseViewModel
		/// </summary>
		/// <returns>PvtTraceResultViewModel</returns>
		abstract protected PvtTraceResultViewModel GetRiseViewModel();
		/// <summary>
		/// GetFallViewModel
		/// </summary>
		/// <returns>PvtTraceResultViewModel</returns>
		abstract protected PvtTraceResultViewModel GetFallViewModel();
	}
}
