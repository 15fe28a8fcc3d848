/*
 * Shows limit editing as a property-kind dialog that holds a single page. The constructor
 * initializes only when the runtime type is exactly this class, which leaves subclasses to call
 * Initialize themselves. Initialize runs the base setup, sets the title and adds the page on the
 * same view data, under a locator child named EditLossDialogPage.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    public class EditLimitDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind => DialogKind.Property;

        public EditLimitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EditLimitDialogViewModel)) Initialize(viewData);
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.EditLimit;
            this.AddChild(new EditLimitDialogPageViewModel(viewData, this, base.ViewLocator.CreateChild("EditLossDialogPage"), base.ServiceContext));
        }
    }
}
