/*
 * Extends the sweep view data with a Start/Stop button that validates the currently selected limit
 * before toggling the measurement, and replaces the pause/resume button. The Start handler checks
 * that the selected limit has data for its APD method, then whether that limit's display is on,
 * offering to switch it on. Only then does it toggle through EmiDisplayUtil.OnStartStop.
 * Parameters are fetched from Data once in the constructor and captured by the closures. Button
 * labels are recomputed by ValueModifier objects registered with the isStopped and isPausing
 * parameters.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Apd;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using APDMethod = Agilent.SA.Measurements.APDMethod;

namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdSweepViewData : SweepViewData
    {
        #region Constructor
        public ApdSweepViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            //---------------------Binding-------------------------
            var actionStartStop = Data.SafeGet<ImmediateAction>(NameStrings.StartStop);
            var isStopped = Data.SafeGet<IBooleanParameter>(NameStrings.IsStopped);

            //Limit
            var selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
            var limitDisplay = Data.SafeGet<IBooleanParameterArray>("LimitDisplay");
            var apdMethod = Data.SafeGet<IEnumParameterArray>("APD Method");
            var limitXPrblty = Data.SafeGet<IListParameterArray>("Limit X Prblty");
            var limitXDistLevel = Data.SafeGet<IListParameterArray>("Limit Y Dist Level");

            var limitIsRequiredMsg = string.Format(MessageResource.MsgLimitIsRequired, Environment.NewLine);
            var limitIsOffMsg = string.Format(MessageResource.MsgLimitIsOff, Environment.NewLine);

            // --------------------------------------------------- Start/Stop ------------------------------
            var actionValue = new ActionValue("Start")
                {
                    LabelFunc = SoftpanelResources.Methods.Start,

                    Action = () =>
                        {
                            // Lengths of the probability and distribution-level lists for the
                            // selected limit; a length of 0 means that list is empty.
                            var pAddrLength = limitXPrblty[selectedLimit.Value - 1].Value.Length;
                            var dAddrLength = limitXDistLevel[selectedLimit.Value - 1].Value.Length;
                            // && binds tighter than ||, so this reads as (Time method with an
                            // empty "Limit Y Dist Level" list) or (Probability method with an
                            // empty "Limit X Prblty" list); any other method skips this check.
                            if ((APDMethod) apdMethod[selectedLimit.Value - 1].Value == APDMethod.Time &&
                                dAddrLength == 0 ||
                                (APDMethod) apdMethod[selectedLimit.Value - 1].Value == APDMethod.Probability &&
                                pAddrLength == 0)
                            {
                                // An OK-only warning; the handler returns afterwards, so the
                                // measurement is not started or stopped.
                                var messageBox = new XMessageBox
                                    {
                                        Icon = MessageBoxIcon.Warning,
                                        Message = limitIsRequiredMsg,
                                        Buttons = DialogButtons.Ok,
                                    };
                                // The close callback is empty because dismissing this warning
                                // triggers no further step.
                                messageBox.CloseAction = () =>
                                    {
                                    };
                                context.Get<IDialogService>()
                                    .Show(messageBox);
                        
                                return;
                            }
                                
                            // Reached only when the limit data check passed; a hidden limit gets a
                            // Yes/No prompt instead of an immediate start.
                            if (limitDisplay[selectedLimit.Value - 1].Value == false)
                            {
                                var messageBox = new XMessageBox
                                    {
                                        IsModal = true,
                                        Icon = MessageBoxIcon.Warning,
                                        Message = limitIsOffMsg,
                                        Buttons = DialogButtons.Yes | DialogButtons.No
                                    };
                                messageBox.CloseAction = () =>
                                {
                                    // Only Yes turns the limit display on and then toggles; No
                                    // closes the box and leaves the measurement state unchanged.
                                    if (messageBox.Result == DialogButtons.Yes)
                                    {
                                        limitDisplay[selectedLimit.Value - 1].Value = true;
                                        // isStopped is read when the dialog closes, not when Start
                                        // was pressed, so the toggle uses the state current at
                                        // that moment.
                                        EmiDisplayUtil.OnStartStop(actionStartStop, !isStopped.Value);
                                    }
                                };
                                context.Get<IDialogService>()
                                    .Show(messageBox);
                                return;
                            }

                            EmiDisplayUtil.OnStartStop(actionStartStop, !isStopped.Value);
                        }
                };
            // Registered with isStopped, so the label shows StartMeasure while stopped and Stop
            // while running.
            actionValue.Modifier = new ValueModifier<ActionValue>((av) =>
                                                              {
                                                                  if (isStopped.Value)
                                                                  {
                                                                      av.LabelFunc = SoftpanelResources.Methods.StartMeasure;
                                                                  }
                                                                  else
                                                                  {
                                                                      av.LabelFunc = SoftpanelResources.Methods.Stop;
                                                                  }
                                                              }, isStopped);
            AddValue(actionValue);
        }
        #endregion
        /// <summary>
        /// Returns without adding a button when "m_isPausing" is not found in Data, so measurements
        /// without that parameter get no pause button.
        /// </summary>
        protected override void AddPauseResume(ValuesInfo info, System.Action actionMethod = null)
        {
            //---------------------Binding-------------------------
            var isPausing = Data.SafeGet<IBooleanParameter>("m_isPausing");
            var isStopped = Data.SafeGet<IBooleanParameter>(NameStrings.IsStopped);
            //--------------------------------------------------------

            if (isPausing == null)
            {
                return;
            }

            //--------------Pause/Resume-------------
            var action = new ActionValue("Pause")
                {
                    LabelFunc = SoftpanelResources.Methods.Pause,
                    Action = () => {
                                       OnResumePause();
                                   }
                };
            action.Modifier = new ValueModifier<ActionValue>(
                (av) =>
                    {
                        if (isPausing.Value)
                        {
                            av.LabelFunc =  SoftpanelResources.Methods.Resume;
                        }
                        else
                        {
                            av.LabelFunc =  SoftpanelResources.Methods.Pause;
                        }
                        // The button is read-only while stopped, so pause/resume cannot be
                        // triggered when no sweep is running.
                        av.IsReadOnly = isStopped.Value;

                    }, isPausing, isStopped);
            AddValue(action);
        }

        /// <summary>
        /// Reads the "m_isPausing" flag again at click time and passes its inverse to the
        /// PauseResume action; for example, a flag of true sends false.
        /// </summary>
        private void OnResumePause()
        {
            var isRunning = Data.SafeGet<IBooleanParameter>("m_isPausing");
            bool value = !isRunning.Value;
            var actionPause = Data.SafeGet<ImmediateAction>(NameStrings.PauseResume);
            
            // The object array is the argument list for DynamicInvoke, so the callback must accept
            // exactly one bool-compatible parameter; nothing happens if the action or its callback
            // is missing.
            actionPause?.CallbackDelegate?.DynamicInvoke(new object[] {value});
        }
    }
}
