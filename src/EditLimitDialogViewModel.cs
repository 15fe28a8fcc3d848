/*
 * Hosts the limit-editing dialog as a parent dialog and gives it one child page: a SweptSA
 * edit-limit form built on the same view data under the "EditLimitForm" locator child.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Presentation;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    class EditLimitDialogViewModel : DialogViewModelEx
    {
        public EditLimitDialogViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact type is constructed. A derived class skips
            // it here and must call the protected Initialize itself once its own state is ready.
            if (GetType() == typeof(EditLimitDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        public override DialogKind Kind
        {
            get { return DialogKind.Parent; }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            var editLimitFormViewModel =
                new global::Xsa.Presentation.SweptSA.SweptSAEditLimitFormModel(
                    viewData,
                    this,
                    ViewLocator.CreateChild("EditLimitForm", LocatorTokenFlags.None),
                    ServiceContext);

            AddChild(editLimitFormViewModel, false, false);
        }
    }
}
