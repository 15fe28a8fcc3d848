using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Spectrum softpanel view model for spurious emission measurement setup.
    /// </summary>
    class DvSpurMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DvSpurMeasSetupHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="locator">Locator.</param>
        /// <param name="serviceContext">Service context.</param>
        public DvSpurMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // Only an instance of exactly this type initializes here; subclasses must initialize
            // themselves after their own construction.
            if (this.GetType() == typeof(DvSpurMeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }
        #endregion Constructor

        #region MethodsOverride
        protected void Initialize()
        {
            base.Initialize();
            // Overrides the panel name after base.Initialize has run.
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        /// <summary>
        /// Configures the tabs.
        /// </summary>
        /// <param name="viewData">View data.</param>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            // Same tab set as the other standards: the defaults without the measurement standard
            // tab.
            TabList.Remove("Meas Standard");
            // Settings points at the spurious emission settings panel, whether it replaces an
            // existing entry or is appended.
            TabList["Settings"] = typeof(SpurSettingsPanelViewModel);
        }
        #endregion MethodsOverride
    }
}
