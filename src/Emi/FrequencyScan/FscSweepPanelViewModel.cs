/*
 * Builds the sweep control panel for the frequency scan measurement: a continuous/single scan
 * toggle, pause/resume, start/stop sequence, clear-list-and-start, and single and continuous meter
 * actions. Initialize caches the measurement's state parameters in fields. Each button's
 * ValueModifier reads those parameters, which are passed after its lambda, to pick its label or
 * read-only state. The handlers set flag parameters and then invoke the AbortRestart or
 * PauseResume action's callback delegate with positional boolean arguments; the meter handler
 * starts the measurement directly.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application;


namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(FscSweepPanelView))]
    public class FscSweepPanelViewModel : SettingsPanelViewModelEx
    {
        private IBooleanParameter _isScanPaused;
        private IBooleanParameter _isFMPaused;
        private IBooleanParameter _seqTriggerByStart;
        private IEnumParameter _scanSequence;
        private IBooleanParameter _isScanStopped;
        private IBooleanParameter _isSearchStopped;
        private IBooleanParameter _isFMStopped;
        private IBooleanParameter _isRemeasStopped;
        private IBooleanParameter _seqTriggerByClearListStart;
        private IIntParameter _numberOfSignal;
        private IBooleanParameter _contMode;
        private IBooleanParameter _barContMode;
        private IBooleanParameter _detectorBarOn;
        private IBooleanParameter _detectorBarVisible;
        private IIntParameter _avgNumber;

        private ISAResourceManager _resources;
        private ISAResourceManagerFactory _factory;
        private FreqScanMeasurement _meas;

        /// <summary>
        /// Initializes a new instance of the FscSweepPanelViewModel class
        /// </summary>
        public FscSweepPanelViewModel(IMeasurementEx meas, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Only the exact type assigns _resources and _meas before running Initialize, and the
            // disabled-message lambdas and OnSingleMeters use both. The cast throws
            // InvalidCastException if meas is not a FreqScanMeasurement.
            if (GetType() == typeof(FscSweepPanelViewModel))
            {
                _factory = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
                _resources = _factory.GetResourceManager("EMIReceiver");
                _meas = (FreqScanMeasurement)meas;
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.Name.GetFunction = SoftpanelResources.Methods.SweepControl;

            // These parameters are fetched once and kept, and the modifiers and handlers below
            // read their current Value each time they run.
            _isScanPaused = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanPaused);
            _isFMPaused = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMPaused);
            _seqTriggerByStart = this.Data.SafeGet<IBooleanParameter>(NameStrings.SeqTriggerByStart);
            _seqTriggerByClearListStart = this.Data.SafeGet<IBooleanParameter>(NameStrings.SeqTriggerByClearListStart);
            _scanSequence = this.Data.SafeGet<IEnumParameter>(NameStrings.ScanSequence);
            _isScanStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanStopped);
            _isSearchStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsSearchStopped);
            _isFMStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMStopped);
            _isRemeasStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsRemeasStopped);
            _numberOfSignal = this.Data.SafeGet<IIntParameter>("Signal List Number Of Signal");
            _contMode = this.Data.SafeGet<IBooleanParameter>("Continuous Mode");
            _barContMode = this.Data.SafeGet<IBooleanParameter>(NameStrings.BargraphCont);
            _detectorBarOn = this.Data.SafeGet<IBooleanParameter>(NameStrings.DetecteorBarOn);
            _detectorBarVisible = this.Data.SafeGet<IBooleanParameter>(NameStrings.DetecteorBarVisible);
            _avgNumber = this.Data.SafeGet<IIntParameter>("Average Number");

            

            // Bound to the ScanCont parameter as an On/Off boolean, but its true and false labels
            // are replaced so that it reads Continuous or Single under a Frequency Scan label.
            var scancont = new BooleanParamValue(this.Data, NameStrings.ScanCont, null, BoolLabelType.OnOff);

            // Label 'Frequency Scan'
            scancont.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FrequencyScan1;
            scancont.TrueLabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Continuous;
            scancont.FalseLabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Single;

            
            this.AddValue(scancont);

            //IsPauseResume
            var pauseResume = new ActionValue(NameStrings.PauseResume, null);
            pauseResume.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Pause;

            pauseResume.Action = OnPauseResume;

            pauseResume.Modifier = new ValueModifier<ActionValue>(avt =>
            {
                // Resume shows when either the scan or the FM stage is paused, otherwise Pause.
                // This is the same test OnPauseResume uses, so the label names what the next press
                // does.
                if (_isScanPaused.Value || _isFMPaused.Value)
                {
                    avt.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Resume;
                }
                else
                {
                    avt.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Pause;
                }
            }, _isScanPaused, _isFMPaused);

            this.AddValue(pauseResume);

            //SeqTriggerByStart
            var startSeq = new ActionValue(NameStrings.SeqTriggerByStart, null);
            startSeq.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StartSequence;

            startSeq.Action = OnAbortRestart;

            startSeq.Modifier = new ValueModifier<ActionValue>(avt =>
            {
                // Start Sequence shows only when scan, FM and remeasure are all stopped. If any
                // one is running, the button reads Stop Sequence, which matches the branch
                // OnAbortRestart takes. Search state is not part of this test.
                if (_isScanStopped.Value && _isFMStopped.Value && _isRemeasStopped.Value)
                {
                    avt.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StartSequence;
                }
                else
                {
                    avt.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.StopSequence;
                }
            }, _isScanStopped, _isFMStopped, _isRemeasStopped);

            this.AddValue(startSeq);

            //SeqTriggerByClearListStart
            var clearAndStart = new ActionValue(NameStrings.SeqTriggerByClearListStart, null);
            clearAndStart.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ClearListAndStart1;

            clearAndStart.Action = OnClearAndStart;

            clearAndStart.Modifier = new ValueModifier<ActionValue>(avt =>
            {
                // A user-controlled sequence makes the button read-only with the unavailable
                // message. Otherwise, if any stage is running, it turns read-only with the running
                // message only when SeqTriggerByStart is set, and the return leaves IsReadOnly as
                // it was. With all three stopped it is enabled. Example: scan running with
                // SeqTriggerByStart true gives read-only; everything stopped gives IsReadOnly
                // false.
                if ((ScanSequence)_scanSequence.Value == ScanSequence.SeqUserController)
                {
                    avt.DisabledMessageFunc = () =>
                    {
                        return _resources.GetMessage("EMIReceiver.ClearListStartUnavailable");
                    };
                    avt.IsReadOnly = true;
                }
                else if (!_isScanStopped.Value || !_isFMStopped.Value || !_isRemeasStopped.Value)
                {
                    if (_seqTriggerByStart.Value) //seq running disable it
                    {
                        avt.DisabledMessageFunc = () =>
                        {
                            return _resources.GetMessage("EMIReceiver.MeasurementRunning");
                        };
                        avt.IsReadOnly = true;
                    }
                    return;
                }
                else
                {
                    avt.IsReadOnly = false;
                }
            }, _scanSequence, _isScanStopped, _isFMStopped, _isRemeasStopped, _seqTriggerByStart);

            this.AddValue(clearAndStart);

            //Label 'Meters'           
            var meter = new LocalLabel("Meters");
            meter.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Meters;
            this.AddValue(meter);

            //'Single'
            var singleAction = new ActionValue("SingleMeters", null);
            singleAction.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Single;

            singleAction.Action = OnSingleMeters;
            singleAction.DisabledMessageFunc = () =>
            {
                return _resources.GetMessage("EMIReceiver.MeasurementRunning");
            };
            singleAction.Modifier = new ValueModifier<ActionValue>(avt =>
            {
                // Single is usable only when FM, search, remeasure and scan are all stopped.
                // Unlike the sequence buttons, this test includes search, so a running search
                // locks both meter actions.
                avt.IsReadOnly = !_isFMStopped.Value || !_isSearchStopped.Value || !_isRemeasStopped.Value || !_isScanStopped.Value;

            }, _isFMStopped, _isSearchStopped, _isRemeasStopped, _isScanStopped);

            this.AddValue(singleAction);

            //'Continous'
            var contAction = new ActionValue("ContMeters", null);
            contAction.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Continuous;

            // Continuous only turns the bargraph continuous flag on and starts nothing itself; the
            // next Single press clears that flag instead of measuring.
            contAction.Action = () =>
            {
                _barContMode.Value = true;
            };
            contAction.DisabledMessageFunc = () =>
            {
                return _resources.GetMessage("EMIReceiver.MeasurementRunning");
            };
            contAction.Modifier = new ValueModifier<ActionValue>(avt =>
            {
                avt.IsReadOnly = !_isFMStopped.Value || !_isSearchStopped.Value || !_isRemeasStopped.Value || !_isScanStopped.Value;

            }, _isFMStopped, _isSearchStopped, _isRemeasStopped, _isScanStopped);

            this.AddValue(contAction);
        }

        /// <summary>
        /// If bargraph continuous mode is on, a press only clears it and returns. Otherwise, with
        /// the detector bar on and visible, the press marks the meters dirty, copies the false
        /// bargraph flag into Continuous Mode, sets Average Number to 1 and starts the measurement.
        /// Example: with the flag on, the first press clears it, and the second press runs one
        /// measurement averaging 1. With the bar off or hidden, a press does nothing.
        /// </summary>
        private void OnSingleMeters()
        {
            if (_barContMode.Value)
            {
                _barContMode.Value = false;
                return;
            }
            if (_detectorBarOn.Value && _detectorBarVisible.Value)
            {
                this._meas.TurnOnMeterDirtyMarker();
                _contMode.Value = _barContMode.Value;
                this._avgNumber.Value = 1;
                this._meas.SignalInitiateMeas();
            }
        }

        /// <summary>
        /// A press is ignored while SeqTriggerByClearListStart is already true. If the signal list
        /// holds any signals, raising the flag and calling AbortRestart are wrapped in a callback
        /// and handed, with the delete-list warning, to WarnBeforeActionPopup. With zero signals
        /// the same steps run at once, passing (false, true, false, false), whereas OnAbortRestart
        /// passes its usingStart flag first and true fourth.
        /// </summary>
        private void OnClearAndStart()
        {
            var abortRestartAction = this.Data.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
            var message = string.Format(MessageResource.MsgDeleteSignalListStartSeqWarn, Environment.NewLine);
            if (_seqTriggerByClearListStart.Value)
            {
                return;
            }

            _seqTriggerByClearListStart.Value = false;
            if (_numberOfSignal.Value > 0)
            {
                Action callback = () =>
                {
                    if (abortRestartAction != null && abortRestartAction.CallbackDelegate != null)
                    {
                        // The flag is raised just before the delegate runs, so later presses
                        // return early until an abort in OnAbortRestart clears it.
                        _seqTriggerByClearListStart.Value = true;
                        abortRestartAction.CallbackDelegate.DynamicInvoke(false, true, false, false);
                    }
                };
                WarnBeforeActionPopup.WarnDlgThenAction(this.DialogService, message, callback);
            }
            else
            {
                if (abortRestartAction != null && abortRestartAction.CallbackDelegate != null)
                {
                    _seqTriggerByClearListStart.Value = true;
                    abortRestartAction.CallbackDelegate.DynamicInvoke(false, true, false, false);
                }
            }
        }

        /// <summary>
        /// When scan, FM and remeasure are all stopped, this starts a sequence with usingStart
        /// false and SeqTriggerByStart set. Otherwise it aborts: usingStart is true and both
        /// trigger flags are cleared, which lets OnClearAndStart run again. Example: scan running
        /// gives (true, false, false, true) with both flags false. The flags are written even when
        /// the action or its delegate is missing.
        /// </summary>
        private void OnAbortRestart()
        {
            var abortRestartAction = this.Data.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
            bool usingStart;
            if (_isScanStopped.Value && _isFMStopped.Value && _isRemeasStopped.Value)
            {
                usingStart = false;
                _seqTriggerByStart.Value = true;
            }
            else
            {
                // Abort
                usingStart = true;
                _seqTriggerByStart.Value = false;

                _seqTriggerByClearListStart.Value = false;
            }
            if (abortRestartAction != null && abortRestartAction.CallbackDelegate != null)
            {
                abortRestartAction.CallbackDelegate.DynamicInvoke(usingStart, false, false, true);
            }
        }

        /// <summary>
        /// Passes false to resume when either the scan or FM stage is paused. Otherwise it passes
        /// true to pause and raises IsPauseTriggered, which this method never clears. The call
        /// happens only when the PauseResume action and its delegate exist.
        /// </summary>
        private void OnPauseResume()
        {
            var isPauseTriggered = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsPauseTriggered);
            var pauseResumeAction = this.Data.SafeGet<ImmediateAction>(NameStrings.PauseResume);
            bool paused;
            if (_isScanPaused.Value || _isFMPaused.Value)
            {
                paused = false;
            }
            else
            {
                paused = true;
                //The value of IsPauseTriggered is used to update the transient display.
                isPauseTriggered.Value = true;
            }
            if (pauseResumeAction != null && pauseResumeAction.CallbackDelegate != null)
            {
                pauseResumeAction.CallbackDelegate.DynamicInvoke(paused);
            }
        }
    }
}
