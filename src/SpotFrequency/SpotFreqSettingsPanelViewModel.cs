/*
 * Builds the Settings tab of the spot frequency Meas Setup panel. It adds the panel's values from
 * its view data and a button that opens a summary table dialog. Initialization runs only for exact
 * instances.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
        using System;
        using Agilent.SA.Application.ResourceCatalog;
        using Agilent.SA.Types;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;
        using Keysight.SA.Data;
        using Agilent.SA.InstInterfaces;

        [View(typeof(Presentation.Measurements.SpotFrequency.HardkeyPanels.MeasSetup.SpotFreqSettingsPanelView))]
        public class SpotFreqSettingsPanelViewModel : SettingsPanelViewModelEx
        {
            public SpotFreqSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent,Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                if (this.GetType() == typeof(SpotFreqSettingsPanelViewModel))
                {
                    Initialize();
                }
            }

            private void Initialize()
            {
                base.Initialize();
                ValueUtils.AddValuesByName(this, ViewData);
                AddMeasSetupSummaryTable();
            }

            private void AddMeasSetupSummaryTable()
            {
                // The summary table is created once, shares this panel's view data and is
                // registered as a child before the button is added.
                var measSetupSummaryTable = new SpotFreqSummaryTableVM(ViewData, this, ViewLocator.CreateChild("SummaryTable"), ServiceContext);
                AddChild(measSetupSummaryTable);
                    // The action captures that single instance, so every press opens the same
                    // dialog view model rather than a new one.
                    ActionValue showScreenCapture = new ActionValue("ShowSummaryTable")
                {
                    LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                    Action = () => NavigationService.OpenDialog(measSetupSummaryTable)
                };
                AddValue(showScreenCapture);
            }
        }
    

}
