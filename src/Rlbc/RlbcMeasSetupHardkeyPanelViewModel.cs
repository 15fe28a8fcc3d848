using Agilent.SA;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Rlbc
{
    using System;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xsa.Presentation.SweptSA;

    /// <summary>
    /// The panel displayed when the Meas Setup key is pressed on the front panel.
    /// </summary>
    public class RlbcMeasSetupHardkeyPanelViewModel : Xsa.Presentation.SweptSA.MeasSetupHardkeyPanelViewModel
    {
        #region Construction / Destruction

        public RlbcMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize adds the Logging and Preferences children before the Rlbc Settings child
            // is added below.
            if (this.GetType() == typeof(RlbcMeasSetupHardkeyPanelViewModel))
            {
                //
                // In most circumstances, the following code should not need to be changed.
                //
                this.Initialize();
            }

            // Create the Rlbc Settings view model.
            RlbcMeasSetupViewData thisView = (viewData as RlbcMeasSetupViewData);

            // If viewData is not RlbcMeasSetupViewData, the constructor returns here. No settings
            // child is added and DoConstruction is not called.
            if (thisView == null)
                return;

            RlbcSettingsPanelViewModel RlbcStatusVM =
                new RlbcSettingsPanelViewModel(thisView.GetChild("Rlbc Settings"), this,
                                               this.ViewLocator.CreateChild("Rlbc Settings", 0),
                                               this.ServiceContext);
            this.AddChild(RlbcStatusVM, true);
            // DoConstruction runs only after all children exist. ConstructionWrapper is emptied so
            // the base cannot run it earlier.
            DoConstruction(viewData);
        }

        /// <summary>
        /// This is an empty overridden version of this method as the base class would
        /// have called the Initialize() method before our ViewModel had a chance
        /// to fully setup everything it needed.  We've changed it to DoConstruction()
        /// </summary>
        protected override void ConstructionWrapper(IViewDataEx viewData)
        {
            //Do nothing here, we've changed this to the DoConstruction() method.
        }

        protected void Initialize()
        {
            base.Initialize();

            // The Logging and Preferences dialogs share the "Rlbc Settings" child data with the
            // settings panel.
            RlbcMeasSetupViewData view = this.ViewData as RlbcMeasSetupViewData;

            LoggingViewModel loggingVM = new LoggingViewModel(
                view.GetChild("Rlbc Settings"), this,
                this.ViewLocator.CreateChild("Logging", 0),
                this.ServiceContext);
            this.AddChild(loggingVM, true);

            ActionValue logActionVal = (ActionValue)ViewData[Names.LoggingDialog];
            // The action is assigned only when none is set yet, so an action already on this
            // shared value is kept.
            if (logActionVal.Action == null)
            {
                // The lambda captures this loggingVM, so the key always opens this instance.
                logActionVal.Action = () =>
                {
                    NavigationService.OpenDialog(loggingVM);
                };
            }
            PreferencesViewModel preferencesVM = new PreferencesViewModel(
                view.GetChild("Rlbc Settings"), this,
                this.ViewLocator.CreateChild("Preferences", 0),
                this.ServiceContext);
            this.AddChild(preferencesVM, true);

            ActionValue prefereceActionVal = (ActionValue)ViewData[Names.PreferencesDialog];
            // Same rule as for logging: an existing action on the value is left in place.
            if (prefereceActionVal.Action == null)
            {
                prefereceActionVal.Action = () =>
                {
                    NavigationService.OpenDialog(preferencesVM);
                };
            }
        }
        #endregion // Construction / Destruction
    }
}
