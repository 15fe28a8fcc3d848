using Xsa.Presentation.LTEA;
using System.Collections.Specialized;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt 
{
    /// <summary>
    /// Meas Setup hardkey panel for the power-versus-time measurement in general mode; subclasses
    /// replace the tab set for LTE and WLAN.
    /// </summary>
    public class PvtMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public PvtMeasSetupHardkeyPanelViewModel(IViewDataEx viewData,
                                                 IViewModel parent,
                                                 Locator viewLocator,
                                                 ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a derived panel calls it once from its
            // own constructor after its base has finished.
            if (GetType() == typeof(PvtMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Overrides for ViewModelEx
        /// <summary>
        /// Starts from the default tab list, then puts the PVT settings panel in the Settings slot.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Update the panel list.
            TabList["Settings"] = typeof(PvtSettingsPanelViewModel);
            // Removing the key drops the Advanced tab from this panel entirely.
            TabList.Remove("Advanced"); // hide Advanced panel
        }
        #endregion

        #region PnP Methods
        protected void Initialize()
        {
            base.Initialize();

            // Set after base.Initialize so this label is not overwritten by the base setup.
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup;
        }
        #endregion
    }

    /// <summary>
    /// PVT Meas Setup HK panel for LTE X-Series applications
    /// </summary>
    class LtePvtMeasSetupHkPanelViewModel : PvtMeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public LtePvtMeasSetupHkPanelViewModel(IViewDataEx viewData,
                                                 IViewModel parent,
                                                 Locator viewLocator,
                                                 ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LtePvtMeasSetupHkPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Overrides for ViewModelEx
        /// <summary>
        /// Replaces the whole tab list rather than editing the default, so any default tab not
        /// added here does not appear.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // We need to make an OrderedDictionary to maintain the order of the tabs.
            // RadioViewModel & CcViewModel & MeasStandardViewModel are in the LTE namespace.
            // SettingsPanelViewModel, LimitsPanelViewModel & ThresholdPanelViewModel have specific styles and behaviour for PVT and are defined in the PVT namespace.
            OrderedDictionary odIDs = new OrderedDictionary();
            // Insertion order is the tab order on screen; keys must be unique, since Add throws on
            // a duplicate.
            odIDs.Add("Settings", typeof(PvtSettingsPanelViewModel));
            odIDs.Add("Radio", typeof(Xsa.Presentation.LTEA.LteRadioViewModel));
            odIDs.Add("Component Carriers", typeof(Xsa.Presentation.LTEA.LteCcViewModel));
            odIDs.Add("Meas Standard", typeof(Xsa.Presentation.LTEA.LteMeasStandardViewModel));
            odIDs.Add("Limits", typeof(PvtLimitsPanelViewModel));
            odIDs.Add("Threshold", typeof(PvtThresholdPanelViewModel));
            odIDs.Add("Advanced", typeof(StdSettingsPanelViewModel<Xsa.Presentation.LTEA.AdvancedPanelView>));
            odIDs.Add("Global", typeof(GlobalPanelViewModel));

            // TabList is assigned only after every entry is added, so the panel never sees a
            // partial list.
            TabList = odIDs;
        }
        #endregion  
    }

    /// <summary>
    /// PVT Meas Setup HK panel for WLAN X-Series applications
    /// </summary>
    class WlanPvtMeasSetupHkPanelViewModel : PvtMeasSetupHardkeyPanelViewModel
    {
        #region Construction
        public WlanPvtMeasSetupHkPanelViewModel(IViewDataEx viewData,
                                                 IViewModel parent,
                                                 Locator viewLocator,
                                                 ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WlanPvtMeasSetupHkPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Overrides for ViewModelEx
        /// <summary>
        /// Only four tabs for WLAN; no Radio, Component Carriers, Advanced or Global tab is shown.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // We need to make an OrderedDictionary to maintain the order of the tabs.
            // SettingsPanelViewModel, LimitsPanelViewModel & ThresholdPanelViewModel have specific styles and behaviour for PVT and are defined in the PVT namespace.
            OrderedDictionary odIDs = new OrderedDictionary();
            odIDs.Add("Settings", typeof(PvtSettingsPanelViewModel));
            odIDs.Add("Meas Standard", typeof(WLANMeasStandardPanelViewModel));           
            odIDs.Add("Limits", typeof(PvtLimitsPanelViewModel));
            odIDs.Add("Threshold", typeof(PvtThresholdPanelViewModel));

            TabList = odIDs;
        }
        #endregion        
    }

}
