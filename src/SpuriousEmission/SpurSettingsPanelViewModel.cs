using System;
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.SpuriousEmission;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// View model class for SpurSettingsPanelView.
    /// </summary>
    [View(typeof(SpurSettingsPanelView))]
    class SpurSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpurSettingsPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">View data.</param>
        /// <param name="parent">Parent.</param>
        /// <param name="viewLocator">View locator.</param>
        /// <param name="serviceContext">Service context</param>
        public SpurSettingsPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type; a subclass has to call its own setup after
            // construction.
            if (GetType() == typeof(SpurSettingsPanelViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Do updates for initialize.
        /// </summary>
        private void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.Settings;

            // Base initialization has to run before values are looked up by name from the view
            // data.
            ValueUtils.AddValuesByName(this, this.ViewData);

            this.AddMeasSetupSummaryTable();
            this.AddConfigurationTable();
        }

        /// <summary>
        /// Adds a command value to open meas setup summary table dialog.
        /// </summary>
        private void AddMeasSetupSummaryTable()
        {
            // The dialog view model is built once and reused on every open, so its state lasts for
            // the life of this panel.
            var measSetupSummaryTable = new SpurSetupSummaryTableViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild("MeasSetupSummaryTable"),
                this.ServiceContext);
            // Registered as a child so it shares this panel's lifetime and context before the
            // action can open it.
            this.AddChild(measSetupSummaryTable, true, false);

            ActionValue summaryTable =
                new ActionValue(
                    "SummaryTable",
                    null);
            summaryTable.LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable;
            summaryTable.Action = delegate
            {
                // Opens the same instance each time rather than creating a new one.
                this.NavigationService.OpenDialog(measSetupSummaryTable);
            };

            this.AddValue(summaryTable);
        }

        /// <summary>
        /// Adds a command value to open Spur configuration dialog 
        /// that is used to configure meas types and reference level offset fields.
        /// </summary>
        private void AddConfigurationTable()
        {
            // Built once here and reopened by the RangeSettings action below.
            var measSetupDialog = new SpurConfigurationDialogViewModel(
                this.ViewData,
                this,
                this.ViewLocator.CreateChild("ConfigurationDialog"),
                this.ServiceContext);
            this.AddChild(measSetupDialog, true, false);

            // The key is RangeSettings, even though the variable name says summary table.
            var summaryTable = new ActionValue("RangeSettings", null);
            summaryTable.LabelFunc = SoftpanelResources.Methods.RangeSettings;
            summaryTable.Action = delegate
            {
                this.NavigationService.OpenDialog(measSetupDialog);
            };

            this.AddValue(summaryTable);
        }

    }
}
