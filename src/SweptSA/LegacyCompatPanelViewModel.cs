/*
 * View model for the Legacy Compat panel: it registers the values of its view data on the panel by
 * name and takes its title from the LegacyCompat soft-panel resource.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SweptSA
{
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(LegacyCompatPanelView))]
    class LegacyCompatPanelViewModel : SettingsPanelViewModelEx
    {
        public LegacyCompatPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // base.GetType() returns the runtime type just as GetType() does, so only an exact
            // LegacyCompatPanelViewModel initializes here and subclasses must call Initialize
            // themselves.
            if (typeof(LegacyCompatPanelViewModel) == base.GetType())
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData, null, null);

            Name.GetFunction = () => { return SoftpanelResources.LegacyCompat; };
        }
    }

}
