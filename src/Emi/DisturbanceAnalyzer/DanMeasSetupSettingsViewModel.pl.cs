/*
 * Builds the Settings tab of the disturbance analyzer's Meas Setup panel. The view data class
 * supplies three values: a measurement preset action, a numeric limit labelled Limit, and an
 * off/on limit state. The view model copies those values by name from its view data. It then adds
 * a setup table child view model and an action value that opens that table as a dialog. The child
 * is created during initialization, before any dialog is opened.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// ViewModel for the Settings panel within Meas Setup
    /// </summary>
    [View(typeof(DanMeasSetupSettingsView))]
    public class DanMeasSetupSettingsViewModel : SettingsPanelViewModelEx
    {
        #region constructor

        public DanMeasSetupSettingsViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is private here, so this exact-type check means a derived class's
            // constructor skips it and must build its panel some other way.
            if (this.GetType() == typeof(DanMeasSetupSettingsViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Implementation

        void Initialize()
        {
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Settings;

            ValueUtils.AddValuesByName(this, ViewData);

            // One table view model is created and captured by the action lambda, so every click
            // opens this same instance, which is also registered as a child below.
            var setupTable = new DanSetupTableViewModel(
                ViewData,
                this, ViewLocator.CreateChild("SetupTable"),
                ServiceContext);

            var action = new ActionValue("SetupTable", null);
            action.LabelFunc = SoftpanelResources.Methods.SetupTable;
            // The dialog is opened lazily, when the action fires, not during construction.
            action.Action = () => NavigationService.OpenDialog(setupTable);
            AddValue(action);

            AddChild(setupTable);
        }

        #endregion
    }

    public class DanMeasSetupSettingsViewData : ViewData
    {
        #region constructor
        public DanMeasSetupSettingsViewData(
            IMeasurementEx meas,
            ValuesInfo info,
            ServiceContext context)
            : base(meas, info, context)
        {
            // The preset action is added first, ahead of the limit values.
            AddValue(MeasSetupUtils.GetPresetValue(Data, "Measurement Preset Immediate Action"));

            // Limit and its on/off state are separate parameters; the numeric value keeps its
            // number even while the state is off.
            var limit = new NumericParamValue(Data, NameStrings.Limit);
            limit.LabelFunc = SoftpanelResources.Methods.Limit;
            AddValue(limit);

            AddValue(new BooleanParamValue(Data, NameStrings.LimitState, BoolLabelType.OFFON));
        }

        #endregion
    }
}
