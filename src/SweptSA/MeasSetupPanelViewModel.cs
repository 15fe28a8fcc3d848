/*
 * Settings panel of the measurement setup. It shows the values of the "Settings" child and, unless
 * the view data's visible state hides it, a MeasSetupSummary action that opens a summary table as
 * a dialog. The summary table is created once during initialization and reused for every opening.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using System;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.SweptSA
{
    [View(typeof(MeasSetupPanelView))]
    class MeasSetupPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasSetupPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (typeof(MeasSetupPanelViewModel) == GetType())
            {
                Initialize(viewData);
            }
        }

        private void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            MeasSetupViewData measSetupViewData = viewData as MeasSetupViewData;

            ValueUtils.AddValuesByName(this, measSetupViewData.GetChild("Settings"), null, null);

            // The summary is shown when the visible-state map has no MeasSetupSummaryTable entry
            // or when that entry is true; only an explicit false hides it.
            if (!((ViewData)viewData).ValuesInfo.VisibleState.ContainsKey("MeasSetupSummaryTable") || ((ViewData)viewData).ValuesInfo.VisibleState["MeasSetupSummaryTable"] == true)
            {
                //Add Meas Setup Summary Table
                MeasSetupSummaryTableModel _SummaryTable = new MeasSetupSummaryTableModel(viewData, this, ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
                AddChild(_SummaryTable);
                // The action's lambda captures the table instance created above, so each press
                // opens that same dialog page.
                ActionValue measSetupSummaryButton = new ActionValue("MeasSetupSummary", null)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                    Action = () => NavigationService.OpenDialog(_SummaryTable),
                };
                AddValue(measSetupSummaryButton);
            }

            Name.GetFunction = () => { return SoftpanelResources.Settings; };
        }

        /// <summary>
        /// Values holds "MeasSetupSummary" only when the summary table was enabled during
        /// initialization.
        /// </summary>
        public ActionValue MeasSetupSummary { get { return (ActionValue)Values["MeasSetupSummary"]; } }

        protected override void Activated(object view)
        {
            base.Activated(view);
        }        
    }
}
