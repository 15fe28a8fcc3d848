/*
 * A limits panel whose two factory overrides swap in the noise figure versions. The edit limit
 * dialog becomes NfigEditLimitDialogViewModel, and each per-limit property panel becomes
 * NfigLimitPropertyPanelViewModel. Everything else comes from the base panel.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure {
    [ViewAttribute(typeof(LimitsPanelView))]
    internal class NfigLimitsPanelViewModel : LimitsPanelViewModel {
        public NfigLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext) {

            if (GetType() == typeof(NfigLimitsPanelViewModel)) {
                Initialize();
            }
        }

        protected override IViewModel CreateEditLimitDialogViewModel(IViewDataEx viewData, Locator viewLocator, ServiceContext serviceContext) {
            // The dialog is built with this panel's own locator child "EditLimitDialog" and
            // service context.
            return new NfigEditLimitDialogViewModel(viewData, this, ViewLocator.CreateChild("EditLimitDialog"), ServiceContext);
        }

        protected override IViewModel CreateLimitPropertyPanelViewModel(IViewDataEx viewData, int i) {
            // The locator name joins the text and the index with no separator. For example, index
            // 2 gives "Limit Properties2", so each limit gets its own locator.
            return new NfigLimitPropertyPanelViewModel(viewData, i, this, ViewLocator.CreateChild("Limit Properties" + i),ServiceContext);
        }
    }
}
