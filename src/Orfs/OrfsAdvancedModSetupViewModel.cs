/*
 * Backs the modulation advanced-setup dialog page shown through OrfsAdvancedCommonSetupView.
 * Initialize loads the page's values from the view data by name, and the RBW properties read them
 * back from Values by key. It also sets a localized title and attaches a custom offset and limits
 * sub-page. An action value is added that switches the dialog to that sub-page when invoked.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsAdvancedCommonSetupView))]
    public class OrfsAdvancedModSetupViewModel : DialogPageViewModelEx
    {
        public OrfsAdvancedModSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(OrfsAdvancedModSetupViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Each RBW property looks up its key in Values and casts the result, so the entry must be
        /// present and of the cast type when the property is read.
        /// </summary>
        public NumericParamValue CarrierRbw
        {
            get
            {
                return (NumericParamValue)Values["ModCarrierRbw"];
            }
        }

        public BooleanParamValue CarrierRbwAuto
        {
            get
            {
                return (BooleanParamValue)Values["ModCarrierRbwAuto"];
            }
        }

        public NumericParamValue CloseOffsetRbw
        {
            get
            {
                return (NumericParamValue)Values["ModCloseOffsetRbw"];
            }
        }

        public NumericParamValue FarOffsetRbw
        {
            get
            {
                return (NumericParamValue)Values["ModFarOffsetRbw"];
            }
        }

        public NumericParamValue Far2OffsetRbw
        {
            get
            {
                return (NumericParamValue)Values["ModFar2OffsetRbw"];
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // This runs before any property is read, because the properties look up entries in
            // Values by name.
            ValueUtils.AddValuesByName(this, this.ViewData);

            this.Name.GetFunction = () => { return SoftpanelResources.AdvancedORFSModulationSetup; };

            // Hook up custom offset and limits sub panel.
            OrfsModCustomOffsetLimitsViewModel customOffsetLimitsViewModel = new OrfsModCustomOffsetLimitsViewModel(this.ViewData, this, this.ViewLocator.CreateChild("ModCustomOffsetLimit"), this.ServiceContext);
            // The sub-page is attached as a child before the action that switches to it is built.
            AddChild(customOffsetLimitsViewModel, true, false);

            ActionValue customOffsetAndLimitsValue = new ActionValue("CustomOffsetAndLimits") { LabelFunc = SoftpanelResources.Methods.CustomOffsetAndLimitsTitle };
            // The closure captures this local instance, so every invocation switches to the same
            // sub-page.
            customOffsetAndLimitsValue.Action = new Action(() => { SwitchPage(customOffsetLimitsViewModel); });
            AddValue(customOffsetAndLimitsValue);
        }
    }
}
