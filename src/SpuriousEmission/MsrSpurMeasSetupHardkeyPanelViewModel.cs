using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Spectrum softpanel view model for spurious emission measurement setup for mutli standard radio.
    /// </summary>
    class MsrSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MsrSpurMeasSetupHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public MsrSpurMeasSetupHardkeyPanelViewModel(
           IViewDataEx viewData,
           IViewModel parent,
           Locator locator,
           ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Guards against running Initialize from the constructor of a subclass, which would
            // then run it a second time.
            if (this.GetType() == typeof(MsrSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructor

        #region MethodsOverride
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Configures the tabs.
        /// </summary>
        /// <param name="viewData">View data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Unlike the other standards, the tab list is built from scratch, so insertion order
            // here is the displayed tab order: Settings, common tabs, Advanced, Global.
            TabList = new OrderedDictionary();
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
            // The common tabs go between Settings and Advanced; entries added later under the same
            // key would replace them in place.
            MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, true);
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.Advanced);
            TabList["Global"] = typeof(GlobalPanelViewModel);
        }
        #endregion MethodsOverride
    }
}
