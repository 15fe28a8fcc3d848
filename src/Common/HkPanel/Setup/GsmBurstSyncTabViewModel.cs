using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Common.HkPanel.Setup
{
    /// <summary>
    /// Setup tab for GSM burst sync; also owns the advanced sync dialog.
    /// </summary>
    [View(typeof(GsmBurstSyncTabView))]
    internal class GsmBurstSyncTabViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GsmBurstSyncTabViewModel"/> class.
        /// </summary>
        /// <param name="viewData">Model for the viewModel.</param>
        /// <param name="parent">Parent viewModel.</param>
        /// <param name="viewLocator">The ViewLocator.</param>
        /// <param name="serviceContext">The ServiceContext.</param>
        public GsmBurstSyncTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type so a subclass can construct fully before
            // initialising itself.
            if (this.GetType() == typeof(GsmBurstSyncTabViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// This function binds the data from the viewmodel to the viewmodel's children. Under normal
        /// circumstances this function should not be overridden, and Bind and BindValues should be
        /// used.
        /// </summary>
        protected void Initialize()
        {
            // Base setup must precede AddValuesByName, which fills Values from ViewData.
            base.Initialize();
            this.AddValuesByName(this.ViewData);

            // Create the GsmAdvancedBurstSyncSetupViewModel as a modal window and add it as a child.
            if (Values.ContainsKey("AdvancedBurstSyncSetup"))
            {
                // The dialog is created once and reused on every click.
                var dialog = new GsmAdvancedBurstSyncSetupViewModel(ViewData, this, ViewLocator.CreateChild("AdvancedBurstSyncDialog"), this.ServiceContext);
                AddChild(dialog, true, false);
                ActionValue command = (ActionValue)Values["AdvancedBurstSyncSetup"];
                // Replaces the command action so the button opens the child dialog modally.
                command.Action = () =>
                {
                    // Open the GsmAdvancedBurstSyncSetupDialog as a modal window.
                    this.NavigationService.OpenDialog(dialog);
                };

                // remove non-needed value created in super call
                if (Values.ContainsKey("RFSyncDelay"))
                {
                    // RFSyncDelay is dropped only when the advanced dialog exists, so the tab does
                    // not show it alongside the dialog.
                    Values.Remove("RFSyncDelay");
                }
            }
        }
    }
}
