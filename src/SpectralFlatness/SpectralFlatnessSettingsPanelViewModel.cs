/*
 * Settings tab of the spectral flatness Meas Setup panel. It includes by name the averaging, time
 * search, symbol timing and sync training sequence values, plus the auto couple and preset
 * actions. It then creates the summary table dialog page as a child and adds an action value that
 * opens it.
 */
using Agilent.SA.Measurements.SpectralFlatness;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using Agilent.SA.Types;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpectralFlatness
{
    [View(typeof(SpectralFlatnessSettingsPanelView))]
    public class SpectralFlatnessSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public SpectralFlatnessSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpectralFlatnessSettingsPanelViewModel))
            {
                Initialize();
            }
            // The title is set outside the type check, so subclasses get it too.
            Name.GetFunction = SoftpanelResources.Methods.Setting;
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.IncludeValuesByName(this, ViewData, new[] {  "Average Number", 
                                                                    "Average Mode", 
                                                                    "Average State", 
                                                                    NameStrings.TimeSearchLength,
                                                                    NameStrings.TimeAdj,
                                                                    NameStrings.SycnSequence,
                                                                    "Do Auto Couple Immediate Action",
                                                                    "Measurement Preset Immediate Action"});
            AddMeasSetupSummaryTable();
        }

        private void AddMeasSetupSummaryTable()
        {
            // The summary table page shares this panel's ViewData and gets its own child locator,
            // so it reads the same values the setup tabs edit.
            var measSetupSummaryTable = new SpectralFlatnessMeasSetupSummaryTableViewModel(ViewData, this, ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
            AddChild(measSetupSummaryTable);
            var measSetupSummaryTableValue = new ActionValue(SoftpanelResources.Actions.SummaryTable, null) { LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable };
            // The lambda captures this one page instance, so each activation opens the same dialog
            // rather than building a new one.
            measSetupSummaryTableValue.Action = () => NavigationService.OpenDialog(measSetupSummaryTable);
            AddValue(measSetupSummaryTableValue);

        }

    }
}
