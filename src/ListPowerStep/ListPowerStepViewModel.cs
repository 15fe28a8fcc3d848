/*
 * Builds the on-screen layout for a list power step measurement. Initialize sets a 25 ms interval
 * and gets view data from a subclass hook. It then attaches hardkey panels, a block diagram, a
 * measurement bar and four result views as children, each under its own child locator, and finally
 * recalls the user's saved view state. Subclasses supply the measurement setup panel and the view
 * data, and must call Initialize themselves. A second, smaller class builds a measurement-bar
 * block holding frequency, radio device and WCDMA entries.
 */
using System;
using System.Windows;
using System.Collections.Generic;


using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;

using Keysight.XFramework.Presentation;

using Locator = Keysight.XFramework.Common.Locator;
using ServiceContext = Keysight.XFramework.Common.ServiceContext;
using LocatorTokenFlags = Keysight.XFramework.Common.LocatorTokenFlags;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// Base view model shared by list power step variants; everything it builds reads from the
    /// ViewData returned by CreateViewData.
    /// </summary>
    public abstract class ListPowerStepViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Called from Initialize between the marker and trace panels, so a subclass panel takes
        /// that place in the child order.
        /// </summary>
        protected abstract void AddMeasSetupHardkeyPanel();

        /// <summary>
        /// Receives a ValuesInfo already holding the "UsingExtGainBtsMs" flag; the returned object
        /// becomes ViewData and must expose Frequency, Amplitude, Display, Trigger and Sweep.
        /// </summary>
        protected abstract MeasurementViewData CreateViewData(ValuesInfo info);
        
        public ListPowerStepViewModel(IMeasurementEx measurement, IViewModel parent, 
            Locator locator, ServiceContext serviceContext) : 
            base(measurement, parent, locator, serviceContext)
        {
            // The class is abstract, so the runtime type is always a subclass and this check never
            // passes here; a deriving constructor has to call Initialize itself.
            if (GetType() == typeof(ListPowerStepViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Order matters: ViewData is set before any panel is built because every panel reads it,
        /// and the saved view state is recalled only after all children exist.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Interval of 25 milliseconds (days, hours, minutes, seconds, milliseconds
            // constructor).
            Interval = new TimeSpan(0, 0, 0, 0, 25);
            ValuesInfo valuesInfo = new ValuesInfo();
            // Flag handed to CreateViewData through MiscItems under the key "UsingExtGainBtsMs",
            // set to true before the view data exists.
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            ViewData = CreateViewData(valuesInfo);
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddInputOutputHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBlockDiagram();
            AddMeasBar();
            AddResults();

            // Runs last so the restored state can apply to every child and result view added
            // above.
            RecallUserViewState();
        }

        /// <summary>
        /// Result numbers are fixed: 1 measurement list, 2 parameter list, 3 result metrics, 4 and
        /// 5 the two halves of the RF envelope. The categories are read from Data once and shared
        /// by the list and metrics views.
        /// </summary>
        private void AddResults()
        {
            var resultCategories = LPSUtil.GetResultCategories(Data);
            AddMeasurementListView(resultCategories);
            AddParameterListView();
            AddResultMetricsView(resultCategories);
            AddRFEnvelopeView();
        }

        private void AddMeasurementListView(ICategory[] resultCategories)
        {
            // The locator child name ("MeasurementList") identifies this view's state, so renaming
            // it affects what RecallUserViewState finds.
            var lpsMeasVM = new LpsTableFormMeasListViewModel(ViewData, this, ViewLocator.CreateChild("MeasurementList"), ServiceContext, resultCategories);
            lpsMeasVM.ResultNumber = 1;
            AddChild(lpsMeasVM);
            // Each result is registered twice: as a child for updates, and wrapped in a named
            // result set so it can be shown as a selectable view.
            SingleResultMetricsViewModel resultView = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasurementListResultSet"), ServiceContext);
            resultView.SetName("Measurement List");
            resultView.SetResults(new List<ResultViewModelEx>() { lpsMeasVM });
            AddResultView(resultView);
        }

        private void AddResultMetricsView(ICategory[] resultCategories)
        {
            var lpsResultMetricsVM = new LPSTableFormResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("ResultMetrics"), ServiceContext, resultCategories);
            lpsResultMetricsVM.ResultNumber = 3;
            AddChild(lpsResultMetricsVM);
            SingleResultMetricsViewModel resultView = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("ResultMetricsResultSet"), ServiceContext);
            resultView.SetName("Result Metrics");
            resultView.SetResults(new List<ResultViewModelEx>() { lpsResultMetricsVM });
            AddResultView(resultView);
        }
        private void AddParameterListView()
        {
            // Unlike the other results, this one is created without the ServiceContext.
            var paramListVM = new SamParameterListViewModel(ViewData, this, ViewLocator.CreateChild("ParameterList"));
            paramListVM.ResultNumber = 2;
            AddChild(paramListVM);
            SingleResultMetricsViewModel resultView = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("ParameterListResultSet"), ServiceContext);
            resultView.SetName("Parameter List");
            resultView.SetResults(new List<ResultViewModelEx>() { paramListVM });
            AddResultView(resultView);
        }

        private void AddRFEnvelopeView()
        {
            var rfEnvelopeTraceVM = new RfEnvelopeTraceResultViewModel(ViewData, this, ViewLocator.CreateChild("TraceResult"), ServiceContext);
            rfEnvelopeTraceVM.ResultNumber = 4;
            AddChild(rfEnvelopeTraceVM);
            var metricsVM = new RfEnvelopeMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MetricsResult"), ServiceContext);
            metricsVM.ResultNumber = 5;
            AddChild(metricsVM);
            DualHorizontalResultViewModel resultView = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("RfEnvelope"), ServiceContext);
            // Sizes the dual view 2.0 by 1.0, giving it a wider layout than the single-result
            // sets.
            resultView.SetSize(2.0,1.0);
            resultView.SetName("RF Envelope");
            // The trace comes first and the metrics second, matching result numbers 4 and 5.
            resultView.SetResults(new List<ResultViewModelEx>() { rfEnvelopeTraceVM, metricsVM });
            AddResultView(resultView);
        }

        /// <summary>
        /// Virtual so a variant can supply its own frequency panel; it is still called at the same
        /// point in Initialize.
        /// </summary>
        protected virtual void AddFrequencyHardkeyPanel()
        {
            IViewModel frequencyPanelVM = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this,
                ViewLocator.CreateChild("Frequency"), ServiceContext);
            AddChild(frequencyPanelVM);
        }

        private void AddAmplitudeHardkeyPanel()
        {
            // The cast requires ViewData.Amplitude to be an AmplitudeViewData; any other type
            // throws InvalidCastException here.
            SettingsPanelViewModelEx yScaleVM = new LpstAmplitudeYScaleViewModel(((AmplitudeViewData)ViewData.Amplitude).YScale, this,
                ViewLocator.CreateChild(SoftpanelResources.YScale), ServiceContext);
            // The Y-scale view model is stored in the amplitude MiscItems before the amplitude
            // panel is constructed, so the panel can find it under "AmplitudeYScaleVM".
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", yScaleVM);
            IViewModel amplitudePanelVM = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this,
                ViewLocator.CreateChild("Amplitude"), ServiceContext);
            AddChild(amplitudePanelVM);
        }

        private void AddDisplayHardkeyPanel()
        {
            ValuesInfo info = new ValuesInfo();
            // Fills the default key map into a fresh ValuesInfo; the measurement display view
            // model is then added under "MeasDisplayVM" before the panel reads it.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, false, true);
            info.ViewModels.Add("MeasDisplayVM", new SamMeasDisplayViewModel(ViewData.Display, this));
            IViewModel displayPanelVM = new DisplayHardkeyPanelViewModel(ViewData.Display, info, this,
                ViewLocator.CreateChild("Display"), ServiceContext);
            AddChild(displayPanelVM);
        }

        private void AddInputOutputHardkeyPanel()
        {
            IViewModel io = new InputOutputHardkeyPanelViewModel(ViewData, this,
                ViewLocator.CreateChild("InputOutput"), ServiceContext);
            AddChild(io);
        }

        private void AddBwHardkeyPanel()
        {
            // Bandwidth, marker and trace get blank panels that take the Measurement rather than
            // view data, each named by its SoftpanelResources method.
            IViewModel bwVM = new BlankHardkeyPanelViewModel(Measurement, this,
                 ViewLocator.CreateChild("Bandwidth"), ServiceContext, SoftpanelResources.Methods.BandWidth);
            AddChild(bwVM);
        }

        private void AddMarkerHardkeyPanel()
        {
            IViewModel markerPanelVM = new BlankHardkeyPanelViewModel(Measurement, this,
                ViewLocator.CreateChild("Marker"), ServiceContext, SoftpanelResources.Methods.Marker);
            AddChild(markerPanelVM);

            IViewModel peakSearchPanelVM = new PeakSearchHardkeyPanelViewModel(Measurement,
                this, ViewLocator.CreateChild("PeakSearch"), ServiceContext, null);
            AddChild(peakSearchPanelVM);
        }

        private void AddTraceHardkeyPanel()
        {
            IViewModel blankTracePanelVM = new BlankHardkeyPanelViewModel(Measurement, this,
                 ViewLocator.CreateChild("Trace"), ServiceContext, SoftpanelResources.Methods.Trace);
            AddChild(blankTracePanelVM);
        }

        private void AddTriggerHardkeyPanel()
        {
            IViewModel triggerPanelVM = new TriggerHardkeyPanelViewModel(ViewData.Trigger, this,
                ViewLocator.CreateChild("Trigger"), ServiceContext);
            AddChild(triggerPanelVM);

        }

        protected void AddSweepHardkeyPanel()
        {
            // Registers into the sweep view data's own ValuesInfo, not a new one, so the X-scale
            // view model and callback must be added before the sweep panel is created.
            ValuesInfo info = ViewData.Sweep.ValuesInfo;
            SettingsPanelViewModelEx xScaleVM =
                new SweepXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            info.ViewModels.Add("SweepXScaleVM", xScaleVM);
            // Callback stored under "ResultSetOrResultChanged"; the handler below has an empty
            // body.
            info.Callbacks.Add("ResultSetOrResultChanged", new Action<IViewModel>(OnXScaleResultSetOrResultChanged));
            IViewModel sweepPanelVM = new SweepHardkeyPanelViewModel(ViewData.Sweep, this,
                ViewLocator.CreateChild("Sweep"), ServiceContext);
            AddChild(sweepPanelVM);
        }

        private void OnXScaleResultSetOrResultChanged(IViewModel viewModel)
        {
        }

        protected void AddBlockDiagram()
        {
            IQBlockDiagramSelector blkViewModel = new IQBlockDiagramSelector(ViewData, this,
                ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true);
            AddChild(blkViewModel);
        }

        /// <summary>
        /// Virtual so a variant can replace the measurement bar; the default uses the list power
        /// step bar view model.
        /// </summary>
        protected virtual void AddMeasBar()
        {
            IViewModel measBarPanelVM = new ListPowerStepMeasBarViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasBar"), ServiceContext);
            AddChild(measBarPanelVM);
        }
    }

    /// <summary>
    /// Pairs this view model with the MeasBarBlockGView view.
    /// </summary>
    [View(typeof(MeasBarBlockGView))]
    class ListPowerStepMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public ListPowerStepMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : 
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only when the object is exactly this type; a subclass must call it
            // after its own construction.
            if (GetType() == typeof(ListPowerStepMeasBarBlockGViewModel))
            {
                Initialize();
            }
        }
        
        private void Initialize()
        {
            // Base setup runs first, then frequency, radio device and WCDMA entries are added in
            // that order.
            base.Initialize();
            AddFrequency();
            AddRadioDevice();
            AddWcdmaComponents();
        }
    }
}
