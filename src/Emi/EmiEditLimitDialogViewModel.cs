/*
 * Dialog shell for editing an EMI limit. Initialize adds one EmiEditLimitFormModel child, which
 * shares this dialog's view data and service context under an EditLimitForm locator, and Kind
 * makes it a plain dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

// ReSharper disable once CheckNamespace

namespace Xsa.Presentation.Emi
{
    public class EmiEditLimitDialogViewModel : DialogViewModelEx
    {
        public EmiEditLimitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a subclass calls Initialize itself.
            if (GetType() == typeof(EmiEditLimitDialogViewModel))
            {
                Initialize();
            }
        }

        public override DialogKind Kind => DialogKind.Dialog;

        protected void Initialize()
        {
            base.Initialize();
            var model = new EmiEditLimitFormModel(ViewData, this, ViewLocator.CreateChild("EditLimitForm"), ServiceContext);
            AddChild(model, false);
        }
    }
}
