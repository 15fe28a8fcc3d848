/*
 * Provides the standard ACP Settings panel. The constructor runs Initialize only for this exact
 * type and names the panel with the settings title. It then calls AddAcpSettingPanel to add the
 * parameter values and, unless suppressed, the two table launchers.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    [View(typeof(AcpSettingsPanelView))]
    public class AcpSettingsPanelViewModel : AcpSettingsPanelViewModelBase
    {
        public AcpSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(AcpSettingsPanelViewModel))
            {
                this.Initialize();
            }

            //set custom name
            ((IViewModelEx)this).Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;

            //Add additional configuration tables
            AddAcpSettingPanel(viewData);
        }
    }
}
