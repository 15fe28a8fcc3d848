/*
 * Builds the view-model tree for a GSM-related measurement screen. CgsmViewModel creates its view
 * data from a ValuesInfo that holds key mappings, excluded keys, units and view names. It then
 * attaches result views, a measurement bar, hardkey panels and a block diagram as children, and
 * finally recalls the saved user view state. Each result view pairs one or two result view models
 * with a result-set container that lays them out. The meas-setup panel subclass picks its tabs
 * from a license check, and PowerVsTimeMetricsResultViewModel exposes burst metrics as label/value
 * pairs that read the view data lazily by key.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Xsa.Presentation.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.Cgsm
{
    #region CgsmViewModel
    /// <summary>
    /// Top-level view model for the measurement; every child it creates shares the same ViewData
    /// and ServiceContext and gets a locator derived from ViewLocator.
    /// </summary>
    public class CgsmViewModel : MeasurementViewModelBaseEx
    {
        
        #region constructor
        public CgsmViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs here only when the object is exactly a CgsmViewModel, so a derived
            // class's constructor can finish its own setup before it calls Initialize, and
            // initialization does not run twice.
            if (GetType() == typeof(CgsmViewModel))
                Initialize();
        }
        #endregion

        #region initialize
        /// <summary>
        /// Order matters here: ViewData must be assigned before AddResults and the panel builders,
        /// because they all read it. RecallUserViewState comes last so that the result views and
        /// children it restores already exist.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The ValuesInfo built below is handed to the view data at creation time, so its key
            // mappings and exclusions are in place before any child view model reads the data.
            ViewData = new CgsmViewData(Measurement, InitializeValuesInfo(), ServiceContext).GetInitialized();
            Interval = new TimeSpan(0, 0, 0, 0, 25); //40Hz
            AddResults(ViewData);
            AddMeasBar();
            AddHardkeyPanels();
            AddBlockDiagram();
            RecallUserViewState();
        }
        #endregion

        #region 声明ValuesInfo类
        /// <summary>
        /// Collects the per-measurement tweaks in one object. KeyMap pairs a key with another name,
        /// with Restart and Pause mapped to null. ExcludeKeys lists keys to leave out. MiscItems
        /// carries a boolean flag and the display names of the result views. Units limits the units
        /// for one key.
        /// </summary>
        private ValuesInfo InitializeValuesInfo()
        {
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.ExcludeKeys.Add("NfeAnnotation");
            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);
            valuesInfo.MiscItems.Add("MeasListViewName", "Measurement List");
            valuesInfo.MiscItems.Add("ParameterListViewName", "Parameter List");
            valuesInfo.MiscItems.Add("ResultMetricsViewName", "Result Metrics");
            valuesInfo.MiscItems.Add("RFEnvelopeViewName", "RF Envelope");
            valuesInfo.MiscItems.Add("PvtTraceViewName", "Power vs. Time");
            valuesInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            valuesInfo.KeyMap.Add("ReferenceLevel", "ZeroSpanRefValue");
            // ReferenceLevel gets its own unit set, DbmOnlyUnits, in addition to being mapped to
            // ZeroSpanRefValue above.
            valuesInfo.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
            valuesInfo.KeyMap.Add("ScalePerDivision", "ZeroSpanScalePerDiv");
            valuesInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            valuesInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            valuesInfo.KeyMap.Add("SweepTime", "Sweep Time");
            valuesInfo.KeyMap.Add("SweepPoints", "Sweep Points");
            valuesInfo.ExcludeKeys.Add("BtsClass");
            valuesInfo.ExcludeKeys.Add("MCBtsClass");

            return valuesInfo;
        }
        #endregion

        #region AddResults，添加结果视图，包括LayoutType和ViewModel
        /// <summary>
        /// Each block follows the same steps: create a result view model with a ResultNumber,
        /// register it with AddChild, wrap it in a named result-set view model, then pass the set
        /// to AddResultView. ResultNumbers run from 1 to 7 across seven result view models, which
        /// end up in six result views. The views are added in this order: measurement list,
        /// metrics, parameter list, power vs. time, marker, RF envelope.
        /// </summary>
        private void AddResults(IViewDataEx viewData)
        {
            var measList = new SamMeasListViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasurementList"), ServiceContext) { ResultNumber = 1 };
            AddChild(measList);
            var measListResultSet = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasurementListResultSet"), ServiceContext);
            measListResultSet.SetName("Measurement List");
            measListResultSet.SetResults(new List<ResultViewModelEx> { measList });
            AddResultView(measListResultSet);

            //28.) Result Metrics
            var resultMetrics = new SAMResultMetricsViewModel(ViewData, this,
                 ViewLocator.CreateChild("MetricsResult"), ServiceContext) { ResultNumber = 3 };
            AddChild(resultMetrics);
            var metricsResultResultSet = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("MetricsResultResultSet"), ServiceContext);
            metricsResultResultSet.SetName("Result Metrics");
            metricsResultResultSet.SetResults(new List<ResultViewModelEx> { resultMetrics });
            AddResultView(metricsResultResultSet);

            //29.) Parameter List
            var paramList = new SamParameterListViewModel(ViewData, this,
                 ViewLocator.CreateChild("ParameterList")) { ResultNumber = 2 };
            AddChild(paramList);
            var paramListResultSet = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("ParameterListResultSet"), ServiceContext);
            paramListResultSet.SetName("Parameter List");
            paramListResultSet.SetResults(new List<ResultViewModelEx> { paramList });
            AddResultView(paramListResultSet);

            // Power vs. Time is the only view that holds two results: the trace (4) and the
            // metrics panel (5) share one DualHorizontalResultViewModel.
            var pvtTraceResult = new PowerVsTimeTraceResultViewModel(ViewData, this,
                ViewLocator.CreateChild("PvtTraceResult"), ServiceContext) { ResultNumber = 4 };
            AddChild(pvtTraceResult);
            var pvtMetricsResult = new PowerVsTimeMetricsResultViewModel(viewData, this,
                ViewLocator.CreateChild("PvtMetricsResult"), ServiceContext) { ResultNumber = 5 };
            AddChild(pvtMetricsResult);
            var pvtTraceResultResultSet = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("PvtTraceResultResultSet"), ServiceContext);
            // The two size values add up to 1 in both branches (0.7 + 0.3 and 0.77 + 0.23); only
            // the split between the two results changes with the display type.
            if (DisplayUtil.Is4U())
            {
                pvtTraceResultResultSet.SetSize(0.7,0.3);
            }
            else
            {
                pvtTraceResultResultSet.SetSize(0.77,0.23);
            }
            
            pvtTraceResultResultSet.SetName("Power vs. Time");
            // Name.GetFunction is assigned after SetName and points the name at a softpanel
            // resource string; the same pattern is used for the marker and RF envelope sets.
            pvtTraceResultResultSet.Name.GetFunction = () => SoftpanelResources.PowerVsTime;
            pvtTraceResultResultSet.SetResults(new List<ResultViewModelEx> { pvtTraceResult, pvtMetricsResult });
            AddResultView(pvtTraceResultResultSet);

            //31.) Marker Meas
            var zeroSpanResult = new MarkerTraceResultViewModel(ViewData, ((ViewData)ViewData).ValuesInfo, this,
                ViewLocator.CreateChild("ZeroSpanResultSet"), ServiceContext) { ResultNumber = 6 };
            AddChild(zeroSpanResult);

            var zeroSpanResultSet = new ResultSetViewModelEx(viewData, this,
                ViewLocator.CreateChild("ZeroSpan"),ServiceContext);
            zeroSpanResultSet.SetLayoutFromText("[L]");
            zeroSpanResultSet.SetName("Marker Meas");
            zeroSpanResultSet.Name.GetFunction = () => SoftpanelResources.MarkerMeasZeroSpan;
            zeroSpanResultSet.SetResults(new List<ResultViewModelEx> { zeroSpanResult });
            AddResultView(zeroSpanResultSet);


            var iqEnvelope = new RFEnvelopeResultViewModel(ViewData, this,
                ViewLocator.CreateChild("RfenvelopeResultSet"), ServiceContext) { ResultNumber = 7 };
            AddChild(iqEnvelope);
            var rfEnvelopeResultSet = new ResultSetViewModelEx(viewData, this,
                ViewLocator.CreateChild("Rfenvelope"), ServiceContext);
            rfEnvelopeResultSet.SetLayoutFromText("[L]");
            rfEnvelopeResultSet.SetName("RF Envelope");
            rfEnvelopeResultSet.Name.GetFunction = () => SoftpanelResources.RfEnvelope;
            rfEnvelopeResultSet.SetResults(new List<ResultViewModelEx> { iqEnvelope });
            AddResultView(rfEnvelopeResultSet);
        }
        #endregion

        #region 添加MeasBar
        private void AddMeasBar()
        {
            AddChild(new GsmMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.Routed),
                ServiceContext));
        }
        #endregion
        
        #region 添加AddHardkeyPanels
        private void AddHardkeyPanels()
        {
            // The Y-scale panel is created first and stored in the Amplitude view data's MiscItems
            // under "AmplitudeYScaleVM", so it is already there when the Amplitude hardkey panel
            // is constructed on the next statement. The cast requires Amplitude to be an
            // AmplitudeViewData.
            SettingsPanelViewModelEx settingsPanelViewModelEx = new CgsmAmplitudeYScaleViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this, ViewLocator.CreateChild(SoftpanelResources.YScale), ServiceContext);
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", settingsPanelViewModelEx);

            AddChild(new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
			
			// The Bandwidth, Marker and Trace panels are blank panels: they take only the
			// measurement and a function that supplies the panel name.
			AddChild(new BlankHardkeyPanelViewModel(
				Measurement, 
				this, 
				ViewLocator.CreateChild("Bandwidth"), 
				ServiceContext,
				() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.BandWidth()));

			// The Display panel gets its own fresh ValuesInfo: the default key map is added first,
			// then the measurement-specific display view model under "MeasDisplayVM".
			ValuesInfo valuesInfo = new ValuesInfo();
			DisplayHardkeyPanelViewModel.AddDefaultKeyMap(valuesInfo, false, true);
			valuesInfo.ViewModels.Add("MeasDisplayVM", new SamMeasDisplayViewModel(ViewData.Display, this));
			AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, valuesInfo, this, ViewLocator.CreateChild("Display"), ServiceContext));
			AddChild(new GsmFrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
			AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
			AddChild(new BlankHardkeyPanelViewModel(
				Measurement,
				this,
				ViewLocator.CreateChild("Marker"),
				ServiceContext,
				() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Marker()));
			AddChild(new PeakSearchHardkeyPanelViewModel(
				Measurement,
				this,
				ViewLocator.CreateChild("PeakSearch"),
                ServiceContext));
			AddChild(new CgsmMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
			AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
			AddChild(new BlankHardkeyPanelViewModel(
				Measurement,
				this,
				ViewLocator.CreateChild("Trace"),
				ServiceContext,
				() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Trace()));
			AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }
        #endregion

        #region AddBlockDiagram
        private void AddBlockDiagram()
        {
            AddChild(new IQBlockDiagramSelector(ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true));
        }
        #endregion
    }
    #endregion

    #region HardkeyPanelViewModels
    #region CgsmMeasSetupHardkeyPanelViewModel
    /// <summary>
    /// Meas-setup panel whose tab set depends on licensing; the panel name comes from the MeasSetup
    /// resource.
    /// </summary>
    internal class CgsmMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public CgsmMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // base.Initialize is called directly in the constructor, unlike the GetType check used
            // by the other view models in this file.
            base.Initialize();
            base.Name.GetFunction = (() => SoftpanelResources.Methods.MeasSetup());
        }

        /// <summary>
        /// Builds a new OrderedDictionary on each call, which replaces any earlier tab list. The
        /// dictionary keeps insertion order, so Radio always comes before the optional
        /// carrier-setup tab.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = new System.Collections.Specialized.OrderedDictionary();
            TabList["Radio"] = new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), () => SoftpanelResources.Methods.Radio());
            // The carrier-setup tab is added only when the Ccubed GSM type is licensed; otherwise
            // Radio is the only tab.
            bool flag = GsmCommonUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.GSMType.Ccubed);
            if (flag)
            {
                TabList["CarrierSetupTab"] = new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), () => SoftpanelResources.Methods.CarrierSetup2());
            }
        }
    }
    #endregion
    #endregion

    #region ResultViewModels
    /// <summary>
    /// Metrics pane shown beside the power-vs-time trace; the attribute binds it to
    /// PowerVsTimeMetricsResultView.
    /// </summary>
    [ViewAttribute(typeof (PowerVsTimeMetricsResultView))]
    public class PowerVsTimeMetricsResultViewModel : ResultViewModelEx
    {
        public PowerVsTimeMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // ResultName is set before Initialize runs, and the same GetType guard as in
            // CgsmViewModel keeps subclasses from initializing twice.
            ResultName = "BurstInfo";
            if (GetType() == typeof (PowerVsTimeMetricsResultViewModel))
                this.Initialize();
        }

        /// <summary>
        /// Adds label/value pairs in display order. Each value's GetFunction reads Data by key when
        /// it is evaluated, not here, so the shown values follow the latest measurement data. The
        /// string names given to LocalLabel and ResultValueEx are the keys the accessors below look
        /// up.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();

            LocalLabel meanTxPowerLabel = new LocalLabel("MeanTxPowerLabel");
            meanTxPowerLabel.LabelFunc = () => SoftpanelResources.Methods.MeanTransmitPower();
            AddValue(meanTxPowerLabel);
            var meanTxPower = new ResultValueEx("MeanTxPower");
            // Both power values and the first error point go through GetFomattedResult, so they
            // show "---" until the parameter moves off its default value.
            meanTxPower.GetFunction = () => GetFomattedResult(Data.SafeGet<IAmplitudeParameter>("ViewAveragedPwr"));
            AddValue(meanTxPower);

            LocalLabel peakPowerLabel = new LocalLabel("PeakPowerLabel");
            peakPowerLabel.LabelFunc = () => SoftpanelResources.Methods.PeakPower();
            AddValue(peakPowerLabel);
            var peakPower = new ResultValueEx("PeakPower");
            peakPower.GetFunction = () => GetFomattedResult(Data.SafeGet<IAmplitudeParameter>("ViewCurrentMaxPwr"));
            AddValue(peakPower);

            LocalLabel firstErrorPointLabel = new LocalLabel("FirstErrorPointLabel");
            firstErrorPointLabel.LabelFunc = () => SoftpanelResources.Methods.FirstErrorPoint();
            AddValue(firstErrorPointLabel);
            var firstErrorPoint = new ResultValueEx("FirstErrorPoint");
            firstErrorPoint.GetFunction = (() => GetFomattedResult(Data.SafeGet<ITimeParameter>("View1stErrorTime")));
            AddValue(firstErrorPoint);
            var failIndicator = new ResultValueEx("FailIndicator");
            // Shows "F" only when ViewPvtTestResult equals exactly 1. Any other value, for example
            // 0, returns null, so the indicator stays empty.
            failIndicator.GetFunction = delegate
            {
                if (Data.SafeGet<IIntParameter>("ViewPvtTestResult").Value != 1)
                {
                    return null;
                }
                return "F";
            };
            // The red fill style is attached to the indicator regardless of its current text.
            failIndicator.StyleFunc = FilledColorMethods.Red;
            AddValue(failIndicator);

            LocalLabel freqIndexLabel = new LocalLabel("FreqIndexLabel");
            freqIndexLabel.LabelFunc = () => SoftpanelResources.Methods.SelectedFreqIndex();
            AddValue(freqIndexLabel);
            var freqIndex = new ResultValueEx("FreqIndex");
            // The frequency and burst indices use the parameter's FormattedValue directly, with no
            // "---" substitution, so a default value is shown as it is.
            freqIndex.GetFunction = () => Data.SafeGet<IIntParameter>("ViewFreqIndex").FormattedValue;
            AddValue(freqIndex);

            LocalLabel burstIndexLabel = new LocalLabel("BurstIndexLabel");
            burstIndexLabel.LabelFunc = () => SoftpanelResources.Methods.SelectedBurstIndex();
            AddValue(burstIndexLabel);
            var burstIndex = new ResultValueEx("BurstIndex");
            burstIndex.GetFunction = () => Data.SafeGet<IIntParameter>("ViewBurstIndex").FormattedValue;
            AddValue(burstIndex);

            // The window title wraps the PvtMetrics resource string through GetWindowTitle, while
            // Name uses the bare resource string.
            WindowTitle.LabelFunc = () => GetWindowTitle(() => SoftpanelResources.Methods.PvtMetrics());
            Name.GetFunction = () => SoftpanelResources.Methods.PvtMetrics();
        }

        /// <summary>
        /// Returns "---" whenever Value equals DefaultValue exactly, and the formatted value
        /// otherwise. A measured value that happens to equal the default also shows "---". The
        /// parameter must be non-null, because both of its properties are read without a check.
        /// </summary>
        private string GetFomattedResult(IDoubleParameter parameter)
        {
            if (parameter.DefaultValue == parameter.Value)
                return "---";
                
            return parameter.FormattedValue;
        }

        #region XAML Binding Accessors
        /// <summary>
        /// These accessors give XAML a typed property for each entry. Each one casts the Values
        /// entry stored under the same key string used in Initialize, so renaming a key in one
        /// place requires renaming it in the other.
        /// </summary>
        public LocalLabel MeanTxPowerLabel
        {
            get { return (LocalLabel)Values["MeanTxPowerLabel"]; }
        }

        public ResultValueEx MeanTxPower
        {
            get { return (ResultValueEx)Values["MeanTxPower"]; }
        }

        public LocalLabel PeakPowerLabel
        {
            get { return (LocalLabel)Values["PeakPowerLabel"]; }
        }

        public ResultValueEx PeakPower
        {
            get { return (ResultValueEx)Values["PeakPower"]; }
        }

        public LocalLabel FirstErrorPointLabel
        {
            get { return (LocalLabel)Values["FirstErrorPointLabel"]; }
        }

        public ResultValueEx FirstErrorPoint
        {
            get { return (ResultValueEx)Values["FirstErrorPoint"]; }
        }

        public ResultValueEx FailIndicator
        {
            get { return (ResultValueEx)Values["FailIndicator"]; }
        }

        public LocalLabel FreqIndexLabel
        {
            get { return (LocalLabel)Values["FreqIndexLabel"]; }
        }

        public ResultValueEx FreqIndex
        {
            get { return (ResultValueEx)Values["FreqIndex"]; }
        }

        public LocalLabel BurstIndexLabel
        {
            get { return (LocalLabel)Values["BurstIndexLabel"]; }
        }

        public ResultValueEx BurstIndex
        {
            get { return (ResultValueEx)Values["BurstIndex"]; }
        }
        #endregion
    }
    #endregion
}
