/*
 * Builds the data model behind the EMI meters settings tab. It registers action entries that
 * forward to immediate actions of the same name in Data, plus boolean and numeric parameter
 * entries, and skips several of them when their key is in ValuesInfo.ExcludeKeys. Each action
 * handler looks up the ImmediateAction by name and invokes its callback with no arguments, doing
 * nothing if the action or callback is absent. The two append-to-list handlers first check the
 * signal count parameter. At exactly 2000 they ask for confirmation and, on OK, clear the signal
 * list and append inside one undo transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Action = System.Action;
using NameStrings = Agilent.SA.Measurements.FrequencyScan.NameStrings;
using Keysight.XFramework;

namespace Xsa.Presentation.Emi
{
    class MetersTabViewData : ViewData
    {
        private FreqScanMeasurement _freqScanMeas;

        public MetersTabViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) 
            : base(meas, info, serviceContext)
        {
            // The as cast yields null when the measurement is not a FreqScanMeasurement; the field
            // is read only in the confirmed branches of the two append handlers.
            _freqScanMeas = Measurement as FreqScanMeasurement;
            // Reset-max-hold, its on-frequency-change switch, the max-to-signal and max-to-list
            // actions and the dwell time are always added; the other entries depend on
            // ExcludeKeys.
            var actionValue = new ActionValue(Agilent.SA.Names.ResetMaxHoldTime);
            actionValue.LabelFunc = () => SoftpanelResources.Methods.ResetPeakHold;
            actionValue.Action = OnResetMaxHoldTime;
            AddValue(actionValue);

            var param = new BooleanParamValue(Data, Agilent.SA.Names.ResetMaxHoldOnFreqChange);
            param.LabelFunc = () => SoftpanelResources.Methods.ResetPeakHoldOnFreqChange;
            param.InitLabelType = BoolLabelType.OnOff;
            AddValue(param);

            // A key listed in ValuesInfo.ExcludeKeys leaves its entry out entirely, so its handler
            // is never wired to any control.
            if (!ValuesInfo.ExcludeKeys.Contains("MetersToSignal"))
            {
                actionValue = new ActionValue(NameStrings.MetersToSignal);
                actionValue.LabelFunc = () => SoftpanelResources.Methods.MetersToSignal;
                actionValue.LabelNoteFunc = () => SoftpanelResources.Methods.ReplaceInBracket;
                actionValue.Action = OnMetersToSignal;
                AddValue(actionValue);
            }

            if (!ValuesInfo.ExcludeKeys.Contains("MetersToList"))
            {
                actionValue = new ActionValue(NameStrings.MetersToList);
                actionValue.LabelFunc = () => SoftpanelResources.Methods.MetersToList;
                actionValue.LabelNoteFunc = () => SoftpanelResources.Methods.AppendInBracket;
                actionValue.Action = OnMetersToList;
                AddValue(actionValue);
            }

            // These keys are string literals spelled MetersMaxto, and the handlers look up the
            // immediate actions under the same spelling, so both must change together.
            actionValue = new ActionValue("MetersMaxtoSignal");
            actionValue.LabelFunc = () => SoftpanelResources.Methods.MetersMaxToSignal;
            actionValue.LabelNoteFunc = () => SoftpanelResources.Methods.ReplaceInBracket;
            actionValue.Action = OnMetersMaxToSignal;
            AddValue(actionValue);

            actionValue = new ActionValue("MetersMaxtoList");
            actionValue.LabelFunc = () => SoftpanelResources.Methods.MetersMaxToList;
            actionValue.LabelNoteFunc = () => SoftpanelResources.Methods.AppendInBracket;
            actionValue.Action = OnMetersMaxToList;
            AddValue(actionValue);

            if (!ValuesInfo.ExcludeKeys.Contains("SnapToMeters"))
            {
                actionValue = new ActionValue(NameStrings.SnapToMeters);
                actionValue.LabelFunc = () => SoftpanelResources.Methods.SnapToMeters;
                actionValue.LabelNoteFunc = () => SoftpanelResources.Methods.SelectClosestSignalInBracket;
                actionValue.Action = OnSnapToMeters;
                AddValue(actionValue);
            }

            // Dwell time binds to the MeasTime parameter and accepts time units on entry.
            var npv = new NumericParamValue(Data, Agilent.SA.Names.MeasTime);
            npv.LabelFunc = () => SoftpanelResources.Methods.DwellTime;
            npv.Units = UnitTerminations.TimeUnits;
            AddValue(npv);

            if (!base.ValuesInfo.ExcludeKeys.Contains("Emi Couple Meters To Selected Signal"))
            {
                param = new BooleanParamValue(Data, "Emi Couple Meters To Selected Signal");
                param.LabelFunc = () => SoftpanelResources.Methods.CoupleMetersToSignalList;
                param.InitLabelType = BoolLabelType.OnOff;
                AddValue(param);
            }

            if (!ValuesInfo.ExcludeKeys.Contains("Emi Couple Meters To Selected Marker"))
            {
                param = new BooleanParamValue(Data, "Emi Couple Meters To Selected Marker");
                param.LabelFunc = () => SoftpanelResources.Methods.CoupleMetersToMarker;
                param.InitLabelType = BoolLabelType.OnOff;
                AddValue(param);
            }

            if (!ValuesInfo.ExcludeKeys.Contains("Measurement Preset Immediate Action"))
            {
                // Added through AddImmediateActionValue rather than through a handler defined in
                // this class, unlike the other actions.
                AddImmediateActionValue("Measurement Preset Immediate Action", () => SoftpanelResources.Methods.MeasPreset);
            }
        }

        /// <summary>
        /// Each On handler fetches the ImmediateAction named like its entry and calls its delegate
        /// through DynamicInvoke with no arguments; a missing action or callback makes the click a
        /// no-op.
        /// </summary>
        private void OnResetMaxHoldTime()
        {
            var action = Data.SafeGet<ImmediateAction>(Agilent.SA.Names.ResetMaxHoldTime);
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }

        private void OnMetersToSignal()
        {
            var action = Data.SafeGet<ImmediateAction>(NameStrings.MetersToSignal);
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }

        /// <summary>
        /// Runs the MetersToList action, with a confirmation step when the signal count parameter
        /// equals 2000.
        /// </summary>
        private void OnMetersToList()
        {
            var paramNo = Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            // Only an exact match opens the dialog: at 1999 the action runs directly, while at
            // 2000 the user must confirm first.
            if (paramNo.Value == 2000)
            {
                XMessageBox msgBox = new XMessageBox();
                msgBox.Message = string.Format(Agilent.SA.Application.MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);
                msgBox.Buttons = DialogButtons.OkCancel;
                msgBox.Placement = Keysight.XFramework.Presentation.Placement.CenterScreen;
                msgBox.Icon = MessageBoxIcon.Warning;
                msgBox.TakeFocus = true;

                // The list is changed only from this close callback; Cancel, or a missing undo
                // manager service, leaves the list untouched and runs nothing.
                msgBox.CloseAction = () =>
                {
                    if (msgBox.Result == DialogButtons.Ok)
                    {
                        var undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                        if (undoRedo != null)
                        {
                            // Clearing the list and running the append share one TransactChange
                            // labeled MetersToList, with the delete first and the append second.
                            undoRedo.TransactChange(() => SoftpanelResources.Methods.MetersToList, () =>
                            {
                                ((Agilent.SA.Measurements.SignalListDataHandler)_freqScanMeas.SignalListDataHandler).DeleteAll(true);
                                AddSignalToList();
                            });
                        }
                    }
                };

                // The dialog is shown through the dialog service from ServiceContext, and this
                // branch makes no list change outside CloseAction.
                ServiceContext.Get<IDialogService>().Show(msgBox);
 
            }
            else
            {
                AddSignalToList();
            }
        }

        /// <summary>
        /// Shared by both paths of OnMetersToList, so the append runs the same way with or without
        /// the clearing step.
        /// </summary>
        private void AddSignalToList()
        {
            var action = Data.SafeGet<ImmediateAction>(NameStrings.MetersToList);
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }

        /// <summary>
        /// Runs the MetersMaxtoSignal action; unlike the list handlers, it has no count check or
        /// confirmation.
        /// </summary>
        private void OnMetersMaxToSignal()
        {
            var action = Data.SafeGet<ImmediateAction>("MetersMaxtoSignal");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }

        /// <summary>
        /// Same flow as OnMetersToList, but it uses the MetersMaxtoList action and its own undo
        /// label.
        /// </summary>
        private void OnMetersMaxToList()
        {
            var paramNo = Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            if (paramNo.Value == 2000)
            {
                XMessageBox msgBox = new XMessageBox();
                msgBox.Message = string.Format(Agilent.SA.Application.MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);
                msgBox.Buttons = DialogButtons.OkCancel;
                msgBox.Placement = Keysight.XFramework.Presentation.Placement.CenterScreen;
                msgBox.Icon = MessageBoxIcon.Warning;
                msgBox.TakeFocus = true;

                msgBox.CloseAction = () =>
                {
                    if (msgBox.Result == DialogButtons.Ok)
                    {
                        var undoRedo = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                        if (undoRedo != null)
                        {
                            undoRedo.TransactChange(() => SoftpanelResources.Methods.MetersMaxToList, () =>
                            {
                                ((Agilent.SA.Measurements.SignalListDataHandler)_freqScanMeas.SignalListDataHandler).DeleteAll(true);
                                AddMeterMaxToList();
                            });
                        }
                    }
                };

                ServiceContext.Get<IDialogService>().Show(msgBox);

            }
            else
            {
                AddMeterMaxToList();
            }
        }

        private void AddMeterMaxToList()
        {
            var action = Data.SafeGet<ImmediateAction>("MetersMaxtoList");
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }


        /// <summary>
        /// Forwards to the SnapToMeters immediate action when it exists; it is reachable only if
        /// SnapToMeters was not excluded.
        /// </summary>
        private void OnSnapToMeters()
        {
            var action = Data.SafeGet<ImmediateAction>(NameStrings.SnapToMeters);
            if (action != null && action.CallbackDelegate != null)
            {
                action.CallbackDelegate.DynamicInvoke();
            }
        }
    }
}
