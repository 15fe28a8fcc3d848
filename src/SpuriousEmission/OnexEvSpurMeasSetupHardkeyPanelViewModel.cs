using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Spectrum softpanel view model for spurious emission measurement setup for 1xEv-Do.
    /// </summary>
    class OnexEvSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OnexEvSpurMeasSetupHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public OnexEvSpurMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // The exact type check keeps a derived class from running this setup during base
            // construction; the derived class must call Initialize itself.
            if (this.GetType() == typeof(OnexEvSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructor

        #region MethodsOverride
        protected void Initialize()
        {
            base.Initialize();
            // Set after base.Initialize so the base cannot overwrite this panel name.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Configures the tabs.
        /// </summary>
        /// <param name="viewData">View data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // For 1xEV-DO the default tabs are used, minus the measurement standard tab.
            TabList.Remove("Meas Standard");
            // The indexer replaces a Settings entry if the defaults already have one, otherwise it
            // appends it at the end.
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
        }

        #endregion MethodsOverride
    }
}
