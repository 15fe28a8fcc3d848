/*
 * Configures the Meas Setup hard-key panel of the spot frequency measurement, including which tabs
 * it shows and the label it carries.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
        using System.Collections.Generic;
        using Agilent.SA.Application.ResourceCatalog;
        using Agilent.SA.Measurements.SpotFrequency;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;
        using Keysight.SA.Data;

        internal class SpotFreqMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
        {
            public SpotFreqMeasSetupHardkeyPanelViewModel(IViewDataEx vdata,
                IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(vdata, parent, viewLocator, serviceContext)
            {
                if (this.GetType() == typeof(SpotFreqMeasSetupHardkeyPanelViewModel))
                {
                    Initialize();
                }

                // This is set after the exact-type check, so subclasses also get this label unless
                // they replace it later.
                Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
            }

            /// <summary>
            /// Starts from the default tab list and points the Settings and Advanced tabs at the
            /// spot frequency panels. It then drops the Global and Meas Standard tabs, so the panel
            /// shows only the tabs left in the list.
            /// </summary>
            protected override void ConfigureTabs(MeasSetupViewData viewData)
            {
                this.TabList = GetDefaultTabList();
                this.TabList["Settings"] = typeof(SpotFreqSettingsPanelViewModel);
                this.TabList["Advanced"] = typeof(StdSettingsPanelViewModel<Presentation.Measurements.SpotFrequency.HardkeyPanels.MeasSetup.SpotFreqAdvancedPanelView> );
                this.TabList.Remove("Global");
                this.TabList.Remove("Meas Standard");
            }
        }
    

}
