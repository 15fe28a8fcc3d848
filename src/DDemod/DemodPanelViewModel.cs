/*
 * Builds the demodulation settings panel for a digital demodulation measurement setup. It exposes
 * the Demod parameters by name, a Filters label, and buttons that open child dialogs for advanced
 * setup, modulation format, constellation states and user-defined filter coefficients. Each dialog
 * view model is created once in the constructor, registered with AddChild, and opened through
 * NavigationService by an ActionValue. A dependency on the measurement and reference filter types
 * keeps EditFilterCoefDialogVisible in step with whether either one is user-defined. The static
 * SuppressAddChildCalls flag and the ModulationFormatDialog exclude key can each end construction
 * early.
 */
using Agilent.SA.Measurements.DDemod;
using System.Linq.Expressions;
using Keysight.SA.Data;
using System;
using System.Linq;
using System.Text;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.DDemod
{
    [View(typeof(DemodPanelView))]
    public class DemodPanelViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Static, so one setting applies to every instance constructed while it is set. When true,
        /// the constructor returns right after the Demod values are added, so no child dialogs,
        /// action buttons or format visibility flags are created.
        /// </summary>
        private static bool _suppressAddChildCalls;

        public static bool SuppressAddChildCalls
        {
            get { return _suppressAddChildCalls; }
            set { _suppressAddChildCalls = value; }
        }

        /// <summary>
        /// Starts false and is changed only by OnFilterTypeChange, which runs as the ChangedAction
        /// of the filter-type dependency.
        /// </summary>
        private bool _editFilterCoefVisible = false;
        public bool EditFilterCoefDialogVisible
        {
            get { return _editFilterCoefVisible; }
            set
            {
                // Notifies only on a real change, so OnFilterTypeChange can assign the same value
                // repeatedly without raising a property change.
                if (_editFilterCoefVisible != value)
                {
                    _editFilterCoefVisible = value;
                    NotifyOfPropertyChange(() => EditFilterCoefDialogVisible);
                }
            }
        }

        public DemodPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // This is derived class, so caller does not initialize base class.
            if (GetType() == typeof(DemodPanelViewModel)) {
                Initialize();
            }
                        
            LocalStringValue allStatesList = new LocalStringValue("Filters");
            allStatesList.LabelFunc = SoftpanelResources.Methods.Filters;
            AddValue(allStatesList);
                        
            // The cast throws InvalidCastException unless viewData is a DDemodMeasSetupViewData.
            // MeasSetupMainPanelViewModel passes the whole setup view data here, not a subset, so
            // that the Demod part can be picked out.
            var modViewData = ((DDemodMeasSetupViewData)ViewData).Demod;
            ValueUtils.AddValuesByName(this, modViewData);

            if (SuppressAddChildCalls)
                return;

            var advanceSetupViewData = ((DDemodMeasSetupViewData)ViewData).Advanced;
            AddMeasSetupAdvDialogViewTable(advanceSetupViewData);

            LocalBoolValue formatDefault = new LocalBoolValue("ModFormatComboBoxVisible");
            formatDefault.Default = true;
            formatDefault.Value = true;
            AddValue(formatDefault);

            LocalBoolValue formatDialogVisible = new LocalBoolValue("ModFormatDialogVisible");
            formatDialogVisible.Default = true;
            formatDialogVisible.Value = true;
            AddValue(formatDialogVisible);

            // When the view data excludes this key, the panel keeps the values added so far. It
            // gets no modulation format label, no format or constellation dialog, no filter-type
            // dependency and no filter coefficient dialog.
            if (ViewData.ValuesInfo.ExcludeKeys.Contains("ModulationFormatDialog"))
                return;

            Keysight.SA.Data.IEnumParameter modFormat = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("ModulationFormat");
            
            // add computed value to grab the modulation for the hardkey dialog button
            this.AddValue(new ComputedValue<string>(Data, "ModFormatLabel", null, modFormat) 
            { GetFunction = () => GetModFormatLabel() });
            
            AddModFormatDialogViewTable(viewData);
            AddConstlnStateDialogViewTable(viewData);

            // Both filter types are watched because OnFilterTypeChange reads both, so a change to
            // either one recomputes EditFilterCoefDialogVisible.
            Keysight.SA.Data.IEnumParameter measFilterType = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("MeasFilterType");
            Keysight.SA.Data.IEnumParameter refFilterType = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("RefFilterType");
            this.AddValue(new DependencyValue(Data, "FilterTypeDependency", measFilterType, refFilterType)
            { 
                ChangedAction = () => OnFilterTypeChange()
            });

            AddFilterCoefDialogViewTable(viewData);
        }

        private void AddMeasSetupAdvDialogViewTable(IViewDataEx advViewData)
        {
            MeasSetupAdvDialogViewModel advancedTable =
                new MeasSetupAdvDialogViewModel(advViewData, 
                                                this, 
                                                ViewLocator.CreateChild("Advanced Dialog"), 
                                                ServiceContext);
            AddChild(advancedTable, defaultLeaf: true);

            ActionValue advancedSetupValue = new ActionValue("AdvancedSetupDialog");
            advancedSetupValue.LabelFunc = SoftpanelResources.Methods.AdvancedSetup;
            // The closure captures the single advancedTable built above, so every click reopens
            // that same view model instance.
            advancedSetupValue.Action = () =>
            {
                NavigationService.OpenDialog(advancedTable);
            };
            AddValue(advancedSetupValue);
        }

        private void AddModFormatDialogViewTable(IViewDataEx viewData)
        {
            // Unlike the other dialogs, this one is built from the view data and parent only, with
            // no child locator or service context.
            ModFormatDialogViewModel formatTable = new ModFormatDialogViewModel(viewData, this);
            AddChild(formatTable);

            ActionValue action = new ActionValue("ModFormatSelectionDialog");
            action.LabelFunc = SoftpanelResources.Methods.ModulationFormatTwoLines;
            action.Action = () => { NavigationService.OpenDialog(formatTable); };
            AddValue(action);
        }

        /// <summary>
        /// Returns two lines: the ModulationFormat resource text followed by ':', then the GUI name
        /// of the parameter's current value. The value is read anew on each call.
        /// </summary>
        private string GetModFormatLabel()
        {
            // append 2nd row
            StringBuilder sb = new StringBuilder();
            sb.Append(SoftpanelResources.ModulationFormat);
            sb.Append(":");
            sb.AppendLine();
            // The parameter is cast to IDataObject to reach Value, then to Enum for GetGuiName;
            // that cast throws if the value is not an Enum.
            sb.Append(EnumUtils.GetGuiName((Enum)((Keysight.SA.Data.IDataObject)this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("ModulationFormat")).Value, null));
            return sb.ToString();
        }

        private void AddConstlnStateDialogViewTable(IViewDataEx viewData)
        {
            EditConstlnStateDialogViewModel editConstlnTable = new EditConstlnStateDialogViewModel(viewData, this, ViewLocator.CreateChild("EditConstlnState"), ServiceContext);
            AddChild(editConstlnTable);

            this.AddValue(new ActionValue("EditConstlnStateDialog")
            {
                LabelFunc = () => "Constellation State\r\n Settings",
                Action = () => NavigationService.OpenDialog(editConstlnTable),
            });
        }
       
        private void OnFilterTypeChange()
        {
            var measFilterType = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("MeasFilterType");
            var refFilterType = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>("RefFilterType");
            // Example: MeasFilterType set to UserDefinedFilter gives true whatever RefFilterType
            // is. The flag becomes false only when neither parameter is UserDefinedFilter.
            if (measFilterType.Value.Equals(Agilent.SA.Measurements.DDemod.MeasFilterType.UserDefinedFilter) ||
                refFilterType.Value.Equals(Agilent.SA.Measurements.DDemod.RefFilterType.UserDefinedFilter))
            {
                this.EditFilterCoefDialogVisible = true;
            }
            else
            {
                this.EditFilterCoefDialogVisible = false;
            }
        }
        private void AddFilterCoefDialogViewTable(IViewDataEx viewData)
        {
            EditFilterCoefDialogViewModel editFilterCoefTable = new EditFilterCoefDialogViewModel(viewData, this, ViewLocator.CreateChild("EditFilterCoef"), ServiceContext);
            // Registered as a default leaf, as the advanced setup table is.
            AddChild(editFilterCoefTable, defaultLeaf: true);

            this.AddValue(new ActionValue("EditFilterCoefDialog")
            {
                LabelFunc = () => "User-Defined\r\nFilter Coefficient",
                Action = () => NavigationService.OpenDialog(editFilterCoefTable),
            });
        }
    }
}
