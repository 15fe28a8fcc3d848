/*
 * View model for the CEVM settings panel, shown through CevmSettingPanelView by its View
 * attribute. It initializes itself only when it is the exact type, and then registers values by
 * name from the view data it is given.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LteAdvCevm
{
    [View(typeof (CevmSettingPanelView))]
    internal class CevmSettingPanelViewModel
    : SettingsPanelViewModelEx
    {
        public CevmSettingPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
        : base(viewData, parent, viewLocator, serviceContext)
        {

            // Subclasses skip this Initialize call, which lets them run their own initialization.
            if (GetType() == typeof (CevmSettingPanelViewModel))
            {
                this.Initialize();
            }

            ValueUtils.AddValuesByName(this, viewData);

        }
    }
}
