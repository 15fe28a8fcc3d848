/*
 * Fills the measurement-setup settings panel with parameter values and with buttons that open
 * dialogs. The constructor takes the three averaging and preset values by name, then adds the DUT
 * profile selector and the DUT, external LO and uncertainty dialogs. It then adds the
 * calibrate-now and optimize-preselector actions when present, and finally the ENR dialog. Each
 * dialog helper repeats one pattern: create the dialog view model under a child locator, add an
 * action whose lambda opens it through NavigationService, then add the dialog as a child.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Xsa.Presentation.FreqCounter;
namespace Xsa.Presentation.NoiseFigure
{
    using System;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// MeasSetupSettingsPanel data viewmodel.
    /// </summary>
    [View(typeof(MeasSetupSettingsPanelView))]
    internal class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MeasSetupSettingsPanelViewModel" /> class.
        /// </summary>
        /// <param name="viewData">viewData.</param>
        /// <param name="parent">parent.</param>
        /// <param name="viewLocator">viewLocator.</param>
        /// <param name="serviceContext">serviceContext.</param>
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                this.Initialize();
            }

            // These steps run after the exact-type check, so they also run for derived types. The
            // cast throws unless the view data is NfigMeasSetupViewData.
            var rootItem  = (NfigMeasSetupViewData)viewData;

            this.AddAverageAndPreset(rootItem.MeasSetupSettingsViewData);
            this.AddDutSetup(rootItem.MeasSetupSettingsViewData.DutSetupViewData);
            this.AddExtLOCtl(rootItem.MeasSetupSettingsViewData.ExtLOViewData);
            this.AddUncertaintyCalc(rootItem.MeasSetupSettingsViewData.UncertaintyCalcViewData);
            // The Add calls run in a fixed sequence, so values are added in exactly this order.
            this.AddCalNowAndOptPresel();
            this.AddEnr();

            this.Name.GetFunction = SoftpanelResources.Methods.Settings;
        }

        private void AddCalNowAndOptPresel()
        {
            IViewValue calNowAction = this.ViewData["CalibrateNow"];
            // The null check lets view data that has no CalibrateNow entry simply leave that
            // action out; OptimizePresel below is handled the same way.
            if (calNowAction != null)
            {
                this.AddValue(calNowAction);
            }

            IViewValue optimizePresel = this.ViewData["OptimizePresel"];
            if (optimizePresel != null)
            {
               this.AddValue(optimizePresel);
            }
        }

        private void AddEnr()
        {
            // The ENR dialog is built from the noise-source view data, reached through this
            // panel's own view data. That makes this the second place that relies on the cast.
            var nsrcvd = ((NfigMeasSetupViewData)this.ViewData).NoiseSourceViewData;
            // The dialog view model is created once here; the lambda captures it, so every press
            // of the action opens the same instance.
            var enrViewModel = new EnrDialogViewModel(nsrcvd, this, this.ViewLocator.CreateChild("NoiseSourceSetup"), this.ServiceContext);
            var action = new ActionValue("ENR")
            {
                LabelFunc = SoftpanelResources.Methods.ENR,
                Action = () => this.NavigationService.OpenDialog(enrViewModel)
            };

            this.AddValue(action);
            this.AddChild(enrViewModel);
        }

        private void AddUncertaintyCalc(IViewDataEx uncertaintyCalcViewData)
        {
            var uncertCalcDlgViewModel = new UncertaintyCalcDialogViewModel(uncertaintyCalcViewData, this, this.ViewLocator.CreateChild("UncertaintyCalculator"), this.ServiceContext);
            var action = new ActionValue("UncertaintyCalculator")
            {
                LabelFunc = SoftpanelResources.Methods.UncertaintyCalc,
                Action = () => this.NavigationService.OpenDialog(uncertCalcDlgViewModel)
            };

            this.AddValue(action);
            this.AddChild(uncertCalcDlgViewModel);
        }

        private void AddExtLOCtl(IViewDataEx extLOViewData)
        {
            var extLoSetupVm = new ExtLoDialogViewModel(extLOViewData, this, this.ViewLocator.CreateChild("ExtLoSetup"), this.ServiceContext);
            var action = new ActionValue("ExtLOControl")
            {
                LabelFunc = SoftpanelResources.Methods.ExternalLOSetup,
                Action = () => this.NavigationService.OpenDialog(extLoSetupVm)
            };

            this.AddValue(action);
            this.AddChild(extLoSetupVm);
        }

        private void AddDutSetup(IViewDataEx dutSetupViewData)
        {
            // The DUT profile selector is optional: it is added only when the DUT setup view data
            // holds a value under that name.
            IViewValue selectDUTProfile = dutSetupViewData.Values[NameStrings.SelectDutProfile];
            if (selectDUTProfile != null)
            {
                this.AddValue(selectDUTProfile);
            }

            var dutSetupDlgViewModel = new DutSetupDialogViewModel(dutSetupViewData, this, this.ViewLocator.CreateChild("DUTSetup"), this.ServiceContext);
            var action = new ActionValue("DutSetup")
            {
                LabelFunc = SoftpanelResources.Methods.DutSetupAndCal,
                Action = () => this.NavigationService.OpenDialog(dutSetupDlgViewModel)
            };

            this.AddValue(action);
            this.AddChild(dutSetupDlgViewModel);
        }

        private void AddAverageAndPreset(IViewDataEx settingsViewData)
        {
            // Only these three named values are copied from the settings view data; any other
            // values it holds are not added to this panel.
            ValueUtils.IncludeValuesByName(
                this,
                settingsViewData,
                new[] { "Sweep Average Number", "Sweep Average State", "Measurement Preset Immediate Action" });
        }
    }
}
