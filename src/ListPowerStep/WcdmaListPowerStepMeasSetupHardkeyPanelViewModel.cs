/*
 * Provides the meas setup hardkey panel for WCDMA list power step. Initialize sets the panel name
 * after base setup. ConfigureTabs starts from the default tabs, removes Meas Standard, Advanced
 * and Reference, then puts a Radio tab first.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListPowerStep
{
    /// <summary>
    /// Contains the view model for the LPS Meas Setup Softkey Panel
    /// </summary>
    public class WcdmaListPowerStepMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public WcdmaListPowerStepMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only this exact type initializes here; a subclass must call Initialize itself.
            if (GetType() == typeof(WcdmaListPowerStepMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
           
            base.Initialize();
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
         
        }
      
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // For ListPowerStep 
            //Remove the items we do not use            
            TabList.Remove("Meas Standard");
            TabList.Remove("Advanced");
            TabList.Remove("Reference");

            //Add items
            TabList.Insert(0, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Radio));
        }
    }
}
