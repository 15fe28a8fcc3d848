/*
 * Settings tab for SEM measurements. It exposes a fixed set of named values from the view data.
 * Unless the static SuppressAddChildCalls flag is set, it also adds a summary-table child with a
 * button that opens it, and a button that opens the SEM configuration dialog found by searching up
 * the view-model tree.
 */
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Sem;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    [View(typeof (SemSettingsPanelView))]
    public class SemSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The flag is static, so while it is set every instance built skips the summary-table
        /// child and both buttons.
        /// </summary>
        public static bool SuppressAddChildCalls { get; set; }

        public SemSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SemSettingsPanelViewModel))
            {
                Initialize();
            }

            // Set after Initialize, so this title replaces any name set during initialization.
            this.Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;

            ValueUtils.IncludeValuesByName(this, this.ViewData, "SemAverageNumber",  
                "SemAverageState",
                "RrcFilter",
                "FilterAlpha",
                "NonContiguousMeasRegion",
                "SweepTypeRule",
				"LimitState",
				"LimitStandard",
                "Do Auto Couple Immediate Action",
                "Measurement Preset Immediate Action");

            if (SuppressAddChildCalls) return;

            var valuesInfo = viewData.ValuesInfo;

            AddMeasSetupSummaryTable(valuesInfo);

            AddConfigurationTable();
        }

        private void AddMeasSetupSummaryTable(ValuesInfo valuesInfo)
        {
            var measSetupSummaryTable = new SemMeasSetupSummaryTableViewModel(ViewData, valuesInfo, this, ViewLocator.CreateChild("SummaryTable"), ServiceContext);
            AddChild(measSetupSummaryTable);

            // The same summary-table instance is both kept as a child and opened as a dialog by
            // this button.
            var buttonLoadSpecifics = new ActionValue("SemSummaryTable",null)
            {
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable,
                Action = () => NavigationService.OpenDialog(measSetupSummaryTable)
            };
            AddValue(buttonLoadSpecifics);
        }

        private void AddConfigurationTable()
        {
            // The search runs once, here. The button's action reuses this captured result rather
            // than searching again when it is pressed.
            SemConfigurationDialogViewModel semConfigurationDialogViewModel = SemConfigurationDialogViewModel.FindInstance<SemConfigurationDialogViewModel>(this);
            var buttonLoadSpecifics = new ActionValue("ConfigTable", null)
            {
                LabelFunc = SoftpanelResources.Methods.SemConfigTable,
                Action = () => NavigationService.OpenDialog(semConfigurationDialogViewModel)
            };
            AddValue(buttonLoadSpecifics);
        }
    }
}
