/*
 * Meas Setup hardkey panel for in-band emissions. It titles itself with the Meas Setup resource
 * and picks its tabs from the view data. A Radio tab with the Bluetooth standard panel is added
 * only when the data carries an LEPhy value. Otherwise the panel shows just Settings and Limits.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
   internal class InBandEmissionsMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        // Constructors 
        public InBandEmissionsMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(vdata, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(InBandEmissionsMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        // Implementation
        protected void Initialize()
        {
            base.Initialize();
            // The title is read through a function, so it is looked up each time it is asked for,
            // not stored once.
            base.Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        /// <summary>
        /// TrySafeGetValue only tells whether LEPhy is present, and phyValue itself is not used.
        /// OrderedDictionary keeps insertion order, so the tabs appear in the order written.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            EnumParamValue phyValue;
            
            // Both Non-BLE and BLE
            if(viewData.TrySafeGetValue<EnumParamValue>("LEPhy", out phyValue))
            {
                TabList = new OrderedDictionary { { "Settings", typeof(InBandEmissionsSettingsPanelViewModel) }, { "Radio", typeof(BluetoothMeasStandardPanelViewModel) }, { "Limits", typeof(InBandEmissionsLimitsPanelViewModel)} };
            }

            // Non-BLE server
            else
            {
                TabList = new OrderedDictionary { { "Settings", typeof(InBandEmissionsSettingsPanelViewModel) }, { "Limits", typeof(InBandEmissionsLimitsPanelViewModel) }  };
            }
        }
    }
}
