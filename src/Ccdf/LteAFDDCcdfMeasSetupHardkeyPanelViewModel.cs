/*
 * Gives the LTE-Advanced FDD CCDF setup panel a fixed tab list built from scratch instead of
 * editing the default one. It uses the Initialize inherited from
 * LTEACcdfMeasSetupHardkeyPanelViewModel, which names the panel from SoftpanelResources.MeasSetup.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using System.Collections.Specialized;
    using Xsa.Presentation.LTEA;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// LTEA FDD Ccdf MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class LTEAFDDCcdfMeasSetupHardkeyPanelViewModel : LTEACcdfMeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for LTEAFDDCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="viewData">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public LTEAFDDCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // This class declares no Initialize, so the call reaches the one inherited from
            // LTEACcdfMeasSetupHardkeyPanelViewModel. The exact-type check keeps it from running
            // here when a further subclass is built.
            if (this.GetType() == typeof(LTEAFDDCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }

        /// <summary>
        /// override configureTabs: config LTEA FDD tabs
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // OrderedDictionary keeps insertion order, so the tabs are listed as Settings, Radio,
            // Component Carriers, Meas Standard, Global. Add throws on a repeated key, so each
            // name must be unique.
            OrderedDictionary tabList = new OrderedDictionary();
            tabList.Add("Settings", typeof(CcdfSettingsPanelViewModel));
            tabList.Add("Radio", typeof(LteRadioViewModel));
            tabList.Add("Component Carriers", typeof(LteCcViewModel));
            tabList.Add("Meas Standard", typeof(LteMeasStandardViewModel));
            tabList.Add("Global", typeof(GlobalPanelViewModel));
            this.TabList = tabList;
        }
        #endregion
    }
}
