/*
 * Builds the disturbance-list tab of a settings panel. DanDistListTabViewModel runs the base
 * setup, takes its values by name from the view data it is given, and sets its title.
 * DanDistListTabViewData wraps measurement parameters as values: the selected disturbance, sort
 * key, auto sort and sort order, plus three actions for delete all, zoom to the selected
 * disturbance and zoom out. Each action handler looks up an ImmediateAction with the same name in
 * Data and invokes its callback. Delete-all first asks for confirmation in a modal dialog, and the
 * two zoom actions are made read-only by modifiers that watch zoom parameters.
 */
using System;
using System.Collections.Generic;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Vsa;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    [View(typeof(DanDistListTabView))]
    public class DanDistListTabViewModel : SettingsPanelViewModelEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DanDistListTabViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public DanDistListTabViewModel(IViewDataEx viewData,
                                        IViewModel parent,
                                        Locator viewLocator,
                                        ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this class, so a derived class
            // can run its own initialization once its own construction is done.
            if (GetType() == typeof(DanDistListTabViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            // Base initialization runs before values are added, so the base setup is in place
            // first.
            base.Initialize();

            // Both name-list arguments are passed as null and cast so the right overload is
            // chosen.
            ValueUtils.AddValuesByName(this,
                                                              ViewData,
                                                              (IList<string>)null,
                                                              (IList<string>)null);

            Name.GetFunction = SoftpanelResources.Methods.DisturbanceListTitle;
        }
    }    // end class

    /// <summary>
    /// Initializes the view Data
    /// </summary>
    class DanDistListTabViewData : ViewData
    {
        /// <summary>
        /// The factory and resource manager are kept only so the zoom-out disabled message can be
        /// looked up later.
        /// </summary>
        ISAResourceManagerFactory _factory;
        ISAResourceManager _resources;
        public DanDistListTabViewData(IMeasurementEx meas,
                                ValuesInfo info,
                                ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _factory = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
            // Only the "EMIReceiver" resource manager is fetched; the zoom-out DisabledMessageFunc
            // reads a message from it when the message is needed.
            _resources = _factory.GetResourceManager("EMIReceiver");

            NumericParamValue disturbanceNumber = new NumericParamValue(Data, NameStrings.SelectedDist)
            {
                LabelFunc = SoftpanelResources.Methods.SelectedDisturbance
            };
            AddValue(disturbanceNumber);

            EnumParamValue sortValue = new EnumParamValue(Data, "SortBy")
            {
                LabelFunc = SoftpanelResources.Methods.SortBy
            };
            AddValue(sortValue);

            BooleanParamValue autoSort = new BooleanParamValue(Data, NameStrings.AutoSort)
            {
                InitLabelType = BoolLabelType.YesNo,
                LabelFunc = SoftpanelResources.Methods.AutoSort
            };

            AddValue(autoSort);

            EnumParamValue sortOrder = new EnumParamValue(Data, NameStrings.SortOrder)
            {
                LabelFunc = SoftpanelResources.Methods.SortOrder
            };

            AddValue(sortOrder);

            // The action name matches the ImmediateAction name that OnDeleteAllDisturbance looks
            // up, so the button and the measurement callback line up.
            ActionValue DeleteAllDists = new ActionValue(NameStrings.DeleteAllDists)
            {
                LabelFunc = SoftpanelResources.Methods.DeleteAll,
                Action = OnDeleteAllDisturbance
            };
            AddValue(DeleteAllDists);

            // The full-zoom flag is fetched once so the modifier below can read it each time it is
            // evaluated.
            var atFullZoom = Data.SafeGet<IBooleanParameter>(NameStrings.DistAtFullZoom);

            ActionValue SelectedDistZoom = new ActionValue(NameStrings.SelectedDistZoom)
            {
                LabelFunc = SoftpanelResources.Methods.DisturbanceZoom,
                Action = OnSelectedDistZoom,
                DisabledMessageFunc = () => Agilent.SA.Application.ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.MsgMeasurementInProgress)
            };

            // The zoom-to-selected action is read-only while the display is at full zoom;
            // atFullZoom is the parameter the modifier is tied to.
            SelectedDistZoom.Modifier = new ValueModifier<ActionValue>(av => { SelectedDistZoom.IsReadOnly = atFullZoom.Value; }, atFullZoom);
            AddValue(SelectedDistZoom);

            var distZoomNum = Data.SafeGet<IIntParameter>(NameStrings.DistZoomNum);

            ActionValue distZoomOut = new ActionValue(NameStrings.DistZoomOut)
            {
                LabelFunc = SoftpanelResources.Methods.ZoomOut,
                Action = OnDistZoomOut,
                DisabledMessageFunc = () => _resources.GetMessage("EMIReceiver.DisturbanceZoomOff"),
            };

            // Zoom out is read-only when the zoom count is 0 and enabled for any other count, such
            // as 2.
            distZoomOut.Modifier = new ValueModifier<ActionValue>(av => { distZoomOut.IsReadOnly = distZoomNum.Value == 0; }, distZoomNum);
            AddValue(distZoomOut);
        }

        /// <summary>
        /// Dialog box for to confirm the delete of dist point
        /// </summary>
        private void OnDeleteAllDisturbance()
        {
            // The current platform's newline is passed as the format argument, so the resource
            // message can break across lines.
            var messageBox = new XMessageBox
            {
                Message = String.Format(Agilent.SA.Application.MessageResource.MsgDeleteAllDisturbances, Environment.NewLine),
                Buttons = DialogButtons.OKCancel,
                Placement = Placement.Modal,
                Icon = MessageBoxIcon.Question,
                TakeFocus = true
            };

            // Nothing is deleted until the dialog closes with OK; Cancel or any other result
            // returns at once.
            messageBox.CloseAction = () => {
                var result = messageBox.Result;
                if (result != DialogButtons.OK)
                    return;

                var manager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                // With no undo/redo manager, the deletion does not run at all, not even without
                // undo support.
                if (manager == null)
                    return;

                // The callback runs inside a transaction, so deleting all disturbances is recorded
                // as one change.
                manager.TransactChange(SoftpanelResources.Methods.DeleteAllLimits, () =>
                {
                    ImmediateAction deleteAllDistAction = Data.SafeGet<ImmediateAction>(NameStrings.DeleteAllDists);
                    // The callback is invoked only when both the action and its delegate exist;
                    // otherwise the call does nothing.
                    if (deleteAllDistAction != null && deleteAllDistAction.CallbackDelegate != null)
                        deleteAllDistAction.CallbackDelegate.DynamicInvoke();
                });
            };

            // Show only opens the dialog; the deletion happens later in CloseAction.
            ServiceContext.Get<IDialogService>().Show(messageBox);
        }

        /// <summary>
        /// This event handler is called when set selected dist to zoom
        /// </summary>
        private void OnSelectedDistZoom()
        {
            ImmediateAction selectedDistToZoomAction = Data.SafeGet<ImmediateAction>(NameStrings.SelectedDistZoom);
            // The measurement's zoom callback is invoked only when the action and its delegate are
            // both present.
            if (selectedDistToZoomAction != null && selectedDistToZoomAction.CallbackDelegate != null)
                selectedDistToZoomAction.CallbackDelegate.DynamicInvoke();
        }

        /// <summary>
        /// This event handler is called when set to zoom-out the dist results
        /// </summary>
        private void OnDistZoomOut()
        {
            ImmediateAction distZoomOutAction = Data.SafeGet<ImmediateAction>(NameStrings.DistZoomOut);
            // Zoom out follows the same lookup-and-guard pattern, keyed by the DistZoomOut name.
            if (distZoomOutAction != null && distZoomOutAction.CallbackDelegate != null)
                distZoomOutAction.CallbackDelegate.DynamicInvoke();
        }
    } // end class
} //end namespace
