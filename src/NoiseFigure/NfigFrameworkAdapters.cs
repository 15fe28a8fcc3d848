/*
 * Connects the noise figure measurement's requests for message boxes and progress bars to the
 * XFramework dialog service, and runs all showing and closing on a WPF dispatcher.
 * SassiMsgBoxAdapter builds its message text from data dictionary parameters and the calibration
 * profile state. It queues a modal XMessageBox on the dispatcher, then blocks the calling thread
 * on a reset event until the box's close action sets it, and turns the pressed button into an
 * NFDialogResult. ShowCalMessage first repeats a signal-path prompt while the path check reports
 * an error. It shows the general calibration prompt only if no signal-path prompt appeared.
 * SassiProgressBarAdapter forwards progress calls to an IProgressBar, which SetProgressBar must
 * supply before any other call.
 */
using System;
using System.Windows.Threading;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    public class SassiMsgBoxAdapter : INFMsgBoxAdapter
    {
        /// <summary>
        /// Read fresh on every message build, so the text reflects the calibration type and manual
        /// flags at the moment the dialog is requested.
        /// </summary>
        private readonly IDataDictionary _data;
        private readonly Dispatcher _dispatcher;
        private readonly IDialogService _dialogService;
        private readonly INoiseFigureCalProfile _calibration;
        private readonly INoiseFigureSignalPathConfig _signalPathConfig;
        /// <summary>
        /// Starts unsignaled; ShowDialog resets it before queuing a box and waits on it, and that
        /// box's CloseAction sets it again.
        /// </summary>
        private readonly System.Threading.ManualResetEvent _msgBoxclosedEvent = new System.Threading.ManualResetEvent(false);

        public SassiMsgBoxAdapter(IMeasurementEx measurement, Dispatcher dispatcher, IDialogService dialogService)
        {
            _data = measurement.DataDictionary;
            _dispatcher = dispatcher;
            _dialogService = dialogService;
            // Both interfaces are looked up once here and kept for the adapter's lifetime.
            _calibration = measurement.GetInterface<INoiseFigureCalProfile>();
            _signalPathConfig = measurement.GetInterface<INoiseFigureSignalPathConfig>();
        }

        /// <summary>
        /// Returns Ok or Cancel. Either the result of the last signal-path prompt, or, when the
        /// path was fine from the start, the answer to the general calibration prompt.
        /// </summary>
        public NFDialogResult ShowCalMessage()
        { 
            var isSignalPathConfigErrorMsgShown = false;
            var result = NFDialogResult.Ok;

            // VerifySignalPath is called once for this test and again just below, so the loop
            // starts from a fresh reading.
            if (_signalPathConfig != null && _signalPathConfig.VerifySignalPath() != SignalPathError.None)
            {
                //set checking signal path to true so that cal message wont pop up twice when cal pending
                _calibration.CheckingSignalPath = true;
                var signaPathError = _signalPathConfig.VerifySignalPath();

                // Each Ok re-runs the check. If the user presses Ok without changing the setup,
                // the same error gives the same prompt again, and the loop ends only when the
                // check returns None or the user cancels.
                while (signaPathError != SignalPathError.None)
                {
                    var calMsg = GetSignalPathConfigCalMessasge(signaPathError);
                    result = ShowDialog(calMsg, DialogButtons.OkCancel, MessageBoxIcon.Question);

                    // Once any signal-path prompt has been shown, the general calibration prompt
                    // is skipped, even after the path is later fixed.
                    isSignalPathConfigErrorMsgShown = true;

                    // Cancel leaves the loop with result Cancel, and that value is returned
                    // unchanged below.
                    if (result == NFDialogResult.Cancel)
                        break;
                    else
                        signaPathError = _signalPathConfig.VerifySignalPath();
                }
                
                //Set value back to false
                _calibration.CheckingSignalPath = false;
            }

            // Reached without a signal-path prompt when the config interface is null or the first
            // check returned None.
            if (!isSignalPathConfigErrorMsgShown)
            {
                var calMsg = GetCalMessage();
                return ShowDialog(calMsg, DialogButtons.OkCancel, MessageBoxIcon.Warning);
            }

            return result;
        }

        /// <summary>
        /// Precedence: a pending profile cal wins, then an in-progress profile cal, then internal
        /// cal type (manual or user text by the manual-cal flag), and otherwise the message for
        /// user cal with internal cal on.
        /// </summary>
        private string GetCalMessage()
        {
            var calTypeParam = _data.SafeGet<IEnumParameter>(NameStrings.CalibrationType);
            var manCalParameter = _data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);

            // The enum parameter's raw value is cast straight to CalType; only CalType.Int counts
            // as internal here.
            var isUserIntCal = (CalType) calTypeParam.Value == CalType.Int;            

            string msg;

            if (_calibration.ProfileCalStatus == NoiseFigureEnums.ProfileCalibrationStatus.Pending)
                msg = MessageResource.MsgNfigProfileCalPending;

            else if (_calibration.ProfileCalStatus == NoiseFigureEnums.ProfileCalibrationStatus.InProgress)
            {
                var dutTypeParameter = _data.SafeGet<IIntParameter>(NameStrings.SelectDutProfile);
                // The selected DUT profile value is formatted into the in-progress text.
                msg = String.Format(MessageResource.MsgNfigProfileCalInProgress, dutTypeParameter.Value);
            }

            else if (isUserIntCal)
                msg = manCalParameter.Value ? MessageResource.MsgNfigManualCal : MessageResource.MsgNfigUserCal;

            else
                msg = MessageResource.MsgNfigUserCalIntCalOn;

            return msg;
        }

        /// <summary>
        /// Follows the same precedence as GetCalMessage but picks the preamp-required or
        /// preamp-not-required wording. In the last two branches, an error other than those two
        /// leaves the empty string as the result. The pending branch ignores the error kind.
        /// </summary>
        private string GetSignalPathConfigCalMessasge(SignalPathError signalPathError)
        {
            var calTypeParam = _data.SafeGet<IEnumParameter>(NameStrings.CalibrationType);
            var manCalParameter = _data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);

            var isUserIntCal = (CalType)calTypeParam.Value == CalType.Int;

            var msg = String.Empty;
            if (_calibration.ProfileCalStatus == NoiseFigureEnums.ProfileCalibrationStatus.Pending)
                msg = MessageResource.MsgNfigProfileCalPending;

            else if (_calibration.ProfileCalStatus == NoiseFigureEnums.ProfileCalibrationStatus.InProgress)
            {
                // Defaults to the preamp-required wording; only UsbPreampNotRequired switches it.
                var usbPaRequiredMsg = MessageResource.MsgNfigProfileCalUsbPaRequiredInProgress;
                if (signalPathError == SignalPathError.UsbPreampNotRequired)
                {
                    usbPaRequiredMsg = MessageResource.MsgNfigProfileCalUsbPaNotRequiredInProgress;
                }

                var dutTypeParameter = _data.SafeGet<IIntParameter>(NameStrings.SelectDutProfile);
                msg = String.Format(usbPaRequiredMsg, dutTypeParameter.Value);
            }

            else if (isUserIntCal)
            {
                if (signalPathError == SignalPathError.UsbPreampRequired)
                {
                    msg = manCalParameter.Value ? MessageResource.MsgNfigManualCalUsbPaRequired : MessageResource.MsgNfigUserCalUsbPaRequired;
                }
                else if (signalPathError == SignalPathError.UsbPreampNotRequired)
                {
                    msg = manCalParameter.Value ? MessageResource.MsgNfigManualCalUsbPaNotRequired : MessageResource.MsgNfigUserCalUsbPaNotRequired;
                }
            }

            else
            {
                if (signalPathError == SignalPathError.UsbPreampRequired)
                {
                    msg = MessageResource.MsgNfigUserCalIntCalOnUsbPaRequired;
                }
                else if (signalPathError == SignalPathError.UsbPreampNotRequired)
                {
                    msg = MessageResource.MsgNfigUserCalIntCalOnUsbPaNotRequired;
                }
            }

            return msg;
        }

        public NFDialogResult ShowDelUserCalMessage()
        {
            var msgText = MessageResource.MsgNfigDeleteUserCal;
            return ShowDialog(msgText, DialogButtons.OkCancel, MessageBoxIcon.Warning);
        }

        public NFDialogResult ShowPreselMessage()
        {
            var msgText = MessageResource.MsgNfigOptPresel;
            return ShowDialog(msgText, DialogButtons.OkCancel, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Closing the popups is queued asynchronously and is not awaited. The manual mode box's
        /// ShowMsg supplies the result instead of ShowDialog.
        /// </summary>
        public NFDialogResult ShowManualModeMessage(INFManualModeMsgBox manualModeMsgBox)
        {
            _dispatcher.BeginInvoke((Action)(_dialogService.CloseAllPopups));
            return manualModeMsgBox.ShowMsg(GetManualModeMessage(), false);
        }

        /// <summary>
        /// The manual-cal flag takes precedence over manual-meas. If neither is set, an Ok-only box
        /// with an empty message is shown.
        /// </summary>
        public NFDialogResult ShowManualCompletedMessage()
        {
            var manCalParameter = _data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);
            var manMeasParameter = _data.SafeGet<IBooleanParameter>(NameStrings.NFManualMeas);

            var msgText = String.Empty;
            if (manCalParameter.Value)
            {
                msgText = MessageResource.MsgNfigManCalComplete;
            }
            else if (manMeasParameter.Value)
            {
                msgText = MessageResource.MsgNfigManMeasComplete;
            }

            return ShowDialog(msgText, DialogButtons.Ok, MessageBoxIcon.Information);
        }

        public void ManualModeCont(INFManualModeMsgBox manualModeMsgBox)
        {
            manualModeMsgBox.ContinueManualMode();
        }

        public void ManualModeAbort(INFManualModeMsgBox manualModeMsgBox)
        {
            manualModeMsgBox.AbortManualMode();
        }

        /// <summary>
        /// Must be called off the dispatcher thread: it waits for a box that is only shown once the
        /// dispatcher runs the queued action. Only an Ok result maps to Ok; any other result,
        /// including Cancel, maps to Cancel.
        /// </summary>
        private NFDialogResult ShowDialog(string msgTxt, DialogButtons buttons = DialogButtons.OkCancel, MessageBoxIcon icon = MessageBoxIcon.Warning)
        {
            var msgBox = new XMessageBox
            {
                Message = msgTxt,
                Buttons = buttons,
                Icon = icon,
                IsModal = true,
                Placement = Placement.Center,
                CloseOnEscape = true,
                CloseAction = () => _msgBoxclosedEvent.Set()
            };

            // Resetting before queuing stops a set left over from an earlier dialog from releasing
            // this wait at once.
            _msgBoxclosedEvent.Reset();
            // Other popups are closed in the same queued action, just before this box is shown.
            _dispatcher.BeginInvoke((Action)(() =>
            {
                _dialogService.CloseAllPopups();
                _dialogService.Show(msgBox, null, null, true, Placement.Bottom, null, false);
            }));
            
            // Blocks until the box's CloseAction sets the event.
            _msgBoxclosedEvent.WaitOne();

            return msgBox.Result == DialogButtons.Ok ? NFDialogResult.Ok : NFDialogResult.Cancel;
        }

        /// <summary>
        /// Only the Cold status gets the cold-source text; every other status value falls to the
        /// hot-source text. The manual-cal flag chooses calibration over measurement wording.
        /// </summary>
        private string GetManualModeMessage()
        {
            var manModeParameter = _data.SafeGet<IEnumParameter>(NameStrings.NFManualStatus);
            var manCalParameter = _data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);

            string msgText;
            switch ((NoiseFigureEnums.NFManualMode)manModeParameter.Value)
            {
                case NoiseFigureEnums.NFManualMode.Cold:                
                    if (manCalParameter.Value)
                    {
                        msgText = MessageResource.MsgNfigManCalColdSource;
                    }
                    else
                    {
                        msgText = MessageResource.MsgNfigManMeasColdSource;
                    }
                    break;
                default:                
                    if (manCalParameter.Value)
                    {
                        msgText = MessageResource.MsgNfigManCalHotSource;
                    }
                    else
                    {
                        msgText = MessageResource.MsgNfigManMeasHotSource;
                    }
                    break;
            }

            return msgText;
        }
    }   

    /// <summary>
    /// All progress calls except ShowProgressBar go straight to the bar set by SetProgressBar.
    /// Until it is called, the field is null.
    /// </summary>
    public class SassiProgressBarAdapter : INFProgressBarAdapter
    {
        /// <summary>
        /// Not readonly, because SetProgressBar can replace it at any time.
        /// </summary>
        private IProgressBar _progressBar;
        private readonly IDialogService _dialogService;
        private readonly Dispatcher _dispatcher;

        public SassiProgressBarAdapter(Dispatcher dispatcher, IDialogService dialogService)
        {
            _dialogService = dialogService;
            _dispatcher = dispatcher;
        }

        public void SetProgressBar(IProgressBar progressBar)
        {
            _progressBar = progressBar;
        }

        public void UpdateProgressBarMax(int max)
        {
            _progressBar.SetProgressMax(max);
        }

        public void ShowProgressBar()
        {
            // The progress bar must also be an XMessageBox, or this cast throws
            // InvalidCastException.
            var msgBox = (XMessageBox)_progressBar;
            // Skips queuing another show while the box reports it is already open.
            if (msgBox.IsOpen == false)
            {
                _dispatcher.BeginInvoke((Action)(() => _dialogService.Show(msgBox, null, null, true, Placement.Bottom, null, false)));
            }
        }

        public void HideProgressBar()
        {
            HideProgressBar(_progressBar);
        }

        /// <summary>
        /// Hiding is done only through the bar's ResetProgressBar; the dialog service is not called
        /// here.
        /// </summary>
        public void HideProgressBar(IProgressBar progressBar)
        {
            progressBar.ResetProgressBar();
        }

        public void StepProgressBar()
        {
            _progressBar.AdvanceProgressBar();
        }

        public void UpdateProgressBarText()
        {
            _progressBar.UpdateText();
        }
    }
}
