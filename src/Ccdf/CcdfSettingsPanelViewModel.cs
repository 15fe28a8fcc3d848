using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Ccdf
{
    /// <summary>
    /// Settings tab of the CCDF Meas Setup panels: the values of its view data and the button that
    /// opens the meas setup summary table.
    /// </summary>
    [View(typeof(CcdfSettingsPanelView))]
    public class CcdfSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public CcdfSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(CcdfSettingsPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, ViewData, null, null);

            // One summary table is created for each panel, and the button reopens it.
            var measSetupSummaryTable = new CcdfMeasSetupSummaryTableViewModel(ViewData, this, ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
            AddChild(measSetupSummaryTable);
            AddValue(new ActionValue("SummaryTable")
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () => NavigationService.OpenDialog(measSetupSummaryTable)
            });
        }
    }
}
