/*
 * Builds the dialog that holds the modulation advanced-setup page. The constructor calls
 * Initialize only when the object's exact type is this class. Initialize runs the base setup, then
 * adds one OrfsAdvancedModSetupViewModel child under the "AdvancedSetup" locator.
 */
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    class OrfsAdvancedModDialogViewModel : DialogViewModelEx
    {
        public OrfsAdvancedModDialogViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check lets a derived class skip this call and run Initialize itself
            // once its own construction is done.
            if (GetType() == typeof(OrfsAdvancedModDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            Initialize();

            OrfsAdvancedModSetupViewModel subAdvancedParent = new OrfsAdvancedModSetupViewModel(viewData, this, ViewLocator.CreateChild("AdvancedSetup"), ServiceContext);
            AddChild(subAdvancedParent);
        }
    }
}
