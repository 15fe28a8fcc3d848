/*
 * Sets up the tabs of the WCDMA ACP measurement setup dialog from the default list. The
 * constructor runs Initialize only for this exact type, then sets the dialog name. ConfigureTabs
 * removes "Meas Standard" and makes Settings the ACP settings panel. It adds a Radio tab backed by
 * the WCDMA standard panel and points Reference and Advanced at the ACP panels.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    class WcdmaAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public WcdmaAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(WcdmaAcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            //remove mode selection list from default view
            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(AcpSettingsPanelViewModel); // Settings

            //Add radio panel to meas settings
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList["Reference"] = typeof(AcpReferencePanelViewModel); // Reference level
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);  // Advanced
        }

    }
}
