/*
 * Provides the dialog frame for constellation state editing. On construction it builds one
 * EditConstlnStateModel page, using a child locator named EditLimitForm, and adds it with the tab
 * strip hidden, so the dialog shows that single page.
 */
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Xsa.Presentation.Graphs;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    internal class EditConstlnStateDialogViewModel : DialogViewModelEx
    {
        #region Constructor

        public EditConstlnStateDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Setup with the passed view data runs only for this exact type.
            if (GetType() == typeof(EditConstlnStateDialogViewModel))
                Initialize(viewData);
        }

        #endregion Constructor

        #region Operation

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            EditConstlnStateModel subModel = new EditConstlnStateModel(viewData, this, this.ViewLocator.CreateChild("EditLimitForm"), this.ServiceContext);
            AddChild(subModel, showTabStrip: false);
        }

        #endregion Operation
    }
}
