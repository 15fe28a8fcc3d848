/*
 * Builds the view data for the settings tab of the measurement setup. It offers a preset action,
 * Scan, Search and Measure restart actions, a pause/resume toggle, a scan sequence enum and a
 * start/stop sequence toggle. The constructor caches measurement parameters. The toggles' label
 * modifiers and their action handlers read those same cached flags to pick a direction. Commands
 * reach the measurement only through the AbortRestart and PauseResume immediate actions, whose
 * callback delegates are invoked dynamically with positional arguments. If an action or its
 * delegate is absent, the call is skipped without error.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.FrequencyScan;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework;


namespace Xsa.Presentation.Emi.FrequencyScan
{
    public class FscMeasSetupSettingsViewData : ViewData
    {
        #region Construction and Initialization

        /// <summary>
        /// These parameters are fetched once in the constructor and shared by the label modifiers
        /// and the action handlers.
        /// </summary>
        private IBooleanParameter _isScanPaused;
        private IBooleanParameter _isFMPaused;
        private IBooleanParameter _seqTriggerByStart;
        private IBooleanParameter _seqTriggerByClearListStart;
        private IEnumParameter _scanSequence;
        private IBooleanParameter _isScanStopped;
        private IBooleanParameter _isSearchStopped;
        private IBooleanParameter _isFMStopped;
        private IBooleanParameter _isRemeasStopped;

        public FscMeasSetupSettingsViewData(Agilent.SA.InstInterfaces.IMeasurementEx meas,
                                    ValuesInfo info,
                                    ServiceContext context) :
                                    base(meas, info, context)
        {
            this.AddValue(MeasSetupUtils.GetPresetValue(this.Data, "Measurement Preset Immediate Action"));

            ActionValue scanAV = new ActionValue("Scan");
            scanAV.Action = this.OnScan;
            scanAV.LabelFunc = SoftpanelResources.Methods.ScanCaps;
            this.AddValue(scanAV);

            ActionValue searchAV = new ActionValue("Search");
            searchAV.Action = this.OnSearch;
            searchAV.LabelFunc = SoftpanelResources.Methods.SearchCaps;
            this.AddValue(searchAV);

            ActionValue measureAV = new ActionValue("Measure");
            measureAV.Action = this.OnMeasure;
            measureAV.LabelFunc = SoftpanelResources.Methods.MeasureCaps;
            this.AddValue(measureAV);

            // These must be assigned before the modifier below is created, because its dependency
            // array copies the field values at that moment.
            this._isScanPaused = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanPaused);
            this._isFMPaused = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMPaused);

            ActionValue pauseResumeAV = new ActionValue(NameStrings.PauseResume);
            pauseResumeAV.Action = this.OnPauseResume;
            pauseResumeAV.LabelFunc = SoftpanelResources.Methods.Pause;
            pauseResumeAV.Modifier = new ValueModifier<ActionValue>(delegate(ActionValue av)
            {
                // If either paused flag is true the label reads Resume, otherwise Pause; for
                // example, scan not paused but FM paused gives Resume.
                if (this._isScanPaused.Value || this._isFMPaused.Value)
                    av.LabelFunc = SoftpanelResources.Methods.Resume;
                else
                    av.LabelFunc = SoftpanelResources.Methods.Pause;
            }, new object[] { this._isScanPaused, this._isFMPaused });
            this.AddValue(pauseResumeAV);

            this.AddEnumValue(NameStrings.ScanSequence, typeof(ScanSequence), SoftpanelResources.Methods.ScanSequence, null, info);
            // These fields are assigned before the start/stop modifier's dependency array is
            // built, for the same reason as the paused flags.
            this._seqTriggerByStart = this.Data.SafeGet<IBooleanParameter>(NameStrings.SeqTriggerByStart);
            this._seqTriggerByClearListStart = this.Data.SafeGet<IBooleanParameter>(NameStrings.SeqTriggerByClearListStart);
            this._scanSequence = this.Data.SafeGet<IEnumParameter>(NameStrings.ScanSequence);
            this._isScanStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsScanStopped);
            this._isSearchStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsSearchStopped);
            this._isFMStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsFMStopped);
            this._isRemeasStopped = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsRemeasStopped);

            ActionValue startStopSequenceAV = new ActionValue(NameStrings.SeqTriggerByStart);
            startStopSequenceAV.Action = this.OnStartStopSequenceChanged;
            startStopSequenceAV.LabelFunc = SoftpanelResources.Methods.StartSequence;
            startStopSequenceAV.Modifier = new ValueModifier<ActionValue>(delegate(ActionValue av)
            {
                // The label reads Start only when the scan, FM and remeasure stopped flags are all
                // true; any one false shows Stop.
                if (this._isScanStopped.Value && this._isFMStopped.Value && this._isRemeasStopped.Value)
                    av.LabelFunc = SoftpanelResources.Methods.StartSequence;
                else
                    av.LabelFunc = SoftpanelResources.Methods.StopSequence;

            }, new object[] { this._isScanStopped, this._isFMStopped, this._isRemeasStopped });
            this.AddValue(startStopSequenceAV);
        }

        /// <summary>
        /// Uses the same three-flag test as the label. When all are stopped it arms
        /// SeqTriggerByStart and calls AbortRestart with a first argument of false. Otherwise it
        /// clears both sequence triggers and passes true.
        /// </summary>
        private void OnStartStopSequenceChanged()
        {
            ImmediateAction abortRestart = this.Data.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
            bool pauseScan;
            if (this._isScanStopped.Value && this._isFMStopped.Value && this._isRemeasStopped.Value)
            {
                pauseScan = false;
                this._seqTriggerByStart.Value = true;
            }
            else
            {
                pauseScan = true;
                this._seqTriggerByStart.Value = false;
                this._seqTriggerByClearListStart.Value = false;
            }

            // The trigger flags above are written even when no callback is available to act on
            // them.
            if (abortRestart != null)
                if (abortRestart.CallbackDelegate != null)
                    abortRestart.CallbackDelegate.DynamicInvoke(pauseScan, false, false, true);
        }

        private void OnScan()
        {
            this.OnRestart(ScanSequence.Scan);
        }

        private void OnSearch()
        {
            this.OnRestart(ScanSequence.Search);
        }

        private void OnMeasure()
        {
            this.OnRestart(ScanSequence.FinalSearch);
        }

        /// <summary>
        /// Arms the start trigger, then calls AbortRestart twice around the sequence change: first
        /// with true, then with false. For example, OnSearch sets ScanSequence.Search between the
        /// two calls. Without a callback only the trigger is set, and the sequence stays as it was.
        /// </summary>
        private void OnRestart(ScanSequence scanSeq)
        {
            ImmediateAction abortRestart = this.Data.SafeGet<ImmediateAction>(NameStrings.AbortRestart);
            this._seqTriggerByStart.Value = true;
            if (abortRestart != null)
            {
                if (abortRestart.CallbackDelegate != null)
                {
                    abortRestart.CallbackDelegate.DynamicInvoke(true, false, false, true);
                    this._scanSequence.Value = scanSeq;
                    abortRestart.CallbackDelegate.DynamicInvoke(false, false, false, true);
                }
            }
        }

        /// <summary>
        /// Uses the same paused-flag test as the toggle's label, so the action always matches what
        /// the label shows.
        /// </summary>
        private void OnPauseResume()
        {
            IBooleanParameter isPauseTriggered = this.Data.SafeGet<IBooleanParameter>(NameStrings.IsPauseTriggered);
            ImmediateAction pauseResume = this.Data.SafeGet<ImmediateAction>(NameStrings.PauseResume);
            bool pauseScan;
            if (this._isScanPaused.Value || this._isFMPaused.Value)
            {
                pauseScan = false;
            }
            else
            {
                pauseScan = true;
                // IsPauseTriggered is only set here when pausing and is never cleared by this
                // class.
                isPauseTriggered.Value = true;
            }

            if (pauseResume != null)
                if (pauseResume.CallbackDelegate != null)
                    pauseResume.CallbackDelegate.DynamicInvoke(pauseScan);


        }

        #endregion
    }
}
