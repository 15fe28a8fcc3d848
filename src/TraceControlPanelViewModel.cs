/*
 * Backs the per-trace control panel: after base setup it sets the title, loads values from the
 * view data and, when the view data marks the settings table as visible, adds an action that opens
 * it. The action looks up the nearest enclosing hardkey panel, asks it for the settings table view
 * model and opens that as a dialog.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using System.Windows;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
    [View(typeof(TraceControlPanelView))]
    public class TraceControlPanelViewModel : TraceDetectorViewModelBase
    {
        public TraceControlPanelViewModel(IViewDataEx viewData, int traceNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, traceNumber, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(TraceControlPanelViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            Name.GetFunction = () => SoftpanelResources.TraceControl;

            ValueUtils.AddValuesByName(this, ViewData);
            // Both checks are needed: a missing key leaves the action out without an indexer
            // lookup on a key that is not there, and a false entry also leaves it out.
            if (ViewData.ValuesInfo.VisibleState.ContainsKey("TraceSettingsTable") && ViewData.ValuesInfo.VisibleState["TraceSettingsTable"])
            {
                AddTraceSettingTable(ViewData);
            }
        }

        private void AddTraceSettingTable(IViewDataEx viewData)
        {
            ActionValue av = new ActionValue("TraceSettingsTableAction");
            av.LabelFunc = SoftpanelResources.Methods.TraceSettingsTable1;
            av.Action = () => ShowSettingTable();
            AddValue(av);
        }
        private void ShowSettingTable()
        {
            // Without an enclosing hardkey panel there is nothing to open the table from, so the
            // action does nothing.
            var tracePanel = FindAncestor<TraceDetHardkeyPanelViewModel>();
            if (tracePanel == null)
            {
                return;
            }
            NavigationService.OpenDialog(tracePanel.GetTraceSettingsTableViewModel(ViewData));
        }
        private T FindAncestor<T>() where T : class
        {
            // The search starts at the parent, not at this view model, and returns the closest
            // match up the chain, or null at the root.
            IViewModel vm = Parent;
            while (vm != null)
            {
                var t = vm as T;
                if (t != null)
                {
                    return t;
                }

                vm = vm.Parent;
            }

            return null;
        }
    }
}
