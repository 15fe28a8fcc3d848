/*
 * Dialog page for editing limits that wires a settings sub-page, a trace view and two limit
 * tables, only one of which is shown at a time. Initialize builds the children and values, then
 * reads the "APD Method Limit1" parameter to pick the visible table. It also registers a
 * dependency so that later changes to that parameter pick again. The table choice lives in two
 * local bool values, while the tables themselves are read from Values by key.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.Apd
{
    [View(typeof(EditLimitDialogView))]
    internal class EditLimitDialogPageViewModel : DialogPageViewModelEx
    {

        #region Constructor
        public EditLimitDialogPageViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(EditLimitDialogPageViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            // Order matters here. SetTableVisibility reads Values and both bool values, so it must
            // follow AddValuesByName and the creation of the bools. AddDependency comes last,
            // after the first pick has been made directly.
            AddSettings();
            AddTrace();
            this.Name.GetFunction = SoftpanelResources.Methods.EditLimit;
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);

            LimitTableVisible = new LocalBoolValue("LimitTableVisible");
            LimitTable2Visible = new LocalBoolValue("LimitTable2Visible");
            SetTableVisibility();
            AddDependency();
        }

        #endregion

        #region Private Method

        private void AddDependency()
        {
            // The dependency value is built over this parameter, and its ChangedAction reruns
            // SetTableVisibility when it reports a change.
            var data = Data.SafeGet<IEnumParameter>("APD Method Limit1");
            var dependencyValue = new DependencyValue(Data, "ApdMethodDependency", true, data);
            dependencyValue.ChangedAction = () => SetTableVisibility();
            this.AddValue(dependencyValue);
        }

        private void SetTableVisibility()
        {
            var enumParam = (ParamValue)Values["APD Method Limit1"];
            var value = (APDMethod)enumParam.Value;

            // Exactly one table is on at a time. AllSweeps shows LimitTable and hides LimitTable2,
            // and any other method does the reverse.
            if (value == APDMethod.AllSweeps)
            {
                LimitTableVisible.Value = true;
                LimitTable2Visible.Value = false;
            }
            else
            {
                LimitTableVisible.Value = false;
                LimitTable2Visible.Value = true;
            }
        }

        private void AddSettings()
        {
            var editLimitSettingsViewModel = new EditLimitSettingsViewModel(this.ViewData
                , this, this.ViewLocator.CreateChild(nameof(EditLimitSettingsViewModel)), this.ServiceContext);
            this.AddChild(editLimitSettingsViewModel, true);
            // The action reuses the single settings page built above and switches to it each time
            // it is invoked.
            var action = new ActionValue("SettingsAction", null);
            action.LabelFunc = SoftpanelResources.Methods.Settings;
            action.Action = () => this.SwitchPage(editLimitSettingsViewModel);
            this.AddValue(action);
        }

        private void AddTrace()
        {
            ValuesInfo info = ApdViewModel.AddTraceValuesInfo();
            Trace = new ViewModelValue("Result");
            // The trace view model is wrapped in a ViewModelValue named "Result", with its menu
            // drop-down hidden.
            Trace.Value = new ApdTraceViewModel(ViewData, info, this, ViewLocator.CreateChild("SpectrumResult"), ServiceContext)
            { IsMenuDropDownVisible = false };
            this.AddChild(Trace.Value, true);
        }
        #endregion

        #region Public Properties
        public ViewModelValue Trace { get; private set; }
        public LocalBoolValue LimitTableVisible { get; private set; }
        public LocalBoolValue LimitTable2Visible { get; private set; }

        /// <summary>
        /// Each access casts the Values entry again, so "LimitTable" and "LimitTable2" must be
        /// present with this value type.
        /// </summary>
        public LocalValue<LocalDataTable> LimitTable => (LocalValue<LocalDataTable>)Values["LimitTable"];
        public LocalValue<LocalDataTable> LimitTable2 => (LocalValue<LocalDataTable>)Values["LimitTable2"];
        #endregion
    }
}
