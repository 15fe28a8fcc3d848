/*
 * Builds the strip chart's Meas Setup hardkey panel: Initialize sets the title, then creates one
 * child view model per tab from the matching child of SchMeasSetupViewData. Each child gets a
 * locator child with the same name as its data key, and the children are added in the order
 * listed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Meas Setup hardkey panel of the strip chart; one tab per child of SchMeasSetupViewData.
    /// </summary>
    public class SchMeasSetupHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        public SchMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Derived types skip this call, so their own constructors decide when Initialize runs.
            if (GetType() == typeof(SchMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        public new void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;

            // The cast throws unless the view data is a SchMeasSetupViewData, and each GetChild
            // key below must match a name that class registered.
            var data = (SchMeasSetupViewData)ViewData;
            var measStandard = new EmiMeasStandardPanelViewModel(data.GetChild("Meas Standard"), this, ViewLocator.CreateChild("Meas Standard"), ServiceContext);
            AddChild(measStandard);
            // CISPR choices are hidden in this panel's Meas Standard tab.
            measStandard.CisprVisible.Value = false;
            AddChild(new MetersTabViewModel(data.GetChild("Meters"), this, ViewLocator.CreateChild("Meters"), ServiceContext));
            AddChild(new SignalListTabViewModel(data.GetChild("SignalList"), this, ViewLocator.CreateChild("SignalList"), ServiceContext));
            AddChild(new TuneListenPanelViewModel(data.GetChild("Tune & Listen"), this, ViewLocator.CreateChild("Tune & Listen"), ServiceContext));
            AddChild(new EmiAdvancedPanelViewModel(data.GetChild("Advanced"), this, ViewLocator.CreateChild("Advanced"), ServiceContext));
            AddChild(new GlobalPanelViewModel(data.GetChild("Global"), this, ViewLocator.CreateChild("Global"), ServiceContext));
        }
    }
}
