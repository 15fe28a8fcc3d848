/*
 * Sets up the tabs of the CMMB ACP measurement setup dialog by editing the default tab list. The
 * constructor runs Initialize only for this exact type, then sets the dialog name. ConfigureTabs
 * drops "Meas Standard" and points Settings at the ACP settings panel. It inserts a Radio tab
 * backed by the WCDMA standard panel and sets Reference and Advanced to the ACP panels.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    class CmmbAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public CmmbAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(CmmbAcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
            
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

         /// <summary>
        /// Configures the measurement setup dialog
        /// </summary>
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
