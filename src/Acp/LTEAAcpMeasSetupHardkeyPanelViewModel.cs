/*
 * Configures the tabs of the LTE-Advanced ACP measurement setup dialog. The constructor runs
 * Initialize only for this exact type and then names the dialog. ConfigureTabs swaps in the LTE-A
 * settings and reference panels. It inserts Radio and Component Carriers tabs and keeps "Meas
 * Standard", pointing it at the LTE panel. Advanced uses the shared ACP advanced panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.LTEA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Acp
{
    class LTEAAcpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        /// <summary>
        /// Displays the Measurement Setup dialog
        /// </summary>
        public LTEAAcpMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(LTEAAcpMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            ((IViewModelEx)this).Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList["Settings"] = typeof(LTEAAcpSettingsPanelViewModel); // Settings
            TabList["Reference"] = typeof(LTEAAcpReferencePanelViewModel); // Reference level

            // Add radio panel after mode for LTE TDD
            TabList.Insert(2, "Radio", typeof(LteRadioViewModel));
            //Add CC Radio tab
            TabList.Insert(3, "Component Carriers", typeof(LteCcViewModel));
            TabList["Meas Standard"] = typeof(LteMeasStandardViewModel);
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<AcpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);  // Advanced
        }

    }
}
