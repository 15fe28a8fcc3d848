/*
 * Tx power panel view model for Tx Analysis. It takes its title from the TxPower resource and
 * fills itself with values from the view data by name. Its own Initialize call runs only when this
 * exact type is constructed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(TxAnalysisTxPowerPanelView))]
    public class TxAnalysisTxPowerPanelViewModel : SettingsPanelViewModelEx
    {
        public TxAnalysisTxPowerPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisTxPowerPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.TxPower;
            // Values are picked by name, so this panel shows whatever view data values ValueUtils
            // matches for it.
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
