/*
 * Settings panel for the WCDMA channel/layer values. It builds a child dialog for the advanced
 * setup, reachable through an action value. It also fixes, once at construction, whether the
 * symbol-despread controls are visible.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(WcdmaChannelLayerPanelView))]
    internal class WcdmaChannelLayerPanelViewModel : SettingsPanelViewModelEx
    {
        public WcdmaChannelLayerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof (WcdmaChannelLayerPanelViewModel))
            {
                Initialize();
            }

            this.Name.GetFunction = SoftpanelResources.Methods.ChannelLayer;

            // Values are bound before the dialog action is added, so "AdvancedChanSetupDialog"
            // joins the already-bound set.
            ValueUtils.AddValuesByName(this, viewData, null, null);
            AddAdvancedChanSetupDialog(viewData);
            this.SetSymbolDespreadVisibility();
        }

        private void AddAdvancedChanSetupDialog(IViewDataEx viewData)
        {
            // Created once and kept as a child, so every click reopens the same dialog instance
            // with its state intact.
            var advancedChanSetup = new WcdmaAdvancedChannelLayerTabViewModel(this.ViewData, viewData.ValuesInfo,
                this, this.ViewLocator.CreateChild("Advanced Channel/Layer Setup"), this.ServiceContext);
            this.AddChild(advancedChanSetup);
            this.Values.Add(new ActionValue("AdvancedChanSetupDialog", null)
            {
                LabelFunc = SoftpanelResources.Methods.AdvancedChanSetup,
                Action = () =>
                {
                    this.NavigationService.OpenDialog(advancedChanSetup);
                },
            });
        }

        public bool IsSymbolDespreadVisible { get; private set; }

        private void SetSymbolDespreadVisibility()
        {
            // Computed once here, so later changes to the visibility map are not reflected without
            // rebuilding the panel.
            IsSymbolDespreadVisible = IsVisible("SymbolDespreadLabel");
            this.NotifyOfPropertyChange(() => IsSymbolDespreadVisible);
        }

        private bool IsVisible(string key)
        {
            // A key absent from VisibleState counts as hidden rather than throwing.
            return this.ViewData.ValuesInfo.VisibleState.ContainsKey(key) && this.ViewData.ValuesInfo.VisibleState[key];
        }
    }
}
