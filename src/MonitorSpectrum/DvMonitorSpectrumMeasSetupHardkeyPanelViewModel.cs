/*
 * Sets up the Meas Setup panel for the Dv monitor spectrum measurement. The constructor runs
 * Initialize only for the exact type, and Initialize names the panel. ConfigureTabs drops Meas
 * Standard from the default tabs, points Settings at the monitor spectrum panel and gives Advanced
 * a titled standard settings panel.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class DvMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public DvMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(DvMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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

            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(MonitorSpectrumSettingsPanelViewModel);
            // Wrapping the type in HardkeyPanelTabInfo attaches the Advanced title function. A
            // bare type, as used for Settings just above, carries no title.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
		#endregion
	}
}
