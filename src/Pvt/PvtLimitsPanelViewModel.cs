/*
 * View model for the PVT Limits tab. Its constructor runs the shared setup, which binds the
 * panel's values from the view data. It then always sets the panel name from the Limits soft panel
 * resource.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    [View(typeof(PvtLimitsPanelView))]
    public class PvtLimitsPanelViewModel : SettingsPanelViewModelEx
    {
        #region Construction

        public PvtLimitsPanelViewModel(IViewDataEx viewData,
                                       IViewModel parent,
                                       Locator viewLocator,
                                       ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact type check runs Initialize only when this class itself is constructed. For
            // a derived class the call is skipped here and left to that class.
            if (GetType() == typeof(PvtLimitsPanelViewModel))
            {
                Initialize();
            }

            // set this panels name
            Name.GetFunction = SoftpanelResources.Methods.Limits;
        }

        #endregion

        #region PnP Methods

        protected void Initialize()
        {
            // Call the method in the parent class.
            //
            base.Initialize();

            // No command or query list is supplied to the value binding below; both are passed as
            // null.
            System.Collections.Generic.IList<string> commandList = null;

            System.Collections.Generic.IList<string> queryList = null;

            // Stitch in the view data
            ValueUtils.AddValuesByName(this, this.ViewData, commandList, queryList);
        }

        #endregion
    }
}
