/*
 * Sets up the settings panel and adds an action that opens a setup summary dialog. The constructor
 * initializes the panel, titles it and registers named values. It then builds the dialog once as a
 * child, so each time the action runs it reopens that same instance.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(EvmSettingsPanelView))]
    class EvmSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public EvmSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                    : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(EvmSettingsPanelViewModel))
            {
                this.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, viewData);

            AddDemodAnalysisSetupTable();
        }

        private void AddDemodAnalysisSetupTable()
        {
            // The dialog's locator is created as a child named under this panel's locator.
            var demodAnalysisSetupTable = new EvmDemodAnalysisSetupTableViewModel(ViewData, this, ViewLocator.CreateChild("DemodAnalysisSetupTable"), ServiceContext);
            AddChild(demodAnalysisSetupTable);

            // The action's label uses the same resource method, MeasSetupSummaryTable, that the
            // dialog uses for its own title.
            var demodAnalysisSetup = new ActionValue("DemodAnalysisSetup")
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () =>
                {
                    NavigationService.OpenDialog(demodAnalysisSetupTable);
                }
            };

            AddValue(demodAnalysisSetup);
        }
    }
}
