/*
 * Builds the soft-panel values for a signal list tab: a numeric "Selected Signal" entry, sort
 * controls, and buttons to mark, clear, or delete signals. Each button is bound to a handler that
 * looks up the ImmediateAction with the same name string in Data and invokes its callback. The
 * four delete buttons first show a warning through WarnBeforeActionPopup and hand their handler
 * over as the follow-up action. The mark and clear buttons call their handlers directly. The class
 * keeps no state of its own beyond the shared Data container.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Keysight.XFramework;
namespace Xsa.Presentation.Emi.Apd
{
    /// <summary>
    /// View data for the signal list tab; every value is registered in the constructor, and the
    /// name strings used there must match the parameter and action names exposed by the
    /// measurement's Data.
    /// </summary>
    internal class ApdSignalListTabViewData : ViewData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="meas">the object for the measurement</param>
        /// <param name="info">the values information</param>
        /// <param name="serviceContext">the object to get related presenter</param>
        public ApdSignalListTabViewData(IMeasurementEx meas,
                                          ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Bound by name to the "Selected Signal" parameter in Data and shown without units,
            // since it is a signal index rather than a physical quantity.
            var paramValue = new NumericParamValue(Data, "Selected Signal")
            {
                LabelFunc = SoftpanelResources.Methods.SelectSignal,
                Units = Units.NoUnits
            };
            AddValue(paramValue);

            // The ActionValue name and the name looked up in OnMarkSignal are the same string, so
            // renaming one side without the other leaves the button doing nothing.
            var actionValue = new ActionValue("Mark Current Signal")
            {
                LabelFunc = SoftpanelResources.Methods.MarkSignal,
                Action = OnMarkSignal
            };
            AddValue(actionValue);

            actionValue = new ActionValue("Clear Current Signal Mark")
            {
                LabelFunc = SoftpanelResources.Methods.ClearMark,
                Action = OnClearMark
            };
            AddValue(actionValue);

            actionValue = new ActionValue("Mark All Signals")
            {
                LabelFunc = SoftpanelResources.Methods.MarkAll,
                Action = OnMarkAll
            };
            AddValue(actionValue);

            actionValue = new ActionValue("Clear All Signals Mark")
            {
                LabelFunc = SoftpanelResources.Methods.ClearAll,
                Action = OnClearAll
            };
            AddValue(actionValue);

            // The sort choices, auto-sort switch and sort order are bound by name to Data
            // parameters, so the view only labels them and holds no sort logic.
            ViewValueBase value = new EnumParamValue(Data, "Sort Signal By")
            {
                LabelFunc = SoftpanelResources.Methods.SortBy,
            };
            AddValue(value);

            value = new BooleanParamValue(Data, "Auto Sort")
            {
                InitLabelType = BoolLabelType.OnOffSimple,
                LabelFunc = SoftpanelResources.Methods.AutoSort,
            };
            AddValue(value);

            value = new EnumParamValue(Data, "Sort Order")
            {
                LabelFunc = SoftpanelResources.Methods.SortOrder,
            };
            AddValue(value);


            // Deleting is destructive, so this button shows a warning first instead of invoking
            // the delete action directly.
            actionValue = new ActionValue("Delete Current Signal")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteSignal,
                Action = delegate
                            {
                                // The resource string's format placeholder receives
                                // Environment.NewLine, so the warning text can be split over lines
                                // without hard-coding a line ending.
                                var warnMsg = string.Format(MessageResource.MsgDeleteSignal, Environment.NewLine);
                                // The dialog service is resolved from the captured serviceContext
                                // on each click, and OnDeleteCurrentSignal is passed as the action
                                // that follows the warning dialog.
                                WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(),
                                                                        warnMsg, OnDeleteCurrentSignal);
                            }
            };
            AddValue(actionValue);

            // Same warning-then-delete pattern as above, using the message for removing every
            // signal.
            actionValue = new ActionValue("Delete All Signals")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteAll,
                Action = delegate
                            {
                                var warnMsg = string.Format(MessageResource.MsgDeleteAllSignal, Environment.NewLine);
                                WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(),
                                                                        warnMsg, OnDeleteAllSignals);
                            }
            };
            AddValue(actionValue);

            // Same pattern, with the warning text for deleting only the marked signals.
            actionValue = new ActionValue("Delete Marked Signals")
            {
                LabelFunc = SoftpanelResources.Methods.DeleteMarked,
                Action = delegate
                            {
                                var warnMsg = string.Format(MessageResource.MsgDeleteMarkSignal, Environment.NewLine);
                                WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(),
                                                                        warnMsg, OnDeleteMarkedSignals);
                            }
            };
            AddValue(actionValue);

            // Same pattern, with the warning text for deleting only the unmarked signals.
            actionValue = new ActionValue("Delete Unmarked Signals")
            {
                            LabelFunc = SoftpanelResources.Methods.DeleteUnmarked,
                            Action = delegate
                                         {
                                             var warnMsg = string.Format(MessageResource.MsgDeleteUnMarkSignal, Environment.NewLine);
                                             WarnBeforeActionPopup.WarnDlgThenAction(serviceContext.Get<IDialogService>(),
                                                                                     warnMsg, OnDeleteUnmarkedSignals);
                                         }
            };
            AddValue(actionValue);
        }

        #region Mark Signals

        /// <summary>
        /// Mark current selected Signal
        /// </summary>
        private void OnMarkSignal()
        {
            // The null-conditional calls make this a no-op when the lookup yields null or the
            // action has no callback; DynamicInvoke is passed no arguments, so the callback must
            // take no parameters.
            var action = Data.SafeGet<ImmediateAction>("Mark Current Signal");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Clear mark for current selected Signal 
        /// </summary>
        private void OnClearMark()
        {
            var action = Data.SafeGet<ImmediateAction>("Clear Current Signal Mark");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Mark all Signals
        /// </summary>
        private void OnMarkAll()
        {
            var action = Data.SafeGet<ImmediateAction>("Mark All Signals");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Clear mark for all signals.
        /// </summary>
        private void OnClearAll()
        {
            var action = Data.SafeGet<ImmediateAction>("Clear All Signals Mark");
            action?.CallbackDelegate?.DynamicInvoke();
        }
        #endregion


        #region Delete Singals
        /// <summary>
        /// Event handler. It is called to delete current selected singal.
        /// </summary>
        private void OnDeleteCurrentSignal()
        {
            // Only reached through the warning dialog set up in the constructor; it forwards to
            // the Data action of the same name.
            var action = Data.SafeGet<ImmediateAction>("Delete Current Signal");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Event handler. It is called to delete all signals.
        /// </summary>
        private void OnDeleteAllSignals()
        {
            var action = Data.SafeGet<ImmediateAction>("Delete All Signals");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Event handler. It is called to delete marked signals.
        /// </summary>
        private void OnDeleteMarkedSignals()
        {
            var action = Data.SafeGet<ImmediateAction>("Delete Marked Signals");
            action?.CallbackDelegate?.DynamicInvoke();
        }

        /// <summary>
        /// Event handler. It is called to delete unmarked signals.
        /// </summary>
        private void OnDeleteUnmarkedSignals()
        {
            var action = Data.SafeGet<ImmediateAction>("Delete Unmarked Signals");
            action?.CallbackDelegate?.DynamicInvoke();
        }
        #endregion
    }
}
