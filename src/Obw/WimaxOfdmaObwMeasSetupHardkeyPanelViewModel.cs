using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// ViewModel class for the WiMAX OFDMA OBW Meas Setup Hardkey Panel.  It differs from the base OBW
    /// panel in that it does NOT include the "Meas Standard" tab.
    /// 
    /// </summary>
    /// <seealso cref="MeasSetupHardkeyPanelViewModel" />
    class WimaxOfdmaObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="WimaxOfdmaObwMeasSetupHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="vdata">Any implementation of IViewDataEx</param>
        /// <param name="parent">An IViewModel implementation that will be the parent of this ViewModel instance.</param>
        /// <param name="viewLocator">A Locator used to locate the view.</param>
        /// <param name="serviceContext">Application context.</param>
        public WimaxOfdmaObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vdata, parent, viewLocator, serviceContext)
		{
			// Initialize runs here only when this class is the most derived type, so a subclass
			// can finish its own construction and call Initialize itself without the panel being
			// initialized twice.
			if (GetType() == typeof(WimaxOfdmaObwMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

			// This is set after Initialize, so the title function is applied whether or not
			// Initialize ran in this constructor.
			Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
		}
		#endregion

		#region Base Class Overrides
		/// <summary>
		/// This builds the OBW tab set from the default list: "Meas Standard" is dropped,
		/// "Settings" and "Advanced" are replaced, and "Limits" is added.
		/// </summary>
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();
			TabList.Remove("Meas Standard");

			// Modify the OBW TabLlist a little - use the OBW specific Settings
			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			// Index 2 is counted after "Meas Standard" has been removed, so "Limits" becomes the
			// third tab.
			TabList.Insert(2, "Limits", typeof (ObwLimitsPanelViewModel));

			// Use the common "advanced" tab
			TabList["Advanced"] = new HardkeyPanelTabInfo(typeof (StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
		}
		#endregion
	}
}
