/*
 * Reference settings panel for SEM. It pulls reference-related values from the view data by their
 * registered names and adds a button that opens the SEM configuration table dialog.
 */
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    [View(typeof(SemReferencePanelView))]
    public class SemReferencePanelViewModel : SettingsPanelViewModelEx
    {
        public SemReferencePanelViewModel(IViewDataEx viewData, IViewModel parent, 
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SemReferencePanelViewModel))
            {
                Initialize();
            }
            // The panel title is set after the guarded Initialize call.
            Name.GetFunction = SoftpanelResources.Methods.Reference;

            // These names must match the names the setup view data registers values under, such as
            // SemPowerReferenceType and SemCarrierIndex.
            ValueUtils.IncludeValuesByName(this, viewData, "MeasType", "ChanPwrRefAuto", "SemPowerReferenceType",
                                                "SemCarrierIndex", "PowerReference", "PSDReference",
                                                "PeakReference", "MeasAllRefCarriers");
            AddConfigurationTable();
        }

        /// <summary>
        /// Configuration dialog.
        /// </summary>
        private void AddConfigurationTable()
        {
            // The dialog view model is looked up once, here, and the action's lambda captures that
            // instance, so every click opens the same object.
            SemConfigurationDialogViewModel semConfigurationDialogViewModel = SemConfigurationDialogViewModel.FindInstance<SemConfigurationDialogViewModel>(this);
            var actionValue = new ActionValue("ConfigTable");
            actionValue.LabelFunc = SoftpanelResources.Methods.SemConfigTable;
            actionValue.Action = () =>
            {
                NavigationService.OpenDialog(semConfigurationDialogViewModel);
            };
            AddValue(actionValue);
        }
    }
}
