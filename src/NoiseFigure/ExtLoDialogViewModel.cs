/*
 * A dialog that holds the external LO setup page. Its kind is read from the display on every
 * access: an overlay when DisplayUtil.Is4U() is true, and docked modeless otherwise. The page
 * shares this dialog's view data and uses the child locator "LOSetupPage".
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {
    internal class ExtLoDialogViewModel : DialogViewModelEx {

        public override DialogKind Kind {
            get { return DisplayUtil.Is4U() ? DialogKind.Overlay : DialogKind.DockedModeless; }
        }

        public ExtLoDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {
            // Initialize runs only for this exact type, so a subclass does not run it from here.
            if (GetType() == typeof(ExtLoDialogViewModel)) {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData) {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.ExternalLOSetup;
            AddChild(new ExtLoDialogPageViewModel(viewData, this, ViewLocator.CreateChild("LOSetupPage"), ServiceContext), true);
        }
    }
}
