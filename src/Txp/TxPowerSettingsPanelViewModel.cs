/*
 * Builds the transmit-power settings panel: it adds the values named by ViewData, then, unless
 * ViewData's visibility map turns it off, adds a measurement-setup summary table view model as a
 * child along with an action value that opens it as a dialog.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Txp
{
    [View(typeof(TxPowerSettingsPanelView))]
    public class TxPowerSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public TxPowerSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for this exact type, so a derived type's constructor does not
            // get it.
            if (GetType() == typeof(TxPowerSettingsPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Settings;
            ValueUtils.AddValuesByName(this, ViewData, null);

            var valuesInfo = ViewData.ValuesInfo;
            // The summary table and its button are added together; when hidden, neither exists.
            if (VisilbleMeasSetupSummaryTable(valuesInfo))
            {
                AddMeasSetupSummaryTable(valuesInfo);
            }
        }

        public const string MeasSetupSummaryTable = "MeasSetupSummaryTable";
        
        private bool VisilbleMeasSetupSummaryTable(ValuesInfo valuesInfo)
        {
            // Hidden only when the key is present and explicitly false; a missing key means the
            // table is shown.
            if (valuesInfo.VisibleState.ContainsKey(MeasSetupSummaryTable) == true 
                && valuesInfo.VisibleState[MeasSetupSummaryTable] == false)
            {
                return false;
            }
            return true;
        }

        private void AddMeasSetupSummaryTable(ValuesInfo valuesInfo)
        {
            // The child is built once here and the same instance is reopened on every button
            // press.
            var measSetupSummaryTable = new TxPowerMeasSetupSummaryTableViewModel(ViewData, valuesInfo, this,
                ViewLocator.CreateChild(MeasSetupSummaryTable), ServiceContext);
            AddChild(measSetupSummaryTable);

            var value = new ActionValue("SummaryTable");
            value.LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable;
            value.Action = () =>
            {
                NavigationService.OpenDialog(measSetupSummaryTable);
            };
            AddValue(value);
        }
    }
}
