/*
 * Builds the Trigger hardkey panel from a TriggerViewData. The constructor adds tab children in a
 * fixed order: trigger source, normal gate, IQ gate, periodic sync, format setup, auto holdoff,
 * then stream marks, skipping any section whose sub-view data is null or whose visible state is
 * false. Each diagram action wired here opens the same settings dialog view model. That dialog is
 * created on the first press from the tab children present then, kept in a field, and disposed
 * with the panel.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Misc;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Encapsulate the view model of trigger tabs.
    /// </summary>
    internal class TriggerHardkeyPanelViewModel : HardkeyPanelViewModel
    {
        /// <summary>
        /// Created by the first diagram action that runs and reused by every later press from any
        /// tab; disposed and cleared in Dispose.
        /// </summary>
        private IViewModel _triggerSettingsPage;

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerHardkeyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData"> The view data.</param>
        /// <param name="parent">Instance of <see cref="IViewModel"/>.</param>
        /// <param name="viewLocator">Instance of <see cref="Locator"/>.</param>
        /// <param name="serviceContext">Instance of <see cref="ServiceContext" />.</param>
        public TriggerHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is not virtual, so this exact-type check means the constructor runs it
            // only for this class itself, never for a subclass.
            if (GetType() == typeof(TriggerHardkeyPanelViewModel))
            {
                Initialize();
            }

            // Any other view data type adds no tabs and no actions, leaving only the name set by
            // Initialize.
            var triggerViewData = viewData as TriggerViewData;
            if (triggerViewData != null)
            {
                //Add triggerSource tab
                AddTriggerSourceTab(triggerViewData);

                //Add normal gate tabs and actions
                if (triggerViewData.GateViewData != null)
                {
                    AddGateSourceTab(triggerViewData.GateViewData);
                    AddGateSettingsTab(triggerViewData.GateViewData);
                    // The action is stored on the gate view data's own TriggerSettingsDiagram
                    // entry. It still builds the dialog from the outer triggerViewData, so every
                    // tab opens one shared page.
                    AddTriggerSettingsDiagramAction(triggerViewData.GateViewData, triggerViewData);
                }

                //Add IQ Gate tabs and actions
                if (triggerViewData.IQGateViewData != null)
                {
                    // Unlike the normal gate, the IQ gate source tab has no visible-state check
                    // and passes true as the last constructor argument; the normal gate passes
                    // false.
                    AddIQGateSourceTab(triggerViewData.IQGateViewData);
                    AddIQGateSettingsTab(triggerViewData.IQGateViewData);
                    AddTriggerSettingsDiagramAction(triggerViewData.IQGateViewData, triggerViewData);
                }

                if (triggerViewData.PeriodicSyncViewData != null)
                {
                    AddPeriodicSyncSrcTab(triggerViewData.PeriodicSyncViewData);
                    AddTriggerSettingsDiagramAction(triggerViewData.PeriodicSyncViewData, triggerViewData);
                }

                // The key is checked here because AddFmtSetupTab indexes VisibleState directly and
                // would throw on a missing key.
                if (viewData.ValuesInfo.VisibleState.ContainsKey(TriggerConstants.FmtSetup))
                {
                    AddFmtSetupTab(triggerViewData);
                }

                // The cast and indexer in AddTriggerSettingsDiagramAction are unchecked, so the
                // trigger view data must hold a TriggerSettingsDiagram ActionValue.
                AddTriggerSettingsDiagramAction(triggerViewData, triggerViewData);

                // This tab needs TrigAutoHoldoffAvailable on the data as well as its own visible
                // state.
                if (TriggerUtils.TrigAutoHoldoffAvailable(triggerViewData.Data))
                {
                    AddAutoHoldoffTab(triggerViewData);
                }

                if (triggerViewData.StreamMarkViewData != null)
                {
                    AddStreamMarkTabs(triggerViewData.StreamMarkViewData);
                    AddTriggerSettingsDiagramAction(triggerViewData.StreamMarkViewData, triggerViewData);
                }
            }
        }

        /// <summary>
        /// Assigning Action replaces any action already on that entry, so calling this again for
        /// the same view data is harmless.
        /// </summary>
        private void AddTriggerSettingsDiagramAction(IViewDataEx viewData, TriggerViewData triggerViewData)
        {
            ((ActionValue)viewData[TriggerConstants.TriggerSettingsDiagram]).Action = () =>
            {
                // The constructor has finished before any press, so all tabs exist by then.
                // FirstOrDefault yields null for a panel type that was never added, e.g.
                // PeriodicSyncSrcViewModel when PeriodicSyncViewData is null.
                if (_triggerSettingsPage == null)
                {
                    // The dialog receives this panel's SelectedUpperTab value, so both share one
                    // selected-tab value.
                    _triggerSettingsPage = new TriggerSettingsPageVM(
                        triggerViewData,
                        this,
                        ViewLocator.CreateChild("TriggerSettingsDiagram"),
                        ServiceContext,
                        Values["SelectedUpperTab"],
                        ChildViewModels.FirstOrDefault(vm => vm is TriggerSourcePanelViewModel),
                        ChildViewModels.FirstOrDefault(vm => vm is GateSourcePanelViewModel),
                        ChildViewModels.FirstOrDefault(vm => vm is PeriodicSyncSrcViewModel),
                        ChildViewModels.FirstOrDefault(vm => vm is StreamMark1PanelViewModel),
                        ChildViewModels.FirstOrDefault(vm => vm is StreamMark2PanelViewModel));
                }

                NavigationService.OpenDialog(_triggerSettingsPage);
            };
        }

        /// <summary>
        /// Adds the view models for the TRIGGER SOURCE tab.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        private void AddTriggerSourceTab(IViewDataEx viewData)
        {
            var info = viewData.ValuesInfo;
            // A missing key counts as visible; only an explicit false hides the tab. For example,
            // an empty VisibleState still adds the trigger source tab.
            if (!info.VisibleState.ContainsKey(TriggerConstants.TriggerSource) ||
                info.VisibleState[TriggerConstants.TriggerSource])
            {
                AddChild(new TriggerSourcePanelViewModel(viewData, this, ViewLocator.CreateChild("Trigger Source"), ServiceContext), isTab: true);
            }
        }

        private void AddGateSourceTab(IViewDataEx gateViewData)
        {
            var info = gateViewData.ValuesInfo;
            if (!info.VisibleState.ContainsKey(TriggerConstants.GateSource) ||
                info.VisibleState[TriggerConstants.GateSource])
            {
                // The false argument marks this as the normal gate; the IQ gate variant passes
                // true.
                AddChild(new GateSourcePanelViewModel(gateViewData, this, ViewLocator.CreateChild("Gate Source"), ServiceContext, false), isTab: true);
            }
        }

        /// <summary>
        /// Adds the view models for the Gate Settings tab.
        /// </summary>
        /// <param name="gateViewData">The view data.</param>
        private void AddGateSettingsTab(IViewDataEx gateViewData)
        {
            var info = gateViewData.ValuesInfo;
            if (!info.VisibleState.ContainsKey(TriggerConstants.GateSettings) || 
                info.VisibleState[TriggerConstants.GateSettings])
            {
                AddChild(new GateSettingsPanelViewModel(gateViewData, this, ViewLocator.CreateChild("Gate Settings"), ServiceContext), isTab: true);
            }
        }

        private void AddIQGateSourceTab(IViewDataEx viewData)
        {
            // Uses the same child locator name, "Gate Source", as the normal gate source tab.
            AddChild(new GateSourcePanelViewModel(viewData, this, ViewLocator.CreateChild("Gate Source"), ServiceContext, true), isTab: true);
        }

        private void AddIQGateSettingsTab(IViewDataEx viewData)
        {
            // Unlike the normal gate, IQ gate settings use the generic settings panel rather than
            // GateSettingsPanelViewModel.
            var stdSettingsPanelViewModel = new StdSettingsPanelViewModel<IQGateSettingsPanelView>(viewData, this, ViewLocator.CreateChild("Gate Settings"), ServiceContext);
            // The label is set to the same gate settings resource, so both gate settings tabs show
            // the same label.
            stdSettingsPanelViewModel.Name.GetFunction = SoftpanelResources.Methods.GateSettings;
            AddChild(stdSettingsPanelViewModel, isTab: true);
        }

        /// <summary>
        /// Adds the view models for the PeriodicSyncSrc tab.
        /// </summary>
        /// <param name="periodicSyncData">The view data.</param>
        private void AddPeriodicSyncSrcTab(IViewDataEx periodicSyncData)
        {
            // Uses the same visibility rule as the other tabs: hidden only when the key is present
            // and false.
            var info = periodicSyncData.ValuesInfo;
            if (!info.VisibleState.ContainsKey(TriggerConstants.PeriodicSyncSrc) ||
                info.VisibleState[TriggerConstants.PeriodicSyncSrc])
            {
                AddChild(new PeriodicSyncSrcViewModel(periodicSyncData, this, ViewLocator.CreateChild("Periodic Sync Src"), ServiceContext), isTab: true);
            }
        }

        /// <summary>
        /// Adds the view model for Auto Holdoff tab
        /// </summary>
        /// <param name="viewData">The view data.</param>
        private void AddAutoHoldoffTab(IViewDataEx viewData)
        {
            var info = viewData.ValuesInfo;
            if (!info.VisibleState.ContainsKey(TriggerConstants.TriggerAutoHoldoff) || 
                info.VisibleState[TriggerConstants.TriggerAutoHoldoff])
            {
                AddChild(new TriggerAutoHoldoffPanelViewModel(viewData, this, ViewLocator.CreateChild("Auto Holdoff"), ServiceContext), isTab: true);
            }
        }

        private void AddFmtSetupTab(IViewDataEx viewData)
        {
            // Precondition: the FmtSetup key exists, which the constructor checks before calling
            // here.
            if (viewData.ValuesInfo.VisibleState[TriggerConstants.FmtSetup])
            {
                AddChild(new FmtSetupPanelViewModel(viewData, this, ViewLocator.CreateChild("Fmt Setup"), ServiceContext), isTab: true);
            }
        }

        private void AddStreamMarkTabs(IViewDataEx viewData)
        {
            // Both stream mark tabs are added together with no visible-state check; the diagram
            // dialog looks each one up by type.
            AddChild(new StreamMark1PanelViewModel(viewData, this, ViewLocator.CreateChild("StreamMark1"), ServiceContext), isTab: true);
            AddChild(new StreamMark2PanelViewModel(viewData, this, ViewLocator.CreateChild("StreamMark2"), ServiceContext), isTab: true);
        }

        protected void Initialize()
        {
            base.Initialize();

            // A delegate is used, so the label is read from the resource each time the name is
            // evaluated.
            Name.GetFunction = () => SoftpanelResources.Trigger;
        }

        /// <summary>
        /// Called when [dispose].
        /// </summary>
        /// <param name="isDisposing">if set to <c>true</c> [is disposing].</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter name is referenced by the base class.")]
        protected override void Dispose(bool isDisposing)
        {
            base.Dispose(isDisposing);

            // The settings page is released only on explicit disposal. Setting the field to null
            // makes a second Dispose call skip it.
            if (isDisposing)
            {
                if (_triggerSettingsPage != null)
                {
                    _triggerSettingsPage.Dispose();
                    _triggerSettingsPage = null;
                }
            }
        }
    }
}
