/*
 * Shows the settings view data as a panel, drawn by FspSettingsPanelView. The panel takes every
 * value from its view data except "Current RSRLC Mode" and "PreferencesDialog", and uses a
 * localized resource as its title.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Fsp
{
    [ViewAttribute(typeof(FspSettingsPanelView))]
    class FspSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public FspSettingsPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // As in the other view models here, only the exact type runs Initialize from the
            // constructor.
            if (this.GetType() == typeof(FspSettingsPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            string[] ignoreList = { "Current RSRLC Mode", "PreferencesDialog" };
            // Values named in ignoreList are left out of the panel; the preferences dialog action
            // is opened from the hardkey panel instead.
            ValueUtils.IncludeValuesByName(this, ViewData, ignoreList);

            this.Name.GetFunction = () => SoftpanelResources.ScpilcSettings;
        }

    }
}
