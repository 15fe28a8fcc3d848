/*
 * Sets up the LTE-Advanced TDD CCDF setup panel with a tab list built from scratch, the same as
 * the FDD variant. It takes its Initialize, which names the panel MeasSetup, from
 * LTEACcdfMeasSetupHardkeyPanelViewModel.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Ccdf {
    using System.Collections.Specialized;
    using Xsa.Presentation.LTEA;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// LTEA ATDD Ccdf MeasSetup HardkeyPanel ViewModel
    /// </summary>
    internal class LTEATDDCcdfMeasSetupHardkeyPanelViewModel : LTEACcdfMeasSetupHardkeyPanelViewModel {
        #region Constructors
        /// <summary>
        /// constructor for LTEATDDCcdfMeasSetupHardkeyPanelViewModel
        /// </summary>
        /// <param name="viewData">ViewDataEx</param>
        /// <param name="parent">IViewModel</param>
        /// <param name="viewLocator">Locator</param>
        /// <param name="serviceContext">ServiceContext</param>
        public LTEATDDCcdfMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Only an exact LTEATDDCcdfMeasSetupHardkeyPanelViewModel passes this check. The
            // Initialize called is the inherited one, since this class declares none.
            if (this.GetType() == typeof(LTEATDDCcdfMeasSetupHardkeyPanelViewModel)) {
                this.Initialize();
            }
        }
        #endregion

        /// <summary>
        /// override configureTabs: config LTEA ATDD tabs
        /// </summary>
        /// <param name="viewData">MeasSetupViewData</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            // A new OrderedDictionary replaces TabList as a whole, so no default tab such as
            // Advanced survives. Entries stay in the order added, and a duplicate key passed to
            // Add would throw ArgumentException.
            OrderedDictionary tabList = new OrderedDictionary();
            tabList.Add("Settings", typeof(CcdfSettingsPanelViewModel));
            tabList.Add("Radio", typeof(LteRadioViewModel));
            tabList.Add("Component Carriers", typeof(LteCcViewModel));
            tabList.Add("Meas Standard", typeof(LteMeasStandardViewModel));
            tabList.Add("Global", typeof(GlobalPanelViewModel));
            this.TabList = tabList;
        }
    }
}
