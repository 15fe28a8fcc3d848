/*
 * Wraps the filter coefficient editor in a dialog. After base initialization, the dialog adds one
 * child page view model, EditFilterCoefViewModel, which shares the dialog's view data and service
 * context under a child locator.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.SA.Data;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;

using Keysight.Ccl.Api.UI;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Controls.Infrastructure;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    class EditFilterCoefDialogViewModel : DialogViewModelEx
    {
        public EditFilterCoefDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check lets a derived dialog skip this call and run Initialize after
            // its own construction, so initialization happens once, at the most derived level.
            if (GetType() == typeof(EditFilterCoefDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            var filterCoefView = new EditFilterCoefViewModel(viewData, this, ViewLocator.CreateChild("EditFilterCoefForm", LocatorTokenFlags.None), ServiceContext);            
            AddChild(filterCoefView, false);                
        }
    }
}
