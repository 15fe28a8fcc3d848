using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Spectrum softpanel view model for spurious emission measurement setup for cdma2000.
    /// </summary>
    class C2kSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C2kSpurMeasSetupHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public C2kSpurMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // The type check makes only the most derived class run Initialize, so a subclass that
            // calls its own Initialize does not run this setup twice while the base constructor
            // chain is still running.
            if (this.GetType() == typeof(C2kSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructor

        #region MethodsOverride
        /// <summary>
        /// Declared without override, so this hides any base Initialize instead of replacing it;
        /// only calls made through this type reach it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize so this panel name replaces whatever name the base set
            // up.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Configures the tabs.
        /// </summary>
        /// <param name="viewData">View data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // The default tab list is reused for cdma2000, but without the measurement standard
            // tab.
            TabList.Remove("Meas Standard");
            // Assigning by key either replaces an existing Settings entry in place or appends a
            // new one, so the default tab order is kept.
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
        }
        #endregion MethodsOverride
    }
}
