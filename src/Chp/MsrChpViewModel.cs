/*
 * Builds the MSR channel power view, swapping in MSR view data, trace, metrics, save and recall
 * view models through the base class's override points. It also adds a carrier information pane
 * beside the graph. Initialize remaps the center frequency key to the carrier reference frequency,
 * shows the CHP integration bandwidth, and replaces the graph entry in the setup values before the
 * base Initialize runs. The carrier info pane is built from the graph child found at that point,
 * so it follows the base Initialize, and the saved user view state is recalled last.
 */
namespace Xsa.Presentation.Chp
{
    #region Usings
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SaveRecall;
    using System.Collections.Generic;
    using System.Linq;

    #endregion Usings

    public class MsrChpViewModel : ChpViewModel
    {
        #region Constructors

        public MsrChpViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(MsrChpViewModel))
            {
                Initialize();
            }
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            // Uses the MSR override of ConfigValuesInfo below, so the center frequency remap is in
            // place before the view data is created.
            ValuesInfo viewInfo = ConfigValuesInfo();

            viewInfo.MiscItems.Add(
                "UsingExtGainBtsMs", true);

            ViewData = new MsrChannelPowerViewData(Measurement, viewInfo, ServiceContext).GetInitialized();

            // Marks the CHP Integration BW value visible in the measurement setup.
            ViewData.MeasSetup.ValuesInfo.VisibleState.Add("CHP Integration BW", true);

            MsrMeasStandardViewData.AddMeasStandardViewData(
                this.ViewData.MeasSetup, 
                false);

            // override to replace MsrMeasStandardViewData's setting on the graph trace data
            this.ViewData.MeasSetup.ValuesInfo.ViewModels.Add(
                "Graph",
                this.CreateTraceDataForCarrierSetup(viewInfo));

            base.Initialize();

            // Searches children already added, so it must come after base.Initialize.
            AddCarrierInfoView();

            this.RecallUserViewState();
        }

        /// <summary>
        /// Customization load measurement config parameters
        /// </summary>
        protected override ValuesInfo ConfigValuesInfo()
        {
            // Keeps the base mapping but redirects ViewCenterFreq to the CarrierRefFreq key and
            // gives it the matching label.
            ValuesInfo viewinfo = base.ConfigValuesInfo();
            viewinfo.KeyMap["ViewCenterFreq"] = "CarrierRefFreq";
            viewinfo.LabelFuncs.Add("ViewCenterFreq", SoftpanelResources.Methods.CarrierRefFreq);
            return viewinfo;
        }

        protected IViewModel CreateTraceDataForCarrierSetup(ValuesInfo info)
        {
            var vm = this.GetTraceView(info);
            // The trace is marked as result 1 and its menu dropdown is hidden.
            vm.ResultNumber = 1;

            vm.IsMenuDropDownVisible = false;
            return vm;
        }

        private void AddCarrierInfoView()
        {
            // Takes the first child result view whose locator leaf is Graph. FirstOrDefault yields
            // null when no such child exists.
            var traceGraph = this.ChildViewModels.OfType<ResultViewModelEx>().FirstOrDefault(viewModel => (viewModel.ViewLocator.LeafTokenName == "Graph"));
            var viewModel = new MsrChpCarrierInfoViewModel(
               this.ViewData,
               this,
               this.ViewLocator.CreateChild("CarrierInfo"));
            this.AddChild(viewModel);

            var statusView = new DualHorizontalResultViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild("Carrier Info"),
                this.ServiceContext);
             
            // The graph is listed first and the carrier info view second, in the same order as the
            // size pair.
            statusView.SetSize(0.65, 0.35);
            statusView.SetName("Carrier Info");

            statusView.SetResults(new List<ResultViewModelEx>() { traceGraph, viewModel });
            this.AddResultView(statusView);
        }

        protected override void AddMeasSetupHardkeyPanel()
        {
            this.AddChild(new MsrChpMeasSetupHardkeyPanelViewModel(
                this.ViewData.MeasSetup,
                this,
                this.ViewLocator.CreateChild("MeasSetup"),
                this.ServiceContext));
        }

        /// <summary>
        /// Returns the MSR trace view model under the Graph locator, which AddCarrierInfoView later
        /// searches for.
        /// </summary>
        protected override ChpTraceViewModel GetTraceView(ValuesInfo info)
        {
            return new MsrChpTraceViewModel(
                this.ViewData,
                info,
                this,
                this.ViewLocator.CreateChild("Graph"),
                this.ServiceContext);
        }

        /// <summary>
        /// Returns the MSR metrics view model in place of the base metrics panel.
        /// </summary>
        protected override ChpMetricsViewModel GetMetricsResult()
        {
            return new MsrChpMetricsViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild("MetricsResult"),
                this.ServiceContext);
        }

        /// <summary>
        /// The childName argument is not used; the save view is built from ViewData alone.
        /// </summary>
        protected override SaveViewModel CreateSaveViewModel(string childName)
        {
            return new MsrSaveViewModel(
                this.ViewData,
                this);
        }

        /// <summary>
        /// Like save, this ignores childName and passes false to the MSR recall view model.
        /// </summary>
        protected override RecallViewModel CreateRecallViewModel(string childName)
        {
            return new MsrRecallViewModel(this.ViewData, this, false);
        }

        
        #endregion Methods
    }
}
