using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Harmonics;

namespace Xsa.Presentation.Toi
{
    /// <summary>
    /// Meas Setup hardkey panel of the TOI measurement: the Settings and Global tabs of
    /// ToiMeasSetupViewData, and the action that opens the meas setup summary table.
    /// </summary>
    internal class ToiMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public ToiMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(ToiMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;

            // The summary table lists the values of every section of the meas setup view data.
            var summaryTable = new MeasSetupSummaryTableQuickViewModel(ViewData, this, ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
            AddChild(summaryTable);
            AddValue(new ActionValue("SummaryTable")
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () => NavigationService.OpenDialog(summaryTable)
            });
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = new OrderedDictionary
            {
                { MeasSetupViewData.SettingsTab, new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MeasSetupSettingsPanelView>), SoftpanelResources.Methods.SettingsTitle) },
                { MeasSetupViewData.GlobalTab, typeof(GlobalPanelViewModel) },
            };
        }
    }
}
