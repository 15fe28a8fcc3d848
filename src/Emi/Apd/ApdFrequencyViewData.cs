/*
 * Adds the APD frequency-to-signal and frequency-to-list actions to the frequency view data. The
 * list action checks the signal count first. If the list is full, the user must answer yes in a
 * dialog, and then the list is cleared and the signal is added as one transacted change. Otherwise
 * the signal is added at once. Adding invokes the data dictionary's immediate action whose name
 * comes from the key map.
 */
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using System.Windows;
using Keysight.SA.Data;
using Agilent.SA.Measurements.Apd;


namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdFrequencyViewData : FrequencyViewData
    {
        private ApdMeasurement _apdMeas;

        public ApdFrequencyViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _apdMeas = this.Measurement as ApdMeasurement;
        }

        protected override void AddParameters()
        {
            base.AddParameters();
            var keyMap = this.ValuesInfo.KeyMap;
            // A missing or empty key map leaves only the base parameters in place.
            if (keyMap == null || keyMap.Count == 0)
                return;

            if (keyMap.ContainsKey("MetersToSignal"))
                AddImmediateActionValue("MetersToSignal", SoftpanelResources.Methods.FreqToSignal, SoftpanelResources.Methods.ReplaceInBracket, this.ValuesInfo);

            if (keyMap.ContainsKey("MetersToList"))
            {
                ActionValue sigVal = new ActionValue("MetersToList");
                sigVal.LabelFunc = SoftpanelResources.Methods.FreqToList;
                sigVal.LabelNoteFunc = SoftpanelResources.Methods.AppendInBracket;
                sigVal.Action += this.OnFreqToList;
                AddValue(sigVal);
            }
        }

        private void OnFreqToList()
        {
            var numberOfSignal = this.Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            // A count equal to SIGNALLIST_SIZE means the list is full, so the add waits for the
            // user to confirm clearing it.
            if (numberOfSignal.Value == ApdMeasurement.SIGNALLIST_SIZE)
            {
                var msg = String.Format(MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);
                XMessageBox messageBox = new XMessageBox()
                {
                    Message = msg,
                    Buttons = DialogButtons.YesNo,
                    Placement = Placement.Center,
                    Icon = MessageBoxIcon.Question,
                    TakeFocus = true,
                };

                messageBox.CloseAction = () =>
                {
                    var result = messageBox.Result;
                    // Any answer other than Yes leaves the list untouched.
                    if (result != DialogButtons.Yes)
                        return;

                    var undoRedoManager = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                    // Without an undo manager, neither the delete nor the add happens.
                    if (undoRedoManager == null)
                        return;

                    // Clearing and adding run inside one transaction labelled with the FreqToList
                    // text.
                    undoRedoManager.TransactChange(SoftpanelResources.Methods.FreqToList, () =>
                    {
                        _apdMeas.SignalListDataHandler.DeleteAll(true);
                        AddSignalToList();
                    });
                };

                this.ServiceContext.Get<IDialogService>().Show(messageBox);
            }
            else
            {
                AddSignalToList();
            }
        }

        private void AddSignalToList()
        {
            var keyMap = this.ValuesInfo.KeyMap;
            // The key map supplies the dictionary name of the action. This path is only wired up
            // when AddParameters found the MetersToList key.
            var toList = this.Data.SafeGet<ImmediateAction>(keyMap["MetersToList"]);
            if (toList != null)
            {
                if (toList.CallbackDelegate != null)
                {
                    // The callback is invoked with no arguments. A missing action or callback does
                    // nothing.
                    toList.CallbackDelegate.DynamicInvoke();
                }
            }
        }

    }

}
