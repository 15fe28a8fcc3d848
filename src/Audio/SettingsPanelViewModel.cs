/*
 * Settings tab view model for the audio measurement setup, shown through SettingsPanelView. During
 * Initialize it adds every value from its view data by name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
    [View(typeof(SettingsPanelView))]
    public class SettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public SettingsPanelViewModel(IViewDataEx viewData,
            IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class must call it
            // itself after its own construction.
            if (GetType() == typeof(SettingsPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
