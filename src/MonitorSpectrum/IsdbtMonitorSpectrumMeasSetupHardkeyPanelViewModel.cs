/*
 * Sets up the Meas Setup panel for the ISDB-T monitor spectrum measurement. The constructor runs
 * Initialize only when the object is exactly this type, and Initialize names the panel.
 * ConfigureTabs removes Meas Standard from the defaults, uses the monitor spectrum Settings panel
 * and installs a titled Advanced panel.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class IsdbtMonitorSpectrumMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public IsdbtMonitorSpectrumMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            // Omit initialization if derived.
            if (GetType() == typeof(IsdbtMonitorSpectrumMeasSetupHardkeyPanelViewModel))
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
            // The HardkeyPanelTabInfo carries the Advanced title function, while Settings above is
            // given as a bare type without one.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
		#endregion
	}
}
