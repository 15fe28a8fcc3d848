/*
 * Builds the settings panel for frequency scan measurement setup. It pulls its values from the
 * view data by name, then adds two child dialogs, a scan table and a detectors view. Each dialog
 * is opened by an action value that carries a resource label. A dependency value watches four
 * stopped flags and closes an open scan table dialog as soon as any of them reports activity. All
 * of this setup runs only when the object is exactly this type.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Emi;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(FscMeasSetupSettingsPanelView))]
    public class FscMeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        #region Construction and Initialization

        public FscMeasSetupSettingsPanelViewModel(
                  IViewDataEx viewData,
                  IViewModel parent,
                  Locator viewLocator,
                  ServiceContext serviceContext) :
                  base(viewData,
                       parent,
                       viewLocator,
                       serviceContext)
        {
            // A derived type fails this check, so this constructor adds none of the values or
            // children below for it.
            if (this.GetType() == typeof(FscMeasSetupSettingsPanelViewModel))
                this.Initialize();
        }

        private void Initialize()
        {
            base.Initialize();

            // Brings the view data's values into the panel before the action values below are
            // added alongside them.
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);

            ScanTableViewModel scanTable = new ScanTableViewModel(this.ViewData,
                                                                  this,
                                                                  this.ViewLocator.CreateChild(SoftpanelResources.Methods.ScanTable()),
                                                                  this.ServiceContext);
            // The closure captures the single scanTable instance, so every click reopens the same
            // view model rather than a new one.
            ActionValue scanTableAV = new ActionValue("ScanTable");
            scanTableAV.Action =
                delegate
                {
                    this.NavigationService.OpenDialog(scanTable);
                };
            scanTableAV.LabelFunc = SoftpanelResources.Methods.ScanTable;
            this.AddValue(scanTableAV);
            this.AddChild(scanTable, true, false);

            // The dependency value is built on the four stopped flags, so ChangedAction runs its
            // check against all four together.
            this.AddValue(new DependencyValue(this.Data, "CloseDialog", NameStrings.IsScanStopped, NameStrings.IsSearchStopped, NameStrings.IsFMStopped, NameStrings.IsRemeasStopped)
                {
                    ChangedAction = delegate
                    {
                        bool isScanning = !this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanStopped).Value;
                        bool isSearching = !this.Data.SafeGet<IBooleanParameter>(NameStrings.IsSearchStopped).Value;
                        bool isRunning = !this.Data.SafeGet<IBooleanParameter>(NameStrings.IsRemeasStopped).Value;
                        bool isMeasuring = !this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMStopped).Value;
                        // Each flag is negated, so any one running operation qualifies; for
                        // example, IsScanStopped true with IsSearchStopped false gives isSearching
                        // true and triggers the close.
                        if (isScanning || isSearching || isRunning || isMeasuring)
                        {
                            IViewModel currentDialog = this.NavigationService.CurrentDialog;
                            // The type test is exact, so the detectors dialog or any other dialog
                            // stays open; only a showing scan table is closed.
                            if (currentDialog != null && currentDialog.GetType() == typeof(ScanTableViewModel))
                                scanTable.Close();
                        }
                    }
                });

            DetectorsViewModel detectors = new DetectorsViewModel(this.ViewData,
                                                                this,
                                                                this.ViewLocator.CreateChild("Detectors"),
                                                                this.ServiceContext,
                                                                true);
            // The variable is reused, but the scan table action was already added, so reassigning
            // it here leaves that value untouched.
            scanTableAV = new ActionValue("Detectors");
            scanTableAV.Action =
                delegate
                {
                    this.NavigationService.OpenDialog(detectors);
                };
            scanTableAV.LabelFunc = SoftpanelResources.Methods.Detectors;
            this.AddValue(scanTableAV);
            this.AddChild(detectors, true, false);
            
            // The panel's name label is read through the Settings resource function.
            this.Name.GetFunction = SoftpanelResources.Methods.Settings;
        }
        #endregion

    }
}
