/*
 * ORFS measurement bar that uses the standard layout with the ORFS block F in place of the
 * default. It has no Initialize of its own, so the constructor runs the inherited one, and only
 * when the object is exactly this type.
 */
using Keysight.XFramework.Collections;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    internal class OrfsMeasBarViewModel : MeasBarViewModelStandard
    {
        #region constructors
        public OrfsMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            if (GetType() == typeof(OrfsMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected override IViewModel CreateBlockF()
        {
            // The locator name comes from the shared InterPlugin constant.
            return new OrfsMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild(InterPluginConstants.MeasBar.MeasBarBlockF), ServiceContext);
        }
        #endregion
    }
}
