/*
 * An overlay dialog that holds one limit-editing form. The form gets this dialog's view data and
 * the child locator "EditLimitForm". Unlike the loss-table dialog, this dialog sets no name, and
 * it adds its child with false.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {
    internal class NfigEditLimitDialogViewModel : DialogViewModelEx {
        public NfigEditLimitDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {

            // Initialize runs only for this exact type, so a subclass does not run it from here.
            if (GetType() == typeof(NfigEditLimitDialogViewModel)) {
                Initialize(viewData);
            }
        }

        public override DialogKind Kind {
            get {
                return DialogKind.Overlay;
            }
        }

        protected void Initialize(IViewDataEx viewData) {
            base.Initialize();
            NfigEditLimitFormModel viewModel = new NfigEditLimitFormModel(viewData, this, ViewLocator.CreateChild("EditLimitForm"), ServiceContext);
            AddChild(viewModel, false);
        }
    }
}
