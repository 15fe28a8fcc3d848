/*
 * Builds the dialog that holds the sw advanced-setup page. The constructor calls Initialize only
 * when the object's exact type is this class. Initialize runs the base setup, then adds one
 * OrfsAdvancedSwSetupViewModel child under the "AdvancedSetup" locator.
 */
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    class OrfsAdvancedSwDialogViewModel : DialogViewModelEx
    {
        public OrfsAdvancedSwDialogViewModel(IViewDataEx viewData, IViewModel parent, Keysight.XFramework.Common.Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check lets a derived class skip this call and run Initialize itself
            // once its own construction is done.
            if (GetType() == typeof(OrfsAdvancedSwDialogViewModel))
            {
                Initialize(viewData);
            }
        }

        protected void Initialize(IViewDataEx viewData)
        {
            Initialize();

            OrfsAdvancedSwSetupViewModel subAdvancedParent = new OrfsAdvancedSwSetupViewModel(viewData, this, ViewLocator.CreateChild("AdvancedSetup"), ServiceContext);
            AddChild(subAdvancedParent);
        }
    }
}
