/*
 * Provides a bandwidth hardkey panel that overrides AddBwViewModel so its settings child is a
 * standard settings panel without the Rbw entry. The constructor's exact-type check keeps
 * Initialize to a single run when this class is subclassed.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// RTSA specific bandwidth hardkey panel, without the Rbw setting.
    /// </summary>
    public class RtsaBwHardkeyPanelViewModel : BwHardkeyPanelViewModel
    {
        public RtsaBwHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaBwHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override void AddBwViewModel()
        {
            StdSettingsPanelViewModel<BwPanelView> settingsVM =
                new StdSettingsPanelViewModel<BwPanelView>(ViewData, this, ViewLocator.CreateChild("Settings", 0), ServiceContext);
            settingsVM.Name.GetFunction = SoftpanelResources.Methods.Settings;
            // "Rbw" is removed from this child's own value collection before AddChild, so only
            // this panel loses the setting and the child is registered without it.
            settingsVM.Values.Remove("Rbw");
            AddChild(settingsVM, true);
        }
    }
}
