/*
 * EMI variant of the limit property panel for the limit at the given index. It attaches
 * EmiLimitPropertyPanelView and runs the base Initialize with the view data, but only when this
 * exact type is constructed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi
{
    [View(typeof(EmiLimitPropertyPanelView))]
    class EmiLimitPropertyPanelViewModel : LimitPropertyPanelViewModel
    {
        public EmiLimitPropertyPanelViewModel(IViewDataEx viewData, int index, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, index, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EmiLimitPropertyPanelViewModel))
            {
                Initialize(viewData);
            }
        }
    }
}
