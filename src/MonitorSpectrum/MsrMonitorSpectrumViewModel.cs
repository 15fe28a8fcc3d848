using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.SaveRecall;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Linq;

namespace Xsa.Presentation.MonitorSpectrum
{
    /// <summary>
    /// ViewModel to manage the Monitor Spectrum (also called Spectrum Monitor) measruement.
    /// </summary>
    public class MsrMonitorSpectrumViewModel: MonitorSpectrumViewModel
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the Xsa.Presentation.MonitorSpectrum
        /// .MsrMonitorSpectrumViewModel class.
        /// </summary>
        /// <param name="meas">The IMeasurementEx interface.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="locator">The locator.</param>
        /// <param name="serviceContext">The ServiceContext object.</param>
        public MsrMonitorSpectrumViewModel(IMeasurementEx meas, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
        : base(meas, parent, locator, serviceContext)
        {
            // Initialization runs only for this exact type. A subclass must call Initialize itself
            // after its own constructor has run, so it does not run twice.
            if (this.GetType() == typeof(MsrMonitorSpectrumViewModel))
            {
                this.Initialize();
            }
        }


        #endregion Constructors



        #region Methods


        /// <summary>
        /// Invoke all functions for initialization in order.
        /// </summary>
        protected void Initialize()
        {
            // CreateValuesInfo is called here directly, so the info carries whatever entries it
            // adds before the flag below is added.
            ValuesInfo info = CreateValuesInfo();
            info.MiscItems.Add("UsingExtGainBtsMs", true);

            // ViewData must exist before the carrier setup graph is built, because
            // CreateTraceResultViewModel passes this.ViewData to the new trace.
            ViewData = new MsrMonitorSpectrumViewData(
              this.Measurement, info,this.ServiceContext).GetInitialized();

            // A second trace view model is built for the carrier setup page. The "Graph" result
            // view is built separately, so the two are different instances.
            this.ViewData.MeasSetup.ValuesInfo.ViewModels.Add("Graph", CreateTraceDataForCarrierSetup(info));

            // Runs after ViewData and the carrier setup graph are in place, because the panel
            // overrides read ViewData.MeasSetup.
            base.Initialize();
            // Restores the saved view state last, once every view exists.
            RecallUserViewState();
        }

        /// <summary>
        /// Create the trace view used in the carrier setup page. It is the same as the graph, but has
        /// different visibility and position
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected IViewModel CreateTraceDataForCarrierSetup(ValuesInfo info)
        {
            // Goes through the overridden factory, so this trace is also an MSR trace view model
            // with result number 1.
            MonitorSpectrumTraceResultViewModel trace = CreateTraceResultViewModel(info);
            trace.IsMenuDropDownVisible = false;
            return trace;
        }

        /// <summary>
        /// Create the trace result view model. Need to create a MSR specific view, with extra
        /// traces.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected override MonitorSpectrumTraceResultViewModel CreateTraceResultViewModel(ValuesInfo info)
        {
            // Reads this.ViewData, so it must only be called after ViewData is assigned.
            MsrMonTraceResultViewModel viewModel = new MsrMonTraceResultViewModel(this.ViewData, info,
            this, this.ViewLocator.CreateChild("Graph"), ServiceContext);
            // The result number is fixed at 1 for every trace built here, including the carrier
            // setup copy.
            viewModel.ResultNumber = 1;
            return viewModel;
        }

        /// <summary>
        /// Add the Carrier Info view to the results views
        /// </summary>
        /// <param name="info"></param>
        /// <param name="gateViewInfo"></param>
        protected override void AddResultsViews(ValuesInfo info, ValuesInfo gateViewInfo)
        {
            // The base call must come first, because the graph looked up below is the one it
            // creates.
            base.AddResultsViews(info, gateViewInfo);

            // Grab the TraceResultView object created by the base class method above
            // so we can add it to the results object created below
            var graph = ChildViewModels.OfType<ResultViewModelEx>()
                            .FirstOrDefault(viewModel => viewModel.ViewLocator.LeafTokenName == "Graph");

            // Add carrier info
            MsrMonCarrierInfoViewModel carrierInfoViewModel
             = new MsrMonCarrierInfoViewModel(ViewData, this,ViewLocator.CreateChild("CarrierInfo"));
            // The carrier info view is registered as a child before it is placed in the
            // side-by-side view.
            AddChild(carrierInfoViewModel, true, false);

            // put carrier info and graph into a side-by-side result view
            DualHorizontalResultViewModel carrierInfo = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("Carrier Info"), ServiceContext);
            // The graph takes 0.65 of the width and the carrier info 0.35; the two shares add up
            // to 1.
            carrierInfo.SetSize(0.65, 0.35);
            // Its locator is "Carrier Info", with a space, which keeps it apart from the
            // "CarrierInfo" child created above.
            carrierInfo.SetName("Carrier Info");
            // The list order matches the SetSize order: the graph first, then carrier info.
            carrierInfo.SetResults(new System.Collections.Generic.List<ResultViewModelEx> { graph, carrierInfoViewModel });
            // Registered as an extra result view, alongside the views the base added.
            AddResultView(carrierInfo);
        }

        /// <summary>
        /// Add the View tab
        /// </summary>
        /// <param name="info"></param>
        protected override void AddDisplaySpecificValuesInfo(ValuesInfo info)
        {
            // Rename commands to be meas specific by MSR prefix.
            info.KeyMap.Add("McMonitorSpecCarrierAttribute", "MsrMonitorSpecCarrierAttribute");
            // The shared command keys are renamed with the Msr prefix, so the MSR measurement's
            // own commands are used. Each source key is added once.
            info.KeyMap.Add("McMonitorSpecSubBlockAttribute", "MsrMonitorSpecSubBlockAttribute");
            // Maps CarrierFreqType to the MSR-specific key.
            info.KeyMap.Add("CarrierFreqType", "MsrCarrierFreqType");

            // Create an empty view dialog button and add it to this viewmodel.
            SettingsPanelViewModelEx viewModel = new MsrMonMeasDisplayViewModel(this.Measurement, info, this,
                ViewLocator.CreateChild(SoftpanelResources.MeasDisplay), ServiceContext);
            // Stored under "MeasDisplayVM" so the display view model can be found by that key.
            info.ViewModels.Add("MeasDisplayVM", viewModel);
        }

        /// <summary>
        /// Receives ViewData.MeasSetup. In Initialize, the "Graph" entry was already added to that
        /// ValuesInfo before this runs.
        /// </summary>
        protected override void AddMeasSetupHardkeyPanel()
        {
            // Create an empty hardkey panel and add it to this viewmodel.
            MsrMonitorSpectrumMeasSetupHardkeyPanelViewModel viewModel
                = new MsrMonitorSpectrumMeasSetupHardkeyPanelViewModel(
                ViewData.MeasSetup, this, this.ViewLocator.CreateChild(
                "MeasSetup"),
                this.ServiceContext);
            // Registered as a child of this view model.
            this.AddChild(viewModel);
        }

        #region Save Recall Methods
        /// <summary>
        /// Create the save view model.
        /// </summary>
        /// <param name="childName">The string name of the child.</param>
        /// <returns>The new Save view model.</returns>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            // The childName argument is not used. The save view model is always built from
            // ViewData and this view model.
            return new MsrSaveViewModel(ViewData, this);
        }

        /// <summary>
        /// Create the Recall view model.
        /// </summary>
        /// <param name="childName">The string name of the child.</param>
        /// <returns>The new Recall view model.</returns>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            // The childName argument is not used. The recall view model always receives false as
            // its third argument.
            return new MsrRecallViewModel(ViewData, this, false);
        }
        #endregion

        #endregion Methods
    }
}
