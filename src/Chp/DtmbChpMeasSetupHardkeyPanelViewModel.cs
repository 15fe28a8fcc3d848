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
    /// Channel power setup panel for Dtmb, with neither the reference nor the standard tab.
    /// </summary>
    internal class DtmbChpMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public DtmbChpMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type. A subclass skips it here
            // and must start itself once its own constructor has finished.
            if (this.GetType() == typeof(DtmbChpMeasSetupHardkeyPanelViewModel))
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
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(Xsa.Presentation.Chp.ChpSettingsPanelViewModel);
            // With two tabs removed first, index 2 counts from the shorter list. Index 3 then puts
            // Limits straight after MeasMethod.
            TabList.Insert(2, "MeasMethod", typeof(Xsa.Presentation.Chp.ChpMeasMethodPanelViewModel));
            TabList.Insert(3, "Limits", typeof(Xsa.Presentation.Chp.ChpLimitsPanelViewModel));
            TabList["Advanced"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<ChpAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
        }
    }
}
