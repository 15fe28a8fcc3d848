
/*
 * Builds the view model for the scalar-limits dialog page. The constructor runs Initialize, which
 * adds a header label, sets the page name from the soft-panel resources and then takes in each
 * value found in the view data by name.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(EditScalarLimitsDialogView))]
    internal class EditScalarLimitsDialogViewModel : DialogPageViewModelEx
    {
        #region Constructors
        public EditScalarLimitsDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            this.Initialize();
        }
        #endregion Constructors

        #region Methods
        protected void Initialize()
        {
            base.Initialize();
            // Add the Scalar Limits control header
            LocalLabel ctrl = new LocalLabel("ScalarLimits");
            // The label's text comes from a resource method passed as a delegate, not from a fixed
            // string.
            ctrl.LabelFunc = SoftpanelResources.Methods.ScalarLimits;
            this.AddValue(ctrl);

            this.Name.GetFunction = SoftpanelResources.Methods.EditScalarLimits;
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);
        }
        #endregion Methods
    }
}
