/*
 * Sets up the LTE monitor spectrum Meas Setup panel, with Initialize run only for the exact type
 * to name it. ConfigureTabs keeps every default tab and swaps Settings to the monitor spectrum
 * panel. It inserts Radio and Component Carriers as the second and third tabs, and points Meas
 * Standard and Advanced at LTE and standard panels.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.LTEA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class LteMonMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public LteMonMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(LteMonMeasSetupHardkeyPanelViewModel))
                Initialize();
		}
		#endregion Construction
		
		#region Initialization
		protected void Initialize()
        {
            base.Initialize();

            // Meas Setup
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }
        #endregion Initialization

        #region Base Class Overrides
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            TabList.Insert(1, "Radio", typeof(LteRadioViewModel));
            // Index 2 places Component Carriers directly behind the Radio tab inserted just before
            // it.
            TabList.Insert(2, "Component Carriers", typeof(LteCcViewModel));
            TabList["Meas Standard"] = typeof(LteMeasStandardViewModel);
            // Unlike the panels for other standards, Advanced is set to a bare type here, so no
            // explicit title function is attached.
            TabList["Advanced"] = typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>);
        }
        #endregion
	}
}
