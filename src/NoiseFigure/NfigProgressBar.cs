/*
 * Modal progress message boxes for noise figure operations, built on a shared counter-based base
 * class. SetProgressMax sets the step count, ResetProgressBar zeroes the counter, and each
 * AdvanceProgressBar call rewrites the message with the percentage and queues a close on the step
 * that reaches the maximum. The Cancel button and automatic closes both call DoCancel, which
 * subclasses extend to set a cancel flag on the shared INFDialogHelper. Subclasses pick their
 * message text in UpdateText from measurement parameters.
 */
using System;
using System.Windows.Threading;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    #region Progress Bar Classes
    public abstract class NfigProgressBarBase : XMessageBox, IProgressBar
    {
        /// <summary>
        /// The helper that carries the cancel flags subclasses set in DoCancel.
        /// </summary>
        protected INFDialogHelper _dialogHelper;

        protected int _value;
        protected int _max;
        protected string _text;
        protected bool _isCanceled;

        private ServiceContext _serviceContext;

        public NfigProgressBarBase(INFDialogHelper dialogHelper, ServiceContext serviceContext)
        {
            _dialogHelper = dialogHelper;
            _serviceContext = serviceContext;

            // Default box settings; ManualModeProgress removes the Cancel button and turns off
            // Escape afterwards.
            IsModal = true;
            Buttons = DialogButtons.Cancel;
            Placement = Placement.CenterMain;
            Icon = MessageBoxIcon.None;
            CloseOnEscape = true;

            _value = 0;
            _text = String.Empty;
        }

        public void ResetProgressBar()
        {
            if (this.IsOpen)
            {
                // The close is queued through the dispatcher with BeginInvoke, so it may happen
                // after this method returns, while the counter and cancel flag are reset at once.
                _serviceContext.Get<Dispatcher>().BeginInvoke((Action)this.Close);
            }
            _value = 0;
            // After a reset the message shows only the text, without a percentage.
            Message = _text;
            _isCanceled = false;
        }

        public void SetProgressMax(int max)
        {
            _max = max;
        }

        public void AdvanceProgressBar()
        {
            _value++;
            // Example: with _max set to 4, the third advance shows the text followed by "75%...".
            this.Message = _text + Environment.NewLine + Math.Round(((double)_value / _max) * 100) + "%...";

            // The close is queued only on the exact step that reaches _max; later advances keep
            // counting without queueing another close.
            if (_value == _max)
            {
                _serviceContext.Get<Dispatcher>().BeginInvoke((Action)this.Close);
            }
        }

        public virtual void UpdateText()
        {
        }

        protected virtual void DoCancel()
        {
            _isCanceled = true;
        }

        public override void AutoClose(DialogCloseRequestSource source)
        {
            // An automatic close is handled as a cancel before the base class closes the box.
            DoCancel();
            base.AutoClose(source);
        }

        public override void ModalResult(DialogButtons result)
        {
            if (result == DialogButtons.Cancel)
            {
                DoCancel();
            }
            base.ModalResult(result);
        }
    }

    public class OptPreselProgress : NfigProgressBarBase
    {
        public OptPreselProgress(INFDialogHelper dialogHelper, ServiceContext serviceContext)
            : base(dialogHelper, serviceContext)
        {
            _text = MessageResource.MsgNfigOptPreselProgressBar;
        }

        protected override void DoCancel()
        {
            // Raises the helper's cancel flag on the first cancel only; later cancels find it
            // already set and leave it alone.
            if (!_isCanceled && !_dialogHelper.CancalOptPresel)
            {
                _dialogHelper.CancalOptPresel = true;
            }

            base.DoCancel();
        }
    }

    public class CalProgress : NfigProgressBarBase
    {
        private INoiseFigureCalProfile _calibration;
        private IOnOffParameter _applyCal;
        private IIntParameter _selectProfile;

        public CalProgress(IDataDictionary data, INoiseFigureCalProfile calibration, INFDialogHelper dialogHelper, ServiceContext serviceContext)
            : base(dialogHelper, serviceContext)
        {
            _calibration = calibration;
            _applyCal = data.SafeGet<IOnOffParameter>("ApplyCal");

            // The profile parameter is fetched only when this license value is true; otherwise
            // _selectProfile stays null.
            bool nfHasNf2finterface = data.SafeGetValue<bool>(NameStrings.NF2FPLicense);
            if (nfHasNf2finterface)
            {
                _selectProfile = data.SafeGet<IIntParameter>(NameStrings.SelectDutProfile);
            }
        }

        public override void UpdateText()
        {
            // While profile calibration is running the text includes the selected profile number;
            // otherwise it depends on whether ApplyCal is On.
            if ((NoiseFigureEnums.ProfileCalibrationStatus)_calibration.ProfileCalStatus == NoiseFigureEnums.ProfileCalibrationStatus.Calibrating)
            {
                _text = String.Format(MessageResource.MsgNfigProfileCalPgb, _selectProfile.Value);
            }
            else
            {
                _text = _applyCal.Value == OnOffValue.On ? MessageResource.MsgNfigUserCalPgbApplyCalOn : MessageResource.MsgNfigUserCalPgbApplyCalOff;
            }
        }

        protected override void DoCancel()
        {
            if (!_isCanceled && !_dialogHelper.CancalUserCal)
            {
                _dialogHelper.CancalUserCal = true;
            }

            base.DoCancel();
        }
    }

    public class ManualModeProgress : NfigProgressBarBase
    {
        private IEnumParameter _manualStatus;
        private IBooleanParameter _manualCal;
        private IBooleanParameter _manualMeas;

        public ManualModeProgress(IDataDictionary data, INFDialogHelper dialogHelper, ServiceContext serviceContext)
            : base(dialogHelper, serviceContext)
        {
            // With no buttons and Escape off, this box offers no way to cancel.
            Buttons = DialogButtons.None;
            CloseOnEscape = false;

            _manualStatus = data.SafeGet<IEnumParameter>(NameStrings.NFManualStatus);
            _manualCal = data.SafeGet<IBooleanParameter>(NameStrings.NFManualCal);
            _manualMeas = data.SafeGet<IBooleanParameter>(NameStrings.NFManualMeas);
        }

        public override void UpdateText()
        {
            // Cold and hot steps check the calibration flag first and then the measurement flag;
            // if neither is true the previous text is kept, and any other status clears the text.
            switch ((NoiseFigureEnums.NFManualMode)_manualStatus.Value)
            {
                case NoiseFigureEnums.NFManualMode.ColdMeasure:
                    if (_manualCal.Value == true)
                    {
                        _text = MessageResource.MsgNfigManCalColdPgb;
                    }
                    else if (_manualMeas.Value == true)
                    {
                        _text = MessageResource.MsgNfigManMeasColdPgb;
                    }
                    break;
                case NoiseFigureEnums.NFManualMode.HotMeasure:
                    if (_manualCal.Value == true)
                    {
                        _text = MessageResource.MsgNfigManCalHotPgb;
                    }
                    else if (_manualMeas.Value == true)
                    {
                        _text = MessageResource.MsgNfigManMeasHotPgb;
                    }
                    break;
                default:
                    _text = string.Empty;
                    break;
            }
        }
    }
    #endregion
}
