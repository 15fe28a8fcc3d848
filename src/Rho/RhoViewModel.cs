/*
 * Builds the screen for one measurement: view data, the result views, the hardkey panels, a block
 * diagram and the marker panels, all created and attached as children in a fixed order by
 * Initialize. Result views are made of numbered result view models (1 to 12), grouped into
 * composite layouts before being added. Two paths react to later changes. A change to the "Radio
 * Device" parameter refreshes the code domain power proxy so it shows the matching bar graph.
 * Selecting a result calls back from the Amplitude panel, which points the Y-scale controls at
 * that result's own parameters. Marker X values get modifiers that relabel them and rebind them to
 * the parameter array that fits the chosen marker trace.
 */
using Agilent.SA.Measurements.WcdmaRho;
using System;
using System.Collections.Generic;
using System.Linq;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;

using Xsa.Presentation.SaveRecall;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;

using Agilent.SA.Types;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Vsa;
using Agilent.SA.Measurements.ADemod;

namespace Xsa.Presentation.Rho
{
    /// <summary>
    /// Gets its measurement data through the base class's Data and ViewData. Every child it creates
    /// shares the same ViewData and ServiceContext, and each child's locator is made with
    /// ViewLocator.CreateChild.
    /// </summary>
    public class RhoViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Stored so that SetViewLayouts can ask it to refresh when the device selection changes.
        /// It also sits in the left half of the combined code domain power view.
        /// </summary>
        private ProxyResultViewModel _cdpProxyResultViewModel;
        /// <summary>
        /// Holds the two-part layout that places the code domain power graph and its metrics side
        /// by side, each at half the width.
        /// </summary>
        private DualHorizontalResultViewModel _cdpPowerAndMetricsView;

        /// <summary>
        /// Only builds the base state here. The child views are created in Initialize.
        /// </summary>
        public RhoViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check means Initialize runs from this constructor only when the
            // object is a plain RhoViewModel. A derived type skips this call and has to run
            // Initialize itself.
            if (this.GetType() == typeof(RhoViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The order matters here. ViewData has to exist before the Add calls, because each of them
        /// reads ViewData or its sub-sections. User view state is recalled last, after every view
        /// it can apply to has been added.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Sets the base class's Interval to 25 milliseconds. The TimeSpan arguments are days,
            // hours, minutes, seconds and milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            ValuesInfo graphValuesInfo = new ValuesInfo();
            // The flag travels to the view data through MiscItems, keyed by the RhoViewData
            // constant.
            graphValuesInfo.MiscItems.Add(RhoViewData.UsingExtGainBtsMs, true);      // "UsingExtGainBtsMs"
            // GetInitialized is chained onto the constructor, so ViewData is assigned the
            // already-initialized instance.
            this.ViewData = new RhoViewData(this.Measurement, graphValuesInfo, ServiceContext)
                .GetInitialized();

            AddResults();
            AddHardkeyPanels();
            AddBlockDiagram();
            // Binds the "Radio Device" enum parameter as a dependency value.
            // DeviceSelectionChanged runs through ChangedAction whenever that parameter changes.
            AddValue(new DependencyValue(Data, RhoViewData.DeviceSelectionDependency, DeviceSelection) { ChangedAction = DeviceSelectionChanged });
            RecallUserViewState();
        }

        /// <summary>
        /// Called on every device change. It relies on SetViewLayouts to ignore changes that arrive
        /// before a view exists.
        /// </summary>
        private void DeviceSelectionChanged()
        {
            SetViewLayouts();
        }

        private void SetViewLayouts()
        {
            // Until a View is attached there is nothing to lay out, so a device change at that
            // point does nothing.
            if (View == null)
            {
                return;
            }

            // The proxy rebuilds its content from the current device, which switches between the
            // BTS and the MS bar graph view models registered in AddCdpView.
            _cdpProxyResultViewModel.UpdateViewModel();
        }

        /// <summary>
        /// Looked up from Data on every access with SafeGet, so it always reflects the current
        /// dictionary entry.
        /// </summary>
        private IEnumParameter<RadioDevice> DeviceSelection
        {
            get { return Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"); }
        }

        /// <summary>
        /// Each panel is added as a child. AddAmplitudeHardkeyPanel also registers the
        /// result-changed callback that drives the Y-scale controls.
        /// </summary>
        private void AddHardkeyPanels()
        {
            AddAmplitudeHardkeyPanel();
            AddFrequencyHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddSweepHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddInputOutputHardkeyPanel();
            AddBwHardkeyPanel();
            AddTraceHardkeyPanel();
            AddMeasBar();
        }

        /// <summary>
        /// Adds the six result views in this order: IQ polar, IQ error, code domain power,
        /// peak/average metrics, capture time summary, and slot CDE/EVM.
        /// </summary>
        private void AddResults()
        {
            AddIqPolarView();
            AddIqErrorView();
            AddCdpView();
            AddPeakAverageMetricsView();
            AddCaptureTimeSummaryView();
            AddSlotCdeEvmView();
        }

        private void AddCdpView()
        {
#region CdpBarGraphView
            // Both device variants below share this single GraphViewInfo, which is also the layout
            // used by the marker adapter path.
            CdpBarGraphViewModelBase.GraphViewInfo barGraphInfo = CreateBarGraphViewInfo(ViewData);
            // An empty ValuesInfo shared by the BTS and MS graph constructors, so both read and
            // write the same instance.
            ValuesInfo inOutData = new ValuesInfo();
            // The callback lets the helper register each view model it creates as a child of this
            // view model, using the same flags as the other AddChild calls.
            ProxyViewModelUtil viewUtil = new ProxyViewModelUtil(vm=>AddChild(vm, true, false), this, ViewData);
            // Only one of the two factory lambdas is used at a time, chosen by the radio device.
            // Both capture barGraphInfo and inOutData by reference, so switching devices reuses
            // the same settings.
            this._cdpProxyResultViewModel = viewUtil.AddRadioDeviceProxyViewModel(
                () => SoftpanelResources.CodeDomainPower,
                "GraphResult",
                6,
                (locator) => new CdpBarGraphBtsViewModel(barGraphInfo, ViewData, inOutData, this, locator, ServiceContext),
                (locator) => new CdpBarGraphMsViewModel(barGraphInfo, ViewData, inOutData, this, locator, ServiceContext)
            );
#endregion

            // Result number 7 follows the six that the IQ views and the proxy call use.
            var cdpMetricsView = new RhoCdpMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("MetricsResult", LocatorTokenFlags.None), // override ResultNumber
                ServiceContext) { ResultNumber = 7 };
            AddChild(cdpMetricsView, true, false);

            // The proxy and the metrics are passed in that order, and SetSize splits the width
            // evenly between them.
            _cdpPowerAndMetricsView = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Code Domain Power", LocatorTokenFlags.None),
                ServiceContext);
            _cdpPowerAndMetricsView.SetSize(0.50, 0.50);
            _cdpPowerAndMetricsView.SetName("Code Domain Power");
            _cdpPowerAndMetricsView.SetResults((new List<ResultViewModelEx> { this._cdpProxyResultViewModel, cdpMetricsView }));
            AddResultView(_cdpPowerAndMetricsView);
        }

#region For Remote Command for Markers - View for MeasurementMarkerAdapter
        /// <summary>
        /// Internal and static so that code outside this instance can build the same graph
        /// description from any IViewDataEx without a RhoViewModel. The string members are data
        /// dictionary keys resolved later. The four list traces are looked up from the dictionary
        /// immediately with SafeGet. MarkerTraceNumber 8 is the marker trace index this graph
        /// answers to.
        /// </summary>
        internal static CdpBarGraphViewModelBase.GraphViewInfo CreateBarGraphViewInfo(IViewDataEx viewData)
        {
            IDataDictionary dd = viewData.Data;
            var graphViewInfo = new CdpBarGraphViewModelBase.GraphViewInfo()
            {
                ResultName = "CodeDomainPowerGraph",
                WindowNameSuffix = null,
                IsCdp = true,
                IsComposite = null,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(viewData),
                MarkerTraceNumber = 8,

                SingleSlotSymbolRate = dd.SafeGet<SAListParameter<double>>("Symbol Rate of Single Slot"),
                CdxTrace = dd.SafeGet<SAListParameter<double>>("CDP Vector of Single Slot"),
                SymbolWidthTrace = dd.SafeGet<SAListParameter<double>>("Symbol Width of Single Slot"),
                ActiveStateTrace = dd.SafeGet<SAListParameter<double>>("Active State of Single Slot"),
                YRef = "Y Scale Ref CDP",
                YScalePerDiv = "Y Scale Div CDP",
                MeasType = null, // Not Used
                CodeSpanStart = "Code Span Start Code Number",
                CodeSpanStop = "Code Span Stop Code Number",
                SresComposite = null, // Not Used
                PrimaryScrambleCode = "Primary Scramble Code",
                PrimaryScrambleCodeAuto = "Primary Scramble Code Auto",
                ScrambleCodeOffset = "Scramble Code Offset",
                FirstSlotNumber = "First Slot Number",
                SresMeasOffsetSlotIndex = "Meas Offset"
            };
            return graphViewInfo;
        }
#endregion

        /// <summary>
        /// Wraps the single peak/average metrics result, number 8, in a one-result layout named
        /// "Peak/Avg Metrics".
        /// </summary>
        private void AddPeakAverageMetricsView()
        {
            var peakAvgMetrics = new RhoPeakAverageMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("PeakAverageMetrics", LocatorTokenFlags.None), // override ResultNumber
                ServiceContext) { ResultNumber = 8 };
            AddChild(peakAvgMetrics, true, false);

            var viewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Peak/Avg Metrics", LocatorTokenFlags.None),
                ServiceContext);
            viewModel.SetName("Peak/Avg Metrics");
            viewModel.SetResults((new List<ResultViewModelEx> { peakAvgMetrics }));
            AddResultView(viewModel);
        }

        /// <summary>
        /// Same pattern as the peak/average view, for the capture time summary table as result
        /// number 9.
        /// </summary>
        private void AddCaptureTimeSummaryView()
        {
            var timeSummary = new RhoCaptureTimeSummaryViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("CaptureTimeSummaryTable", LocatorTokenFlags.None), // override ResultNumber
                ServiceContext) { ResultNumber = 9 };
            AddChild(timeSummary, true, false);

            var viewModel = new SingleResultMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Capture Time Summary", LocatorTokenFlags.None),
                ServiceContext);
            viewModel.SetName("Capture Time Summary");
            viewModel.SetResults((new List<ResultViewModelEx> { timeSummary }));
            AddResultView(viewModel);
        }

        /// <summary>
        /// Stacks the polar metrics table (result 1) and the polar trace (result 2) vertically, in
        /// that list order.
        /// </summary>
        private void AddIqPolarView()
        {
            var polarMetrics = new RhoPolarMetricsViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Metrics", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 1 };
            AddChild(polarMetrics, true, false);

            var polar = new RhoPolarTraceViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Polar", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 2 };
            AddChild(polar, true, false);

            var viewModel = new DualVerticalResultViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("IQ Measured Polar Graph", LocatorTokenFlags.None),
                ServiceContext);
            viewModel.SetName("IQ Measured Polar Graph");
            viewModel.SetResults((new List<ResultViewModelEx> { polarMetrics, polar }));
            AddResultView(viewModel);
        }

        /// <summary>
        /// Add the EVM,Mag,Phase vs Time Result View with the tabular result "IQ Error".
        /// </summary>
        private void AddIqErrorView()
        {
            // Uses the shared static builder, so the EVM description here is identical to the one
            // returned by CreateEvmResultViewInfo.
            DemodErrorTraceViewModel.GraphViewInfo evmViewInfo = CreateEvmResultViewInfo(ViewData);
            var evmResultView = new IqErrorTraceViewModel(evmViewInfo, ViewData, this,
                this.ViewLocator.CreateChild("Evm", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 3 };
            AddChild(evmResultView, true, false);

            // Phase error is plotted in degrees with two decimals against chips. It uses marker
            // trace 4 and its own set of X and Y scale keys.
            var phaseInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "PhaseError",
                GraphTitle = () => SoftpanelResources.PhaseError,
                TraceName = "Phase Error Vector",
                SecondTraceName = "RMS Phase Error per slot",
                YScaleUnits = new Units("°"),
                YScaleConverter = new SingleUnitConverter("°", "{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerChipTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(ViewData),
                MarkerTraceNumber = 4,
                YRef = "YScaleRefPhase",
                YScalePerDiv = "YScaleDivPhase",
                YRefPos = "YScaleRefPosPhase",
                XRef = "XScaleRefPhase",
                XScalePerDiv = "XScaleDivPhase",
                XRefPos = "XScaleRefPosPhase"
            };
            var phaseResultView = new IqErrorTraceViewModel(phaseInfo, ViewData, this,
                this.ViewLocator.CreateChild("PhaseError", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 5 };
            AddChild(phaseResultView, true, false);

            // Magnitude error uses percent with two decimals and marker trace 3. Its scale keys
            // end in "Mag", matching the case in OnSelectedResultChanged.
            var magInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "MagError",
                GraphTitle = () => SoftpanelResources.MagError,
                TraceName = "Mag Error Vector",
                SecondTraceName = "RMS Magnitude Error per Slot",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerChipTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(ViewData),
                MarkerTraceNumber = 3,
                YRef = "YScaleRefMag",
                YScalePerDiv = "YScaleDivMag",
                YRefPos = "YScaleRefPosMag",
                XRef = "XScaleRefMag",
                XScalePerDiv = "XScaleDivMag",
                XRefPos = "XScaleRefPosMag"
            };
            var magResultView = new IqErrorTraceViewModel(magInfo, ViewData, this,
                this.ViewLocator.CreateChild("MagError", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 4 };
            AddChild(magResultView, true, false);
            // The list order is EVM, magnitude, phase, which matches result numbers 3, 4 and 5,
            // even though the phase view was created before the magnitude view. SetSize gives all
            // three panes equal weight.
            var viewModel = new TriHorizontalResultViewModel(ViewData, this,
                this.ViewLocator.CreateChild("IQ Error", LocatorTokenFlags.None),
                ServiceContext);
            viewModel.SetName("IQ Error");
            viewModel.SetResults((new List<ResultViewModelEx> { evmResultView, magResultView, phaseResultView }));
            viewModel.SetSize(1.0, 1.0, 1.0);
            AddResultView(viewModel);
        }

        /// <summary>
        /// Builds the EVM trace description: percent on Y, chips on X, marker trace 2. It creates a
        /// fresh RhoMarkerAdapter for the given view data on each call.
        /// </summary>
        internal static DemodErrorTraceViewModel.GraphViewInfo CreateEvmResultViewInfo(IViewDataEx viewData)
        {
            var evmInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "Evm",
                GraphTitle = () => SoftpanelResources.EVM,
                TraceName = "EVM Vector",
                SecondTraceName = "RMS EVM Vector per Slot",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),
                XScaleUnit = SoftpanelResources.ChipsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerChipTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerChipDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(viewData),
                MarkerTraceNumber = 2,
                YRef = "YScaleRefEvm",
                YScalePerDiv = "YScaleDivEvm",
                YRefPos = "YScaleRefPosEvm",
                XRef = "XScaleRefEvm",
                XScalePerDiv = "XScaleDivEvm",
                XRefPos = "XScaleRefPosEvm"
            };
            return evmInfo;
        }

        /// <summary>
        /// These three traces are plotted per slot rather than per chip. Each one adds a limit key
        /// and an annotation key for the center label, and none of them sets X-scale keys.
        /// </summary>
        private void AddSlotCdeEvmView()
        {
            // The center label prefix is the RMS EVM resource followed by ": ", so the annotation
            // value reads after it.
            var evmSlotInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "SlotEvm",
                GraphTitle = () => SoftpanelResources.SlotEvm,
                TraceName = "RMS EVM Vector per Slot",
                YScaleUnits = new Units("%"),
                YScaleConverter = new PercentConverter("{0:f2}"),
                XScaleUnit = SoftpanelResources.SlotsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerSlotTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerSlotDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(this.ViewData),
                MarkerTraceNumber = 9,
                XCenterAnnotationKey = "RMS EVM Meas Offset",
                XCenterLabelPrefix = SoftpanelResources.RMSEVM + ": ",
                LimitKey = "RMS EVM Limit",
                YRef = "Y Scale Ref CDE/EVM",
                YScalePerDiv = "Y Scale Div CDE/EVM",
                YRefPos = "Y Scale RefPos CDE/EVM"
            };
            var evmSlotResultView = new SlotCdeEvmViewModel(evmSlotInfo, ViewData, this,
                this.ViewLocator.CreateChild("SlotEvm", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 10 };
            AddChild(evmSlotResultView, true, false);

            var peakCdeInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "PeakCde",
                GraphTitle = () => SoftpanelResources.PeakCde,
                TraceName = "Slot Peak CDE Value",
                YScaleUnits = new Units("dB"),
                YScaleConverter = new SingleUnitConverter("dB", "{0:f2}"),
                XScaleUnit = SoftpanelResources.SlotsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerSlotTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerSlotDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(this.ViewData),
                MarkerTraceNumber = 10,
                XCenterAnnotationKey = "Peak CDE Meas Offset",
                XCenterLabelPrefix = SoftpanelResources.PeakCde + ": ",
                LimitKey = "Peak CDE Limit",
                YRef = "Y Scale Ref CDE/CDE",
                YScalePerDiv = "Y Scale/Div CDE",
                YRefPos = "Y Scale RefPos CDE"
            };
            var peakCdeSlotResultView = new SlotCdeEvmViewModel(peakCdeInfo, ViewData, this,
                this.ViewLocator.CreateChild("PeakCde", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 11 };
            AddChild(peakCdeSlotResultView, true, false);

            // This is the only slot trace that sets IsLowerLimitVisible, so frequency error limits
            // can be drawn below zero as well as above it.
            var freqErrorInfo = new DemodErrorTraceViewModel.GraphViewInfo()
            {
                ResultName = "FreqError",
                GraphTitle = () => SoftpanelResources.FreqError,
                TraceName = "Frequency Error per Slot",
                YScaleUnits = new Units("Hz"),
                YScaleConverter = new SingleUnitConverter("Hz", "{0:f2}"),
                XScaleUnit = SoftpanelResources.SlotsUnit,
                MarkerXLabelFunc = () => SoftpanelResources.MarkerSlotTime,
                MarkerDeltaXLabelFunc = () => SoftpanelResources.MarkerSlotDeltaTime,
                MeasurementMarkerAdapter = new RhoMarkerAdapter(this.ViewData),
                MarkerTraceNumber = 11,
                XCenterAnnotationKey = "Frequency Error Meas Offset",
                XCenterLabelPrefix = SoftpanelResources.FreqError + ": ",
                LimitKey = "Frequency Error Limit",
                IsLowerLimitVisible = true,
                YRef = "Y Scale Ref CDE/FreqError",
                YScalePerDiv = "Y Scale Div CDE/FreqError",
                YRefPos = "Y Scale RefPos CDE/FreqError"
            };
            var slotFrqErrorResultView = new SlotCdeEvmViewModel(freqErrorInfo, ViewData, this,
                this.ViewLocator.CreateChild("FreqError", LocatorTokenFlags.None),
                ServiceContext) { ResultNumber = 12 };
            AddChild(slotFrqErrorResultView, true, false);

            // Result numbers 10, 11 and 12 are listed in creation order and given equal weight.
            var viewModel = new TriHorizontalResultViewModel(ViewData, this,
                this.ViewLocator.CreateChild("Slot CDE/EVM", LocatorTokenFlags.None),
                ServiceContext);
            viewModel.SetName("Slot CDE/EVM");
            viewModel.SetResults((new List<ResultViewModelEx> { evmSlotResultView, peakCdeSlotResultView, slotFrqErrorResultView }));
            viewModel.SetSize(1.0, 1.0, 1.0);
            AddResultView(viewModel);
        }

        /// <summary>
        /// The callback is added to the Amplitude ValuesInfo before the panel is built, so the
        /// panel can find it. The cast gives the method group a concrete delegate type that can be
        /// stored in the Callbacks collection.
        /// </summary>
        private void AddAmplitudeHardkeyPanel()
        {
            ValuesInfo graphValuesInfo = ViewData.Amplitude.ValuesInfo;
            graphValuesInfo.Callbacks.Add("ResultChanged", (Action<IViewModel>)OnSelectedResultChanged);
            var amplitudePanel = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this,
                this.ViewLocator.CreateChild("Amplitude", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(amplitudePanel, true, false);
        }

        private void AddFrequencyHardkeyPanel()
        {
            var vm = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                this.ViewLocator.CreateChild("Frequency", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(vm, true, false);
        }

        /// <summary>
        /// The default display key map is filled in first. The measurement display view model is
        /// then handed to the display panel through info.ViewModels under "MeasDisplayVM".
        /// </summary>
        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo info = new ValuesInfo();
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, true, false);
            var measDisplay = new RhoMeasDisplayViewModel(this.Measurement, this,
                this.ViewLocator.CreateChild("MeasDisplay", LocatorTokenFlags.None),
                ServiceContext);
            info.ViewModels.Add("MeasDisplayVM", measDisplay);
            var vm = new DisplayHardkeyPanelViewModel(ViewData.Display, info, this,
                this.ViewLocator.CreateChild("Display", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(vm, true, false);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            var vm = new RhoMeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this,
                this.ViewLocator.CreateChild("MeasSetup", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(vm, true, false);
        }

        private void AddSweepHardkeyPanel()
        {
            // The cast assumes ViewData.Sweep is a SweepViewData, and throws InvalidCastException
            // if it is not. The X-scale panel is registered under "XScale" before the sweep panel
            // that reads it is constructed.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("XScale", new SweepIqErrorXScalePanelViewModel((SweepViewData)ViewData.Sweep, this));
            var vm = new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                this.ViewLocator.CreateChild("Sweep", LocatorTokenFlags.None),
                ServiceContext);
            AddChild(vm, true, false);
        }

        private void AddTriggerHardkeyPanel()
        {
            var vm = new TriggerHardkeyPanelViewModel(this.ViewData.Trigger, this,
                this.ViewLocator.CreateChild("Trigger", LocatorTokenFlags.None),
                base.ServiceContext);
            this.AddChild(vm, true, false);
        }

        private void AddBlockDiagram()
        {
            // The trailing true is passed straight to the IQBlockDiagramSelector constructor.
            var vm = new IQBlockDiagramSelector(this.ViewData, this,
                this.ViewLocator.CreateChild("BlockDiagram", LocatorTokenFlags.None),
                this.ServiceContext, true);
            this.AddChild(vm, true, false);
        }

        private void AddInputOutputHardkeyPanel()
        {
            var vm = new InputOutputHardkeyPanelViewModel(ViewData, this,
                this.ViewLocator.CreateChild("InputOutput", LocatorTokenFlags.None),
                base.ServiceContext);
            this.AddChild(vm, true, false);
        }

        /// <summary>
        /// Bandwidth gets a blank panel that has only a title from the resources.
        /// </summary>
        private void AddBwHardkeyPanel()
        {
            var vm = new BlankHardkeyPanelViewModel(this.Measurement, this,
                this.ViewLocator.CreateChild("Bandwidth", LocatorTokenFlags.None),
                ServiceContext,
                () => SoftpanelResources.BandWidth);
            this.AddChild(vm, true, false);
        }

        private void AddTraceHardkeyPanel()
        {
            var vm = new BlankHardkeyPanelViewModel(this.Measurement, this,
                this.ViewLocator.CreateChild("Trace", LocatorTokenFlags.None),
                ServiceContext,
                () => SoftpanelResources.Trace);
            this.AddChild(vm, true, false);
        }
        /// <summary>
        /// Properties are built before peak search, but the array order is settings, peak search,
        /// properties, and that order is what the marker panel receives.
        /// </summary>
        private void AddMarkerHardkeyPanel()
        {
            // Marker Setup Layout
            MarkerSettingsPanelFactory markerSettings = CreateMarkerSettingsFactory();
            MarkerPropertiesPanelFactory markerProperties = this.CreateMarkerPropertiesFactory();
            MarkerPeakSearchPanelFactory peakSearch = CreateMarkerPeakSearchFactory();

            MarkerPanelFactoryBase[] markerFactories = new MarkerPanelFactoryBase[3] { markerSettings, peakSearch, markerProperties };

            var vm = new MarkersHardkeyPanelViewModel(this.Measurement, this,
                this.ViewLocator.CreateChild("Marker", LocatorTokenFlags.None),
                this.ServiceContext,
                markerFactories,
                "SelectedMarker", // Convention for our Selected Marker state
                "MarkerState", // Convention for our under MarkerVM state
                12); // Alignment Page2 for odd number
            // Applies the panel's default marker trace brush function before the panel is added as
            // a child.
            vm.SetDefaultMarkerTraceBrushFunc();
            AddChild(vm, true, false);

            // The peak search hardkey panel is produced by the marker panel itself, so it shares
            // that panel's markers.
            this.AddChild(vm.CreatePeakSearchHardkeyPanelViewModel(this.ViewLocator.CreateChild("PeakSearch", LocatorTokenFlags.None)), true, false);

            // Has to run after the marker panel exists, because it walks the panel's per-marker
            // view values.
            SetupMarkerXLabelAndConverter(vm);
        }

        /// <summary>
        /// Markers are numbered from 1 to TotalMarkerNumber inclusive. Each MarkerX view value of
        /// each marker gets a modifier, and markerMode and markerTrace are passed as its
        /// dependencies. Whenever the modifier runs, it updates the label and unit and then makes
        /// sure the value is bound to the right parameter array. For example, if marker 3 is on
        /// MarkerXPosition and its trace becomes CompositeEvm, the value is swapped to the element
        /// of "MarkerChip" at the same index.
        /// </summary>
        private void SetupMarkerXLabelAndConverter(MarkersHardkeyPanelViewModel markerHKeyVm)
        {
            for (int i = 1; i <= markerHKeyVm.TotalMarkerNumber; i++)
            {
                List<IViewValue> markerXList = markerHKeyVm.GetMarkerViewValuesList(i, "MarkerX");
                IViewValue markerTrace = markerHKeyVm.GetMarkerViewValue(i, "MarkerTraceIntNumber");
                IViewValue markerMode = markerHKeyVm.GetMarkerViewValue(i, "MarkerModeEnum");
                foreach (IViewValue viewValue in markerXList)
                {
                    // Assumes every MarkerX view value is a NumericParamValue; any other type
                    // throws InvalidCastException here.
                    NumericParamValue np = (NumericParamValue)viewValue;
                    np.Modifier = new ValueModifier<ParamValue>(
                        p =>
                        {
                            SetMarkerXLabelText((MarkerType)markerMode.Value, (MarkerTrace)markerTrace.Value, p);

                            // Update trace if needed - Required as "PopupMode" causes the ValueModifier to not trigger upon changing trace
                            // NOTE: This forces Composite EVM to use Chip time.
                            string markerXParam = "MarkerXPosition";
                            if ((((MarkerTrace)markerTrace.Value) == MarkerTrace.CompositeEvm)
                                )
                            {
                                markerXParam = "MarkerChip";
                            }

                            // No swap happens when the value is already in the target array, so
                            // repeated runs of the modifier leave the binding unchanged.
                            if (p.Parameter.ParameterArray.Key != markerXParam)
                            {
                                // The index of the current parameter within its own array picks
                                // the element with the same index from the target array.
                                int paramIndex = p.Parameter.ParameterArray.FindIndex(p.Parameter);
                                p.SafeSwapParam(this.Data.SafeGet<IParameterArray>(markerXParam)[paramIndex]);
                            }
                        }
                        , markerMode, markerTrace);
                }
            }
        }

        /// <summary>
        /// Switching a marker OFF makes its X value read-only. The label follows the mode: DELTA
        /// gets the delta label and every other mode gets the absolute one. Every trace registered
        /// in CreateMarkerPropertiesFactory has a case below, so the default branch leaves the
        /// label and unit unchanged only for other traces.
        /// </summary>
        private static void SetMarkerXLabelText(MarkerType markerMode, MarkerTrace markerTrace, ParamValue p)
        {
            p.IsReadOnly = (markerMode == MarkerType.OFF);

            switch (markerTrace)
            {
                default:
                    break;

                case MarkerTrace.IqErrorVsTime:
                case MarkerTrace.MagnitudeError:
                case MarkerTrace.PhaseError:
                case MarkerTrace.CompositeEvm:
                    // The four chip-based traces share the chip time labels and the chips unit.
                    p.LabelFunc = markerMode == MarkerType.DELTA ? () => SoftpanelResources.MarkerChipDeltaTime : () => SoftpanelResources.MarkerChipTime;
                    SetUnit(p, SoftpanelResources.ChipsUnit, markerTrace);
                    break;

                case MarkerTrace.EnumSlotCde:
                case MarkerTrace.EnumSlotPeakCde:
                case MarkerTrace.EnumSlotFrequencyError:
                    p.LabelFunc = markerMode == MarkerType.DELTA ? () => SoftpanelResources.MarkerSlotDeltaTime : () => SoftpanelResources.MarkerSlotTime;
                    SetUnit(p, SoftpanelResources.SlotsUnit, markerTrace);
                    break;

                // The code-number axis gets a blank unit string, which SetUnit turns into no
                // units.
                case MarkerTrace.CompPeakCde:   // x-axis is code number
                    p.LabelFunc = markerMode == MarkerType.DELTA ? () => SoftpanelResources.MarkerCodeDeltaNumber : () => SoftpanelResources.MarkerCodeNumber;
                    SetUnit(p, " ", markerTrace);
                    break;
            }
        }

        /// <summary>
        /// CompPeakCde shows one decimal and no units. Every other trace shows whole numbers
        /// followed by the unit. For example, a slot X of 12.0 is formatted with "{0:f0}" as 12
        /// plus the slots unit.
        /// </summary>
        private static void SetUnit(ParamValue p, string unit, MarkerTrace markerTrace)
        {
            p.Converter = (ValueConverter)(markerTrace == MarkerTrace.CompPeakCde ? new SingleUnitConverter(unit, "{0:f1}") : new SingleUnitConverter(unit, "{0:f0}"));
            ((NumericParamValue)p).Units = markerTrace == MarkerTrace.CompPeakCde ? Units.NoUnits : new Units(unit);
        }

        /// <summary>
        /// The mode list offers POSITION, DELTA and OFF, with OFF as the default. The key names
        /// refer to entries in the measurement's data dictionary.
        /// </summary>
        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            MarkerSettingsPanelFactory mSetFactory = new MarkerSettingsPanelFactory(this.Measurement.DataDictionary, false); //marker properties is separted from others for Graphical markers
            List<object> typeList = new List<object>();
            typeList.Add(MarkerType.POSITION);
            typeList.Add(MarkerType.DELTA);
            typeList.Add(MarkerType.OFF);
            mSetFactory.RegisterMarkerXKey("MarkerXPosition", null, Units.NoUnits, null);
            mSetFactory.RegisterMarkerModeKey("MarkerTypeEnum", typeList, MarkerType.OFF, null);
            mSetFactory.RegisterZeroDeltaKey("ZeroDeltaAction");
            mSetFactory.RegisterAllMarkerOffKey("AllOffAction");
            mSetFactory.RegisterMarkerCouplingKey("CoupleMarkers");

            return mSetFactory;
        }

        /// <summary>
        /// Shares the "MarkerXPosition" and "ZeroDeltaAction" keys with the other factories, so all
        /// of them act on the same parameters.
        /// </summary>
        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            MarkerPeakSearchPanelFactory peakSearchPanelFactory = new MarkerPeakSearchPanelFactory(this.Measurement.DataDictionary);
            peakSearchPanelFactory.RegisterMarkerXKey("MarkerXPosition", null, Units.NoUnits, null);
            peakSearchPanelFactory.RegisterPeakSearchKey("PeakSearchAction");
            peakSearchPanelFactory.RegisterNextPeakKey("NextPeakAction");
            peakSearchPanelFactory.RegisterNextPeakRightKey("NextPeakRightAction");
            peakSearchPanelFactory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            peakSearchPanelFactory.RegisterMinimumPeakKey("MinSearchAction");
            peakSearchPanelFactory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            peakSearchPanelFactory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            return peakSearchPanelFactory;
        }

        /// <summary>
        /// Registers eight marker traces. These are the same eight that SetMarkerXLabelText
        /// handles: four chip-based, three slot-based and the code-number trace.
        /// </summary>
        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            MarkerPropertiesPanelFactory markerPropertiesPanelFactory = new MarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            markerPropertiesPanelFactory.RegisterMarkerXKey("MarkerXPosition", null, Units.NoUnits, null);
            markerPropertiesPanelFactory.RegisterReferenceMarkerKey("ReferenceTo");
            // Add the marker trace list
            List<object> markerTraceList = new List<object>();
            markerTraceList.Add(MarkerTrace.IqErrorVsTime);
            markerTraceList.Add(MarkerTrace.PhaseError);
            markerTraceList.Add(MarkerTrace.MagnitudeError);
            markerTraceList.Add(MarkerTrace.EnumSlotFrequencyError);
            markerTraceList.Add(MarkerTrace.CompPeakCde);
            markerTraceList.Add(MarkerTrace.EnumSlotCde);
            markerTraceList.Add(MarkerTrace.EnumSlotPeakCde);
            markerTraceList.Add(MarkerTrace.CompositeEvm);

            markerPropertiesPanelFactory.RegisterMarkerTraceKey("MarkerTraceEnum", markerTraceList, false, false);
            return markerPropertiesPanelFactory;
        }

        /// <summary>
        /// Adds the standard measurement bar over the shared view data.
        /// </summary>
        void AddMeasBar()
        {
            var vm = new MeasBarViewModelStandard(this.ViewData, this,
                this.ViewLocator.CreateChild("MeasBar", LocatorTokenFlags.None),
                ServiceContext);
            this.AddChild(vm, true, false);
        }

        /// <summary>
        /// Save uses the capture-buffer save view model with fixed flags false and true.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new CaptureBufSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, false, true);
        }

        /// <summary>
        /// Recall mirrors save with the capture-buffer recall view model and the same flags.
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new CaptureBufRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName, LocatorTokenFlags.None), ServiceContext, false, true);
        }

        /// <summary>
        /// Picks the Y-scale keys by the leaf token of the selected result's locator, so the case
        /// names must match the names given to CreateChild. Any result not listed, such as the
        /// polar or metrics views, leaves all four keys empty, and all four Amplitude controls are
        /// hidden. The code domain power case sets only the reference and scale per division, with
        /// a null converter, so its position and auto-scale controls are hidden.
        /// </summary>
        private void OnSelectedResultChanged(IViewModel viewModel)
        {
            string refLevelParam = String.Empty, scalePerDivParam = String.Empty, refPositionParam = String.Empty;
            string autoScaleParam = String.Empty;
            Units yUnit = null;
            ValueConverter yConverter = null;
            switch (viewModel.ViewLocator.LeafTokenName)
            {
                // Power and Metrics Vm
                case "GraphResultProxy":
                    refLevelParam = "Y Scale Ref CDP";
                    scalePerDivParam = "Y Scale Div CDP";
                    yUnit = UnitTerminations.DbUnits;
                    break;
                // EVM Vm
                case "Evm":
                    refLevelParam = "YScaleRefEvm";
                    scalePerDivParam = "YScaleDivEvm";
                    refPositionParam = "YScaleRefPosEvm";
                    autoScaleParam = "YScaleAutoEvm";
                    yUnit = UnitTerminations.PercentUnits;
                    yConverter = new PercentConverter("{0:f2}");
                    break;
                // Magnitude Error Vm
                case "MagError":
                    refLevelParam = "YScaleRefMag";
                    scalePerDivParam = "YScaleDivMag";
                    refPositionParam = "YScaleRefPosMag";
                    autoScaleParam = "YScaleAutoMag";
                    yUnit = UnitTerminations.PercentUnits;
                    yConverter = new PercentConverter("{0:f2}");
                    break;
                // Phase Error Vm
                case "PhaseError":
                    refLevelParam = "YScaleRefPhase";
                    scalePerDivParam = "YScaleDivPhase";
                    refPositionParam = "YScaleRefPosPhase";
                    autoScaleParam = "YScaleAutoPhase";
                    yUnit = new Units("°");
                    yConverter = new SingleUnitConverter("°", "{0:F2}");
                    break;
                // EVM Slot Vm
                case "SlotEvm":
                    refLevelParam = "Y Scale Ref CDE/EVM";
                    scalePerDivParam = "Y Scale Div CDE/EVM";
                    refPositionParam = "Y Scale RefPos CDE/EVM";
                    autoScaleParam = "Y Scale Auto CDE/EVM";
                    yUnit = UnitTerminations.PercentUnits;
                    yConverter = new PercentConverter("{0:f2}");
                    break;
                // Peak CDE Slot Vm
                case "PeakCde":
                    refLevelParam = "Y Scale Ref CDE/CDE";
                    scalePerDivParam = "Y Scale/Div CDE";
                    refPositionParam = "Y Scale RefPos CDE";
                    autoScaleParam = "Y Scale Auto CDE";
                    yUnit = UnitTerminations.DbUnits;
                    yConverter = new SingleUnitConverter("dB", "{0:F2}");
                    break;
                // Freq Error Slot Vm
                case "FreqError":
                    refLevelParam = "Y Scale Ref CDE/FreqError";
                    scalePerDivParam = "Y Scale Div CDE/FreqError";
                    refPositionParam = "Y Scale RefPos CDE/FreqError";
                    autoScaleParam = "Y Scale Auto CDE/FreqError";
                    yUnit = UnitTerminations.FrequencyUnits;
                    break;
                default:
                    break;

            }
            SetAmplitudeYScaleParameters(refLevelParam, scalePerDivParam, refPositionParam, autoScaleParam, yUnit, yConverter);
        }


        /// <summary>
        /// Each of the four Amplitude controls is handled on its own. A non-empty key rebinds the
        /// control to that data dictionary parameter and shows it. An empty key only hides the
        /// control and leaves its previous binding in place. Units and converter are set only on
        /// the two numeric controls, and they are set before the swap.
        /// </summary>
        private void SetAmplitudeYScaleParameters(string refLevelParam, string scalePerDivParam, string refPositionParam, string autoScaleParam, Units yUnit, ValueConverter yConverter)
        {
            NumericParamValue npRefLevel = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ReferenceLevel");
            // Update Y scale reference level param
            if (!String.IsNullOrEmpty(refLevelParam))
            {
                npRefLevel.Units = yUnit;
                npRefLevel.Converter = yConverter;
                // The swap expects a double parameter under this key, and the scale per division
                // key below is swapped the same way.
                npRefLevel.SafeSwapParam<IDoubleParameter>(this.Data, refLevelParam, null);
                npRefLevel.IsVisible = true;
            }
            else
            {
                npRefLevel.IsVisible = false;
            }
            NumericParamValue npScalePerDiv = this.ViewData.Amplitude.SafeGetValue<NumericParamValue>("ScalePerDivision");
            // Update Y scale per division param
            if (!String.IsNullOrEmpty(scalePerDivParam))
            {
                npScalePerDiv.Units = yUnit;
                npScalePerDiv.Converter = yConverter;
                npScalePerDiv.SafeSwapParam<IDoubleParameter>(this.Data, scalePerDivParam, null);
                npScalePerDiv.IsVisible = true;
            }
            else
            {
                npScalePerDiv.IsVisible = false;
            }
            ParamValue pRefPosition = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YRefPosition");
            // Update Y ref position param
            if (!String.IsNullOrEmpty(refPositionParam))
            {
                // The reference position is swapped as an enum parameter, unlike the two numeric
                // controls above.
                pRefPosition.SafeSwapParam<IEnumParameter>(this.Data, refPositionParam, null);
                pRefPosition.IsVisible = true;
            }
            else
            {
                pRefPosition.IsVisible = false;
            }
            ParamValue pAutoScale = this.ViewData.Amplitude.SafeGetValue<ParamValue>("YAutoScaling");
            // Update Y auto scaling param
            if (!String.IsNullOrEmpty(autoScaleParam))
            {
                // Auto scaling is swapped as a boolean parameter under the key chosen for the
                // selected result.
                pAutoScale.SafeSwapParam<IBooleanParameter>(this.Data, autoScaleParam, null);
                pAutoScale.IsVisible = true;
            }
            else
            {
                pAutoScale.IsVisible = false;
            }
        }
    }
}
