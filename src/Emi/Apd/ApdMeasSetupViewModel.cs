/*
 * Builds the APD measurement-setup hardkey panel as a tree of child view models, one for each
 * named section of its view data. Each child gets the matching child of this panel's locator and
 * the shared service context. Initialize runs the base setup first, then sets the panel title and
 * adds the children.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    public class ApdMeasSetupViewModel : HardkeyPanelViewModelEx
    {
        public ApdMeasSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initializing only when the runtime type is exactly this class lets a subclass call
            // Initialize itself after its own constructor has finished.
            if (GetType() == typeof(ApdMeasSetupViewModel)) Initialize();
        }

        /// <summary>
        /// Declared with new, so a call made through a base-typed reference runs the base
        /// Initialize, not this one.
        /// </summary>
        public new void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;

            // Requires ViewData to be an ApdMeasSetupViewData; any other type throws
            // InvalidCastException here.
            var data = (ApdMeasSetupViewData)ViewData;
            this.AddChild(new ApdMeasSetupSettingsPanelViewModel(data.GetChild("Settings"), this, base.ViewLocator.CreateChild("Settings"), base.ServiceContext));
            this.AddChild(new SignalListTabViewModel(data.GetChild("SignalList"), this, ViewLocator.CreateChild("SignalList"), base.ServiceContext));
            this.AddChild(new LimitPanelViewModel(data.GetChild("Limits"), this, ViewLocator.CreateChild("Limits"), base.ServiceContext));
            var standardPanel = new EmiMeasStandardPanelViewModel(data.GetChild("Meas Standard"), this, ViewLocator.CreateChild("Meas Standard"), base.ServiceContext);
            this.AddChild(standardPanel);
            // Set after the panel has been created and added, turning off its CisprVisible flag
            // for this measurement.
            standardPanel.CisprVisible.Value = false;
            this.AddChild(new TuneListenPanelViewModel(data.GetChild("Tune & Listen"), this, ViewLocator.CreateChild("Tune & Listen"), base.ServiceContext));
            this.AddChild(new EmiAdvancedPanelViewModel(data.GetChild("Advanced"), this, ViewLocator.CreateChild("Advanced"), base.ServiceContext));
            this.AddChild(new GlobalPanelViewModel(data.GetChild("Global"), this, ViewLocator.CreateChild("Global"), base.ServiceContext));
        }
    }
}
