/*
 * Builds the UI value entries for an external signal source panel from the measurement's data
 * dictionary. The constructor fills them in a fixed order: source tab controls, amplitude and
 * frequency setup, the selected-source readouts with a verify action, and then the model, serial
 * and capability readouts. Many entries are ComputedValue strings made from a GetFunction and the
 * parameters passed with it. Several of these index the inherited device lists (_modelList,
 * _snList and others) with _index. Preset and tracking-peak actions go through the undo/redo
 * service when disk access is allowed, and connection checks run on a thread-pool worker that
 * clears _verifySourceInProgress when it is done.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.Application;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

// ReSharper disable once CheckNamespace
namespace Xsa.Presentation
{
    /// <summary>
    /// Relies on the base class for _index, the device lists, _verifySourceInProgress and the
    /// Add... helpers that register entries.
    /// </summary>
    public class SourceViewData : ExtDeviceCtlViewData
    {
        #region members

        /// <summary>
        /// Frequency limits, source mode and amplitude limits are fetched in AddShowSource and
        /// captured by the range and capability readouts' GetFunctions.
        /// </summary>
        private IFrequencyParameter _sourceFreqMax;
        private IFrequencyParameter _sourceFreqMin;
        private IEnumParameter _sourceMode;
        private IAmplitudeParameter _sourceAmplMax;
        private IAmplitudeParameter _sourceAmplMin;

        /// <summary>
        /// Tracking-peak fields are assigned only when the swept TG license is present and Data
        /// contains TrackingPeak; otherwise they stay null.
        /// </summary>
        private ImmediateAction _trackingPeak;
        private IBooleanParameter _trackingEnabled;
        private IStringParameter _sourceAddress;

        /// <summary>
        /// _sweepCapable feeds both sweep-capability readouts; _sourceType is compared against
        /// EscUtils.TgType to detect the internal tracking generator.
        /// </summary>
        private IBooleanParameter _sweepCapable;
        private IStringParameter _sourceType;
        #endregion
        #region Constructor

        /// <summary>
        /// Measurement and Data must be set first, because every Add... method below reads entries
        /// from Data.
        /// </summary>
        public SourceViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // _index is looked up only if the base has not already set it; the `as` cast leaves it
            // null when the entry is not an IIntParameter.
            if (_index == null)
            {
                _index = Data[ValuesInfo.KeyMap[nameof(ExtDeviceIndex)]] as IIntParameter;
            }

            // The _index lookup above has to finish before the two selected-source sections run,
            // since their computed values capture and read _index.
            AddSourceTab();

            // source settings
            AddSourceSetup();

            AddSelectedSource();

            AddShowSource();

        }
        #endregion
        #region Source Tab
        /// <summary>
        /// Adds output on/off, amplitude, mode and preset entries, plus a tracking-peak action when
        /// that feature is licensed and present in Data.
        /// </summary>
        private void AddSourceTab()
        {
            AddOnOffValue("SourceOutputOn", SoftpanelResources.Methods.RFOutputPresetOff, null);
            AddNumericValue("SourceAmplitude", UnitTerminations.AmplitudeUnits, SoftpanelResources.Methods.SourceAmplitude);
            AddEnumValue("SourceState", typeof(SourceMode), SoftpanelResources.Methods.SourceMode);

            // The preset entry wraps EscUtils.DoSourcePreset so the same delegate serves as the
            // change itself and as the undo/redo replay.
            var ax = new ActionValue("SourcePreset");
            ax.LabelFunc = SoftpanelResources.Methods.SourcePreset;
            ax.Action = () =>
            {
                // Action to preset the source
                Action action = EscUtils.DoSourcePreset;

                // With disk access disallowed, the preset runs directly and leaves no undo record.
                if (!LicenseUtil.IsDiskAccessAllowed)
                {
                    action();
                    return;
                }

                // transact the change, with the action to perform if undo or redo is triggered
                var undoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();
                // TransactChange is given the action both inside the SaveRecallUndoRedoItem and as
                // the change to perform now.
                undoService.TransactChange(new SaveRecallUndoRedoItem(SoftpanelResources.SourcePreset,
                    SoftpanelResources.Methods.SourcePreset, action), action);
            };
            // The entry itself is not undoable; the only undo record is the explicit transaction
            // made inside the action.
            ax.Undoable = false;

            // Add 'preset' function to UI
            AddValue(ax);



            // If the sweptTg license is missing or the tracking peak control is not available, we are complete
            if (!(EscUtils.SweptTgLicensed && Data.Contains("TrackingPeak")))
                return;

            // get tracking peak parms
            _trackingPeak = Data.SafeGet<ImmediateAction>("TrackingPeak");
            // These may be null when absent; only _trackingPeak is checked before the action entry
            // is built.
            _trackingEnabled = Data.SafeGet<IBooleanParameter>("SourceTrackingEnabled");
            _sourceAddress = Data.SafeGet<IStringParameter>("SourceAddress");

            if (_trackingPeak != null)
            {
                // The tracking-peak entry follows the same undo pattern as preset, but it also
                // runs directly when no undo service is registered.
                var pax = new ActionValue("TrackingPeak");
                pax.Action = () =>
                {
                    var undoService = InstrumentServiceProvider.GetService<IUndoRedoManager>();

                    // Invokes the ImmediateAction's callback with no arguments, and does nothing
                    // when the callback is null.
                    Action action = () =>
                    {
                        // invoke the tracking peak function
                        if (_trackingPeak != null && _trackingPeak.CallbackDelegate != null)
                            _trackingPeak.CallbackDelegate.DynamicInvoke();

                    };

                    // Either missing prerequisite (no undo service, or disk access disallowed)
                    // means the action runs immediately with no transaction.
                    if (undoService == null)
                    {
                        // no undo service, so just do it
                        action();
                        return;
                    }

                    if (!LicenseUtil.IsDiskAccessAllowed)
                    {
                        action();
                        return;
                    }

                    // transact the change, with the action to perform if undo or redo is triggered
                    undoService.TransactChange(new SaveRecallUndoRedoItem(SoftpanelResources.TrackingPeak,
                        SoftpanelResources.Methods.TrackingPeak, action), action);
                };

                pax.LabelFunc = SoftpanelResources.Methods.TrackingPeak;
                // Read-only state starts from the action's Enabled flag. The modifier recomputes
                // it from the same flag whenever _trackingEnabled or _sourceAddress changes.
                pax.IsReadOnly = !_trackingPeak.Enabled;
                // this value entry will be updated if the it is enabled or source address changes
                pax.Modifier = new ValueModifier<ActionValue>(av => { av.IsReadOnly = !_trackingPeak.Enabled; }, _trackingEnabled, _sourceAddress);
                // Text shown while the entry is read-only.
                pax.DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.NotCurrentlyAvailable);
                pax.Undoable = false;
                AddValue(pax);
            }
        }
        #endregion
        #region Source Controls


        /// <summary>
        /// Lists amplitude entries under an "Amplitude" heading and frequency and trigger entries
        /// under a "Frequency" heading, then the analyzer sweep settings.
        /// </summary>
        private void AddSourceSetup()
        {
            var label = new LocalLabel("Amplitude");
            label.LabelFunc = SoftpanelResources.Methods.Amplitude;
            AddValue(label);

            // The dB unit entries are parsed with ParseWithoutSemantics, so amplitude range,
            // offset, step and start/stop share one plain dB unit.
            AddNumericValue("SourcePowerRange", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.PowerSweep);
            AddOnOffValue("SourcePowerSweepState");

            AddNumericValue("SourceAmplitudeOffset", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.AmptdOffset);
            AddNumericValue("SourceAmplitudeStep", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.AmptdStep);
            AddValue(ValueUtils.GetAutoValue(Data, "SourceAmplitudeStepAuto"));
            AddNumericValue("SourceStartAmplitude", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.SourceStartAmplitude);
            AddNumericValue("SourceStopAmplitude", Units.ParseWithoutSemantics(UnitTerminations.DbTermination), SoftpanelResources.Methods.SourceStopAmplitude);

            // TrackDelay is shown only when the swept TG license is present and Data has the key,
            // the same gate used for tracking peak.
            if (EscUtils.SweptTgLicensed && Data.Contains("TrackDelay"))
                AddNumericValue("TrackDelay", Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations), SoftpanelResources.Methods.ManualTrackDelay);

            label = new LocalLabel("Frequency");
            label.LabelFunc = SoftpanelResources.Methods.Frequency;
            AddValue(label);

            AddNumericValue("SourceFreqMultiNumerator", Units.NoUnits, SoftpanelResources.Methods.MultiplierNumerator);
            AddNumericValue("SourceFreqMultiDenominator", Units.NoUnits, SoftpanelResources.Methods.MultiplierDenominator);
            AddOnOffValue("SourceSweepReverseState", SoftpanelResources.Methods.SourceSweepReverse);
            AddNumericValue("SourceFreqOffset", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.FreqOffset);
            AddOnOffValue("SourceFreqOffsetState");

            // Restricts the trigger-type choices to these three values, in this order.
            var list = new List<object>() { ExternalSourceTrigger.Free, ExternalSourceTrigger.Point, ExternalSourceTrigger.Sweep };
            var ax = new EnumParamValue(Data, "SourceTriggerType", list);
            ax.LabelFunc = SoftpanelResources.Methods.PointTrigger;
            AddValue(ax);

            AddOnOffValue("SourceStateRestore", SoftpanelResources.Methods.SourceStateRestore);
            AddNumericValue("SourceStartFrequency", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.SourceStartFrequency);
            AddNumericValue("SourceStopFrequency", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.SourceStopFrequency);

            // These analyzer keys contain spaces and must match the data dictionary names exactly.
            AddNumericValue("Start Frequency UI", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.AnalyzerStartFrequency);
            AddNumericValue("Stop Frequency UI", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.AnalyzerStopFrequency);
            AddNumericValue("Sweep Points", Units.NoUnits, SoftpanelResources.Methods.TracePoints);
            // The equations text is evaluated once here, so it is a fixed string for the life of
            // this object.
            var sset = new LocalStringValue("SourceSettingsEquations") { Value = SoftpanelResources.Methods.SourceSettingsEquations() };
            AddValue(sset);
        }
        #endregion
        #region Source Frequency and Amplitude Information

        /// <summary>
        /// Adds the model and serial readouts for the indexed device, then frequency and amplitude
        /// ranges and sweep capabilities that show "---" unless the source mode is On.
        /// </summary>
        private void AddShowSource()
        {
            // Reads _modelList at _index.Value, including index 0, and is built with both the list
            // and the index as its parameters.
            ComputedValue<string> cx = new ComputedValue<string>(Data, "ModelNumber", true, _modelList, _index);
            cx.LabelFunc = SoftpanelResources.Methods.ModelNumber;
            cx.GetFunction = () => _modelList[_index.Value].Value;
            AddValue(cx);

            cx = new ComputedValue<string>(Data, "SerialNumber", true, _snList, _index);
            cx.LabelFunc = SoftpanelResources.Methods.SerialNumberLabel;
            cx.GetFunction = () => _snList[_index.Value].Value;
            AddValue(cx);

            _sourceFreqMax = Data.SafeGet<IFrequencyParameter>("SourceMaxFrequency");
            _sourceFreqMin = Data.SafeGet<IFrequencyParameter>("SourceMinFrequency");
            _sourceMode = Data.SafeGet<IEnumParameter>("SourceState");

            // For example, with min "10 MHz", max "6 GHz" and mode On, GetSourceInfo yields
            // "label:  10 MHz - 6 GHz"; with any other mode it yields "label: --- ".
            AddValue(new ComputedValue<string>(Data, "FrequencyRange", true, _sourceFreqMax, _sourceFreqMin, _sourceMode) {GetFunction = () => GetSourceInfo(SoftpanelResources.FrequencyRange, _sourceFreqMax.FormattedValue, _sourceFreqMin.FormattedValue, (SourceMode)_sourceMode.Value)});
            AddNumericValue("SourceFrequencyResolution", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), SoftpanelResources.Methods.FrequencyResolution);

            _sourceAmplMax = Data.SafeGet<IAmplitudeParameter>("SourceMaxAmplitude");
            _sourceAmplMin = Data.SafeGet<IAmplitudeParameter>("SourceMinAmplitude");
            AddValue(new ComputedValue<string>(Data, "AmplitudeRange", true, _sourceAmplMax, _sourceAmplMin, _sourceMode) {GetFunction = () => GetSourceInfo(SoftpanelResources.AmplitudeRange, _sourceAmplMax.FormattedValue, _sourceAmplMin.FormattedValue, (SourceMode)_sourceMode.Value)});

            AddNumericValue("SourceAmplitudeResolution", Units.NoUnits, SoftpanelResources.Methods.AmplitudeResolution);

            // sweep capable and reverse sweep capable
            _sweepCapable = Data.SafeGet<IBooleanParameter>("SourceStepSweepCapable");

            // Formats the step-sweep flag as Yes or No, but only while the mode is On.
            AddValue(new ComputedValue<string>(Data, "SweepCapable", true, _sweepCapable, _sourceMode) {GetFunction = () => GetYesOrNo(SoftpanelResources.SweepCapable, _sweepCapable.Value, (SourceMode)_sourceMode.Value)});

            AddBooleanValue("SourceReverseSweepCapable", SoftpanelResources.Methods.ReverseSweepCapable);
            // Local parameter read by the ReverseSweepCapable readout below, next to the boolean
            // entry added for the same key.
            var _reverseSweepCapable = Data.SafeGet<IBooleanParameter>("SourceReverseSweepCapable");

            AddValue(new ComputedValue<string>(Data, "ReverseSweepCapable", true, _sweepCapable, _sourceMode) {GetFunction = () => GetYesOrNo(SoftpanelResources.SweepCapable, _reverseSweepCapable.Value, (SourceMode)_sourceMode.Value)});

            AddNumericValue("SourceMaxPoint", Units.NoUnits, SoftpanelResources.Methods.MaxSweepPoints);
            
        }

        /// <summary>
        /// Returns min before max, even though max is passed first.
        /// </summary>
        private string GetSourceInfo ( string label, string max, string min, SourceMode mode)
        {
            if ( mode.Equals(SourceMode.On))
            {
                return label + ":  " + min + " - " + max;
            }
            else
                return label + ": --- ";
        }

        /// <summary>
        /// For example, mode On with parm true gives "label  Yes"; any mode other than On gives
        /// "label   --- " whatever parm is.
        /// </summary>
        private string GetYesOrNo( string label, bool parm, SourceMode mode)
        {
            if ( mode.Equals(SourceMode.On))
            {
                if (parm == false)
                    return label + "  No";
                else
                    return label + "  Yes";
            }
            else
                return label + "   --- ";
        }
        #endregion
        #region Selected Source

        /// <summary>
        /// Adds the GPIB address, two text readouts describing the chosen device and a
        /// verify-connection action with its result flags.
        /// </summary>
        void AddSelectedSource()
        {
            AddNumericValue("SourceGpibAddress", Units.NoUnits, SoftpanelResources.Methods.GpibAddressTitle);

            _sourceType = Data.SafeGet<IStringParameter>("SourceSlctType");

            // Model and serial are read before the special cases, so the lists are indexed even
            // for index 0. Index 0 wins over the TG type and shows "None". The result has three
            // newline-terminated lines: heading with colon, model, serial.
            AddValue(new ComputedValue<string>(Data, "SelectedSource", true, _snList, _modelList, _index, _sourceType) {GetFunction = () =>
            {
                var model = _modelList[_index.Value].Value;
                var sn = _snList[_index.Value].Value;
                if (_index.Value == 0)
                {
                    model = "None";
                    sn = "";
                }
                else if (_sourceType.Value == EscUtils.TgType)
                {
                    model = "Internal TG";
                    sn = "";
                }
                var sb = new System.Text.StringBuilder();
                sb.Append(SoftpanelResources.SelectedSource);
                sb.AppendLine(":");
                sb.AppendLine(model);
                sb.AppendLine(sn);
                return sb.ToString();
            }});
            // Here the TG type is checked first and overrides the index, and only index above 0
            // builds " manufacturer model serial at address   " from the four lists. Otherwise the
            // padded " None" text is kept.
            AddValue(new ComputedValue<string>(Data, "SelectedSourceDescription", true, _snList, _manufacturerList, _modelList, _visaAddressList, _index, _sourceType) {GetFunction = () =>
            {
                var i = _index.Value;
                var desc = " None                                    ";

                if (_sourceType.Value == EscUtils.TgType)
                {
                    desc = "Internal TG";
                }
                else if (i > 0)
                {
                    desc = " " + _manufacturerList[i].Value +
                           " " + _modelList[i].Value +
                           " " + _snList[i].Value +
                           " at " + _visaAddressList[i].Value + "   ";
                }
                return desc;
            }});
            // Verification starts only for a nonzero index when the VISA address list resolves;
            // otherwise the button does nothing.
            var ax = new ActionValue("VerifyConnection");
            ax.LabelFunc = SoftpanelResources.Methods.VerifyConnection;
            ax.Action = () =>
            {
                // The address list is looked up fresh from Data through KeyMap each time, not
                // through a cached field.
                var visaAddressList = Data[ValuesInfo.KeyMap[nameof(ExtDeviceVisaAddressList)]] as IStringParameterArray;
                if(_index.Value != 0 && visaAddressList != null)
                {
                    // The in-progress flag is set before queuing, so it is already true when the
                    // worker starts.
                    _verifySourceInProgress = true;
                    var visaAddr = visaAddressList[_index.Value].Value;
                    System.Threading.ThreadPool.QueueUserWorkItem(ScanSource, visaAddr);
                }
            };
            AddValue(ax);
            // Both verification flags start false when the panel is built.
            AddValue(new LocalBoolValue("VerifiedConnection") { Value = false });
            AddValue(new LocalBoolValue("FailedVerification") { Value = false });
        }

        /// <summary>
        /// Runs on a thread-pool thread. It scans the given address over the GPIB auxiliary
        /// interface, updates the verify state, and only then clears the in-progress flag.
        /// </summary>
        private void ScanSource(object arg)
        {
            EscUtils.ScanSources((string)arg, ExternalSourceInterface.GpibAuxiliary, true);
            EscUtils.UpdateSourceVerifyState();
            _verifySourceInProgress = false;
        }
        #endregion
    }
}
