/*
 * Builds the view model tree for the OBW measurement screen and its per-standard variants. One
 * view data object feeds child view models for the graph, metrics, boundaries and optional gate
 * results, two combined result views, the hardkey panels, an annotation bar and a block diagram.
 * Construction runs through a guarded Initialize chain. Only the most derived constructor calls
 * its own Initialize, which sets ViewData first and then calls ObwViewModel.Initialize, so the
 * base keeps that view data instead of creating ObwSharedViewData. Variants change the result
 * through virtual hooks called during that base pass: ConfigValuesInfo, the reference level unit
 * hook, and the meas setup, annotation and frequency panels. Most variants then call
 * RecallUserViewState once every child exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Presentation;
using Agilent.SA.Utils;
using Agilent.SA.Measurements;
using Agilent.SA.Types;


namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// Base OBW view model. Used directly, it creates ObwSharedViewData itself and adds no meas
    /// setup panel; each subclass supplies its own view data and meas setup panel.
    /// </summary>
    public class ObwViewModel : MeasurementViewModelBaseEx
    {
        public ObwViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext) 
            : base(measurement, parent, locator, serviceContext)
        {
            // The type check makes Initialize run exactly once, from the most derived constructor,
            // after every base constructor has finished. For a WcdmaObwViewModel this check fails
            // here; the Wcdma constructor then runs its own Initialize, which reaches this class's
            // Initialize through base.Initialize.
            if (GetType() == typeof(ObwViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Not virtual, so subclasses hide it with their own Initialize and chain here explicitly;
        /// the call in the constructor above always binds to this method.
        /// </summary>
        protected void Initialize()
        {
            // Runs the MeasurementViewModelBaseEx set-up before any child of this view is built.
            base.Initialize();

            // Interval is 25 milliseconds: the TimeSpan arguments are days, hours, minutes,
            // seconds and milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // Built once and handed to the graph and gate views, and to ObwSharedViewData when
            // that is created, so ConfigValuesInfo overrides reach all of them.
            ValuesInfo commonValuesInfo = ConfigValuesInfo();

            //the first Initialize might get the sharedViewData, so make sure we aren't overriding the shared view data.
            if (ViewData.Amplitude == null)
            {
                // Reached only when no subclass has set ViewData with an Amplitude beforehand, for
                // example when ObwViewModel itself is constructed.
                ViewData = new ObwSharedViewData(Measurement, commonValuesInfo, ServiceContext);
            }
			
             // Create/add child view models
            {
                // Every result child is built on the same ViewData and added with true as the
                // second argument; ResultNumber gives graph 1, metrics 2, boundaries 3 and gate 4.
                var metricsResultVM = new ObwMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
                metricsResultVM.ResultNumber = 2;
                AddChild(metricsResultVM, true);
                 
                var boundariesVM = new ObwBoundariesViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResultObwBoundaries"), ServiceContext);
                boundariesVM.ResultNumber = 3;
                AddChild(boundariesVM,true);

                // The graph view model is shared: it appears in both result views below and is
                // also handed to AddGateView.
                var graphResultVM = new ObwTraceViewModel(ViewData, commonValuesInfo, this, ViewLocator.CreateChild("Graph"), ServiceContext);

                graphResultVM.ResultNumber = 1;
                AddChild(graphResultVM, true);

                // OBW Results pairs the graph with the metrics; no layout text is set for it,
                // unlike the boundaries view.
                var obwResultVM = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OBW Results"), ServiceContext);
                obwResultVM.SetName("OBW Results");
                obwResultVM.SetResults(new List<ResultViewModelEx> { graphResultVM, metricsResultVM });

                AddResultView(obwResultVM);  
               
               var boundariesResultVM = new DualHorizontalResultViewModel(ViewData, this, ViewLocator.CreateChild("OBW Boundaries"), ServiceContext);
                boundariesResultVM.SetName("OBW Boundaries");
               // The layout text has one 0.5 entry for each of the two results in the list set
               // next.
               boundariesResultVM.SetLayoutFromText("[V [L 0.5] [L 0.5]]");
                boundariesResultVM.SetResults(new List<ResultViewModelEx> { graphResultVM, boundariesVM });

                AddResultView(boundariesResultVM);  

                // The gate child is created only when IoUtils.ZeroSpanAvailable returns true;
                // otherwise no result number 4 exists and no gate view is added.
                if (IoUtils.ZeroSpanAvailable())
                {
                    //Add Gate View Result Cell
                    ObwGateViewViewModel gateVM = new ObwGateViewViewModel(ViewData, commonValuesInfo, this, ViewLocator.CreateChild("GateView"), ServiceContext);
                    gateVM.ResultNumber = 4;
                    AddChild(gateVM, true);
                    AddGateView(gateVM, graphResultVM, metricsResultVM,"Gate");
                }
            }

            // Panels, annotation and block diagram follow the result children. By the end of this
            // method every child a subclass looks up by locator, such as the Graph child the LTE
            // variant reads, already exists.
            AddHardkeyPanels();

            AddAnnotationPanel();

            AddBlockDiagram();
        }

        /// <summary>
        /// Set Key Maps for Value Fields, this can be borrowed by Child ViewModels
        /// </summary>
        protected virtual ValuesInfo ConfigValuesInfo()
        {
            //Set Key Mapping (VM Field name:Data Dictionary Name)
            var valuesInfo = new ValuesInfo();
            // Keys are view model field names and values are data dictionary names, so an override
            // can change where a field reads from without touching the children.
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            // XStart and XLength read the gate view start and sweep times.
            valuesInfo.KeyMap.Add("XStart", "GateViewStartTime");
            valuesInfo.KeyMap.Add("XLength", "GateViewSweepTime");
            // LteObwViewModel replaces this entry with ObwActualCenterFrequency.
            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            valuesInfo.KeyMap.Add("ViewSpan", "Span");
            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valuesInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            valuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            valuesInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
			valuesInfo.KeyMap.Add("SweepTime", "Sweep Time");
            valuesInfo.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            valuesInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            // Two field names, SweepTypeHw and SweepType, both read the same MeasSweepTypeUI
            // entry.
            valuesInfo.KeyMap.Add("SweepTypeHw", "MeasSweepTypeUI");
            valuesInfo.KeyMap.Add("SweepType", "MeasSweepTypeUI");
            valuesInfo.KeyMap.Add("Detector", "Detector");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("InputZ", "Impedance");
            // Graphic Properties
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            // Display
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            // Virtual hook called while the base Initialize runs. A subclass override therefore
            // shapes the shared ValuesInfo even though the call is made from this class.
            SetRefValueUnitermination(valuesInfo);

            //Update blank sweep time fields as read only for multi-step
            Xsa.Presentation.Utils.SweepPanelUtils.AddSweepTimeReadOnlyModifiers(valuesInfo, Data);
            return valuesInfo;
        }
		/// <summary>
		/// Limits the reference level to dBm-only units. CALDEMEX overrides this with an empty body,
		/// which leaves ReferenceLevel with no unit restriction.
		/// </summary>
		protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            // Adds the dBm-only unit set under the ReferenceLevel field name mapped above.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }
        protected void AddBlockDiagram()
        {
            // Added with the one-argument AddChild, unlike the result children, which pass true.
            var blockDiagramVM = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"),ServiceContext, true, true, true, true);
            AddChild(blockDiagramVM);
        }
        protected void AddAmplitudeHardkeyPanel()
        {
            // Built on ViewData.Amplitude, the same part whose null check in Initialize decides
            // whether shared view data is created.
            var ampHkpVM = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), ServiceContext);
            AddChild(ampHkpVM);
        }

        protected void AddSweepHardkeyPanel()
        {
            // The sweep config panel is never added as a child. It is reachable only through the
            // SweepConfigVM entry, which is registered in ViewData.Sweep.ValuesInfo before the
            // sweep hardkey panel is built on that same ViewData.Sweep.
            var sweepConfigPanelVM = new SweepConfigPanelViewModel(ViewData.Sweep, this,
              ViewLocator.CreateChild("SweepConfig"), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigPanelVM);
            var sweepVM = new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild("Sweep"), ServiceContext);
            AddChild(sweepVM);
        }

        protected void AddTriggerHardkeyPanel()
        {
            var triggerVM = new TriggerHardkeyPanelViewModel(ViewData.Trigger, this,
                ViewLocator.CreateChild("Trigger"), ServiceContext);
            AddChild(triggerVM);
        }

        protected void AddInputOutputHardkeyPanel()
        {
            // Takes the whole ViewData rather than one of its parts, unlike the other hardkey
            // panels.
            var inputOutputVM = new InputOutputHardkeyPanelViewModel(ViewData, this,
                ViewLocator.CreateChild("InputOutput"), ServiceContext);
            AddChild(inputOutputVM);
        }

        /// <summary>
        /// Builds its own ValuesInfo instead of using the common one, so only the three keys mapped
        /// here apply to the trace and detector panel.
        /// </summary>
        protected void AddTraceDetectorHardkeyPanel()
        {
            //Set Key Mapping (VM Field name:Data Dictionary Name)
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("TraceTypeArray", "Trace Type");
            valuesInfo.KeyMap.Add("Detector", "Detector");
            valuesInfo.KeyMap.Add("Detector Auto", "Detector Auto");

            // Labels and descriptions are both keyed by TraceType and cover the same four types:
            // Normal, Averaging, MaxHold and MinHold.
            var traceTypeLabels = new Dictionary<object, LabelProvider>
            {
                { TraceType.Normal, new LabelProvider{EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite}},
                { TraceType.Averaging, new LabelProvider{EnumToLabelFunc=EnumDisplayNames.Methods.TraceTraceAverage}},
                { TraceType.MaxHold, new LabelProvider{EnumToLabelFunc=EnumDisplayNames.Methods.TraceMaxHold}},
                { TraceType.MinHold, new LabelProvider{EnumToLabelFunc=EnumDisplayNames.Methods.TraceMinHold}}
            };

            valuesInfo.EnumTypeDictionary.Add("TraceTypeLabels", traceTypeLabels);

            //Define a trace type label provider that will map our manually created trace view data
            var traceFactory = new TraceHardkeyViewDataManager(Measurement, valuesInfo, ServiceContext);

            // Normal maps to ClearAndWrite; each of the other three maps to its matching Restart
            // text.
            Dictionary<object, Func<string>> traceTypeDescriptions = new Dictionary<object, Func<string>>
            {
                {TraceType.Normal, SoftpanelResources.Methods.ClearAndWrite},
                {TraceType.Averaging, SoftpanelResources.Methods.RestartAveraging},
                {TraceType.MaxHold, SoftpanelResources.Methods.RestartMaxHold},
                {TraceType.MinHold, SoftpanelResources.Methods.RestartMinHold}
            };

            //Obw only needs 1 Trace, so set the trace count to 1
            traceFactory.CreateTraceControlViewData(1, traceTypeDescriptions);
            // Detector view data is created for the same single trace as the trace controls.
            traceFactory.CreateDetectorViewData(1);

            // The factory, now holding both the trace control and the detector view data, is the
            // only source of data for this panel.
            var traceDetectorVM = new SingleTraceDetectorHardkeyPanelViewModelNew(traceFactory, this,
            ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(traceDetectorVM);
        }

        protected virtual void AddAnnotationPanel()
        {
            // The meas bar is created under a hidden locator token; BluetoothObwViewModel replaces
            // it with its own meas bar.
            var obwMeasVM = new ObwMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar",LocatorTokenFlags.Hidden), ServiceContext);
            AddChild(obwMeasVM);            
        }

		/// <summary>
		/// Adds the hardkey panels in a fixed sequence. Only the frequency and meas setup steps are
		/// virtual, and those are where subclasses change the set of panels.
		/// </summary>
		protected void AddHardkeyPanels()
        {  
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }

       
		protected virtual void AddFrequencyHardkeyPanel()
        {
            // BluetoothObwViewModel overrides this with a panel whose title is the channel title.
            var freqVM = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext);
            AddChild(freqVM);
        }
		/// <summary>
		/// Builds three marker panel factories on the measurement's data dictionary, hands them to
		/// the marker hardkey panel, then derives a peak search panel from that panel.
		/// </summary>
		private void AddMarkerHardkeyPanel()
        {
		   // Marker Panel View Model Factory Classes
            MarkerSettingsPanelFactory markerSettingsGenerator = CreateMarkerSettingsFactory();
            MarkerPropertiesPanelFactory markerPropertiesGenerator = CreateMarkerPropertiesFactory();
            MarkerPeakSearchPanelFactory peakSearchPanelFactory = CreateMarkerPeakSearchFactory();

            // This list gets added to this measurement's Marker HardkeyPanel

            var markerControlPanelFactories = new MarkerPanelFactoryBase[]
            {
                markerSettingsGenerator,
                peakSearchPanelFactory,
                markerPropertiesGenerator
            };

            // The factory array order is settings, peak search, properties; SelectedMarker and
            // MarkerState are passed as key names.
            var markerVM = new MarkersHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Marker"), ServiceContext,
                markerControlPanelFactories, "SelectedMarker", "MarkerState", 12);

            AddChild(markerVM);

           // The peak search panel comes from the marker view model rather than being built
           // directly. It is added as a separate child under the PeakSearch locator.
           AddChild(markerVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

           // Sets up the common marker X label for the Position and Delta marker types on the
           // marker panel.
           MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Position, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta,markerVM);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // All three factories register MarkerXValue as the marker X key. This one also
            // registers PeakSearchAction and reuses ZeroDeltaAction for the delta reset.
            var peakSearchPanelFactory = new MarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            peakSearchPanelFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchPanelFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchPanelFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakSearchPanelFactory;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var markerSettingsGenerator = new MarkerSettingsPanelFactory(Measurement.DataDictionary);
            // Only Off, Position and Delta are offered as marker modes; Delta is also passed as a
            // separate argument to RegisterMarkerModeKey.
            var displayedMarkerModes = new List<object>
            {
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Off,
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Position,
                Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta
            };
            markerSettingsGenerator.RegisterMarkerModeKey("MarkerTypeEnum",
                displayedMarkerModes, Agilent.SA.Measurements.MarkerDepInfos.MarkerType.Delta);
            markerSettingsGenerator.RegisterZeroDeltaKey("ZeroDeltaAction");
            markerSettingsGenerator.RegisterMarkerXKey("MarkerXValue");
            // ZeroDeltaAction is registered here as well as in the peak search factory, so both
            // panels act on the same key.
            markerSettingsGenerator.RegisterAllMarkerOffKey("AllOffAction");
            return markerSettingsGenerator;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var markerPropertiesGenerator = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            // Registers ReferenceTo as the reference marker key alongside the shared marker X key.
            markerPropertiesGenerator.RegisterReferenceMarkerKey("ReferenceTo");
            markerPropertiesGenerator.RegisterMarkerXKey("MarkerXValue");
            return markerPropertiesGenerator;
        }

        private void AddBwHardkeyPanel()
        {
            var bandwidthVM = new BwHardkeyPanelViewModel(ViewData.BandWidth, this,
                ViewLocator.CreateChild("Bandwidth"), ServiceContext);
            AddChild(bandwidthVM);
        }

        /// <summary>
        /// Like the trace panel, this uses its own ValuesInfo, filled from the display panel's
        /// default key map.
        /// </summary>
        private void AddDisplayHardkeyPanel()
        {
            //Set Key Mapping (VM Field name:Data Dictionary Name)
            var valuesInfo = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, true, true);

            // The meas display view model is not added as a child. It is registered in the
            // ValuesInfo under MeasDisplayVM and reaches the display panel through that
            // ValuesInfo.
            var measDisplayVM= new ObwMeasDisplayViewModel(Measurement, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);

            valuesInfo.ViewModels.Add("MeasDisplayVM", measDisplayVM);

            var displayVM = new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this,
                ViewLocator.CreateChild("Display"), ServiceContext);

            AddChild(displayVM);
        }

        /// <summary>
        /// Empty here, so a plain ObwViewModel gets no meas setup panel; every subclass in this
        /// file overrides it.
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {

        }
       
        /// <summary>
        /// Save uses the OBW-specific view model on ViewData, created under the caller's child
        /// name.
        /// </summary>
        protected override SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new ObwSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            // Recall uses the common RecallViewModel with the flags false and true.
            return new Xsa.Presentation.SaveRecall.RecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }
	//=====================================================================================================================

    public class CALDEMEXObwViewModel : ObwViewModel
    {
        /// <summary>
        /// Same guard as the base constructor: this Initialize runs only when this class is the
        /// exact runtime type.
        /// </summary>
        public CALDEMEXObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CALDEMEXObwViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            // The CALDEMEX view data is created and initialized before base.Initialize, so the base
            // sees a non-null Amplitude and keeps this ViewData.
            ViewData = new CaldemexObwViewData(Measurement, null, ServiceContext).GetInitialized();
            base.Initialize();
            // Called after base.Initialize, once every child and result view exists.
            RecallUserViewState();
        }
		/// <summary>
		/// Before building the panel, stores this list of twelve radio standards under the
		/// UnsupportedStandards key in the ValuesInfo of ViewData.MeasSetup, which the panel
		/// receives.
		/// </summary>
		protected override void AddMeasSetupHardkeyPanel()
        {
            RadioStandard[] unsupportedStandards =
            { 
                RadioStandard.RadioStdLowAlarm, 
                RadioStandard.RadioStdOffLineLo,
                RadioStandard.RadioStdOffLineMid,
                RadioStandard.RadioStdOffLineHi,
                RadioStandard.RadioStdOffLineMax,
                RadioStandard.RadioStdHighAlarm,
                RadioStandard.RadioStdNonstandard,
                RadioStandard.RadioStdOnlineLo,
                RadioStandard.RadioStdOnlineMid,
                RadioStandard.RadioStdOnlineHi,
                RadioStandard.RadioStdOnlineMax,
                RadioStandard.RadioStdOnlineUserDef
            };
            ViewData.MeasSetup.ValuesInfo.MiscItems.Add("UnsupportedStandards", unsupportedStandards);
            var measSetupVM = new ObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }

        /// <summary>
        /// ConfigValuesInfo calls this during base.Initialize, so the empty body keeps
        /// ReferenceLevel out of the Units of the ValuesInfo shared with the graph and gate views.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
        }
    }

    /// <summary>
    /// Wcdma variant: common OBW view data, Wcdma measurement standard data and a Wcdma meas setup
    /// panel.
    /// </summary>
    public class WcdmaObwViewModel : ObwViewModel
    {
        public WcdmaObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaObwViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            // ViewData is set before base.Initialize so the base keeps it; its ValuesInfo carries
            // only the UsingExtGainBtsMs flag.
            ViewData = new CommonObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();
            // Must run before base.Initialize, which builds the meas setup panel from this same
            // ViewData.MeasSetup.
            WcdmaMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);

            base.Initialize();
            RecallUserViewState();
        }
						
        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new WcdmaObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }
    }

    // -----------------------

    public class LteObwViewModel : ObwViewModel
    {
        public LteObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteObwViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            // LTE uses its own view data class and adds no separate standard data.
            ViewData = new LteObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();

            // for LTE, Center frequency field is always hidden
            Locator grAnc = ViewLocator;
            // Rebuilds the Graph child locator that base.Initialize used and asks
            // NavigationService for that child. This only works after base.Initialize, which
            // creates it.
            Locator grLoc = grAnc.CreateChild("Graph");
            var graphVM = NavigationService.GetViewModel(grLoc) as ObwTraceViewModel;
            var centerFreq = (NumericParamValue)graphVM.Values["ViewCenterFreq"];
            // Hides the ViewCenterFreq value on the graph after every child is built, before the
            // user view state is recalled.
            centerFreq.IsVisible = false;

            RecallUserViewState();
        }
		
        /// <summary>
        /// Replaces only the ViewCenterFreq mapping and keeps the rest of the base map, including
        /// the reference level units.
        /// </summary>
        protected override ValuesInfo ConfigValuesInfo()
        {
            var valuesInfo = base.ConfigValuesInfo();
            // The entry is removed first so that the same key is not added a second time.
            valuesInfo.KeyMap.Remove("ViewCenterFreq");
            valuesInfo.KeyMap.Add("ViewCenterFreq", "ObwActualCenterFrequency");
            return valuesInfo;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new LteObwMeasSetupHkPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }

    } // LteObwViewModel


	
	// -----------------------

    public class BluetoothObwViewModel : ObwViewModel
    {
        public BluetoothObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(BluetoothObwViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var valuesInfo = new ValuesInfo();
            // False here, whereas the other variants that set this flag set it to true.
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", false); // Set Power BTSTX Meas Units to Absolute
            ViewData = new BluetoothObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new BluetoothObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }

        protected override void AddAnnotationPanel()
        {
            // Replaces the base meas bar, keeping the same hidden MeasBar locator.
            var obwMeasBarVM = new BluetoothObwMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Hidden), ServiceContext);
            AddChild(obwMeasBarVM);            
        }
		protected override void AddFrequencyHardkeyPanel()
        {
            var freqVM = new BluetoothFrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext);
            // The Name's GetFunction is replaced, so the panel title comes from FreqChannelTitle
            // each time it is read.
            freqVM.Name.GetFunction = () => SoftpanelResources.FreqChannelTitle; 
            AddChild(freqVM);
        }
    }

    //=====================================================================================================================
    // -----------------------

    public class WlanObwViewModel : ObwViewModel
    {
        public WlanObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WlanObwViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            // Wlan uses its own view data class and adds no separate standard data before
            // base.Initialize.
            ViewData = new WlanObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }
						
        protected override void AddMeasSetupHardkeyPanel()
         {
            var measSetupVM = new WlanObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }
    }
	
    // -----------------------

    public class VmaObwViewModel : ObwViewModel
    {
        public VmaObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(VmaObwViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            ViewData = new CommonObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();
            // Attaches Vma standard data before base.Initialize builds the meas setup panel from
            // ViewData.MeasSetup.
            VmaMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);

            base.Initialize();
            RecallUserViewState();
        }
						
        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new VmaObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }
    }

    // -----------------------

    public class TdObwViewModel : ObwViewModel
    {
        public TdObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(TdObwViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            ViewData = new CommonObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();
            // Attaches Td standard data before base.Initialize builds the meas setup panel from
            // ViewData.MeasSetup.
            TdMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);

            base.Initialize();
            RecallUserViewState();
        }
						
        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new TdObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }
    }

    // -----------------------

    public class C2kObwViewModel : ObwViewModel
    {
        public C2kObwViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(C2kObwViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
			var valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true); // Set Power BTSTX Meas Units to -dBm
            ViewData = new CommonObwViewData(Measurement, valuesInfo, ServiceContext).GetInitialized();
            // Attaches C2k standard data before base.Initialize builds the meas setup panel from
            // ViewData.MeasSetup.
            C2kMeasStandardViewData.AddMeasStandardViewData(ViewData.MeasSetup);

            base.Initialize();
            RecallUserViewState();
        }
						
        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupVM = new C2kObwMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupVM);
        }
    }

}
