/*
 * Measurement-setup hardkey panel for the frequency counter: it takes its name from the MeasSetup
 * resource and exposes a single Settings tab backed by MeasSetupSettingsPanelViewModel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Specialized;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.FreqCounter
{
    public class FreqCounterMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public FreqCounterMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FreqCounterMeasSetupHardkeyPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            // Assigned after base initialization, so this panel's name comes from the MeasSetup
            // resource.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, so tab order follows entry order; each
            // entry pairs a key with the tab's view-model type and its label function.
            var table = new OrderedDictionary {
                { "Settings", new HardkeyPanelTabInfo(typeof(MeasSetupSettingsPanelViewModel), SoftpanelResources.Methods.Settings) },
            };
            TabList = table;
        }
    }
}
