/*
 * Builds the trace hardkey panel for the complex spectrum measurement: after base setup it adds
 * one settings child that shows the trace panel view, and gives both the child and this panel
 * titles resolved from resources when read.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ComplexSpectrum
{
    public class TraceHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public TraceHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs only for the exact type, so subclass instances are not set up from this
            // constructor.
            if (GetType() == typeof(TraceHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            var settingsPanelVm = new StdSettingsPanelViewModel<TracePanelView>(ViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext);
            settingsPanelVm.Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Settings;
            AddChild(settingsPanelVm, true);

            this.Name.GetFunction = () =>
            {
                return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Trace;
            };
        }
    }
}
