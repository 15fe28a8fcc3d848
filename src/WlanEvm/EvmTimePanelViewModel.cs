using Agilent.SA.Vsa;
namespace Xsa.Presentation.WlanEvm
{
    using System;

    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    /// <summary>
    /// Viewmodel for view that contains Time parameters
    /// </summary>
    [View(typeof(EvmTimePanelView))]
    internal class EvmTimePanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of EvmTimePanelViewModel
        /// </summary>
        /// <param name="viewData">view data to use</param>
        /// <param name="parent">parent view model</param>
        /// <param name="viewLocator">locator of this view</param>
        /// <param name="serviceContext">service context to use</param>
        public EvmTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed, so a derived class can
            // call it itself once its own state is ready.
            if (this.GetType() == typeof(EvmTimePanelViewModel))
            {
                this.Initialize();
            }
            this.Name.GetFunction = SoftpanelResources.Methods.Time;
            ValueUtils.AddValuesByName(this, viewData, null, null);

            // The dialog child is created after the panel values are added, so the capture-time
            // entry comes after them in the panel.
            AddCaptureTimeDiagram();
        }
       
        private void AddCaptureTimeDiagram()
        {
            EvmTimeDialogViewModel captureTimeDiagram = new EvmTimeDialogViewModel(this.ViewData, this, this.ViewLocator.CreateChild("CaptureTime"), this.ServiceContext);
            // The dialog view model is a registered child of this panel, and its view locator is
            // created under the "CaptureTime" name.
            this.AddChild(captureTimeDiagram, true);

            var subView = new ActionValue("MeasTime", null);
            subView.LabelFunc = SoftpanelResources.Methods.MeasTimeDiagramTwoLine;
            // The lambda captures this single dialog instance, so each open shows the same view
            // model with its current state.
            subView.Action = () => { this.NavigationService.OpenDialog(captureTimeDiagram); };

            this.AddValue(subView);
        }
    }
}
