/*
 * Collects the entries a measurement-bar block displays by copying annotations and parameter
 * values out of the measurement's MeasBarViewData into this page through AddValue. Each protected
 * Add… group looks up a few named entries and, with few exceptions, adds only those that exist, so
 * a measurement lacking a setting simply shows fewer items. None of these groups runs during
 * construction; which ones run, and in what order, depends on the code that derives from this
 * class. ViewData must be a MeasurementViewData whose MeasBar is a MeasBarViewData, because every
 * lookup dereferences both. The trigger group keeps a list of supported sources that is rebuilt
 * whenever Input Port changes.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Misc;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;
using Keysight.SA.Data;

namespace Xsa.Presentation
{
    /// <summary>
    /// Supports MeasBarBlock views in various form factors (e.g. Horizontal) through intermediate sub-class.
    /// </summary>
    internal class MeasBarBlockViewModel : DialogPageViewModelEx
    {
        #region Construction

        public MeasBarBlockViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs here only for an exact MeasBarBlockViewModel.
            // MeasBarBlockHViewModel and other subclasses fail this check and call Initialize
            // themselves, as MeasBarBlockHViewModel does, so the step is not repeated.
            if (GetType() == typeof(MeasBarBlockViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Only forwards to DialogPageViewModelEx.Initialize. MeasBarBlockHViewModel reaches this
        /// method through its own Initialize, which hides this non-virtual one.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        #endregion Construction

        #region Values

        /// <summary>
        /// Casts the entry that AddRadioStandard registers. That entry exists only when
        /// AddRadioStandard found the presets dialog view model, and the cast assumes it is a
        /// LocalValueEx&lt;string&gt;.
        /// </summary>
        public LocalValueEx<string> RadioStandardAnnotationKey { get { return (LocalValueEx<string>)Values["RadioStandardAnnotation"]; } }

        /// <summary>
        /// Exposes the list value that AddTrigger adds, so the Input Port dependency can raise its
        /// change notification after refilling the list. It has an entry only once AddTrigger has
        /// found a TriggerSource parameter.
        /// </summary>
        public TransformedValue<IEnumerable<object>> SupportedTriggerSourcesEnums
        {
            get { return (TransformedValue<IEnumerable<Object>>)Values["SupportedTriggerSourcesEnums"]; }
        }

        #endregion // Values

        #region Reactions

        /// <summary>
        /// Both properties use as-casts. A ViewData of another type gives null here, and the first
        /// member access in any Add… helper then throws NullReferenceException rather than a cast
        /// error.
        /// </summary>
        protected MeasurementViewData MeasViewData { get { return ViewData as MeasurementViewData; } }
        protected MeasBarViewData MeasBarViewData { get { return MeasViewData.MeasBar as MeasBarViewData; } }

        /// <summary>
        /// Adds the mixer-bias annotation before the external-mixer bias state, and skips either
        /// one when the measurement bar does not define it.
        /// </summary>
        protected void AddMixerBias()
        {
            if (MeasBarViewData.MixerBiasAnnotation != null)
            {
                AddValue(MeasBarViewData.MixerBiasAnnotation);
            }

            // Values is indexed by name, and the null check treats a missing name as nothing to
            // show; the same pattern recurs through almost every group below.
            var extMixerBias = MeasBarViewData.Values["ExtMixBiasState"];
            if (extMixerBias != null)
            {
                AddValue(extMixerBias);
            }
        }

        /// <summary>
        /// Unlike most groups, both entries are added without a null check, so this group expects
        /// the measurement bar to define an input annotation and an Input Port value.
        /// </summary>
        protected void AddInput()
        {
            AddValue(MeasBarViewData.InputAnnotation);
            AddValue(MeasBarViewData.Values["Input Port"]);
        }

        protected void AddInputPortDep()
        {
            if (MeasBarViewData.InputPortDep != null)
            {
                AddValue(MeasBarViewData.InputPortDep);
            }
        }

        protected void AddRfInputPort()
        {
            var rfInput = MeasBarViewData.Values["RF Input Port"];
            if (rfInput != null)
            {
                AddValue(rfInput);
            }
        }

        protected void AddRfPreselector()
        {
            var preselectorState = MeasBarViewData.Values["EMIPreselectorState"];
            if (preselectorState != null)
            {
                AddValue(preselectorState);
            }
        }

        protected void AddImpedance()
        {
            var impedance = MeasBarViewData.Values["InputZCorrection"];
            if (impedance != null)
            {
                AddValue(impedance);
            }

            if (MeasBarViewData.ImpedanceAnnotation != null)
            {
                AddValue(MeasBarViewData.ImpedanceAnnotation);
            }

            if (MeasBarViewData.BbiqIAndQAnnotation != null)
            {
                AddValue(MeasBarViewData.BbiqIAndQAnnotation);
            }
        }

        protected void AddIQRange()
        {
            var iRange = MeasBarViewData.Values["IRange"];
            var qRange = MeasBarViewData.Values["QRange"];

            if (iRange != null)
            {
                AddValue(iRange);
            }

            if (qRange != null)
            {
                AddValue(qRange);
            }

            if (MeasBarViewData.IRangeAnnotation != null)
            {
                AddValue(MeasBarViewData.IRangeAnnotation);
            }
            if (MeasBarViewData.QRangeAnnotation != null)
            {
                AddValue(MeasBarViewData.QRangeAnnotation);
            }
        }

        /// <summary>
        /// Signal ID state and its mode are tested separately, so either can appear without the
        /// other.
        /// </summary>
        protected void AddSigId()
        {
            var sigID = MeasBarViewData.Values["SigID"];
            if (sigID != null)
            {
                AddValue(sigID);
            }

            var sigIDMode = MeasBarViewData.Values["SigIDMode"];
            if (sigIDMode != null)
            {
                AddValue(sigIDMode);
            }
        }

        protected void AddInputCoupling()
        {
            if (MeasBarViewData.CouplingAnnotation != null)
            {
                AddValue(MeasBarViewData.CouplingAnnotation);
            }

            var inputCoupling = MeasBarViewData.Values["Input Coupling"];
            if (inputCoupling != null)
            {
                AddValue(inputCoupling);
            }
        }

        protected void AddSignalTrack()
        {
            var sigTrackAnnotationKey = MeasBarViewData.Values["SigTrackAnnotation"];
            if (sigTrackAnnotationKey != null)
            {
                AddValue(sigTrackAnnotationKey);
            }

            var sigTrackStateKey = MeasBarViewData.Values["SignalTrackState"];
            if (sigTrackStateKey != null)
            {
                AddValue(sigTrackStateKey);
            }
        }

        /// <summary>
        /// Attenuation entries are added in this order: the annotation, mechanical attenuation, its
        /// auto flag, the variant without auto, electrical attenuation (when the hardware shows
        /// it), then second-input attenuation and the attenuator summary.
        /// </summary>
        protected void AddAttenuation()
        {
            if (MeasBarViewData.AttenAnnotation != null)
            {
                AddValue(MeasBarViewData.AttenAnnotation);
            }
            AddMechAtten();
            AddMechAttenAuto();
            AddMechAttenWithoutAuto();

            AddElecAttensIfNecessary();
            Add2ndInputAttenState();
        }

        private void AddMechAtten()
        {
            AddMechAttenElement("MechanicalAtten");
        }

        private void AddMechAttenAuto()
        {
            var mechAttenAuto = MeasBarViewData.Values["MechanicalAttenAuto"];
            if (mechAttenAuto != null)
            {
                AddValue(mechAttenAuto);
            }
        }

        private void AddMechAttenWithoutAuto()
        {
            AddMechAttenElement("MechanicalAttenWithoutAuto");
        }

        /// <summary>
        /// Shared lookup for the two mechanical-attenuation names; a name that is not defined adds
        /// nothing.
        /// </summary>
        private void AddMechAttenElement(string uiName)
        {
            var mechAtten = MeasBarViewData.Values[uiName];
            if (mechAtten != null)
            {
                AddValue(mechAtten);
            }
        }

        private void AddElecAttensIfNecessary()
        {
            // Electrical attenuation and its state are added only when HardwareAvailabilityUtils
            // reports the electrical attenuator as visible for Data. Otherwise neither appears,
            // even if the measurement bar defines them.
            if (HardwareAvailabilityUtils.IsElecAttenVisible(Data))
            {
                AddElecAtten();
                AddElecAttenState();
            }
        }

        private void AddElecAtten()
        {
            var elecAtten = MeasBarViewData.Values["ElectricalAtten"];
            if (elecAtten != null)
            {
                AddValue(elecAtten);
            }
        }

        private void AddElecAttenState()
        {
            var elecAttenState = MeasBarViewData.Values["ElectricalAttenState"];
            if (elecAttenState != null)
            {
                AddValue(elecAttenState);
            }
        }

        private void Add2ndInputAttenState()
        {
            var secondInputAttenState = MeasBarViewData.Values["SecondInputAtten"];
            if (secondInputAttenState != null)
            {
                AddValue(secondInputAttenState);
            }

            // The variable is reused for the attenuator summary, which is added whether or not a
            // second-input value was found.
            secondInputAttenState = MeasBarViewData.Values["AttenuatorSummary"];
            if (secondInputAttenState != null)
            {
                AddValue(secondInputAttenState);
            }
        }

        /// <summary>
        /// Adds the external-gain annotation and up to three ExtGain…Db values. Each is tested on
        /// its own, so any subset of them may appear.
        /// </summary>
        protected void AddExtGain()
        {
            if (MeasBarViewData.ExtGainAnnotation != null)
            {
                AddValue(MeasBarViewData.ExtGainAnnotation);
            }

            var gain = MeasBarViewData.Values["ExtGainPreampDb"];
            if (gain != null)
            {
                AddValue(gain);
            }

            gain = MeasBarViewData.Values["ExtGainMsDb"];
            if (gain != null)
            {
                AddValue(gain);
            }

            gain = MeasBarViewData.Values["ExtGainBtsDb"];
            if (gain != null)
            {
                AddValue(gain);
            }
        }

        /// <summary>
        /// Adds the amplitude-correction annotation, then the selected correction and its state.
        /// The variable named gain holds the correction entries here.
        /// </summary>
        protected void AddAmpCorrections()
        {
            if (MeasBarViewData.AmpCorrectionAnnotation != null)
            {
                AddValue(MeasBarViewData.AmpCorrectionAnnotation);
            }

            var gain = MeasBarViewData.Values["AmpcorSelected"];
            if (gain != null)
            {
                AddValue(gain);
            }

            gain = MeasBarViewData.Values["AmpcorState"];
            if (gain != null)
            {
                AddValue(gain);
            }
        }

        /// <summary>
        /// Stays null until AddTrigger finds a TriggerSource parameter, and
        /// SetAvailableTriggerSources returns early while it is null. The TransformedValue's
        /// GetFunction reads this field, so refilling the list changes what that value reports.
        /// </summary>
        List<object> _supportedTriggerSources;
        protected virtual void AddTrigger()
        {
            EnumParamValue triggerSource;
            IViewValue paramValue;

            // This whole block depends on the measurement having a TriggerSource enum parameter.
            // Without one, no trigger-source entries and no Input Port dependency are added, but
            // the trigger-delay entries below still are.
            if (MeasViewData.TrySafeGetValue("TriggerSource", out triggerSource))
            {
                // A new list is made on each call; the GetFunction lambda reads the field, so it
                // follows the newest list.
                _supportedTriggerSources = new List<object>();
                AddValue(
                    new TransformedValue<IEnumerable<object>>("SupportedTriggerSourcesEnums")
                    {
                        GetFunction = () => _supportedTriggerSources
                    });

                // A clone labelled with AnnotBar_Trig is added under the name
                // TriggerSourceMeasBar. The original TriggerSource value is added separately
                // below.
                EnumParamValue triggerSourceClone = (EnumParamValue)triggerSource.Clone();
                triggerSourceClone.LabelFunc = SoftpanelResources.Methods.AnnotBar_Trig;
                AddValue("TriggerSourceMeasBar", triggerSourceClone);

                //enable/disable TriggerSource based on the triggerability of the measurement
                AddValue(triggerSource);
                // The supported trigger sources are recomputed and the view is notified whenever
                // "Input Port" changes. The list is also filled once here while AddTrigger runs.
                AddValue(
                    new DependencyValue(Data, "UpdateTriggerSources", "Input Port")
                    { ChangedAction = () => { SetAvailableTriggerSources(); SupportedTriggerSourcesEnums.FireChanged(); } });
                SetAvailableTriggerSources();
            }

            // trigger delay

            paramValue = MeasViewData["Trigger Delay"];
            // Trigger delay and its state come from the measurement's own view data
            // (MeasViewData), not from the measurement-bar values used elsewhere; each is added
            // only if defined.
            if (paramValue != null) { AddValue(paramValue); }

            paramValue = MeasViewData["Trigger Delay State"];
            if (paramValue != null) { AddValue(paramValue); }

            if (MeasBarViewData.TrigDelayAnnotation != null) { AddValue(MeasBarViewData.TrigDelayAnnotation); }
        }

        /// <summary>
        /// Rebuilds the supported-source list. The outer loop walks
        /// TriggerViewData.TriggerSourceOrdering and the inner loop walks the parameter's members.
        /// The result therefore follows the ordering's sequence and holds only members that the
        /// parameter offers and the current input port supports. For example, with an ordering A,
        /// B, C, parameter members C and A, and an input that supports both, the list becomes A, C.
        /// </summary>
        void SetAvailableTriggerSources()
        {
            if (_supportedTriggerSources == null)
            {
                return;
            }

            EnumParamValue triggerSource;
            if (MeasViewData.TrySafeGetValue("TriggerSource", out triggerSource))
            {
                // Cleared in place, so the list the TransformedValue returns is refilled rather
                // than swapped.
                _supportedTriggerSources.Clear();
                foreach (TriggerSource supportedTriggerSource in TriggerViewData.TriggerSourceOrdering)
                {
                    foreach (EnumMemberInfo valueInfo in triggerSource.Values)
                    {
                        TriggerSource testEnumValue = (TriggerSource)valueInfo.Value;

                        // The outer loop never matches a member that is missing from
                        // TriggerSourceOrdering, so such a member would drop out of the list; this
                        // debug assertion reports that case.
                        AssertUtil.DebugAssert(
                            "TriggerSourceOrdering doesn't contain TrigSourceType",
                            TriggerViewData.TriggerSourceOrdering.Contains(testEnumValue),
                            "Need to add Trig Source " + testEnumValue + " to TriggerViewData.TriggerSourceOrdering");

                        // IoUtils.InputPortValue is read at each check, so the result reflects the
                        // input port at the time of the rebuild.
                        if (testEnumValue == supportedTriggerSource &&
                            TriggerUtils.InputSupportsTriggerSource(IoUtils.InputPortValue, testEnumValue))
                        {
                            _supportedTriggerSources.Add(testEnumValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the FmtTriggerCriteria value and the trigger dependency object, each when present.
        /// </summary>
        protected void AddFmtCriteria()
        {
            var parameter = MeasBarViewData.Values["FmtTriggerCriteria"];
            if (parameter != null)
            {
                AddValue(parameter);
            }

            if (MeasBarViewData.TriggerDep != null)
            {
                AddValue(MeasBarViewData.TriggerDep);
            }
        }

        /// <summary>
        /// The gate annotation comes first, then the gate method and the gate state, each only when
        /// defined.
        /// </summary>
        protected void AddGate()
        {
            if (MeasBarViewData.GateAnnotation != null)
            {
                AddValue(MeasBarViewData.GateAnnotation);
            }
            var gateMethod = MeasBarViewData.Values["GateMethod"];
            if (gateMethod != null)
            {
                AddValue(gateMethod);
            }
            var gateState = MeasBarViewData.Values["GateState"];
            if (gateState != null)
            {
                AddValue(gateState);
            }
        }

        /// <summary>
        /// The center-frequency annotation key and the center frequency value are tested
        /// separately, so the bar may show either one alone.
        /// </summary>
        protected void AddFrequency()
        {
            var cfaKey = MeasBarViewData.Values["CenterFrequencyAnnotationKey"];
            if (cfaKey != null)
            {
                AddValue(cfaKey);
            }
            var cfValue = MeasBarViewData.Values["CenterFrequency"];
            if (cfValue != null)
            {
                AddValue(cfValue);
            }
        }

        /// <summary>
        /// Adds the LNP annotation, then the microwave path control value.
        /// </summary>
        protected void AddMicrowavePathControl()
        {
            if (MeasBarViewData.LNPAnnotation != null)
            {
                AddValue(MeasBarViewData.LNPAnnotation);
            }
            var microwavePath = MeasBarViewData.Values["Microwave Path Control"];
            if (microwavePath != null)
            {
                AddValue(microwavePath);
            }
        }

        /// <summary>
        /// Adds the mixer-path annotation and up to two external-mixer IF entries: the path and the
        /// user IF frequency.
        /// </summary>
        protected void AddMixerPath()
        {
            if (MeasBarViewData.MixerPathAnnotation != null)
            {
                AddValue(MeasBarViewData.MixerPathAnnotation);
            }
            var extMixer = MeasBarViewData.Values["ExternalMixerIFPath"];
            if (extMixer != null)
            {
                AddValue(extMixer);
            }
            extMixer = MeasBarViewData.Values["ExternalMixerUserIFFreq"];
            if (extMixer != null)
            {
                AddValue(extMixer);
            }
        }

        /// <summary>
        /// Adds the preamp annotation, then the preamp band, then the preamp state.
        /// </summary>
        protected void AddPreamp()
        {
            if (MeasBarViewData.PreampAnnotation != null)
            {
                AddValue(MeasBarViewData.PreampAnnotation);
            }
            var preamp = MeasBarViewData.Values["InternalPreampBand"];
            if (preamp != null)
            {
                AddValue(preamp);
            }
            preamp = MeasBarViewData.Values["InternalPreamp"];
            if (preamp != null)
            {
                AddValue(preamp);
            }
        }

        /// <summary>
        /// Virtual, like AddTrigger and AddPhaseNoiseOpt, so a derived block can replace what this
        /// group adds.
        /// </summary>
        protected virtual void AddNfe()
        {
            IViewValue nfeValue = MeasBarViewData.Values["NfeAnnotation"];
            if (nfeValue != null)
            {
                AddValue(nfeValue);
            }
            nfeValue = MeasBarViewData.Values["NoiseCorrections"];
            if (nfeValue != null)
            {
                AddValue(nfeValue);
            }
        }

        protected void AddBusOutLvds()
        {
            if (MeasBarViewData.BusOutLvdsAnnotation != null)
            {
                AddValue(MeasBarViewData.BusOutLvdsAnnotation);
            }
            var digitalBusOut = MeasBarViewData.Values["Digital Bus LVDS Out"];
            if (digitalBusOut != null)
            {
                AddValue(digitalBusOut);
            }
        }

        /// <summary>
        /// Unlike most groups, the two align values are added before the align annotation.
        /// </summary>
        protected void AddAlign()
        {
            var alignType = MeasBarViewData.Values["Auto Align Type"];
            if (alignType != null)
            {
                AddValue(alignType);
            }
            var alignMode = MeasBarViewData.Values["Auto Align Mode"];
            if (alignMode != null)
            {
                AddValue(alignMode);
            }
            if (MeasBarViewData.AlignAnnotation != null)
            {
                AddValue(MeasBarViewData.AlignAnnotation);
            }
        }

        /// <summary>
        /// The reference oscillator value is added before its annotation.
        /// </summary>
        protected void AddFreqRef()
        {
            var refOsc = MeasBarViewData.Values["Reference Oscillator"];
            if (refOsc != null)
            {
                AddValue(refOsc);
            }
            var freqRef = MeasBarViewData.Values["FreqRefAnnotation"];
            if (freqRef != null)
            {
                AddValue(freqRef);
            }
        }

        /// <summary>
        /// Adds the detector annotation, the detector value and its auto flag, each only when
        /// defined.
        /// </summary>
        protected void AddDetector()
        {
            var detectorA = MeasBarViewData.Values["DetectorAnnotation"];
            if (detectorA != null)
            {
                AddValue(detectorA);
            }
            var detectorM = MeasBarViewData.Values["Detector"];
            if (detectorM != null)
            {
                AddValue(detectorM);
            }
            var detectorAuto = MeasBarViewData.Values["Detector Auto"];
            if (detectorAuto != null)
            {
                AddValue(detectorAuto);
            }
        }

        protected void AddAverageType()
        {
            var avgTypeA = MeasBarViewData.Values["AverageTypeAnnotation"];
            if (avgTypeA != null)
            {
                AddValue(avgTypeA);
            }
            var avgTypeM = MeasBarViewData.Values["Average Type"];
            if (avgTypeM != null)
            {
                AddValue(avgTypeM);
            }
        }

        protected void AddAverageHold()
        {
            if (MeasBarViewData.AverageHoldAnnotation != null)
            {
                AddValue(MeasBarViewData.AverageHoldAnnotation);
            }
            var avgHoldM = MeasBarViewData.Values["Average Number"];
            if (avgHoldM != null)
            {
                AddValue(avgHoldM);
            }
        }

        protected void AddAverageState()
        {
            var avgState = MeasBarViewData.Values["Average State"];
            if (avgState != null)
            {
                AddValue(avgState);
            }
        }

        /// <summary>
        /// Combines the averaging groups in a fixed order: the hold annotation with the average
        /// number, the average type, the average state, and then the type's auto flag.
        /// </summary>
        protected void AddAverage()
        {
            AddAverageHold();
            AddAverageType();
            AddAverageState();
            var avgTypeAuto = MeasBarViewData.Values["Average Type Auto"];
            if (avgTypeAuto != null)
            {
                AddValue(avgTypeAuto);
            }
        }

        /// <summary>
        /// Adds the compatibility annotation and the mode, each optional; AddScpiCompatMode follows
        /// the same pattern with its own names.
        /// </summary>
        protected void AddCompatMode()
        {
            var compatAnnotation = MeasBarViewData.Values["RLBCCompatAnnotation"];
            if (compatAnnotation != null)
            {
                AddValue(compatAnnotation);
            }
            var compatMode = MeasBarViewData.Values["LegacyEmuMode"];
            if (compatMode != null)
            {
                AddValue(compatMode);
            }
        }
        protected void AddScpiCompatMode()
        {
            var scpiCompatAnnotation = MeasBarViewData.Values["SCPICompatAnnotation"];
            if (scpiCompatAnnotation != null)
            {
                AddValue(scpiCompatAnnotation);
            }
            var scpiCompatMode = MeasBarViewData.Values["Current RSRLC Mode"];
            if (scpiCompatMode != null)
            {
                AddValue(scpiCompatMode);
            }
        }

        /// <summary>
        /// Adds the phase annotation, then the phase noise setting and its auto flag.
        /// </summary>
        protected virtual void AddPhaseNoiseOpt()
        {
            if (MeasBarViewData.PhaseAnnotation != null)
            {
                AddValue(MeasBarViewData.PhaseAnnotation);
            }
            var phaseNoiseSetting = MeasBarViewData.Values["Phase Noise Opt"];
            if (phaseNoiseSetting != null)
            {
                AddValue(phaseNoiseSetting);
            }
            var phaseNoiseSettingAuto = MeasBarViewData.Values["Phase Noise Opt Auto"];
            if (phaseNoiseSettingAuto != null)
            {
                AddValue(phaseNoiseSettingAuto);
            }
        }

        /// <summary>
        /// When a swept IF gain annotation exists, this group returns before adding anything, so
        /// none of the five IF gain values below appear either, even if they are defined.
        /// </summary>
        protected void AddIfGain()
        {
            //do not add if annotation because legacy has only ifGain or sweptIfGain annotation
            if (MeasBarViewData.SweptIfGainAnnotation != null)
            {
                return;
            }

            if (MeasBarViewData.IfGainAnnotation != null)
            {
                AddValue(MeasBarViewData.IfGainAnnotation);
            }

            var ifGain = MeasBarViewData.Values["IFGain"];
            if (ifGain != null)
            {
                AddValue(ifGain);
            }

            ifGain = MeasBarViewData.Values["IfGainState"];
            if (ifGain != null)
            {
                AddValue(ifGain);
            }

            ifGain = MeasBarViewData.Values["IfGainLevel"];
            if (ifGain != null)
            {
                AddValue(ifGain);
            }

            ifGain = MeasBarViewData.Values["IfGainValue"];
            if (ifGain != null)
            {
                AddValue(ifGain);
            }

            ifGain = MeasBarViewData.Values["IFGainAuto"];
            if (ifGain != null)
            {
                AddValue(ifGain);
            }
        }

        /// <summary>
        /// Adds the swept IF gain annotation, value and auto flag; it does not check the plain IF
        /// gain annotation.
        /// </summary>
        protected void AddSweptIfGain()
        {
            if (MeasBarViewData.SweptIfGainAnnotation != null)
            {
                AddValue(MeasBarViewData.SweptIfGainAnnotation);
            }

            var sweptIfGain = MeasBarViewData.Values["Swept IF Gain"];
            if (sweptIfGain != null)
            {
                AddValue(sweptIfGain);
            }

            sweptIfGain = MeasBarViewData.Values["Swept IF Gain Auto"];
            if (sweptIfGain != null)
            {
                AddValue(sweptIfGain);
            }
        }

        /// <summary>
        /// Adds the FFT IF gain value and its auto flag; this group has no annotation of its own.
        /// </summary>
        protected void AddFftIfGain()
        {
            var fftIfGain = MeasBarViewData.Values["FftIFGain"];
            if (fftIfGain != null)
            {
                AddValue(fftIfGain);
            }

            fftIfGain = MeasBarViewData.Values["FftIFGainAuto"];
            if (fftIfGain != null)
            {
                AddValue(fftIfGain);
            }
        }

        protected void AddSource()
        {
            var sourceAnnotation = MeasBarViewData.Values["SourceAnnotation"];
            if (sourceAnnotation != null)
            {
                AddValue(sourceAnnotation);
            }
            var sourceState = MeasBarViewData.Values["SourceState"];
            if (sourceState != null)
            {
                AddValue(sourceState);
            }
        }

        /// <summary>
        /// The EMC standard value is looked up through ParamNames.EmcStandard rather than through a
        /// literal name.
        /// </summary>
        protected void AddEmcStd()
        {
            if (MeasBarViewData.EmcStdAnnotation != null)
            {
                AddValue(MeasBarViewData.EmcStdAnnotation);
            }
            var emcStd = MeasBarViewData.Values[ParamNames.EmcStandard];
            if (emcStd != null)
            {
                AddValue(emcStd);
            }
        }

        protected void AddRfOutput()
        {
            var sourceOutputOn = MeasBarViewData.Values["SourceOutputOn"];
            if (sourceOutputOn != null)
            {
                AddValue(sourceOutputOn);
            }
        }

        /// <summary>
        /// Adds nothing unless the presets dialog view model can be found. When it is found, the
        /// method adds an annotation holding the selected preset name and an action entry that
        /// opens that dialog.
        /// </summary>
        protected void AddRadioStandard()
        {
            RadioStandardPresetsDialogViewModelWrapper radioStandardPresetDialogVM = FindRadioStandardPresetDialogViewModel();
            if (radioStandardPresetDialogVM != null)
            {
                LocalValueEx<string> radioStandardAnnotationKey = new LocalValueEx<string>("RadioStandardAnnotation") { LabelFunc = SoftpanelResources.Methods.RadioStd };
                // The preset name is set once here; after that, the modifier's action reads it
                // again from the dialog.
                radioStandardAnnotationKey.Value = radioStandardPresetDialogVM.GetSelectedPresetNameForAnnot();
                // The data items passed after the action (radio standard, radio device, the band
                // class flag and the Bluetooth packet type) are the ones this modifier is attached
                // to; each is fetched with Data.SafeGet.
                radioStandardAnnotationKey.Modifier =
                    new ValueModifier<LocalValueEx<string>>(
                        (v) => { v.Value = radioStandardPresetDialogVM.GetSelectedPresetNameForAnnot(); },
                        Data.SafeGet(DataNames.RadioStandard),
                        Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device"),
                        Data.SafeGet(DataNames.Is97d98dBandClass),
                        Data.SafeGet(DataNames.BluetoothPacketType));

                AddValue(radioStandardAnnotationKey);

                ActionValue radioStandardPresetsValue = new ActionValue("RadioStandardPresetsDialog", null) { LabelFunc = SoftpanelResources.Methods.RadioStandardPresets };
                // The action captures the dialog view model found above, so it opens that same
                // instance without looking it up again.
                radioStandardPresetsValue.Action = () => { NavigationService.OpenDialog(radioStandardPresetDialogVM); };
                AddValue(radioStandardPresetsValue);
            }
        }

        /// <summary>
        /// Finds the dialog by locator path: two levels above this view, then MeasSetup, Meas
        /// Standard and RadioStandardPresetsDialog. A null result, from the lookup or from the
        /// as-cast when the object is of another type, makes AddRadioStandard add nothing.
        /// </summary>
        private RadioStandardPresetsDialogViewModelWrapper FindRadioStandardPresetDialogViewModel()
        {
            //notes: can't use locator = new Locator(ViewLocator) + ParentToken; it did not work
            //we needed a proper "cousin", which is the parent of the message center's parent
            //. the locator strokes and tokens make it not so friendly
            Locator ancestorLocator = ViewLocator.Ancestor(2);
            // Only the Meas Standard step passes LocatorTokenFlags.None; the other steps use the
            // default CreateChild overload.
            Locator messageCenterLocator = ancestorLocator.CreateChild("MeasSetup").CreateChild("Meas Standard", LocatorTokenFlags.None).CreateChild("RadioStandardPresetsDialog");
            RadioStandardPresetsDialogViewModelWrapper messageCenterVM = NavigationService.GetViewModel(messageCenterLocator) as RadioStandardPresetsDialogViewModelWrapper;

            return messageCenterVM;
        }

        /// <summary>
        /// Adds the RF power range annotation, then the power range value.
        /// </summary>
        protected void AddRfPowerRange()
        {
            if (MeasBarViewData.RfPowerRangeAnnotation != null)
            {
                AddValue(MeasBarViewData.RfPowerRangeAnnotation);
            }
            var powerRange = MeasBarViewData.Values["PowerRange"];
            if (powerRange != null)
            {
                AddValue(powerRange);
            }
        }

        /// <summary>
        /// Indexes Values twice for the same name, once to test it and once to add it; the three
        /// private helpers below do the same.
        /// </summary>
        protected void AddRadioDevice()
        {
            if (MeasBarViewData.Values["Radio Device"] != null)
            {
                AddValue(MeasBarViewData.Values["Radio Device"]);
            }
        }

        private void AddHspaEnable()
        {
            if (MeasBarViewData.Values["Hsdpa Enable"] != null)
            {
                AddValue(MeasBarViewData.Values["Hsdpa Enable"]);
            }
        }
        private void AddHspaPlusEnable()
        {
            if (MeasBarViewData.Values["Hspa Plus Enable"] != null)
            {
                AddValue(MeasBarViewData.Values["Hspa Plus Enable"]);
            }
        }
        private void AddWcdmaRadioDeviceAnnotation()
        {
            if (MeasBarViewData.Values["WcdmaRadioDeviceAnnotation"] != null)
            {
                AddValue(MeasBarViewData.Values["WcdmaRadioDeviceAnnotation"]);
            }
        }

        /// <summary>
        /// Adds HSPA annotations
        /// </summary>
        protected void AddWcdmaComponents()
        {
            // Adds the HSDPA enable, the HSPA plus enable and the WCDMA radio device annotation,
            // each only when defined.
            AddHspaEnable();
            AddHspaPlusEnable();
            AddWcdmaRadioDeviceAnnotation();
        }

        /// <summary>
        /// Adds LTE related annotations for Blocks F & G
        /// </summary>
        protected void AddLteBlockFComponents()
        {
            string[] lteAnnotations =
            {
                // Columns 1 and 2
                "CarrierRefFreqAnnotation",     // Carrier Frequency  814.88400 MHz
                "CCInfoAnnotation",             // Num ComponentCarriers: 3

                "CarrierRefFreq",               // 10 MHz
                "DemodLTELinkType",             // LTE Link: DownLink
                "AnalysisSlot",                 // Analysis Slot: 0
                "NumComponentCarriers"
            };
            
            // Passes the names as a batch to ValueUtils.IncludeValuesByName, together with this
            // page and the measurement-bar data, instead of the per-name null checks the other
            // groups use.
            ValueUtils.IncludeValuesByName(this, MeasBarViewData, lteAnnotations);
        }

        /// <summary>
        /// Checks eleven WLAN names in a fixed order and adds each one the measurement bar defines,
        /// so segment-2 entries can appear without segment-1 entries.
        /// </summary>
        protected void AddWlanComponents()
        {
            if (MeasBarViewData.Values["WLANRadioStd"] != null)
            {
                AddValue(MeasBarViewData.Values["WLANRadioStd"]);
            }
            if (MeasBarViewData.Values["RadioStdCascadingInfoValue"] != null)
            {
                AddValue(MeasBarViewData.Values["RadioStdCascadingInfoValue"]);
            }
            if (MeasBarViewData.Values["WlanRadioInfoAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["WlanRadioInfoAnnotationKey"]);
            }
            if (MeasBarViewData.Values["CarrierFreqSegment1"] != null)
            {
                AddValue(MeasBarViewData.Values["CarrierFreqSegment1"]);
            }
            if (MeasBarViewData.Values["CarrierFreqSegment2"] != null)
            {
                AddValue(MeasBarViewData.Values["CarrierFreqSegment2"]);
            }
            if (MeasBarViewData.Values["WlanSegment1FrequencyAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["WlanSegment1FrequencyAnnotationKey"]);
            }
            if (MeasBarViewData.Values["WlanSegment2FrequencyAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["WlanSegment2FrequencyAnnotationKey"]);
            }
            if (MeasBarViewData.Values["ChannelNum"] != null)
            {
                AddValue(MeasBarViewData.Values["ChannelNum"]);
            }
            if (MeasBarViewData.Values["LimitState"] != null)
            {
                AddValue(MeasBarViewData.Values["LimitState"]);
            }
            if (MeasBarViewData.Values["LimitStandard"] != null)
            {
                AddValue(MeasBarViewData.Values["LimitStandard"]);
            }
            if (MeasBarViewData.Values["WlanSemMaskAnnotationKey"] != null)
            {
                AddValue(MeasBarViewData.Values["WlanSemMaskAnnotationKey"]);
            }
        }

        /// <summary>
        /// Adds the pulse sample-rate annotation, the sample rate and IQCommon_InfoBw through the
        /// general helper below.
        /// </summary>
        protected void AddPulseComponents()
        {
            AddViewValueIfAvailable("PulseSampleRateAnnotation");
            AddViewValueIfAvailable("SampleRate");
            AddViewValueIfAvailable("IQCommon_InfoBw");
        }

        /// <summary>
        /// General form of the lookup-then-add pattern that the other groups write out by hand: a
        /// name the measurement bar does not define adds nothing.
        /// </summary>
        protected void AddViewValueIfAvailable(string key)
        {
            IViewValue viewValue = MeasBarViewData.Values[key];
            if (viewValue != null)
            {
                AddValue(viewValue);
            }
        }

        #endregion // Reactions
    }
}
