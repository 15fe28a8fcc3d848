using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.HkPanel.Setup;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pfer
{
        /// <summary>
        /// Describes the ViewModel that contains items on the measurement setup panel.
        /// </summary>
        class PferMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
        {
                /// <summary>
                /// Class constructor.
                /// </summary>
                /// <param name="viewData">Specifies view data which is shared by primary and remote views.</param>
                /// <param name="parent">Specifies the parent ViewModel.</param>
                /// <param name="viewLocator">Specifies the service locator context.</param>
                /// <param name="serviceContext">Specifies the service context used to add services for this VM and its children.</param>
                public PferMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent,
                        Locator viewLocator, ServiceContext serviceContext)
                        : base(viewData, parent, viewLocator, serviceContext)
                {
                        // Initialize runs only for this exact type, so subclasses can initialize
                        // after their own constructor logic.
                        if (GetType() == typeof(PferMeasSetupHardkeyPanelViewModel))
                        {
                                Initialize();
                        }
                }

                /// <summary>
                /// Initializes the object.
                /// </summary>
                protected void Initialize()
                {
                        base.Initialize();
                        Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
                }

                /// <summary>
                /// Configure measurement setup tabs.
                /// </summary>
                /// <param name="viewData">MeasSetupViewData</param>
                protected override void ConfigureTabs(MeasSetupViewData viewData)
                {
                        // An ordered dictionary keeps insertion order, which sets the order the
                        // tabs appear in. The string keys are the names used to remove a tab
                        // later.
                        var tabList = new System.Collections.Specialized.OrderedDictionary();
                        tabList.Add("Settings", new HardkeyPanelTabInfo(typeof(GsmSettingsTabViewModel), SoftpanelResources.Methods.Settings));

                        tabList.Add("Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), SoftpanelResources.Methods.Radio));

                        tabList.Add("CarrierSetupTab", new HardkeyPanelTabInfo(typeof(GsmCarrierSetupTabViewModel), SoftpanelResources.Methods.CarrierSetup2));

                        tabList.Add("MeasTime", new HardkeyPanelTabInfo(typeof(GsmMeasTimeTabViewModel), SoftpanelResources.Methods.MeasTime));

                        tabList.Add("BurstSyncTab", new HardkeyPanelTabInfo(typeof(GsmBurstSyncTabViewModel), SoftpanelResources.Methods.BurstSyncWithSlash));

                        tabList.Add("Limits", new HardkeyPanelTabInfo(typeof(PferLimitsTabViewModel), SoftpanelResources.Methods.Limits));

                        // The full list is assigned before any removal, so the licence check edits
                        // the list the panel actually uses.
                        TabList = tabList;

                        // Remove CarrierSetupTab if GSM+ EDGE is not licensed
                        if (!GsmCommonUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.GSMType.GsmPlusEdge))
                        {
                                // The key must match the one used when the tab was added, or the
                                // tab stays visible without the licence.
                                TabList.Remove("CarrierSetupTab");
                        }
                }
        }
}
