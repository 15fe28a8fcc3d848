/*
 * Measurement setup hardkey panel that rebuilds the default tab list. It removes Meas Standard,
 * Advanced and Reference, points Settings at CdpSettingsPanelViewModel, and inserts Radio, Sync,
 * Time and ChannelLayer. As with the graph view model, Initialize runs from the constructor only
 * for the exact type.
 */
using System.Collections.Generic;
using System.Linq;
using Xsa.Presentation.Cdp;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class CdpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public CdpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Derived types skip this call, so initialization does not run before their own
            // constructor body.
            if (GetType() == typeof(CdpMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Delayed copy from the resource
            this.Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Removals come before the inserts, so indexes 1 to 4 count within the trimmed list.
            // This places the new tabs directly after the first remaining tab.
            TabList = GetDefaultTabList();
            TabList.Remove("Meas Standard");
            TabList.Remove("Advanced");
            TabList.Remove("Reference");

            TabList["Settings"] = typeof(CdpSettingsPanelViewModel);

            // Radio is the only inserted tab given a label function; the others are registered by
            // view model type alone.
            TabList.Insert(1, "Radio", new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio));

            TabList.Insert(2, "Sync", typeof(CdpSyncPanelViewModel));
            TabList.Insert(3, "Time", typeof(CdpTimePanelViewModel));
            TabList.Insert(4, "ChannelLayer", typeof(WcdmaChannelLayerPanelViewModel));
        }        
    }
}
