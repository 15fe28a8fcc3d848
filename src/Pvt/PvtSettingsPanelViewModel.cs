/*
 * View model for the PVT Settings tab. Initialize first binds the panel's values from the view
 * data. It then builds a summary table view model as a child and adds an action value that opens
 * that table as a dialog. The constructor sets the panel name last, for this class and derived
 * classes alike.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
    [View(typeof(PvtSettingsPanelView))]
    public class PvtSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        #region Construction

        public PvtSettingsPanelViewModel(IViewDataEx viewData,
                                    IViewModel parent,
                                    Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs from this constructor only when this exact type is built, so a
            // derived class does not get it here.
            if (GetType() == typeof(PvtSettingsPanelViewModel))
            {
                Initialize();
            }

            // set this panels name
            Name.GetFunction = SoftpanelResources.Methods.Settings;
        }
        #endregion

        #region PnP Methods

        protected void Initialize()
        {
            // Call the method in the parent class.
            base.Initialize();

            System.Collections.Generic.IList<string> commandList = null;

            System.Collections.Generic.IList<string> queryList = null;

            // Stitch in the view data
            ValueUtils.AddValuesByName(this, this.ViewData, commandList, queryList);

            // MeasSetupSummaryTable
            AddMeasSetupSummaryTable();
        }

        /// <summary>
        /// The table view model shares this panel's ViewData and gets its own child locator named
        /// MeasSetupSummaryTable.
        /// </summary>
        private void AddMeasSetupSummaryTable()
        {
            // launch a separate dialog containing the Meas Setup Summary Table (MSST)
            var measSetupSummaryTable = new PvtMeasSetupSummaryTableViewModel(ViewData, this,
                ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);

            // The table is built once for each Initialize call and registered with this panel as a
            // child before the action that opens it is added.
            AddChild(measSetupSummaryTable);

            // The lambda captures this single table instance, so every press of the SummaryTable
            // action opens the same view model rather than a new one.
            var measSetupSummaryTableItem = new ActionValue("SummaryTable")
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () => NavigationService.OpenDialog(measSetupSummaryTable)
            };

            AddValue(measSetupSummaryTableItem);
        }

        #endregion
    }
}
