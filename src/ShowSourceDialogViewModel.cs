/*
 * View model for the show source dialog: it adds the view data's values by name and sets the title
 * to the show source resource string, with the constructor running Initialize only when the
 * instance is exactly this type.
 */
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(ShowSourceDialogView))]
    internal class ShowSourceDialogViewModel : DialogPageViewModelEx
    {
        public ShowSourceDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(ShowSourceDialogViewModel)) Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData, null, null);

            Name.GetFunction = () => SoftpanelResources.ShowSource;
        }
    }
}
