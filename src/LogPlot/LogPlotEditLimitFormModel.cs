/*
 * Builds the edit-limit form: a log-plot trace graph set up to show limit lines, plus a settings
 * action that opens a child settings page. The constructor runs Initialize only for this exact
 * type. Initialize first runs base setup, then builds a ValuesInfo that tells the graph which
 * keys, labels and frequency units to use for its axes. It then makes the graph the form's Result
 * and adds the settings page and its action last.
 */
using Agilent.SA.Measurements.LogPlot;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
    [View(typeof(LogPlotEditLimitFormView))]
    internal class LogPlotEditLimitFormModel : EditLimitFormModelBase
    {
        public LogPlotEditLimitFormModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // A subclass fails this check, so it must call Initialize itself once its own
            // construction is done.
            if (GetType() == typeof(LogPlotEditLimitFormModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // Lists the graph's values: keys like XStart and XStop are paired with the names the
            // graph looks up.
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("CarrierPower", NameStrings.CarrierPower);
            valuesInfo.KeyMap.Add("XStart", NameStrings.StartOffset);
            valuesInfo.KeyMap.Add("XStop", NameStrings.StopOffset);
            valuesInfo.KeyMap.Add("TraceAnnotState", "TraceAnnotState");

            valuesInfo.LabelFuncs.Add("XStart", SoftpanelResources.Methods.StartOffset);
            valuesInfo.LabelFuncs.Add("XStop", SoftpanelResources.Methods.StopOffset);

            // Start and stop offsets are frequencies, so both X entries accept frequency unit
            // suffixes.
            var frequencyUnits = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            valuesInfo.Units.Add("XStart", frequencyUnits);
            valuesInfo.Units.Add("XStop", frequencyUnits);

            valuesInfo.MiscItems.Add("TraceAnnotDefault", true);

            // Circles on the limit line and forcing limit display on mark this graph as the limit
            // editor, not a plain trace.
            var editLimitGraph = new LogPlotTraceViewModel(ViewData, valuesInfo, this, ViewLocator.CreateChild("Graph"), ServiceContext)
            {
                IsMenuDropDownVisible = false,
                ShowLimitLineCircle = true,
                ForceLimitDisplayToOn=true
            };
            editLimitGraph.ResultNumber = 1;
            AddChild(editLimitGraph);
            // Publishing the graph as Result comes after AddChild, so it is already a child when
            // the form shows it.
            Result.Value = editLimitGraph;

            AddSettings();
        }
        /// <summary>
        /// The settings page becomes a child, and the action switches the form's page to it.
        /// </summary>
        private void AddSettings()
        {
            // The edit limit settings view is leveraged here to display the settings in a modal view.
            var editLimitSettingsViewModel = new LogPlotEditLimitSettingsViewModel(ViewData, this, ViewLocator.CreateChild("EditLimitSettingsViewModel"), ServiceContext);
            AddChild(editLimitSettingsViewModel);

            var settingsAction = new ActionValue("SettingsAction")
            {
                LabelFunc = SoftpanelResources.Methods.Settings,
                Action = () => SwitchPage(editLimitSettingsViewModel),
            };

            AddValue(settingsAction);
        }

        /// <summary>
        /// Casts the value AddSettings stored under "SettingsAction", so it is only valid after
        /// Initialize has run.
        /// </summary>
        public ActionValue SettingsAction => (ActionValue)Values["SettingsAction"];

    }
}
