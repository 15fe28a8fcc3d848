/*
 * Builds the spurious emission screen's view model tree from result views, hardkey panels, the
 * meas bar and the block diagram, added as children and mostly bound to a shared ViewData. Each
 * constructor here calls Initialize only when its class is the most derived type. This lets a
 * variant's Initialize first assign its own ViewData, then run the common
 * SpurViewModel.Initialize, then call RecallUserViewState. Variants change behavior through
 * virtual hooks: which trace views are created, which meas setup panel is added, whether the
 * reference level gets a unit limit, and which recall view model is used. Every variant except
 * CALDEMEX builds its view data from ConfigValuesInfo.
 */
using System;
using System.Collections.Generic;
using Xsa.Presentation.Measurement;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Common spurious emission view model. The variants below reuse its Initialize and override
    /// its virtual hooks.
    /// </summary>
    public class SpurViewModel : MeasurementViewModelBaseEx
    {
        // Constructor
        public SpurViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, 
                                                    ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Without this guard, Initialize would run here and again in the derived constructor.
            // A derived class must also set ViewData before the shared setup runs, and that can
            // only happen after this constructor returns.
            if (GetType() == typeof(SpurViewModel))
                this.Initialize();
        }

        /// <summary>
        /// Order matters. The base setup runs first, then the result views, hardkey panels, meas
        /// bar and block diagram, which read sections of ViewData that must already be assigned.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            Interval = TimeSpan.FromMilliseconds(40);

            this.AddViews();
            this.AddHardkeyPanels();
            this.AddMeasBar();
            this.AddBlockDiagram();
        }

        private void AddViews()
        {
            // The first layout, named Graph+Metrics, pairs the trace result (result 1) with the
            // metrics table (result 2).
            var DualResult = new DualHorizontalResultViewModel(
                    this.ViewData,
                 this,
                    this.ViewLocator.CreateChild("GraphMetrics"),
                 this.ServiceContext);

            // The trace view comes from a virtual factory so that variants can supply their own
            // trace type. The number and the child registration are still set here for every
            // variant.
            var TraceResult = this.GetSpurTraceView();
            TraceResult.ResultNumber = 1;
            this.AddChild(TraceResult);

            var MetricsResult = new SpurResultMetricsTableViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("GraphMetricsMetricsResult"), this.ServiceContext);
            MetricsResult.ResultNumber = 2;
            this.AddChild(MetricsResult);

            DualResult.SetName("Graph+Metrics");
            DualResult.SetResults(new List<ResultViewModelEx>
            {
                TraceResult,
                MetricsResult
            });
            this.AddResultView(DualResult);

            // The second layout, named All Ranges, pairs the all-range trace (result 3) with the
            // all-range metrics table (result 4).
            var AllRangeTraceResult = this.GetSpurAllRangeTraceView();
            AllRangeTraceResult.ResultNumber = 3;
            this.AddChild(AllRangeTraceResult);

            var AllRangeMetricsResult = new SpurAllRangeMetricsTableViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("AllRangesMetricsResult"), this.ServiceContext);
            AllRangeMetricsResult.ResultNumber = 4;
            this.AddChild(AllRangeMetricsResult);

            var DualResultAllRange = new DualHorizontalResultViewModel(
                this.ViewData,
                 this,
                this.ViewLocator.CreateChild("AllRanges"),
                 this.ServiceContext);

            DualResultAllRange.SetName("All Ranges");
            DualResultAllRange.SetResults(new List<ResultViewModelEx>
            {
                AllRangeTraceResult,
                AllRangeMetricsResult
            });
            this.AddResultView(DualResultAllRange);

            // Maps the gate view's reference level, scale per division, start and length to the Y
            // reference, Y scale per division, and gate view start and sweep time keys.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("XStart", "GateViewStartTime");
            info.KeyMap.Add("XLength", "GateViewSweepTime");
            // Unit limits must be added before the gate view is built from this info. The CALDEMEX
            // override adds none, so its reference level has no dBm-only limit.
            this.SetRefValueUnitermination(info);

            var GateViewResult = new SpurGateViewModel(
               this.ViewData, info, this, this.ViewLocator.CreateChild("GateView"), this.ServiceContext);
            GateViewResult.ResultNumber = 5;
            this.AddChild(GateViewResult);

            // Registers the gate view (result 5) under the name Gate and passes the all-range
            // trace and metrics results along with it.
            this.AddGateView(GateViewResult, AllRangeTraceResult, AllRangeMetricsResult, "Gate");
        }

        protected virtual SpurAllRangeTraceViewModel GetSpurAllRangeTraceView()
        {
            return new SpurAllRangeTraceViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("AllRangesTraceResult"), this.ServiceContext);
        }

        protected virtual SpurTraceViewModel GetSpurTraceView()
        {
            return new SpurTraceViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("GraphMetricsTraceResult"), this.ServiceContext);
        }

        /// <summary>
        /// By default the gate view's reference level is limited to dBm-only units. An override
        /// with an empty body removes that limit.
        /// </summary>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        /// <summary>
        /// Starting info for the view data of the Wcdma, Lte, Vma, Wlan and Td variants. It sets
        /// UsingExtGainBtsMs to true and limits absolute power to dBm-only units.
        /// </summary>
        protected virtual ValuesInfo ConfigValuesInfo()
        {
            ValuesInfo info = new ValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);
            info.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            return info;
        }

        protected void AddMeasBar()
        {
            // Unlike the other children, the meas bar's locator is created with
            // LocatorTokenFlags.IsShared.
            SpurMeasBarViewModel measBar = new SpurMeasBarViewModel(
                this.ViewData, this,
                this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.IsShared), this.ServiceContext);
            this.AddChild(measBar);
        }

        protected void AddBlockDiagram()
        {
            var diagram = new SweptBlockDiagramSelector(this.ViewData, this, 
                this.ViewLocator.CreateChild("BlockDiagram"), this.ServiceContext, false, false, true, true);

            this.AddChild(diagram);
        }

        #region hardkey Panel setup

        /// <summary>
        /// Adds the hardkey panels in a fixed order. The input/output panel is built inline from
        /// the whole ViewData, while the other panels get a single section or the Measurement.
        /// </summary>
        private void AddHardkeyPanels()
        {
            this.AddFrequencyHardkeyPanel();
            this.AddAmplitudeHardkeyPanel();
            this.AddBWHardkeyPanel();
            this.AddSweepHardkeyPanel();
            this.AddDisplayHardkeyPanel();
            this.AddChild(new InputOutputHardkeyPanelViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("InputOutput"), this.ServiceContext));
            this.AddMarkerHardkeyPanel();
            this.AddTriggerHardkeyPanel();
            this.AddMeasSetupHardkeyPanel();
            this.AddTraceHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            this.AddChild(new FrequencyHardkeyPanelViewModel(this.ViewData.Frequency,
                this, this.ViewLocator.CreateChild("Frequency"), this.ServiceContext));
        }

        /// <summary>
        /// Stores this list of radio standards as the UnsupportedStandards misc item of the
        /// MeasSetup info before the panel is built from that same MeasSetup data. The variants
        /// that override this method add their own panel and do not register the list.
        /// </summary>
        protected virtual void AddMeasSetupHardkeyPanel()
        {
            var unsupportedStandardKeys = new[]
            {
                RadioStandard.RadioStandardNone,
                RadioStandard.New3G,
                RadioStandard.New4G,
                RadioStandard.New4G_5G1,
                RadioStandard.New4G_5G2,
                RadioStandard.New4G_5G3,
                RadioStandard.New4G_5G4,
                RadioStandard.New4G_5GMR,
                RadioStandard.W_CDMA,
                RadioStandard.Wlan9a,
                RadioStandard.Wlan9b,
                RadioStandard.Wlan9c,
                RadioStandard.NRMmW5G_CW_3GPP_FR2,
                RadioStandard.NRMmW5G_CW_IEEE,
                RadioStandard.NRMmW5G_EVM_IEEE,
                RadioStandard.NRMmW5G_SEM_IEEE,
                RadioStandard.NRMmW5G_PHASENOISE_IEEE,
                RadioStandard.NRMmW5G_CONDITIONTXQUALCOHO,
                RadioStandard.NRMmW5G_CONDITIONTXQUALCOLH,
                RadioStandard.New5G_UCONFORMANCE,
                RadioStandard.bluetooth,
                RadioStandard.bluetooth_reduced,
                RadioStandard.NFC,
                RadioStandard.Wlan11Nac,
                RadioStandard.Wlan11Ax,
                RadioStandard.Wlan11Be,
                RadioStandard.NRMmW5G_ACP_IEEE,
                RadioStandard.NRMmW5G_OBW_IEEE,
                RadioStandard.NRMmW5G_SPUR_IEEE,
                RadioStandard.NRMmW5G_PWR_IEEE,
                RadioStandard.NRMmW5G_CCDF_IEEE
            };
            this.ViewData.MeasSetup.ValuesInfo.MiscItems.Add(
                "UnsupportedStandards", unsupportedStandardKeys);

            var measSetupPanelViewModel = new SpurMeasSetupHardkeyPanelViewModel(this.ViewData.MeasSetup, this,
                this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);

            this.AddChild(measSetupPanelViewModel);
        }

        private void AddMarkerHardkeyPanel()
        {
            // Each factory registers key names against the measurement's data dictionary.
            // MarkerXValue is registered in all three, and ZeroDeltaAction in both the settings
            // and peak search factories.
            var settingsPanelFactory = this.CreateMarkerSettingsFactory();
            var markerPropertiesFactory = this.CreateMarkerPropertiesFactory();
            var peakSearchPanelFactory = this.CreateMarkerPeakSearchFactory();
            // The factories are passed in this order: settings, peak search, properties.
            var factories = new MarkerPanelFactoryBase[]
            {
                settingsPanelFactory,
                peakSearchPanelFactory,
                markerPropertiesFactory
            };

            // The marker panel is bound to the Measurement rather than to ViewData and uses the
            // SelectedMarker and MarkerState keys. The peak search panel is then created from this
            // marker panel.
            var marker = new MarkersHardkeyPanelViewModel(base.Measurement, this,
                 this.ViewLocator.CreateChild("Marker"), this.ServiceContext, factories,
                 "SelectedMarker", "MarkerState", 12);
            AddChild(marker);

            this.AddChild(marker.CreatePeakSearchHardkeyPanelViewModel(this.ViewLocator.CreateChild("PeakSearch")));

            // Applies the common marker X label setup for the Fixed and Normal marker types,
            // passing null for both remaining arguments.
            MarkerUIDependencyUtilities.SetupCommonMarkerXLabel(MarkerType.Fixed, MarkerType.Normal, marker,
                    null, null);
        }

        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            var peakSearchMarkerFactory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);

            peakSearchMarkerFactory.RegisterMarkerXKey("MarkerXValue");
            peakSearchMarkerFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchMarkerFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchMarkerFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchMarkerFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchMarkerFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchMarkerFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            peakSearchMarkerFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");

            return peakSearchMarkerFactory;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            var settingsPanelFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false);

            // Marker mode offers Off, Fixed and Normal, with Normal registered as the default.
            var valuesList = new List<object> { MarkerType.Off, MarkerType.Fixed, MarkerType.Normal };

            settingsPanelFactory.RegisterMarkerModeKey("MarkerTypeEnum", valuesList, MarkerType.Normal);
            settingsPanelFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            settingsPanelFactory.RegisterMarkerXKey("MarkerXValue");
            settingsPanelFactory.RegisterAllMarkerOffKey("AllOffAction");
            settingsPanelFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return settingsPanelFactory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            var markerPropertiesFactory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            markerPropertiesFactory.RegisterReferenceMarkerKey("ReferenceTo");
            markerPropertiesFactory.RegisterMarkerXKey("MarkerXValue");
            return markerPropertiesFactory;
        }

        private void AddDisplayHardkeyPanel()
        {
            var valueMap = new ValuesInfo();
            // Fills the key map with the display defaults before the panel is built from the
            // Display section.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valueMap, true, true);

            this.AddChild(new DisplayHardkeyPanelViewModel(this.ViewData.Display, valueMap,
                this, this.ViewLocator.CreateChild("Display"), this.ServiceContext));
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            this.AddChild(new AmplitudeHardkeyPanelViewModel(this.ViewData.Amplitude,
                this, this.ViewLocator.CreateChild("Amplitude"), this.ServiceContext));
        }

        protected void AddBWHardkeyPanel()
        {
            // A blank panel whose title comes from a delegate, so the BandWidth resource is read
            // each time the delegate is invoked rather than once here.
            var bwPanel = new BlankHardkeyPanelViewModel(
                this.Measurement, this, this.ViewLocator.CreateChild("Bandwidth"), this.ServiceContext,
                () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.BandWidth());

            this.AddChild(bwPanel);
        }

        protected void AddSweepHardkeyPanel()
        {
            // The sweep config panel is not added as a child. It is stored in the Sweep section's
            // ViewModels under SweepConfigVM before the sweep hardkey panel is built from that
            // same section.
            var sweepConfigPanel = new SweepConfigPanelViewModel(this.ViewData.Sweep,
                this, this.ViewLocator.CreateChild("SweepConfig"), this.ServiceContext);
            this.ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepConfigVM", sweepConfigPanel);
            this.AddChild(new SweepHardkeyPanelViewModel(this.ViewData.Sweep,
                this, this.ViewLocator.CreateChild("Sweep"), this.ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            this.AddChild(new TriggerHardkeyPanelViewModel(this.ViewData.Trigger,
                this, this.ViewLocator.CreateChild("Trigger"), this.ServiceContext));
        }

        protected void AddTraceHardkeyPanel()
        {
            // A blank trace panel titled through the Trace resource delegate, in the same way as
            // the bandwidth panel.
            var tracePanel = new BlankHardkeyPanelViewModel(
                this.Measurement, this, this.ViewLocator.CreateChild("Trace"), this.ServiceContext,
                () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Trace());

            this.AddChild(tracePanel);
        }
        #endregion hardkey Panel setup

        #region Save and Recall setup
        /// <summary>
        /// Save and recall both bind to the whole ViewData and pass the same two flags, false then
        /// true. The Lte variant replaces only the recall view model.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new SaveViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild(childName),
                this.ServiceContext,
                false,
                true);
        }

        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new RecallViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild(childName),
                this.ServiceContext,
                false,
                true);
        }
        #endregion
    }

    # region SA-MS Spurious Hardkey Panel view model
    /// <summary>
    /// CALDEMEX variant. It builds CALDEMEX view data with null info, swaps in CALDEMEX trace views
    /// and drops the reference level unit limit.
    /// </summary>
    public class CALDEMEXSpurViewModel : SpurViewModel
    {
        // Constructor
        public CALDEMEXSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CALDEMEXSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            // ViewData must be assigned before base.Initialize, because the shared setup builds
            // the result views and most panels from it. The user's view state is recalled only
            // after all children exist.
            this.ViewData = new CALDEMEXSpurViewData(this.Measurement, null, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        protected override void SetRefValueUnitermination(ValuesInfo info)
        {
            // CALDEMEX Spur uses RelativePowerUnits for Ref Value unit, so unload uppder funuction.
        }

        /// <summary>
        /// Both trace factories keep the base class's locator names, so only the view types change.
        /// </summary>
        protected override SpurTraceViewModel GetSpurTraceView()
        {
            return new CaldemexSpurTraceViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("GraphMetricsTraceResult"), this.ServiceContext);
        }

        protected override SpurAllRangeTraceViewModel GetSpurAllRangeTraceView()
        {
            return new CaldemexSpurAllRangeTraceViewModel(
                this.ViewData, this, this.ViewLocator.CreateChild("AllRangesTraceResult"), this.ServiceContext);
        }
    }
    #endregion SA-MS Spurious Hardkey Panel view model

    #region  Wcdma Spurious Hardkey Panel view model
    /// <summary>
    /// Wcdma variant. It uses CommonSpurViewData built from ConfigValuesInfo and adds its own meas
    /// setup panel.
    /// </summary>
    public class WcdmaSpurViewModel : SpurViewModel
    {
        // Constructor
        public WcdmaSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                     ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WcdmaSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            ValuesInfo info = this.ConfigValuesInfo();
            this.ViewData = new CommonSpurViewData(this.Measurement, info, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        /// <summary>
        /// Replaces the default panel, so the UnsupportedStandards list is never registered for
        /// this variant.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupPanelViewModel = new WcdmaSpurMeasSetupHardkeyPanelViewModel
                (this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);

            this.AddChild(measSetupPanelViewModel);
        }
    }
    #endregion Wcdma Spurious Hardkey Panel view model

    #region Lte Spurious Hardkey Panel view model
    /// <summary>
    /// Lte variant. It uses Lte view data and has its own meas setup panel and recall view model.
    /// </summary>
    public class LteSpurViewModel : SpurViewModel
    {
        // Constructor
        public LteSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                        ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            ValuesInfo info = this.ConfigValuesInfo();
            // Follows the same order as the other variants: view data from ConfigValuesInfo, then
            // the common setup, then recall of the user's view state.
            this.ViewData = new LteSpurViewData(this.Measurement, info, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new LteSpurMeasSetupHkPanelViewModel(this.ViewData.MeasSetup,
                this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext));
        }

        /// <summary>
        /// Same arguments as the base recall view model, but the Lte type is used instead. Saving
        /// is unchanged.
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new Presentation.LteRecallViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild(childName),
                this.ServiceContext,
                false,
                true);
        }
    }
    #endregion Lte Spurious Hardkey Panel view model

    #region Vma Spurious Hardkey Panel view model
    /// <summary>
    /// Vma variant. Its view data adds the Vma standard entries to the meas setup section that its
    /// own panel is built from.
    /// </summary>
    public class VmaSpurViewModel : SpurViewModel
    {
        // Constructor
        public VmaSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(VmaSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            ValuesInfo info = this.ConfigValuesInfo();
            this.ViewData = new VmaSpurViewData(this.Measurement, info, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new VmaSpurMeasSetupHkPanelViewModel(this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }
    }
    #endregion Vma Spurious Hardkey Panel view model

    #region  Wlan Spurious Hardkey Panel view model
    /// <summary>
    /// Wlan variant. It is structured like the Vma one, with Wlan view data and a Wlan meas setup
    /// panel.
    /// </summary>
    public class WlanSpurViewModel : SpurViewModel
    {
        // Constructor
        public WlanSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                        ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WlanSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            ValuesInfo info = this.ConfigValuesInfo();
            this.ViewData = new WlanSpurViewData(this.Measurement, info, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupPanelViewModel = new WlanSpurMeasSetupHardkeyPanelViewModel
                (this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);

            this.AddChild(measSetupPanelViewModel);
        }
    }
    #endregion Wlan Spurious Hardkey Panel view model

    # region Td Spurious Hardkey Panel view model
    /// <summary>
    /// Td variant. It shares CommonSpurViewData with the Wcdma variant; only the meas setup panel
    /// differs.
    /// </summary>
    public class TdSpurViewModel : SpurViewModel
    {
        // Constructor
        public TdSpurViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
                                                    ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(TdSpurViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            ValuesInfo info = this.ConfigValuesInfo();
            this.ViewData = new CommonSpurViewData(this.Measurement, info, this.ServiceContext).GetInitialized();
            base.Initialize();

            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var measSetupPanelViewModel = new TdSpurMeasSetupHardkeyPanelViewModel
                (this.ViewData.MeasSetup, this, this.ViewLocator.CreateChild("MeasSetup"), this.ServiceContext);

            this.AddChild(measSetupPanelViewModel);
        }
    }
    #endregion Td Spurious Hardkey Panel view model
}
