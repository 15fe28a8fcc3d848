/*
 * Builds the frequency scan Meas Setup hardkey panel by creating its tab view models as children
 * in a fixed order: Settings, Scan, Search, Measure, Meters, Signal List, Limits, Meas Standard,
 * Tune & Listen, Advanced and Global. Each tab gets the matching child of the panel's view data
 * and a child locator of the same name. All tabs share this panel's service context.
 */
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscMeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public FscMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this is the exact type, so a subclass can run it
            // after its own construction.
            if (this.GetType() == typeof(FscMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        public void Initialize()
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
            // The cast throws InvalidCastException if the view data passed to the constructor is
            // of another type.
            FscMeasSetupViewData data = (FscMeasSetupViewData)ViewData;
            AddChild(new FscMeasSetupSettingsPanelViewModel(data.GetChild("Settings"), this, ViewLocator.CreateChild("Settings"), ServiceContext));
            AddChild(new FscScanPanelViewModel(data.GetChild("Scan"), this, ViewLocator.CreateChild("Scan"), ServiceContext));
            AddChild(new FscSearchPanelViewModel(data.GetChild("Search"), this, ViewLocator.CreateChild("Search"), ServiceContext));
            // The Measure tab is given the whole view data rather than a named child entry.
            AddChild(new FscMeasurePanelViewModel(data, this, ViewLocator.CreateChild("Measure"), ServiceContext));
            AddChild(new Xsa.Presentation.Emi.MetersTabViewModel(data.GetChild("Meters"), this, ViewLocator.CreateChild("Meters"), ServiceContext));
            AddChild(new Xsa.Presentation.SignalListTabViewModel(data.GetChild("SignalList"), this, ViewLocator.CreateChild("SignalList"), ServiceContext));
            AddChild(new Xsa.Presentation.Emi.EmiLimitsPanelViewModel(data.GetChild("Limits"), this, ViewLocator.CreateChild("Limits"), ServiceContext));
            var measStandard = new Xsa.Presentation.Emi.EmiMeasStandardPanelViewModel(data.GetChild("Meas Standard"), this, ViewLocator.CreateChild("Meas Standard"), ServiceContext);
            AddChild(measStandard);
            // Set after the child is added, turning this flag on for the frequency scan panel.
            measStandard.CisprVisible.Value = true;
            AddChild(new Xsa.Presentation.TuneListenPanelViewModel(data.GetChild("Tune & Listen"), this, ViewLocator.CreateChild("Tune & Listen"), ServiceContext));
            AddChild(new Xsa.Presentation.Emi.EmiAdvancedPanelViewModel(data.GetChild("Advanced"), this, ViewLocator.CreateChild("Advanced"), ServiceContext));
            AddChild(new Xsa.Presentation.GlobalPanelViewModel(data.GetChild("Global"), this, ViewLocator.CreateChild("Global"), ServiceContext));
        }
    }
}
