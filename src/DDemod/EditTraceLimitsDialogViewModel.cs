
/*
 * Provides the OK/Cancel dialog for editing trace limits. Construction runs Initialize, which sets
 * the dialog name and takes in the view data's values by name. It then nests a limit-form view
 * model built on the same view data, with this dialog as its parent.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class EditTraceLimitsDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind
        {
            get
            {
                return DialogKind.OkCancel;
            }
        }

        #region Constructors
        public EditTraceLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
        }
        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.EditTraceLimit;
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);

            // Add EditLimitForm as the child viewmodel
            DDemodEditLimitFormModel editLimitForm = new DDemodEditLimitFormModel(this.ViewData, this, this.ViewLocator.CreateChild("EditLimitForm"), this.ServiceContext);
            this.AddChild(editLimitForm, false, false);
        }
        #endregion Methods
    }
}
