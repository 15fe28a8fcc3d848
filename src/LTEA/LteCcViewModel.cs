using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LTEA
{
    /// <summary>
    /// Component Carriers tab of the LTE-A meas setup panel: carrier count and allocation, and the
    /// action that opens the carrier configuration dialog (carrier table and presets).
    /// </summary>
    [View(typeof(LteCcView))]
    public class LteCcViewModel : SettingsPanelViewModelEx
    {
        public LteCcViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for the exact type, so a subclass can run its own Initialize
            // once its fields are set.
            if (GetType() == typeof(LteCcViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.IncludeValuesByName(this, ViewData, new string[] { "NumComponentCarriers", "CarrierAllocation", "AllocationBreakPoint" });

            // The dialog is built once and reopened on each action; as a child it shares this
            // panel's lifecycle.
            var configDialog = new LteCcConfigTopViewModel(ViewData, this, ViewLocator.CreateChild("CcConfigTop"), ServiceContext);
            AddChild(configDialog);
            var configCc = new ActionValue("ConfigComponentCarriers", null)
            {
                LabelFunc = SoftpanelResources.Methods.ConfigComponentCarriers,
                Action = () => NavigationService.OpenDialog(configDialog)
            };
            AddValue(configCc);

            Name.GetFunction = SoftpanelResources.Methods.ComponentCarriers;
        }
    }
}
