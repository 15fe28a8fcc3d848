/*
 * Assembles the view-model tree for a SEM measurement screen: a trace result, a metrics result,
 * result views that pair those two, an optional gate view, a configuration dialog, hardkey panels,
 * a block diagram and a measurement bar. Each constructor runs Initialize only when the runtime
 * type is exactly its own class, so the most-derived Initialize runs once. Derived Initialize
 * methods first build ViewData, mostly from ConfigValuesInfo, and then call the base Initialize.
 * The base Initialize creates the children through virtual hooks, which derived classes override
 * to swap in their own meas-setup panels, metrics views, config dialogs or recall views. The
 * ValuesInfo from CreateValuesInfo is shared by the trace, gate and configuration dialog view
 * models.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;

using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;

using Xsa.Presentation.SaveRecall;


using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
 
namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Base SEM view model, also constructed directly for the plain measurement, in which case its
    /// own constructor runs Initialize. Derived classes change what Initialize builds by overriding
    /// its virtual hooks, without changing the order in which it builds things.
    /// </summary>
    public class SemViewModel : MeasurementViewModelBaseEx
    {
        public SemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check stops setup from running twice. When a derived class is
            // constructed this test fails, and the derived constructor calls its own Initialize,
            // which sets ViewData and then reaches this one through base.Initialize.
            if (this.GetType() == typeof(SemViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Not virtual: each derived class declares its own Initialize that hides this one, so the
        /// call in each constructor binds to the declaring class's version. The order matters
        /// because the values info feeds the trace, gate and dialog view models, trace and metrics
        /// must exist before the result views that pair them, and user view state is recalled last.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            Interval = TimeSpan.FromMilliseconds(25);

            var info = CreateValuesInfo();
            // CreateTraceResultViewModel sets ResultNumber 1 itself; the metrics view gets 2 and
            // the gate view 3 below.
            var traceVM = CreateTraceResultViewModel(info);
            AddChild(traceVM);

            // The trace view model is added as a child just above, but AddSemMetricsResultView
            // adds its own child, so any override of that hook must call AddChild and return the
            // instance.
            var metricsVM = AddSemMetricsResultView();
            metricsVM.ResultNumber = 2;

            // The same trace and metrics instances back all three result views, which differ only
            // in locator child name and display name, e.g. child "RelPwrFreq" is shown as "Rel Pwr
            // Freq".
            var absPowerVM = CreateResultView("AbsPwrFreq", traceVM, metricsVM, "Abs Pwr Freq");
            AddResultView(absPowerVM);

            var relPowerVM = CreateResultView("RelPwrFreq", traceVM, metricsVM, "Rel Pwr Freq");
            AddResultView(relPowerVM);

            var integPowerVM = CreateResultView("IntegPwr", traceVM, metricsVM, "Integrated Power");
            AddResultView(integPowerVM);

            // The gate view is created only when zero span is available. It then gets result
            // number 3, shares the values info with the trace view and is paired with trace and
            // metrics through AddGateView.
            if (IoUtils.ZeroSpanAvailable())
            {
                var gateViewVM = new SemGateViewModel(this.ViewData, info, this, this.ViewLocator.CreateChild("GateView"), this.ServiceContext);
                gateViewVM.ResultNumber = 3;
                AddChild(gateViewVM);
                AddGateView(gateViewVM, traceVM, metricsVM, "Gate");
            }

            // The configuration dialog receives the same info object as the trace and gate views,
            // so changes to its entries affect all of them.
            AddSemConfigDialogVM(info);
            AddHardkeyPanels();
            AddBlockDiagram();
            AddMeasBar();

            // Last step of the base setup; every derived Initialize except the CALDEMEX one calls
            // it again after base.Initialize returns.
            RecallUserViewState();
        }

        /// <summary>
        /// virturl method, pls override to customize info
        /// </summary>
        protected virtual ValuesInfo CreateValuesInfo()
        {
            // Each KeyMap entry maps the left key to the right key. Most keep the same name, while
            // ReferenceLevel becomes YRefValue, ScalePerDivision becomes YScalePerDiv, YAxisUnit
            // becomes "Y Axis Unit" and InputZ becomes Impedance.
            var info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("YRefPosition", "YRefPosition");
            info.KeyMap.Add("ViewCenterFreq", "ViewCenterFreq");
            info.KeyMap.Add("ViewSpan", "ViewSpan");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            // XStart and XLength point at the gate-view time keys; this same info object is handed
            // to SemGateViewModel when zero span is available.
            info.KeyMap.Add("XStart", "GateViewStartTime");
            info.KeyMap.Add("XLength", "GateViewSweepTime");

            // Called before the sweep time property is set. A subclass override may leave the
            // ReferenceLevel unit unset, as CALDEMEXSemViewModel does.
            this.SetRefValueUnitermination(info);
            SaUtils.SetSweepTimePorperty(Data, info);

            return info;
        }

        /// <summary>
        /// virtual method, pls override to customize traceResultViewModel
        /// </summary> 
        protected virtual SemTraceViewModel CreateTraceResultViewModel(ValuesInfo info)
        {
            // The child locator name "TraceResult" is the one LteSemViewModel later looks up
            // through the navigation service, so renaming it here breaks that lookup.
            var traceVM = new SemTraceViewModel(this.ViewData, info, this, this.ViewLocator.CreateChild("TraceResult"), this.ServiceContext);
            traceVM.ResultNumber = 1;
            return traceVM;
        }

        /// <summary>
        /// this function set the unit and termination for ReferenceLevel and AbsolutPowerUnits, derived viewModels can override this function to change units
        /// </summary>
        /// <param name="info"></param>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            // Registers a unit only for ReferenceLevel; CALDEMEXSemViewModel overrides this with
            // an empty body, so no unit entry is added there.
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        /// <summary>
        /// this function create ValuesInfo and set miscItems, units for CALDEMEX, WCDMA, LTE_AUPLINK modes 
        /// </summary>
        /// <returns></returns>
        protected virtual ValuesInfo ConfigValuesInfo()
        {
            // The base class never calls this; derived Initialize methods call it before
            // base.Initialize to build the info passed to their ViewData. ZigBee and Vma override
            // it with UsingExtGainBtsMs set to false and the same AbsolutePowerUnits entry.
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            return info;
        }

        /// <summary>
        /// virtual method to create metrics resultview, pls override to customize
        /// </summary>
        /// <returns></returns>
        protected virtual ResultViewModelEx AddSemMetricsResultView()
        {
            // Adds itself as a child and returns the view model so Initialize can set ResultNumber
            // 2 on it and pair it into the result views; overrides must do both.
            var viewModel = new SemMetricsResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NumericResult"), this.ServiceContext);
            AddChild(viewModel);
            return viewModel;
        }

        /// <summary>
        /// virtual method to add semConfigurationDialog, pls override to customize 
        /// </summary>
        /// <param name="info"></param>
        protected virtual void AddSemConfigDialogVM(ValuesInfo info)
        {
            // Both trailing flags are false here; LteSemViewModel passes true, true instead.
            var semConfigDialogVM = new SemConfigurationDialogViewModel(ViewData, info, this, ViewLocator.CreateChild("ConfigurationDialog"), ServiceContext, false, false);
            AddChild(semConfigDialogVM);
        }

        /// <summary>
        /// Builds one result view holding the trace and metrics in list order, trace first; the
        /// caller registers it with AddResultView.
        /// </summary>
        private DualHorizontalResultViewModel CreateResultView(string childName, SemTraceViewModel traceVM, ResultViewModelEx metricsVM, string viewName)
        {
            var resultView = new DualHorizontalResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext);
            resultView.SetResults(new List<ResultViewModelEx>() { traceVM, metricsVM });
            resultView.SetName(viewName);
            return resultView;
        }

        protected void AddMeasBar()
        {
            // Unlike the other children, the MeasBar locator is created with the Singleton flag
            // and the child is added with a true second argument.
            var measBarViewModel = new SemMeasBarViewModel(this.ViewData, this, this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Singleton), this.ServiceContext);
            AddChild(measBarViewModel, true);
        }

        protected void AddBlockDiagram()
        {
            var vm = new SweptBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
            AddChild(vm);
        }

        protected void AddBwHardkeyPanel()
        {
            var bwHardkeyViewModel = new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext);
            AddChild(bwHardkeyViewModel);
        }

        /// <summary>
        /// The defaults are false, true for the two trace annotation flags; AddHardkeyPanels calls
        /// this with true, false.
        /// </summary>
        protected void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            var info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);

            // The meas-display view model is not added as a child; it reaches the display panel
            // only through the info's ViewModels entry under "MeasDisplayVM".
            var measDisplayVM = new SemMeasDisplayViewModel(this.Measurement, this, this.ViewLocator.CreateChild("MeasDisplay"), this.ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplayVM);

            var displayHardkeyViewModel = new DisplayHardkeyPanelViewModel(this.ViewData.Display, info, this, this.ViewLocator.CreateChild("Display"), this.ServiceContext);
            AddChild(displayHardkeyViewModel);
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            var amplitudeHardkeyViewModel = new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude, this, this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext);
            AddChild(amplitudeHardkeyViewModel);
        }

        protected void AddSweepHardkeyPanel()
        {
            // Same pattern as the display panel: the X-scale view model is not added as a child
            // but stored in ViewData.Sweep.ValuesInfo under "SweepConfigVM", and this happens
            // before the sweep panel is built from that same Sweep data.
            var xScaleVM = new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", xScaleVM);

            var sweepHardkeyViewModel = new SweepHardkeyPanelViewModel(ViewData.Sweep, this, this.ViewLocator.CreateChild("Sweep"), ServiceContext);
            AddChild(sweepHardkeyViewModel);
        }

        protected void AddTriggerHardkeyPanel()
        {
            var triggerHardkeyViewModel = new TriggerHardkeyPanelViewModel(this.ViewData.Trigger, this, this.ViewLocator.CreateChild("Trigger"), ServiceContext);
            AddChild(triggerHardkeyViewModel);
        }

        protected void AddTraceControlHardkeyPanel()
        {
            // Build ValuesInfo
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("TraceTypeArray", "Trace Type");

            // Only these four trace types get labels, and the same four appear in the action map
            // below.
            var labelMap = new Dictionary<object, LabelProvider>()
            {
                { TraceType.ClearAndWrite, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceClearAndWrite } },
                { TraceType.Average, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceTraceAverage } },
                { TraceType.MaximumHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMaxHold } },
                { TraceType.MinimumHold, new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.TraceMinHold } },
            };
            valuesInfo.EnumTypeDictionary.Add("TraceTypeLabels", labelMap);

            // Build TraceHardkeyViewDataManager
            var traceHardkeyViewDataManager = new TraceHardkeyViewDataManager(this.Measurement, valuesInfo, this.ServiceContext);
            // The values are method references, so each text is fetched when the delegate is
            // invoked. The map is then used to create control data for trace 1 only, matching the
            // single-trace panel built below.
            var traceTypeActionMap = new Dictionary<object, Func<string>>
            {
                { TraceType.ClearAndWrite, SoftpanelResources.Methods.ClearAndWrite },
                { TraceType.Average, SoftpanelResources.Methods.RestartAveraging },
                { TraceType.MaximumHold, SoftpanelResources.Methods.RestartMaxHold },
                { TraceType.MinimumHold, SoftpanelResources.Methods.RestartMinHold },
            };

            // TraceHardkeyPanel 1 Info
            traceHardkeyViewDataManager.CreateTraceControlViewData(1, traceTypeActionMap);

            // Build TraceControlHardkeyPanel's View Model
            var traceControlHardkeyViewModel = new SingleTraceDetectorHardkeyPanelViewModelNew(traceHardkeyViewDataManager, this, this.ViewLocator.CreateChild("Trace"), this.ServiceContext);
            AddChild(traceControlHardkeyViewModel);
        }

        protected void AddHardkeyPanels()
        {
            // Panels are added in this fixed order. AddMeasSetupHardkeyPanel is the only virtual
            // call among them, and it is where derived classes substitute their own meas-setup
            // panel; the input/output panel is built inline last.
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel(true, false);
            AddMeasSetupHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddTraceControlHardkeyPanel();
            AddChild(new InputOutputHardkeyPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("InputOutput"), this.ServiceContext));
        }

        private void AddFrequencyHardkeyPanel()
        {
            var freqHardkeyViewModel = new FrequencyHardkeyPanelViewModel(this.ViewData.Frequency, this, this.ViewLocator.CreateChild("Frequency"), this.ServiceContext);
            AddChild(freqHardkeyViewModel);
        }

        /// <summary>
        /// virtual method to add meassetupHardkeyPanel, pls override to customize 
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {
            // Fifteen radio standards are marked unsupported and passed to the meas-setup panel
            // through MiscItems on the shared MeasSetup info. Every derived class that overrides
            // this method builds its own panel without adding this list; CALDEMEXSemViewModel does
            // not override it and keeps the list.
            var unsupportedStandards = new RadioStandard[]
            {
                RadioStandard.APCO25, RadioStandard.EDGE, RadioStandard.GsmPhs, RadioStandard.IS2000_3GPP2,
                RadioStandard.TETRA, RadioStandard.CDMA, RadioStandard.DAB, RadioStandard.NF_T11220,
                RadioStandard.IEEE802_11p, RadioStandard.IEEE802_16, RadioStandard.IEEE802_11aj, 
                RadioStandard.IEC_61000_4_3, RadioStandard.MIL_STD_461G_RE_102, RadioStandard.DTMB,                
                RadioStandard.Dvbt
            };
            ViewData.MeasSetup.ValuesInfo.MiscItems.Add("UnsupportedStandards", unsupportedStandards);

            var semMeasSetupHardkeyViewModel = new SemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(semMeasSetupHardkeyViewModel);
        }

        #region from MarkersMeasurementViewModelBase
        /// <summary>
        /// Builds the marker panel from a single settings factory, then a peak search panel. The
        /// common marker X label is set up last because it receives the marker panel view model.
        /// </summary>
        private void AddMarkerHardkeyPanel()
        {
            var measSettingsFactory = CreateMarkerSettingsFactory();
            var factories = new MarkerPanelFactoryBase[]
            {
                measSettingsFactory
            };

            var markerHardkeyVM = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"),
                ServiceContext, factories, "SelectedMarker", "MarkerState", 12);
            AddChild(markerHardkeyVM);

            var peakHardkeyVM = new PeakSearchHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("PeakSearch"),
                ServiceContext, null);
            AddChild(peakHardkeyVM);

            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(null, MarkerType.Delta, markerHardkeyVM, null, null);
        }

        public override List<object> MarkerModeEntries
        {
            // A new list is built on each get, holding only Normal and Delta, so no caller shares
            // or alters one instance; CreateMarkerSettingsFactory registers the marker mode key
            // with this list.
            get { return new List<object>() { MarkerType.Normal, MarkerType.Delta }; }
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // The factory is bound to the measurement's DataDictionary, and each Register call
            // below names a key for one marker control.
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, true);
            // Delta is passed here as well as to SetupCommonMarkerXLabel in AddMarkerHardkeyPanel.
            factory.RegisterMarkerModeKey("MarkerTypeEnum", MarkerModeEntries, MarkerType.Delta, null);
            factory.RegisterMarkerXKey("MarkerXValue", null, null, null);
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterMarkerCouplingKey("CoupleMarkers");
            return factory;
        }
        #endregion from MarkersMeasurementViewModelBase

        /// <summary>
        /// Save and recall both pass false, true; LteSemViewModel and WlanSemViewModel override the
        /// recall side only.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }
    }

    /// <summary>
    /// Variant that supplies its own ViewData type, built with null values info, and registers no
    /// ReferenceLevel unit.
    /// </summary>
    public class CALDEMEXSemViewModel : SemViewModel
    {
        public CALDEMEXSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(CALDEMEXSemViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Unlike the other derived classes, this one does not call RecallUserViewState again after
        /// base.Initialize.
        /// </summary>
        protected void Initialize()
        {
            // ViewData must be created for this measurement before the base Initialize() method is called.
            this.ViewData = (new CALDEMEXSemViewData(this.Measurement, null, this.ServiceContext)).GetInitialized();
            base.Initialize();   
        }

        /// <summary>
        /// Empty override: info gets no Units entry for ReferenceLevel, while the rest of
        /// CreateValuesInfo still runs.
        /// </summary>
        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
        }
    }

    /// <summary>
    /// Uses CommonSemViewData built from the base ConfigValuesInfo, where UsingExtGainBtsMs is
    /// true; only the meas-setup panel differs from the base.
    /// </summary>
    public class WcdmaSemViewModel : SemViewModel
    {
        public WcdmaSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WcdmaSemViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// ViewData is built before base.Initialize because the base setup reads ViewData to create
        /// every child; the recall then runs a second time after the one inside the base setup.
        /// </summary>
        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new CommonSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupHardkeyViewModel = new WcdmaSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupHardkeyViewModel);           
        }
    }

    /// <summary>
    /// Adds a carrier info result to the base setup and overrides the config dialog flags, the
    /// metrics view, the meas-setup panel and the recall view.
    /// </summary>
    public class LteSemViewModel : SemViewModel
    {
        public LteSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(LteSemViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Carrier info is added after base.Initialize so that the TraceResult child already exists
        /// for the lookup below; the final recall runs after the Carrier Info view has been
        /// registered.
        /// </summary>
        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new LteSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();

            var carrierinfoVM = new LteSemCarrierInfoViewModel(this.ViewData, this, this.ViewLocator.CreateChild("CarrierInfo"), this.ServiceContext);
            AddChild(carrierinfoVM);

            // Looks up the TraceResult child under this view model's own locator. The cast gives null
            // if that view model is missing or of another type, and null would then be passed into
            // SetResults.
            var parentLocator = this.ViewLocator;
            var traceLocator = parentLocator.CreateChild("TraceResult");
            SemTraceViewModel traceViewModel = this.NavigationService.GetViewModel(traceLocator) as SemTraceViewModel;

            // The locator name "Carrier Info" contains a space and differs from the "CarrierInfo"
            // locator of the carrier view model itself.
            var resultView = new DualHorizontalResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Carrier Info"), this.ServiceContext);
            resultView.SetSize(0.50, 0.50);
            resultView.SetName("Carrier Info");
            // Trace first and carrier info second, the same order the base result views use for
            // trace and metrics.
            resultView.SetResults(new List<ResultViewModelEx>() { traceViewModel, carrierinfoVM });
            this.AddResultView(resultView);

           this.RecallUserViewState();
        }

        protected override void AddSemConfigDialogVM(ValuesInfo info)
        {
            // Passes true, true where the base passes false, false.
            var semConfigDialogVM = new SemConfigurationDialogViewModel(ViewData, info, this, ViewLocator.CreateChild("ConfigurationDialog"), ServiceContext, true, true);
            AddChild(semConfigDialogVM);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupHardkeyViewModel = new LTEASemMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);
            AddChild(measSetupHardkeyViewModel);
        }

        /// <summary>
        /// Adds the child and returns it as the base does, because Initialize sets ResultNumber 2
        /// on the returned object and pairs it into the three result views.
        /// </summary>
        protected override ResultViewModelEx AddSemMetricsResultView()
        {
            var viewModel = new LteSemMetricsResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NumericResult"), this.ServiceContext);
            AddChild(viewModel);
            return viewModel;
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new LteRecallViewModel(this.ViewData, this, this.ViewLocator.CreateChild(childName), this.ServiceContext, false, true);
        }
    }

    /// <summary>
    /// Builds WlanSemViewData from the base ConfigValuesInfo and replaces the metrics view, the
    /// meas-setup panel and the recall view.
    /// </summary>
    public class WlanSemViewModel : SemViewModel
    {
        public WlanSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(WlanSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new WlanSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();

            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new WlanSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);           
        }

        protected override ResultViewModelEx AddSemMetricsResultView()
        {
            var viewModel = new WlanSemMetricsResultViewModel(this.ViewData, this, this.ViewLocator.CreateChild("NumericResult"), this.ServiceContext);
            AddChild(viewModel);
            return viewModel;
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // Unlike the other recall view models, this one gets the raw childName instead of a
            // child locator and service context.
            return new WlanSemRecallViewModel(this.ViewData, this, childName);
        }
    }

    /// <summary>
    /// Same as the base setup apart from its own ViewData type, a ConfigValuesInfo with
    /// UsingExtGainBtsMs false and its own meas-setup panel.
    /// </summary>
    public class ZigBeeSemViewModel : SemViewModel
    {
        public ZigBeeSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(ZigBeeSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new ZigBeeSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();

            this.RecallUserViewState();
        }

        /// <summary>
        /// Same entries as the base ConfigValuesInfo except that UsingExtGainBtsMs is false.
        /// </summary>
        protected override ValuesInfo ConfigValuesInfo()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", false);
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            return info;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new ZigBeeSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);
        }
    }

    /// <summary>
    /// Same structure as ZigBeeSemViewModel, with its own ViewData type and meas-setup panel.
    /// </summary>
    public class VmaSemViewModel : SemViewModel
    {
        public VmaSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(VmaSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new VmaSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();

            this.RecallUserViewState();
        }

        /// <summary>
        /// Same entries as the base ConfigValuesInfo except that UsingExtGainBtsMs is false.
        /// </summary>
        protected override ValuesInfo ConfigValuesInfo()
        {
            var info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", false);
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            return info;
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new VmaSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);
        }
    }

    /// <summary>
    /// Like WcdmaSemViewModel: CommonSemViewData from the base ConfigValuesInfo, with only the
    /// meas-setup panel replaced.
    /// </summary>
    public class TdSemViewModel : SemViewModel
    {
        public TdSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(TdSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new CommonSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new TdSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);
        }
    }
    /// <summary>
    /// Like WcdmaSemViewModel: CommonSemViewData from the base ConfigValuesInfo, with only the
    /// meas-setup panel replaced.
    /// </summary>
    public class C2kSemViewModel : SemViewModel
    {
        public C2kSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(C2kSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new CommonSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new C2kSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);
        }
    }

    /// <summary>
    /// Like WcdmaSemViewModel: CommonSemViewData from the base ConfigValuesInfo, with only the
    /// meas-setup panel replaced.
    /// </summary>
    public class OnexEvSemViewModel : SemViewModel
    {
        public OnexEvSemViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(OnexEvSemViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            this.ViewData = (new CommonSemViewData(this.Measurement, info, this.ServiceContext)).GetInitialized();
            base.Initialize();
            this.RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var viewModel = new OnexEvSemMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(viewModel);
        }
    }
}
