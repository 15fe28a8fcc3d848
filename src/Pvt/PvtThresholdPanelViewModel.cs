/*
 * View model for the PVT Threshold tab, set up the same way as the Limits and Settings panels. The
 * constructor runs Initialize, which binds values from the view data, and then sets the panel name
 * from the Threshold soft panel resource.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    [View(typeof(PvtThresholdPanelView))]
    public class PvtThresholdPanelViewModel : SettingsPanelViewModelEx
    {
        #region Construction

        public PvtThresholdPanelViewModel(IViewDataEx viewData,
                                          IViewModel parent,
                                          Locator viewLocator,
                                          ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This guard keeps the constructor from calling Initialize when a derived class is
            // being built, which leaves that call to the derived class.
            if (GetType() == typeof(PvtThresholdPanelViewModel))
            {
                Initialize();
            }

            // set this panels name
            Name.GetFunction = SoftpanelResources.Methods.Threshold;
        }

        #endregion

        #region PnP Methods

        protected void Initialize()
        {
            // Call the method in the parent class.
            //
            base.Initialize();

            // Neither a command list nor a query list is given to the value binding below; both
            // are passed as null.
            System.Collections.Generic.IList<string> commandList = null;

            System.Collections.Generic.IList<string> queryList = null;

            // Stitch in the view data
            ValueUtils.AddValuesByName(this, this.ViewData, commandList, queryList);
        }

        #endregion
    }
}
