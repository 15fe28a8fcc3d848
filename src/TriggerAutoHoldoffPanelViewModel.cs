/*
 * Builds the automatic trigger and holdoff panel. Initialize, run only for this exact type,
 * includes the automatic trigger time and its state, plus the trigger holdoff, its state and the
 * holdoff type, from the view data. It then names the panel from a resource method.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TriggerAutoHoldoffPanelView))]
    class TriggerAutoHoldoffPanelViewModel : SettingsPanelViewModelEx
    {
        public TriggerAutoHoldoffPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceConetxt) : base(viewData, parent, viewLocator, serviceConetxt)
        {
            if (GetType() == typeof (TriggerAutoHoldoffPanelViewModel))
                Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            ValueUtils.IncludeValuesByName(this, viewData, "Automatic Trigger Time",
                "Automatic Trigger Time State", "Trigger Holdoff", "Trigger Holdoff State", "Trigger Holdoff Type");
            Name.GetFunction = SoftpanelResources.Methods.AutoHoldoff;
        }
    }
}
