/*
 * Builds the measurement-setup hardkey panel for LTE Advanced EVM from a component-carrier
 * selector plus one child panel per settings group. The children are added in a fixed sequence,
 * and each gets this view data and its own named child locator. AddSelectorViewValue overrides the
 * base to supply the selector value bound to the selected-component-carrier parameter.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.CustomOfdm;
namespace Xsa.Presentation.Evm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.LTEA;

    /// <summary>
    /// Implementation of the LTE ADV EVM Hardkey panel View Model
    /// </summary>
    [View(typeof(SelectorHardkeyPanelView))]
    public class LteEvmSetupHkPanelViewModel : SelectorHardkeyPanelViewModelEx
    {
        public LteEvmSetupHkPanelViewModel(IViewDataEx viewData, IViewModel parent,
             Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this class; a derived type's
            // constructor gets no setup from here.
            if (this.GetType() == typeof(LteEvmSetupHkPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Occurs during constructor initialization.
        /// </summary>
        protected void Initialize()
        {
            // Base setup runs before the title and child panels are added.
            base.Initialize();
            // The title is a lambda, so MeasSetupTitle is read from the resources each time the
            // name is requested.
            this.Name.GetFunction = () => SoftpanelResources.MeasSetupTitle;
            // Children are kept in the order added: Settings, Radio, CcConfig, Meas Standard, Meas
            // Time, Sync Format, Channel Profile, Decode. Moving a line changes that sequence.
            this.AddChild(new LteCcSettingsViewModel(this.ViewData,this,
                   this.ViewLocator.CreateChild("Settings"), this.ServiceContext));
            this.AddChild(new LteRadioViewModel(this.ViewData,this,
                this.ViewLocator.CreateChild("Radio"), this.ServiceContext));
            
            this.AddChild(new LteCcViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("CcConfig"), this.ServiceContext));
            this.AddChild(new LteMeasStandardViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Meas Standard"), this.ServiceContext));
            this.AddChild(new LteCcMeasTimeViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Meas Time"), this.ServiceContext));
            this.AddChild(new LteCcSyncFormatViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Sync Format"), this.ServiceContext));
            this.AddChild(new LteCcChanProfileViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Channel Profile"), this.ServiceContext));
            this.AddChild(new LteCcDecodeViewModel(this.ViewData, this,
                this.ViewLocator.CreateChild("Decode"), this.ServiceContext));
            
            // Added in order to add the Global button at the end
            this.AddChild(new GlobalPanelViewModel(this.ViewData, this, this.ViewLocator.CreateChild("Global"), this.ServiceContext));
        }

        /// <summary>
        /// Overridden to add a selector
        /// </summary>
        protected override void AddSelectorViewValue()
        {
            // The parameter is fetched by its exact name, LteAdvEvmSelectedComponentCarrier, from
            // the view data.
            var param = this.ViewData.Data.SafeGet<IEnumParameter>("LteAdvEvmSelectedComponentCarrier");
            // The enum parameter is wrapped as a value named "Selector", labelled by the
            // component-carrier title resource.
            var value = new EnumParamValue(param, null, "Selector")
            {
                LabelFunc = SoftpanelResources.Methods.ComponentCarrierTitle,
            };
            // Adding the value to this panel is what makes the selector part of it.
            this.AddValue(value);
        }
    }
}
