/*
 * Builds the Settings tab panel shared by the GSM, LTE, MSR, VMA and WLAN waveform setup panels,
 * including a button that opens the measurement setup summary dialog. Only the base initialization
 * sits behind the exact-type guard. The title, named values, summary child and button are added
 * for every instance, subclasses included.
 */
using System;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// Settings panel view model
    /// </summary>
    [Keysight.XFramework.Presentation.View(typeof(MeasSetupSettingsPanelView))]
    internal class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                base.Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;

            ValueUtils.AddValuesByName(this, ViewData);

            // One summary view model is created per settings panel and captured by the action's
            // closure, so every press opens that same instance. It is registered as a child of
            // this panel before the action is added.
            var summaryVm = new SummaryTableViewModel(viewData, this, base.ViewLocator.CreateChild("Meas Setup Summary"), base.ServiceContext);
            AddChild(summaryVm);

            var openSummary = new ActionValue("MeasSetupSummary") {LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable};
            openSummary.Action = () => { NavigationService.OpenDialog(summaryVm); };
            AddValue(openSummary);
        }
    }
}
