/*
 * Builds the Rho time settings panel, shown through RhoTimePanelView. It names the panel with the
 * Time resource, adds the view data's values by name, and attaches a capture-time diagram child
 * plus an action that opens that diagram as a dialog.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Rho
{
    using System;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Agilent.SA.Application.ResourceCatalog;

    [View(typeof(RhoTimePanelView))]
    internal class RhoTimePanelViewModel : SettingsPanelViewModelEx
    {
        public RhoTimePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Unlike the guarded Initialize, the naming, value and diagram steps below run for
            // derived types as well.
            if (GetType() == typeof(RhoTimePanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Time;

            ValueUtils.AddValuesByName(this, viewData, null, null);

            AddCaptureTimeDiagram();
        }

        private void AddCaptureTimeDiagram()
        {
            var captureTimeDiagram = new RhoCaptureTimeDiagramViewModel(ViewData, this,
                ViewLocator.CreateChild("CaptureTime"), ServiceContext);
            AddChild(captureTimeDiagram, true);

            var action = new ActionValue("CaptureTimeDiagram");
            action.LabelFunc = SoftpanelResources.Methods.CaptureTimeDiagram;
            // The closure keeps the diagram created above, so every invocation reopens that same
            // child instance.
            action.Action = () => { NavigationService.OpenDialog(captureTimeDiagram); };

            AddValue(action);
        }
    }
}
