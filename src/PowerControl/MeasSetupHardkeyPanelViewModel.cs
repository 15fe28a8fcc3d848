/*
 * Builds the measurement setup hardkey panel for the power control measurement and keeps its
 * selected tab in step with the ViewType parameter. The panel has one child for each of four view
 * types (slot power, PRACH power, slot phase, slot phase power graph), plus a Radio panel and a
 * Global panel. Each of the four children carries Settings, Sync, Time and ChannelLayer tabs. A
 * tab selection writes the matching enum into the ViewType value. A ViewType change goes through
 * ViewTypeChanged, which finds the child by position. Activate puts Radio second and redirects any
 * other target to the current view type's child.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.PowerStep;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Hardkey panel view model for the power control measurement setup.
    /// </summary>
    public class MeasSetupHardkeyPanelViewModel : CollectionHardkeyPanelViewModelEx
    {
        #region members

        /// <summary>
        /// Typed view data, cast once in the constructor and passed to every tab and the Global
        /// panel.
        /// </summary>
        private PowerControlMeasSetupViewData _viewData;

        #endregion members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MeasSetupHardkeyPanelViewModel class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public MeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The cast throws InvalidCastException unless the caller passes a
            // PowerControlMeasSetupViewData.
            _viewData = (PowerControlMeasSetupViewData)viewData;

            // Runs Initialize only for this exact type, so a derived class can run its own setup
            // instead.
            if (GetType() == typeof(MeasSetupHardkeyPanelViewModel))
            {
                this.Initialize();
            }
        }

        #endregion Constructors

        private void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
            this.SelectedCollectionItem.LabelFunc = SoftpanelResources.Methods.MeasurementType;
            // ViewType enum value read from the data dictionary; its OnChange hook routes every
            // change to ViewTypeChanged, which moves navigation to the matching child.
            var viewType = new EnumParamValue(Data.SafeGet<IEnumParameter>(NameStringDisplay.ViewType), null, null) { OnChange = ViewTypeChanged };
            AddValue(viewType);

            CreateChildViewModels();
        }

        /// <summary>
        /// Creates the child view models.
        /// </summary>
        private void CreateChildViewModels()
        {
            // The names given to CreateChild here become the leaf token names matched in
            // SelectedItemChanged, so renaming one means updating that switch too.
            var slotPower = new MeasSetupViewModel(Data, EnumViewType.SlotPwr, this, this.ViewLocator.CreateChild("Slot Power"), ServiceContext);
            var prachPower = new MeasSetupViewModel(Data, EnumViewType.PrachPwr, this, this.ViewLocator.CreateChild("PRACH Power"), ServiceContext);
            var slotPhase = new MeasSetupViewModel(Data, EnumViewType.SlotPhasePhase, this, this.ViewLocator.CreateChild("Slot Phase"), ServiceContext);
            var slotPhasePwrGraph = new MeasSetupViewModel(Data, EnumViewType.SlotPhasePwrGraph, this, this.ViewLocator.CreateChild("Slot Phase Pwr Graph"), ServiceContext);
            slotPower.Name.GetFunction = () => SoftpanelResources.SlotPower;
            prachPower.Name.GetFunction = () => SoftpanelResources.PrachPower;
            slotPhase.Name.GetFunction = () => SoftpanelResources.SlotPhase;
            slotPhasePwrGraph.Name.GetFunction = () => SoftpanelResources.SlotPhasePwrGraph;

            // The Radio panel gets its own view data built from the Measurement, not from
            // _viewData.
            var hwRadioViewData = new WcdmaMeasStandardViewData(Measurement, new ValuesInfo(), ServiceContext);
            var radio = new WcdmaMeasStandardPanelViewModel(hwRadioViewData, this, this.ViewLocator.CreateChild("Radio"), ServiceContext);
            radio.Name.GetFunction = SoftpanelResources.Methods.Radio;


            // Create Tabs under each Radio/Meas Standard
            var slotPowerSettingsTab = new SettingsTabViewModel(_viewData, slotPower, slotPower.ViewLocator.CreateChild("Settings"), ServiceContext);
            var prachPowerSettingsTab = new SettingsTabViewModel(_viewData, prachPower, prachPower.ViewLocator.CreateChild("Settings"), ServiceContext);
            var slotPhaseSettingsTab = new SettingsTabViewModel(_viewData, slotPhase, slotPhase.ViewLocator.CreateChild("Settings"), ServiceContext);
            var slotPhasePwrSettingsTab = new SettingsTabViewModel(_viewData, slotPhasePwrGraph, slotPhasePwrGraph.ViewLocator.CreateChild("Settings"), ServiceContext);

            // Sync, Time and ChannelLayer tabs each receive the view type of the child they are
            // attached to.
            var slotPowerSyncTab = new SyncTabViewModel(EnumViewType.SlotPwr, _viewData, slotPower, slotPower.ViewLocator.CreateChild("Sync"), ServiceContext);
            var prachPowerSyncTab = new SyncTabViewModel(EnumViewType.PrachPwr, _viewData, prachPower, prachPower.ViewLocator.CreateChild("Sync"), ServiceContext);
            var slotPhaseSyncTab = new SyncTabViewModel(EnumViewType.SlotPhasePhase, _viewData, slotPhase, slotPhase.ViewLocator.CreateChild("Sync"), ServiceContext);
            var slotPhasePwrSyncTab = new SyncTabViewModel(EnumViewType.SlotPhasePwrGraph, _viewData, slotPhasePwrGraph, slotPhasePwrGraph.ViewLocator.CreateChild("Sync"), ServiceContext);

            var slotPowerTimeTab = new TimeTabViewModel(EnumViewType.SlotPwr, _viewData, slotPower, slotPower.ViewLocator.CreateChild("Time"), ServiceContext);
            var prachPowerTimeTab = new TimeTabViewModel(EnumViewType.PrachPwr, _viewData, prachPower, prachPower.ViewLocator.CreateChild("Time"), ServiceContext);
            var slotPhaseTimeTab = new TimeTabViewModel(EnumViewType.SlotPhasePhase, _viewData, slotPhase, slotPhase.ViewLocator.CreateChild("Time"), ServiceContext);
            var slotPhasePwrTimeTab = new TimeTabViewModel(EnumViewType.SlotPhasePwrGraph, _viewData, slotPhasePwrGraph, slotPhasePwrGraph.ViewLocator.CreateChild("Time"), ServiceContext);

            var slotPowerChannelTab = new ChannelLayerTabViewModel(EnumViewType.SlotPwr, _viewData, slotPower, slotPower.ViewLocator.CreateChild("ChannelLayer"), ServiceContext);
            var prachPowerChannelTab = new ChannelLayerTabViewModel(EnumViewType.PrachPwr, _viewData, prachPower, prachPower.ViewLocator.CreateChild("ChannelLayer"), ServiceContext);
            var slotPhaseChannelTab = new ChannelLayerTabViewModel(EnumViewType.SlotPhasePhase, _viewData, slotPhase, slotPhase.ViewLocator.CreateChild("ChannelLayer"), ServiceContext);
            var slotPhasePwrChannelTab = new ChannelLayerTabViewModel(EnumViewType.SlotPhasePwrGraph, _viewData, slotPhasePwrGraph, slotPhasePwrGraph.ViewLocator.CreateChild("ChannelLayer"), ServiceContext);


            var globalPanel = new GlobalPanelViewModel(_viewData, this, this.ViewLocator.CreateChild("Global"), ServiceContext);



            #region map meas standard and tabs

            // Map Meas Standard and Tabs
            slotPower.AddChildVM(slotPowerSettingsTab);
            slotPower.AddChildVM(slotPowerSyncTab);
            slotPower.AddChildVM(slotPowerTimeTab);
            slotPower.AddChildVM(slotPowerChannelTab);

            prachPower.AddChildVM(prachPowerSettingsTab);
            prachPower.AddChildVM(prachPowerSyncTab);
            prachPower.AddChildVM(prachPowerTimeTab);
            prachPower.AddChildVM(prachPowerChannelTab);

            slotPhase.AddChildVM(slotPhaseSettingsTab);
            slotPhase.AddChildVM(slotPhaseSyncTab);
            slotPhase.AddChildVM(slotPhaseTimeTab);
            slotPhase.AddChildVM(slotPhaseChannelTab);

            slotPhasePwrGraph.AddChildVM(slotPhasePwrSettingsTab);
            slotPhasePwrGraph.AddChildVM(slotPhasePwrSyncTab);
            slotPhasePwrGraph.AddChildVM(slotPhasePwrTimeTab);
            slotPhasePwrGraph.AddChildVM(slotPhasePwrChannelTab);

            // The four measurement children are added in this order; ViewTypeChanged and Activate
            // find a child by casting the enum to int and using it as an index among them. SlotPwr
            // only reaches slotPower if its value is 0, PrachPwr only reaches prachPower if it is
            // 1, and so on.
            AddChild(slotPower, true);
            AddChild(prachPower, true);
            AddChild(slotPhase, true);
            AddChild(slotPhasePwrGraph, true);
            AddChild(radio, true);
            AddChild(globalPanel, true);

            #endregion

        }

        /// <summary>
        /// Moves navigation to the child for the current ViewType and, if a dialog is open, reopens
        /// it for that child.
        /// </summary>
        private void ViewTypeChanged()
        {
            var viewType = (EnumViewType)Values[NameStringDisplay.ViewType].Value;
            // ElementAtOrDefault returns null for an enum value with no matching position, so an
            // out-of-range view type does nothing.
            var child = this.ChildViewModels.OfType<MeasSetupViewModel>().ElementAtOrDefault((int)viewType);
            if (child != null)
            {
                NavigationService.Select(child);
                // The dialog step runs only if a dialog is already showing and active.
                if (NavigationService.CurrentDialog != null && NavigationService.CurrentDialog.IsActive)
                {
                    // The dialog content is the CaptureTimeDiagramViewModel under the child's Time
                    // tab; crtValue stays null if there is no Time tab or no diagram.
                    var timePanel = child.ChildViewModels.OfType<TimeTabViewModel>().FirstOrDefault();
                    CaptureTimeDiagramViewModel crtValue = null;
                    if (timePanel != null)
                    {
                        crtValue = timePanel.ChildViewModels.OfType<CaptureTimeDiagramViewModel>().FirstOrDefault();
                    }
                    NavigationService.OpenDialog(crtValue);
                }
            }
        }

        protected override void SelectedItemChanged(IViewModel value)
        {
            if (value is MeasSetupViewModel)
            {
                // The cases match the locator names set in CreateChildViewModels; each maps a
                // selected tab back to its view type.
                switch(value.ViewLocator.LeafTokenName)
                {
                    case "PRACH Power":
                        Values[NameStringDisplay.ViewType].Value = EnumViewType.PrachPwr;
                        break;
                    case "Slot Phase":
                        Values[NameStringDisplay.ViewType].Value = EnumViewType.SlotPhasePhase;
                        break;
                    case "Slot Phase Pwr Graph":
                        Values[NameStringDisplay.ViewType].Value = EnumViewType.SlotPhasePwrGraph;
                        break;
                    case "Slot Power":
                    // Any unrecognized name falls back to SlotPwr.
                    default:
                        Values[NameStringDisplay.ViewType].Value = EnumViewType.SlotPwr;
                        break;
                }
            }
            // The base handler runs after ViewType is updated, and for non-measurement children
            // such as Radio and Global as well.
            base.SelectedItemChanged(value);
        }

        public override void Activate(ViewModelActivationInfo info)
        {
            base.Activate(info);

            // The Radio and Global tabs are found by exact type. Global is used only to exempt it
            // from the redirect below.
            var radioPanel = UpperTabs.FirstOrDefault(t => t.GetType() == typeof(WcdmaMeasStandardPanelViewModel));
            var globalPanel = UpperTabs.FirstOrDefault(t => t.GetType() == typeof(GlobalPanelViewModel));
            // Moves the Radio tab to position 1, just after the first tab.
            UpperTabs.Move(UpperTabs.IndexOf(radioPanel), 1);
            
            // The ViewType enum value, as an int, gives the index of the child that should be
            // shown.
            int curIndex = (int)Values[NameStringDisplay.ViewType].Value;
            var curViewModel = this.ChildViewModels.OfType<MeasSetupViewModel>().ElementAtOrDefault(curIndex);
            // Any target other than the current view type's child, Radio or Global is replaced.
            // For example, with ViewType at PrachPwr and a target of slotPower, the target becomes
            // prachPower and ViewTypeChanged reselects it.
            if (info.ChildViewModel != curViewModel && info.ChildViewModel != radioPanel && info.ChildViewModel != globalPanel)
            {
                 info.ChildViewModel = this.ChildViewModels.OfType<MeasSetupViewModel>().ElementAtOrDefault(curIndex);
                ViewTypeChanged();
            }           
        }
    }

}
