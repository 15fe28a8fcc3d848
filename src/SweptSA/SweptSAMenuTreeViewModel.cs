/*
 * Builds the Swept SA menu tree; the given view data is not passed on, the base receives null, and
 * initialization runs in the constructor.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SweptSA
{
    public class SweptSAMenuTreeViewModel : GenericMenuTreeViewModel
    {
        #region Constructors

        public SweptSAMenuTreeViewModel(IViewData model, Keysight.XFramework.Presentation.IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(null, parent, viewLocator, serviceContext)
        {
            this.Initialize();
        }

        #endregion
    }
}
