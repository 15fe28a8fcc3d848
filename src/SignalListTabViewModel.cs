/*
 * Settings tab view model for the signal list. It adds values from its view data and takes its
 * title from the SignalList resource.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(SignalListTabView))]
    internal class SignalListTabViewModel : SettingsPanelViewModelEx
    {
        public SignalListTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for an exact instance of this type.
            if (this.GetType() == typeof(SignalListTabViewModel))
                this.Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, this.ViewData);
            this.Name.GetFunction = SoftpanelResources.Methods.SignalList;
        }
    }
}
