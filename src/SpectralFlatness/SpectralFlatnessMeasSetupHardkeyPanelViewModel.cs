/*
 * Sets up the spectral flatness Meas Setup hardkey panel as four tabs and gives the panel its
 * title. Each tab key maps to the view model type that backs that tab.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using System.Windows;
using Agilent.SA.Instrument;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    public class SpectralFlatnessMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public SpectralFlatnessMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check leaves Initialize to a derived class's own constructor.
            if (GetType() == typeof(SpectralFlatnessMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, so the tabs appear as Settings, Meas
            // Standard, Limits, Advanced. Add throws on a duplicate key, so each tab name must be
            // unique.
            OrderedDictionary tabs = new OrderedDictionary();
            tabs.Add("Settings", typeof(SpectralFlatnessSettingsPanelViewModel));
            tabs.Add("Meas Standard", typeof(WLANMeasStandardPanelViewModel));
            tabs.Add("Limits", typeof(SpectralFlatnessLimitsPanelViewModel));
            tabs.Add("Advanced", typeof(SpectralFlatnessAdvancedPanelViewModel));

            this.TabList = tabs;
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
    }
}
