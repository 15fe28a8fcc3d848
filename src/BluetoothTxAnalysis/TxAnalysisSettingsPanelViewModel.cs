/*
 * Settings panel view model for Tx Analysis. It takes its title from the SettingsTitle resource
 * and fills itself with values from the view data by name. Its own Initialize call runs only when
 * this exact type is constructed.
 */
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    [View(typeof(TxAnalysisSettingsPanelView))]
    public class TxAnalysisSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public TxAnalysisSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TxAnalysisSettingsPanelViewModel))
            {
                Initialize();
            }

            // The name is a function rather than a fixed string, so the resource is read each time
            // the title is requested.
            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
