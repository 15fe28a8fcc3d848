/*
 * Builds the GSM frequency hardkey panel. The outer view model names itself after the frequency
 * resource and then creates one settings child panel that shares the same view data. That child
 * fills itself with values taken by name from the view data. Each class runs Initialize from its
 * constructor only when the object is exactly its own type, so a derived class runs its own
 * initialization instead.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class GsmFrequencyHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public GsmFrequencyHardkeyPanelViewModel(IViewDataEx freqViewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(freqViewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(GsmFrequencyHardkeyPanelViewModel))
            {
                Initialize();
            }

            // The child gets the same view data and a locator child named "Settings", and its name
            // comes from the Settings resource method.
            var settingsPanel = new GsmFrequencyPanelViewModel(freqViewData, this, ViewLocator.CreateChild("Settings"), ServiceContext);
            settingsPanel.Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Settings;
            AddChild(settingsPanel, true, false);
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = () => SoftpanelResources.Frequency;
        }
    }

    [View(typeof(GsmFrequencyPanelView))]
    internal class GsmFrequencyPanelViewModel : SettingsPanelViewModelEx
    {
        public GsmFrequencyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(GsmFrequencyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Without view data, the settings panel is left with no values added.
            if (ViewData != null)
            {
                this.AddValuesByName(ViewData);
            }
        }
    }
}
