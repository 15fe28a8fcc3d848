/*
 * Builds the Limits settings tab of channel power setup. Its title is set from the Limits
 * resource, and its values are bound by name from the view data.
 */
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpLimitsPanelView))]
    public class ChpLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        public ChpLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so subclasses control their own
            // initialization.
            if (GetType() == typeof(ChpLimitsPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.Limits;

            // Values are bound only after Initialize and the name are set.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
