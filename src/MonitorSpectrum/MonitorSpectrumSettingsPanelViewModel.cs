/*
 * Builds the monitor spectrum Settings tab. After the exact-type Initialize call it names the
 * panel and adds a summary table child. It also adds a ShowSummaryTable action that opens that
 * table as a dialog, then generates the remaining values from the view data by name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    [View(typeof(MonitorSpectrumSettingsPanelView))]
    public class MonitorSpectrumSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public MonitorSpectrumSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only this call depends on the exact type. The name, summary table and generated
            // values below are added for subclasses too.
            if (GetType() == typeof(MonitorSpectrumSettingsPanelViewModel))
                Initialize();

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;

            // Summary Table
            var measurementSetupSummaryTable = new MonitorSpectrumMeasSetupSummaryTableViewModel(ViewData, this, ViewLocator.CreateChild("SummaryTable", LocatorTokenFlags.Default), serviceContext);
            AddChild(measurementSetupSummaryTable);
            var setupSummaryTables = new ActionValue("ShowSummaryTable") 
            { 
                LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTableTitle, 
                Action = () =>  NavigationService.OpenDialog(measurementSetupSummaryTable) 
            };
            AddValue(setupSummaryTables);

            // Add values by name (auto-generate)
            ValueUtils.AddValuesByName(this, viewData);
        }

        /// <summary>
        /// Exposes the protected AddChild to outside code. addValue defaults to true, matching the
        /// plain AddChild call above.
        /// </summary>
        public void AddViewModelChild(IViewModel vm, bool addValue = true)
        {
            AddChild(vm, addValue);
        }
    }
}
