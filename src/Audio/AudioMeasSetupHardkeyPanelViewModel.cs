/*
 * Measurement-setup hardkey panel for the audio measurement, titled MeasSetup, whose tabs are
 * fixed to Settings and Filters.
 */
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Audio
{
    public class AudioMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public AudioMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(AudioMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
        /// <summary>
        /// Ignores the passed view data and always uses the default tab list, so the tabs never
        /// vary with the setup.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
             TabList = GetDefaultTabList();
        }

        protected override OrderedDictionary GetDefaultTabList()
        {
            // OrderedDictionary keeps insertion order, so Settings is listed before Filters. Each
            // key maps to the view model type and the title for that tab.
            var tabs = new OrderedDictionary();
            tabs.Add("Settings", new HardkeyPanelTabInfo(typeof(SettingsPanelViewModel), SoftpanelResources.Methods.Settings));
            tabs.Add("Filters", new HardkeyPanelTabInfo(typeof(FilterPanelViewModel), SoftpanelResources.Methods.Filters));

            return tabs;
        }
    }
}
