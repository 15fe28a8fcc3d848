using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    using Func = System.Func<object>;
    using Action = System.Action<object>;
    using System.Diagnostics.CodeAnalysis;
    using Keysight.XFramework.Presentation.Controls;

    /// <summary>
    /// Channel power setup panel for ZigBee. It keeps the standard tab but swaps in its own view
    /// model for it.
    /// </summary>
    internal class ZigBeeChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public ZigBeeChpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. A subclass skips it here
            // and must start itself once its own constructor has finished.
            if (this.GetType() == typeof(ZigBeeChpMeasSetupHardkeyPanelViewModel))
            {
                // Do not change the position of this line. Initializing a view model from its
                // constructor is an antipattern. A better way to do this would be to change ViewModel
                // to defer its initialization until OnStartup is called. But since we're very close
                // to release, we decided to just not call Initialize if we're a derived class.
                this.Initialize();
            }

            // This is set after Initialize, so it stays as it is whatever Initialize did to Name.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Configures the tabs.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // This starts again from the default list each time, so the edits below never stack up
            // over repeated calls.
            TabList = GetDefaultTabList();
            TabList.Remove("Reference");
            TabList["Settings"] = typeof(Xsa.Presentation.Chp.ChpSettingsPanelViewModel);

            // Replace meas standard view model
            TabList["Meas Standard"] = typeof(Xsa.Presentation.ZigBeeMeasStandardPanelViewModel);

            // The index counts from the list as it stands after the removal and the replacements
            // above.
            TabList.Insert(2, "MeasMethod", typeof(Xsa.Presentation.Chp.ChpMeasMethodPanelViewModel));
            // Index 3 puts Limits straight after MeasMethod, which was just placed at 2. Swapping
            // the two inserts would change that order.
            TabList.Insert(3, "Limits", typeof(Xsa.Presentation.Chp.ChpLimitsPanelViewModel));
            // The advanced view gets an explicit title here, unlike the tabs above, which pass
            // only a type.
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }
}
