/*
 * Builds the Settings panel for the component carrier, binding averaging, acquisition, auto-range,
 * copy-to-carrier, preset and auto-couple values. It adds two child dialogs for advanced settings
 * and advanced limits, each created once and opened by its action value.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;

    /// <summary>
    /// Implementation of the Settings Panel View Model
    /// </summary>
    [View(typeof(LteCcSettingsView))]
    public class LteCcSettingsViewModel : SelectorSettingsPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LteCcSettingsViewModel"/> class.
        /// </summary>
        /// <param name="viewData">the view data object</param>
        /// <param name="parent">the parent view model</param>
        /// <param name="viewLocator">the view locator</param>
        /// <param name="serviceContext">the service context</param>
        public LteCcSettingsViewModel(IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class; a derived type's
            // constructor gets no setup from here.
            if (this.GetType() == typeof(LteCcSettingsViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base setup runs before the title, values and dialogs of this panel are added.
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.Settings;

            // Several names contain spaces and are looked up as written. AdvancedSettings and
            // AdvancedLimitSetup must stay in this list for the action lookups below to match.
            this.ViewData.IncludeValuesByName(this,
                new string[] { "LteAdvEvmNumberOfAverages", "LteAdvEvmAvgEnable", "LteAdvAcquisitionMode", "CcForAllTraces", "Auto Range For CC",
                    "EvmCopyToComponentCarrier", "StoreEqChanFreqResp", "Do Auto Couple Immediate Action", "Measurement Preset Immediate Action", "AdvancedSettings", "AdvancedLimitSetup"});

            // Created once and added as a child, so every press of AdvancedSettings reopens the
            // same instance.
            IViewModel advSettingsDialog  = new LteSettingAdvViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Advanced Setting"), this.ServiceContext);
            this.AddChild(advSettingsDialog);
            this.Values.SafeGetValue<ActionValue>("AdvancedSettings").Action = () =>
            {
                this.NavigationService.OpenDialog(advSettingsDialog);
            };

            // Same pattern for the advanced limit dialog, opened from the AdvancedLimitSetup
            // action.
            IViewModel advLimitDialog = new LteLimitAdvViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("AdvancedLimitSetup"), this.ServiceContext);
            this.AddChild(advLimitDialog);
            this.Values.SafeGetValue<ActionValue>("AdvancedLimitSetup").Action = () =>
            {
                this.NavigationService.OpenDialog(advLimitDialog);
            };
        }
    }
}
