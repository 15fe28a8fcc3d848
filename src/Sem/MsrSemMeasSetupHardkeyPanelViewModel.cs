/*
 * Sets up the Meas Setup hardkey panel for the Msr SEM measurement from an empty ordered tab list
 * rather than the default one. Settings, Carrier and Reference come first, then the tabs from
 * MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs, then Advanced and Global. Initialize runs from
 * the constructor only for this exact type.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    internal class MsrSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public MsrSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MsrSemMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = new OrderedDictionary();

            // Create SEM Tabs
            TabList["Settings"] = typeof (SemSettingsPanelViewModel);
            TabList["Carrier"] = typeof (SemCarrierPanelViewModel);
            TabList["Reference"] = typeof (SemReferencePanelViewModel);

            // The tab list keeps insertion order, so the common tabs land between Reference and
            // Advanced.
            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, true);

            // Advanced gets a HardkeyPanelTabInfo that carries its own title, instead of a bare
            // view-model type.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
            TabList["Global"] = typeof(GlobalPanelViewModel);
        }
    }
}
