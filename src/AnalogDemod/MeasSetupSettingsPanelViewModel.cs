/*
 * Builds the Settings panel for analog demodulation. The constructor expects the full
 * MeasurementViewData. It sets the label, adds one value for each named entry in MeasSetup, and
 * then, unless the static SuppressAddChildCalls flag is set, adds a summary table child panel and
 * an action value that opens that table as a dialog.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.AnalogDemod
{
    [View(typeof(MeasSetupSettingsPanelView))]
    public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// The flag is static, so setting it affects every panel built afterwards until it is
        /// cleared. The constructor reads it, so it has to be set before construction to have any
        /// effect.
        /// </summary>
        private static bool _suppressAddChildCalls;
        public static bool SuppressAddChildCalls
        {
            get
            {
                return _suppressAddChildCalls;
            }
            set
            {
                _suppressAddChildCalls = value;
            }
        }

        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                                 ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
                Initialize();

           Name.GetFunction = () => { return SoftpanelResources.Settings; };


            // Values are taken from the MeasSetup member, not from the view data passed in.
            MeasurementViewData measViewData = (MeasurementViewData)viewData;
            ValueUtils.AddValuesByName(this, measViewData.MeasSetup);


            // When the flag is set, the panel keeps its values but gets neither the summary table
            // nor the action that opens it.
            if (SuppressAddChildCalls)
                return;

            AddMeasSetupSummaryTable();
        }

        private void AddMeasSetupSummaryTable()
        {
            // The table receives this panel's full ViewData, not only MeasSetup.
            ADemodMeasSetupSummaryTableViewModel measSetupSummaryTable = new ADemodMeasSetupSummaryTableViewModel(ViewData, this, ViewLocator.CreateChild("ADemodMeasSetupSummaryTable"), ServiceContext);
            AddChild(measSetupSummaryTable, true);


            // The action value is named "SummaryTable" and has no further data.
            var activateSummaryTableDialogueValue = new ActionValue("SummaryTable", null);
            activateSummaryTableDialogueValue.LabelFunc = SoftpanelResources.Methods.DemodAnalysisSetupTable;
            // The lambda captures the table created above, so the dialog always opens that same
            // child instance.
            activateSummaryTableDialogueValue.Action = () =>
            {
                NavigationService.OpenDialog(measSetupSummaryTable);
            };
            AddValue(activateSummaryTableDialogueValue);
        }


    }
}
