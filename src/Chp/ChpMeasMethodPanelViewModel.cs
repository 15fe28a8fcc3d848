/*
 * Builds the Meas Method settings tab of channel power setup. Its title is set from the MeasMethod
 * resource, and its values are bound by name from the view data.
 */
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpMeasMethodPanelView))]
    public class ChpMeasMethodPanelViewModel : SettingsPanelViewModelEx
    {
        public ChpMeasMethodPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so subclasses control their own
            // initialization.
            if (GetType() == typeof(ChpMeasMethodPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasMethod;

            // Values are bound only after Initialize and the name are set.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
