/*
 * Builds the per-standard view models of the adjacent channel power measurement, each a subclass
 * of AcpViewModel. Each Initialize builds that standard's view data from a ValuesInfo of misc
 * items, stores it as ViewData, runs base.Initialize and then RecallUserViewState. Overrides of
 * AddMeasSetupHardkeyPanel create the measurement-setup view data, store it in ViewData.MeasSetup
 * and add a setup hardkey panel as a child. The LTE model also adjusts its trace and metrics child
 * views after base setup. The MSR model builds its setup data inside Initialize, and NR5G is
 * sealed and always initializes from its constructor.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Vsa;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.SaveRecall;
using Xsa.Presentation.Utils;
using LocalDataTable = Keysight.XFramework.Presentation.LocalDataTable;
using TableResultColumn = Keysight.XFramework.Presentation.TableResultColumn;
using ValueMetadataBase = Keysight.XFramework.Presentation.ValueMetadataBase;
using Keysight.XFramework;

namespace Xsa.Presentation.Acp
{
    /// <summary>
    /// LTE variant: it passes the external-gain flag as true, remaps the view center frequency,
    /// supplies its own carrier info view, setup keys and recall view model, and adjusts the trace
    /// and metrics child views after base setup.
    /// </summary>
    public class LteAcpViewModel : AcpViewModel
    {
        public LteAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this class. For a derived type
            // the test is false, so that type must call Initialize itself once its own constructor
            // has run. The same guard appears in each non-sealed class below.
            if (GetType() == typeof(LteAcpViewModel))
                Initialize();
        }

        /// <summary>
        /// The order is fixed: ViewData is assigned, then base.Initialize runs, then the child
        /// views found by locator are adjusted. RecallUserViewState comes last, after those
        /// adjustments.
        /// </summary>
        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            // The UsingExtGainBtsMs flag reaches the view data only through these misc items. LTE,
            // TD, C2k, 1xEV, DCATV, DV, DTMB, CMMB, ISDB-T, WiMAX and MSR pass true here, while
            // ZigBee and VMA pass false.
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            // The result of GetInitialized, not the bare constructed object, becomes ViewData.
            ViewData = new LteAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();

            // The trace and metrics views are looked up under this view model's own locator, where
            // they are made, so they must already exist when this runs; if a lookup finds nothing
            // or another type, the "as" cast yields null and the next member access throws.
            var parentLocator = ViewLocator;
            var traceLocator = parentLocator.CreateChild("TraceResult");
            var traceResult = NavigationService.GetViewModel(traceLocator) as AcpTraceViewModel;
            // hide the view center frequency setup field
            var viewFreqDef = ViewDataExtension.SafeGetValue<NumericParamValue>(traceResult.Values, "ViewCenterFreq");
            // Only the trace view's copy of this field is hidden. ConfigValuesInfo below maps the
            // same key to McAcpCenterFrequency for this view model's own values.
            viewFreqDef.IsVisible = false;

            // The parameter object is fetched once and captured by the lambda below. Its Value is
            // read and cast to MeasurementType each time the column getter runs, so the
            // total-power column follows later changes of the measurement type.
            var measType = Data.SafeGet<IEnumParameter>("AcpMeasurementType");
            var metricsLocator = parentLocator.CreateChild("MetricsResult");
            var metricsResult = NavigationService.GetViewModel(metricsLocator) as AcpMetricsResultViewModel;
            LocalDataTable totalPowerResults = metricsResult.Values.SafeGetValue<LocalDataTable>("TotalPowerResults");
            // The direct cast throws if the "TotalPower" column is not a TableResultColumn.
            var totalPowerCol = (TableResultColumn)totalPowerResults.Columns["TotalPower"];
            // This replaces the column's value getter. Each call passes its argument i, the
            // measurement, the current measurement type and false to AcpResultUtils.GetTotalPower.
            totalPowerCol.GetFunction = i => AcpResultUtils.GetTotalPower(i, Measurement,
                (MeasurementType)measType.Value, false);

            RecallUserViewState();
        }

        /// <summary>
        /// Creates the LTE carrier info view under the child locator "CarrierInfo", adds it as a
        /// child and returns it to the caller.
        /// </summary>
        protected override ResultViewModelEx AddAcpCarrierInfoView()
        {
            var viewModel = new LteAcpCarrierInfoViewModel(ViewData, this,
                ViewLocator.CreateChild("CarrierInfo"), ServiceContext);
            AddChild(viewModel);

            return viewModel;
        }

        /// <summary>
        /// The setup values come from the LTE override of ConfigMeasSetupCommonValuesInfo below.
        /// The setup view data is stored on ViewData.MeasSetup, and the same object is handed to
        /// the panel, so the panel and ViewData share one instance.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new LTEAAcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new LTEAAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        /// <summary>
        /// Starts from the base mapping and changes only the ViewCenterFreq entry.
        /// </summary>
        protected override ValuesInfo ConfigValuesInfo()
        {
            var info = base.ConfigValuesInfo();

            // The old entry is removed before the new one is added, so the key ends up with
            // exactly one target, McAcpCenterFrequency.
            info.KeyMap.Remove("ViewCenterFreq");
            info.KeyMap.Add("ViewCenterFreq", "McAcpCenterFrequency");

            return info;
        }

        /// <summary>
        /// Builds the set from scratch without calling the base version, so only the units and keys
        /// listed here apply to LTE setup. Each KeyMap entry pairs a view-side name with a
        /// measurement-side name. For example, AcpReferenceCarrier maps to CarrierIndex and
        /// AcpTotalPowerReference maps to AcpPowerReferenceArray.
        /// </summary>
        protected override ValuesInfo ConfigMeasSetupCommonValuesInfo()
        {
            var commonInfo = new ValuesInfo();
            // Units
            commonInfo.Units.Add("AbsolutePowerUnits", UnitTerminations.DbmOnlyUnits);
            // KeyMaps
            commonInfo.KeyMap.Add("AcpMeasurementMethod", "AcpMeasurementMethod");
            commonInfo.KeyMap.Add("AcpLimitTest", "AcpLimitTest");
            commonInfo.KeyMap.Add("AcpReferenceCarrier", "CarrierIndex");
            commonInfo.KeyMap.Add("AcpMeasurementType", "AcpMeasurementType");
            commonInfo.KeyMap.Add("AcpTotalPowerReference", "AcpPowerReferenceArray");
            commonInfo.KeyMap.Add("AcpPsdReference", "AcpPsdReferenceArray");
            commonInfo.KeyMap.Add("PSD Unit", "PSD Unit");

            // The two phase-noise keys are mapped only when the optimization is available.
            // Otherwise they are absent from the map.
            if (LOModeUtilities.PhaseNoiseOptimizationIsAvailable)
            {
                commonInfo.KeyMap.Add("Phase Noise Opt", "Phase Noise Opt");
                commonInfo.KeyMap.Add("Phase Noise Opt Auto", "Phase Noise Opt Auto");
            }

            // Noise correction is mapped only when the hardware check on Data reports it
            // available.
            if (HardwareAvailabilityUtils.NoiseCorrectionAvailable(Data))
            {
                commonInfo.KeyMap.Add("AcpNoiseCorrection", "AcpNoiseCorrection");
            }
            // Both offset-frequency definitions map to array-valued measurement parameters.
            commonInfo.KeyMap.Add("OffsetFrequencyDefine", "AcpOffsetFreqDefineArray");
            commonInfo.KeyMap.Add("InnerOffsetFrequencyDefine", "AcpInnerOffsetFreqDefineArray");

            return commonInfo;
        }

        /// <summary>
        /// Adds the carrier-frequency type key and maps AcpPowerResults to PowerResultSelection for
        /// the display.
        /// </summary>
        protected override void AddDisplayExtraKeyMaps(ValuesInfo info)
        {
            info.KeyMap.Add("CarrierFreqType", "CarrierFreqType");
            info.KeyMap.Add("AcpPowerResults", "PowerResultSelection");
        }

        /// <summary>
        /// Returns an LTE recall view model placed under a child locator named childName, passing
        /// false and true as its two flag arguments.
        /// </summary>
        protected override Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new LteRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext, false, true);
        }
    }

    /// <summary>
    /// ZigBee variant: it passes the external-gain flag as false, makes no child-view adjustments
    /// and overrides only the setup panel.
    /// </summary>
    public class ZigBeeAcpViewModel : AcpViewModel
    {
        public ZigBeeAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(ZigBeeAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", false);

            ViewData = new ZigBeeAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            // RecallUserViewState follows base.Initialize here as in every variant.
            RecallUserViewState();
        }

        /// <summary>
        /// This class does not override ConfigMeasSetupCommonValuesInfo, so the inherited version
        /// supplies the setup values.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            // ZigBee uses its own setup view data type, unlike the variants from TD onward, which
            // share the generic AcpMeasSetupViewData.
            ViewData.MeasSetup = new ZigBeeAcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new ZigBeeAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// VMA variant: it passes the external-gain flag as false and uses its own setup view data and
    /// panel types.
    /// </summary>
    public class VmaAcpViewModel : AcpViewModel
    {
        public VmaAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(VmaAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", false);

            ViewData = new VmaAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new VmaAcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new VmaAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// TD variant: its setup view data is the generic AcpMeasSetupViewData, and only the panel type
    /// is specific to it.
    /// </summary>
    public class TdAcpViewModel : AcpViewModel
    {
        public TdAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(TdAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new TdAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            // The generic setup view data plus a standard-specific panel is the pattern repeated
            // by C2k, 1xEV, DCATV, DV, DTMB, CMMB, ISDB-T and WiMAX.
            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new TdAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// C2k variant: it uses the external-gain flag true, the generic setup view data and the C2k
    /// setup panel.
    /// </summary>
    public class C2kAcpViewModel : AcpViewModel
    {
        public C2kAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(C2kAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new C2kAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new C2kAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// 1xEV variant: it uses the external-gain flag true, the generic setup view data and the 1xEV
    /// setup panel.
    /// </summary>
    public class OnexEvAcpViewModel : AcpViewModel
    {
        public OnexEvAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(OnexEvAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new OnexEvAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new OnexEvAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// DCATV variant: it uses the external-gain flag true, the generic setup view data and the
    /// DCATV setup panel.
    /// </summary>
    public class DcatvAcpViewModel : AcpViewModel
    {
        public DcatvAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DcatvAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new DcatvAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new DcatvAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// DV variant: it uses the external-gain flag true, the generic setup view data and the DV
    /// setup panel.
    /// </summary>
    public class DvAcpViewModel : AcpViewModel
    {
        public DvAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DvAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new DvAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new DvAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// DTMB variant: it uses the external-gain flag true, the generic setup view data and the DTMB
    /// setup panel.
    /// </summary>
    public class DtmbAcpViewModel : AcpViewModel
    {
        public DtmbAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DtmbAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new DtmbAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new DtmbAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// CMMB variant: it uses the external-gain flag true, the generic setup view data and the CMMB
    /// setup panel.
    /// </summary>
    public class CmmbAcpViewModel : AcpViewModel
    {
        public CmmbAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(CmmbAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new CmmbAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new CmmbAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// ISDB-T variant: it uses the external-gain flag true, the generic setup view data and the
    /// ISDB-T setup panel.
    /// </summary>
    public class IsdbtAcpViewModel : AcpViewModel
    {
        public IsdbtAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(IsdbtAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new IsdbtAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new IsdbtAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// WiMAX OFDMA variant: it uses the external-gain flag true, the generic setup view data and
    /// the WiMAX setup panel.
    /// </summary>
    public class WimaxOfdmaAcpViewModel : AcpViewModel
    {
        public WimaxOfdmaAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(WimaxOfdmaAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            var miscItems = new ValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);

            ViewData = new WimaxOfdmaAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            var setupValues = ConfigMeasSetupCommonValuesInfo();

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, setupValues, ServiceContext);
            AddChild(new WimaxOfdmaAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }
    }

    /// <summary>
    /// MSR variant: its setup view data comes from the MSR view data built in Initialize rather
    /// than from AddMeasSetupHardkeyPanel. It also supplies its own save and recall view models.
    /// </summary>
    public class MsrAcpViewModel : AcpViewModel
    {
        public MsrAcpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator,
            ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            if (GetType() == typeof(MsrAcpViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // Unlike the other variants, the misc items start from the full setup key and unit
            // set. The external-gain flag and a visible state for "ACP Measurement Noise BW" are
            // added on top, and the whole set is handed to the MSR view data constructor.
            var miscItems = ConfigMeasSetupCommonValuesInfo();
            miscItems.MiscItems.Add("UsingExtGainBtsMs", true);
            miscItems.VisibleState.Add("ACP Measurement Noise BW", true);
            ViewData = new MsrAcpViewData(Measurement, miscItems, ServiceContext).GetInitialized();
            // ViewData.MeasSetup is read here, so the MSR view data must already hold it after
            // GetInitialized. It is cast to ViewData and given the measurement-standard view data,
            // with true as the flag argument.
            MsrMeasStandardViewData.AddMeasStandardViewData((ViewData)ViewData.MeasSetup, true);
            // The carrier-setup graph is registered under the key "Graph" before base.Initialize
            // runs.
            ViewData.MeasSetup.ValuesInfo.ViewModels.Add("Graph", CreateTraceDataForCarrierSetup());

            base.Initialize();
            RecallUserViewState();
        }

        /// <summary>
        /// Creates a trace view model named "TraceResult" for the carrier setup graph, hides its
        /// drop-down menu and sets its result number to 1.
        /// </summary>
        protected IViewModel CreateTraceDataForCarrierSetup()
        {
            var viewModel = CreateTraceViewModel("TraceResult");
            viewModel.IsMenuDropDownVisible = false;
            viewModel.ResultNumber = 1;

            return viewModel;
        }

        /// <summary>
        /// No setup view data is created here. The panel reuses the ViewData.MeasSetup filled in
        /// during Initialize.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            AddChild(new MsrAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        /// <summary>
        /// childName is not used, and the MSR save view model is built from ViewData and this view
        /// model alone.
        /// </summary>
        protected override Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new MsrSaveViewModel(ViewData, this);
        }

        /// <summary>
        /// As with saving, childName is ignored, and true is passed as the MSR recall view model's
        /// flag argument.
        /// </summary>
        protected override Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new MsrRecallViewModel(ViewData, this, true);
        }
    }
    
    /// <summary>
    /// Because the class is sealed, no subclass can exist, so the constructor calls Initialize
    /// without the type check used above.
    /// </summary>
    public sealed class NR5GAcpViewModel : AcpViewModel
    {
        public NR5GAcpViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            Initialize();
        }

        private void Initialize()
        {
            // The view data gets null instead of a misc-items set, so no external-gain flag is
            // supplied for NR5G.
            ViewData = new CaldemexAcpViewData(Measurement, null, ServiceContext).GetInitialized();

            base.Initialize();
            RecallUserViewState();
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            // Starts from the inherited setup key set and changes only the reference carrier
            // frequency mapping.
            var commonInfo = ConfigMeasSetupCommonValuesInfo();

            // The mapping is removed and re-added so that AcpReferenceCarrierFrequency ends up
            // pointing at the UI array parameter.
            commonInfo.KeyMap.Remove("AcpReferenceCarrierFrequency");
            commonInfo.KeyMap.Add("AcpReferenceCarrierFrequency", "AcpReferenceCarrierFrequencyUiArray");

            ViewData.MeasSetup = new AcpMeasSetupViewData(Measurement, commonInfo, ServiceContext);
            // Unlike the other panels, this one gets neither a child locator nor the service
            // context.
            AddChild(new NR5GAcpMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this));
        }
    }
}
