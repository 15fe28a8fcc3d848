/*
 * Builds the sweep configuration settings panel by adding the values named in the view data and
 * taking the panel name from resources.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(SweepConfigPanelView))]
    internal class SweepConfigPanelViewModel : SettingsPanelViewModelEx
    {
        public SweepConfigPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Derived classes skip initialization here.
            if (GetType() == typeof(SweepConfigPanelViewModel))
            {
                this.Initialize();
            }
        }

        new protected void Initialize()
        {
            base.Initialize();

            // Without view data no values are added, but the panel is still named.
            if(this.ViewData != null)
            this.AddValuesByName(this.ViewData);

            this.Name.GetFunction = () => SoftpanelResources.Methods.SweepConfig;
        } 

    }
}
