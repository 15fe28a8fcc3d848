/*
 * Drives the View settings panel: two selection lists, one of built-in views and one of user-saved
 * views, plus actions to restore the layout and to save, re-save, rename or delete user views.
 * Selecting a list entry makes that view active on the measurement and publishes its name through
 * the ActiveViewName parameter, whose change callback refreshes both lists. While the panel is
 * active, it listens to the selected result set's dirty and layout-change events to decide which
 * actions are enabled. Activated subscribes, OnSelectedResultSetChanged moves the subscription to
 * a newly selected result set, and Deactivated unsubscribes. View-management work is delegated to
 * the measurement view model two levels up the parent chain.
 */
using System;
using Keysight.XFramework.Common;
using System.ComponentModel;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(DisplayViewPanelView))]
    public class DisplayViewPanelViewModel : SettingsPanelViewModelEx
    {
        private LocalEnumValueEx<string> _views;
        private LocalEnumValueEx<string> _userViews;
        /// <summary>
        /// True only during Initialize, so OnSelectionChanged ignores changes raised while the
        /// lists are being wired up.
        /// </summary>
        private bool _initializing;

        /// <summary>
        /// The result set whose IsDirty and LayoutChanged events are currently subscribed; it is
        /// set in Activated and replaced in OnSelectedResultSetChanged.
        /// </summary>
        private ResultSetViewModel currentResultViewModel;

        public DisplayViewPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(DisplayViewPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            _initializing = true;

            // Tracks the published ActiveViewName parameter, and any change to it runs
            // OnActiveViewChanged.
            AddValue(new DependencyValue(Data, "ActiveViewName", "ActiveViewName") { ChangedAction = OnActiveViewChanged });

            // register change event handlers on values
            DisplayViewData viewData = ViewData as DisplayViewData;
            // Both lists come from the DisplayViewData, share one OnChange handler, and are added
            // directly to Values.
            _views = viewData.Values["Views"] as LocalEnumValueEx<string>;
            _views.OnChange = OnSelectionChanged;
            Values.Add(_views);
            _userViews = viewData.Values["UserViews"] as LocalEnumValueEx<string>;
            _userViews.OnChange = OnSelectionChanged;
            Values.Add(_userViews);

            // Restore layout
            LocalActionValue restoreLayout = new LocalActionValue("RestoreLayout");
            restoreLayout.LabelFunc = SoftpanelResources.Methods.RestoreLayoutToDefault;
            restoreLayout.Action = () =>
            {
                // Does nothing when no result set is selected; otherwise it clears the edit-clone
                // flag, resets the layout, then reruns IsDirtyChanged so the enable states follow
                // the reset.
                ResultSetViewModelEx rs = ((ResultSetViewModelEx)NavigationService.SelectedResultSet);
                if (rs == null) return;

                var x = rs.ViewInfo;
                x.IsClonedForEdit = false;
                ((ResultSetViewModel)NavigationService.SelectedResultSet).ResetLayout(true);
                IsDirtyChanged(this, null);
            };
            AddValue(restoreLayout);

            // save current view as new user view
            LocalActionValue saveUserView = new LocalActionValue("SaveUserView");
            saveUserView.LabelFunc = SoftpanelResources.Methods.SaveLayoutAsNewView;
            // Saving is read-only from the start when disk access is blocked.
            saveUserView.IsReadOnly = Sf2Util.DiskAccessBlocked;
            saveUserView.Action = () =>
            {
                ResultSetViewModelEx rs = (ResultSetViewModelEx)NavigationService.SelectedResultSet;
                if (rs == null) return;

                var x = rs.ViewInfo;
                x.IsClonedForEdit = false;
                ((MeasurementViewModelBaseEx)Parent.Parent).SaveUserView(false);
            };
            AddValue(saveUserView);

            // re-save current user view
            LocalActionValue reSaveUserView = new LocalActionValue("ReSaveUserView");
            reSaveUserView.LabelFunc = SoftpanelResources.Methods.ReSaveUserView;
            reSaveUserView.IsReadOnly = Sf2Util.DiskAccessBlocked;
            reSaveUserView.Action = () =>
            {
                ((MeasurementViewModelBaseEx)Parent.Parent).ReSaveUserView();
                // After a re-save, the action stays disabled until the next dirty or layout change
                // re-enables it.
                ReSaveUserView.IsReadOnly = true;
            };
            AddValue(reSaveUserView);

            // rename current user view
            LocalActionValue renameUserView = new LocalActionValue("RenameUserView");
            renameUserView.LabelFunc = SoftpanelResources.Methods.RenameUserView;
            renameUserView.Action = () =>
            {
                ((MeasurementViewModelBaseEx)Parent.Parent).RenameUserView();
            };
            AddValue(renameUserView);

            // delete current user view
            LocalActionValue deleteUserView = new LocalActionValue("DeleteUserView");
            deleteUserView.LabelFunc = SoftpanelResources.Methods.DeleteUserView;
            deleteUserView.Action = () =>
            {
                ((MeasurementViewModelBase)Parent.Parent).RemoveResultSet((ResultSetViewModel)NavigationService.SelectedResultSet);
                // The view lists are refreshed after removal so that the deleted name is dropped.
                UpdateViewNames();
            };
            AddValue(deleteUserView);

            Name.GetFunction = SoftpanelResources.Methods.View;

            _initializing = false;
        }

        public void UpdateViewNames()
        {
            // Both lists are replaced with the current names from the measurement view model.
            _views.Values.UpdateRange(((MeasurementViewModelBaseEx)Parent.Parent).GetViewNames());
            _userViews.Values.UpdateRange(((MeasurementViewModelBaseEx)Parent.Parent).GetUserViewNames());

            // The user list is shown only when at least one user view exists.
            if (_userViews.Values.Count > 0)
            {
                _userViews.IsVisible = true;
            }
            else
            {
                _userViews.IsVisible = false;
            }

            // Exactly one list shows the active view. A user-generated view labelled "A" sets the
            // user list to "A" and the built-in list to null; otherwise the reverse happens.
            if (Measurement.MeasurementInfo.ActiveViewInfo.IsUserGen)
            {
                _userViews.Value = Measurement.MeasurementInfo.ActiveViewInfo.Label;
                _views.Value = null;
            }
            else
            {
                _views.Value = Measurement.MeasurementInfo.ActiveViewInfo.Label;
                _userViews.Value = null;

            }
        }

        private void OnActiveViewChanged()
        {
            UpdateViewNames();

            // Rename and delete apply only to user views, so both are read-only unless the
            // selected result set is user-defined.
            RenameUserView.IsReadOnly = DeleteUserView.IsReadOnly = !((ResultSetViewModel)NavigationService.SelectedResultSet).IsUserDefined.Value;
        }

        private void OnSelectionChanged(string val)
        {
            // Ignored while Initialize is wiring the lists.
            if (_initializing) return;

            // Views are matched by Label, but the published parameter takes the view's Name. A
            // value that matches no label, including null, leaves everything unchanged.
            IViewInfo newView = Measurement.MeasurementInfo.ViewInfos.Find(item => item.Label == val);
            if (newView == null) return;
            Measurement.MeasurementInfo.ActiveViewInfo = newView;

            IStringParameter aViewName = Measurement.DataDictionary["ActiveViewName"] as IStringParameter;
            if (aViewName != null && aViewName.Value.Equals(newView.Name) == false)
            {
                // Update the Publish Variable, which will trigger our changed event which then notifies
                // the view model.
                aViewName.Value = newView.Name;
            }

            UpdateViewNames();
        }

        protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultSetChanged(e);

            UpdateViewNames();

            // Subscriptions move only when the panel is active and a result set is selected. The
            // old handlers are removed first so the previous result set no longer drives the
            // actions, which relies on Activated having already set currentResultViewModel.
            if (IsActive && NavigationService.SelectedResultSet != null)
            {
                currentResultViewModel.IsDirty.Changed -= IsDirtyChanged;
                currentResultViewModel.LayoutChanged -= OnLayoutChanged;

                currentResultViewModel = (ResultSetViewModel)NavigationService.SelectedResultSet;
                currentResultViewModel.IsDirty.Changed += IsDirtyChanged;
                currentResultViewModel.LayoutChanged += OnLayoutChanged;

                IsDirtyChanged(this, null);
            } 
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            UpdateViewNames();

            // Paired with the unsubscription in Deactivated. The selected result set is
            // dereferenced here, so one must exist when the panel is activated.
            currentResultViewModel = (ResultSetViewModel)NavigationService.SelectedResultSet;
            currentResultViewModel.IsDirty.Changed += IsDirtyChanged;
            currentResultViewModel.LayoutChanged += OnLayoutChanged;
            
            IsDirtyChanged(this, null);

            RenameUserView.IsReadOnly = DeleteUserView.IsReadOnly= !((ResultSetViewModel)NavigationService.SelectedResultSet).IsUserDefined.Value;

            if (((MeasurementViewModelBaseEx)Parent.Parent).GetUserViewNames().Count == 0)
            {
                _userViews.IsVisible = false;
            }
        }

        private void OnLayoutChanged(object sender, LayoutEventArgs e)
        {
            // Any layout change enables Restore; re-save also needs a user-defined view and
            // unblocked disk access, but not the dirty flag.
            RestoreLayout.IsReadOnly = false;
            ReSaveUserView.IsReadOnly = (currentResultViewModel.IsUserDefined.Value && !Sf2Util.DiskAccessBlocked) ? false : true;
        }

        protected override void Deactivated(object view)
        {
            currentResultViewModel.IsDirty.Changed -= IsDirtyChanged;
            currentResultViewModel.LayoutChanged -= OnLayoutChanged;

            base.Deactivated(view);
        }

        private void IsDirtyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Restore is enabled only while dirty. For example, a dirty, user-defined view with
            // disk access allowed enables re-save, while a dirty view that is not user-defined
            // leaves re-save read-only.
            RestoreLayout.IsReadOnly = currentResultViewModel.IsDirty.Value ? false : true;
            ReSaveUserView.IsReadOnly = (currentResultViewModel.IsDirty.Value && currentResultViewModel.IsUserDefined.Value && !Sf2Util.DiskAccessBlocked) ? false : true;
        }

        /// <summary>
        /// These accessors look up the values by the keys registered in Initialize.
        /// </summary>
        public DependencyValue ActiveViewName { get { return (DependencyValue)Values["ActiveViewName"]; } }
        public LocalActionValue RestoreLayout { get { return (LocalActionValue)Values["RestoreLayout"]; } }
        public LocalActionValue SaveUserView { get { return (LocalActionValue)Values["SaveUserView"]; } }
        public LocalActionValue ReSaveUserView { get { return (LocalActionValue)Values["ReSaveUserView"]; } }
        public LocalActionValue RenameUserView { get { return (LocalActionValue)Values["RenameUserView"]; } }
        public LocalActionValue DeleteUserView { get { return (LocalActionValue)Values["DeleteUserView"]; } }
    }
}
