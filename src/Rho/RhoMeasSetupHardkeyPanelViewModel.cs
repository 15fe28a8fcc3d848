/*
 * Configures the measurement setup hardkey panel and its tab list. Initialize sets the panel name
 * function after the base setup. ConfigureTabs replaces TabList with an ordered map from tab key
 * to either a panel view model type or a HardkeyPanelTabInfo that pairs a type with a name
 * function.
 */
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    public class RhoMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        public RhoMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is skipped while a derived class is being built, which leaves that class
            // to call it.
            if (this.GetType() == typeof(RhoMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        #endregion

        #region Methods

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // OrderedDictionary keeps insertion order, so the order of these assignments is the
            // order of the entries. Assigning to an existing key would overwrite its value in
            // place.
            OrderedDictionary tabDictionary = new OrderedDictionary();
            tabDictionary["Settings"] = typeof(RhoSettingsPanelViewModel);
            // Entries wrapped in HardkeyPanelTabInfo carry their own name function, while bare
            // Type entries do not.
            tabDictionary["Radio"] = new HardkeyPanelTabInfo(typeof(WcdmaMeasStandardPanelViewModel), SoftpanelResources.Methods.Radio);
            tabDictionary["Sync"] = typeof(RhoSyncPanelViewModel);
            tabDictionary["Time"] = typeof(RhoTimePanelViewModel);
            #region add hangkey tab
            tabDictionary["ChannelLayer"] = typeof(WcdmaChannelLayerPanelViewModel);
            #endregion end
            tabDictionary["Limits"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<RhoLimitsPanelView>), SoftpanelResources.Methods.Limits);
            tabDictionary["Global"] = typeof(GlobalPanelViewModel);
            this.TabList = tabDictionary;
        }
        #endregion
    }
}
