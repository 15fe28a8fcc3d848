/*
 * Builds the measurement bar's controls and annotation entries for trigger modifiers, gating,
 * center frequency, preamp, microwave and mixer paths, noise floor extension, bus-out, alignment,
 * frequency reference and detector. Each Add method first checks that the parameters it needs
 * exist, are licensed, or are not excluded by ValuesInfo, and otherwise adds nothing. It then
 * registers controls and annotations through AddValue. Annotation text comes from GetFunction
 * delegates that format current parameter values on each call, while ValueModifier objects adjust
 * visibility or style as listed parameters change. All of these methods read the shared parameter
 * fields of the partial class, so those fields and ValuesInfo must be set before any Add method
 * runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
	public partial class MeasBarViewData : ViewData
	{
		/// <summary>
		/// Looks up the delay-state key for the current trigger source. Returns null when the
		/// source has no entry in the dictionary, or when the Data entry under that key is not an
		/// IBooleanParameter.
		/// </summary>
		IBooleanParameter GetTriggerDelayState()
		{
            TriggerSource sourceValue = (TriggerSource)_triggerSource.Value;
            if (!_triggerDelayStateKeyDictionary.ContainsKey(sourceValue))
			{
				return null;
			}

			return Data[_triggerDelayStateKeyDictionary[sourceValue]] as IBooleanParameter;
		}

		/// <summary>
		/// Lets one ParamValue follow whichever parameter belongs to the current state. When
		/// getFunc yields null, the value is hidden and keeps its old parameter; otherwise it is
		/// shown and the returned parameter is swapped in.
		/// </summary>
		void SetTriggerModifier(ParamValue paramValue, Func<IParameter> getFunc)
		{
			IParameter param = getFunc();
			if (param == null)
			{
				paramValue.IsVisible = false;
				return;
			}
			paramValue.IsVisible = true;
			paramValue.SafeSwapParam(param);
		}

        protected void AddFmtCriteria()
        {
            // Both parameters are required, because the criteria value's visibility is driven by
            // the trigger source. AddTriggerDep runs after the enum value is added, so the lookup
            // in OnTriggerChanged can find "FmtTriggerCriteria".
            if (_fmtCriteria != null && _triggerSource != null)
            {
                AddEnumValue("FmtTriggerCriteria", typeof(FmtMaskTrigCriteria), SoftpanelResources.Methods.FMT);
                AddTriggerDep();
            }
        }

        protected internal DependencyValue TriggerDep { get; set; }

        protected void AddTriggerDep()
        {
            // Takes _triggerSource as its dependency and OnTriggerChanged as its changed action,
            // which ties the criteria value's visibility to the source.
            TriggerDep = new DependencyValue(Data, "TriggerDep", true, _triggerSource) { ChangedAction = OnTriggerChanged };
            AddValue(TriggerDep);
        }

        protected void OnTriggerChanged()
        {
            ParamValue value;
            // TrySafeGetValue covers the case where the criteria value was never added. When it
            // exists, it is visible only while the source is Fmt.
            if (TrySafeGetValue("FmtTriggerCriteria", out value))
            {
                value.IsVisible = _triggerSource.Value.Equals(TriggerSource.Fmt);
            }
        }


        protected internal ResultValueEx GateAnnotation { get; set; }

        protected void AddGate()
        {
            // Gating needs the _useGateState flag and both gate parameters. Otherwise neither the
            // gate method control, the annotation nor the On/Off toggle is added.
            if (_useGateState && _gateMethod != null && _gateState != null)
            {
                TriggerValueUtils.AddGateMethodIfVisible(this, ValuesInfo);

                // The annotation text comes from GetGateValue. The BooleanParamValue below adds an
                // On/Off toggle for the same gate state under the same label.
                GateAnnotation = new ResultValueEx(GateAnnotationKey) { LabelFunc = SoftpanelResources.Methods.Gate, GetFunction = GetGateValue };
                AddValue(GateAnnotation);

                AddValue(new BooleanParamValue(_gateState) { InitLabelType = BoolLabelType.OnOff, LabelFunc = SoftpanelResources.Methods.Gate });
            }
        }

        protected virtual string GetGateValue()
        {
            // A single space is the fallback, returned when either gate parameter is missing.
            string gateText = " ";

            // "LOCanSweep" from the platform database picks between the LO and FFT wording of the
            // gate method label.
            bool hasLo = _platformDatabase.SafeGet<bool>("LOCanSweep");

            if (_gateState != null && _gateMethod != null)
            {
                if (!_gateState.Value)
                {
                    gateText = SoftpanelResources.Off;
                }
                else
                {
                    GateMethod gateMethod = (GateMethod)_gateMethod.Value;
                    // The LO label is computed first and then replaced by the FFT label when the
                    // LO cannot sweep. For example, with gate on and LOCanSweep false, the
                    // annotation shows the method's FFT variant.
                    gateText = gateMethod.GetSoftkeyLabel(SoftpanelResources.LO);
                    if (!hasLo)
                    {
                        gateText = gateMethod.GetSoftkeyLabel(SoftpanelResources.FFT);
                    }
                }
            }
            return gateText;
        }

        protected virtual void AddFrequency()
        {
            var keyMap = ValuesInfo.KeyMap;
            // Center frequency is the default label. It is replaced by the label that ValuesInfo
            // configures for the center frequency annotation key, if one exists.
            Func<string> labelFunc = SoftpanelResources.Methods.CenterFreq;
            if (this.ValuesInfo != null)
            {
                var labelFromValuesInfo = ValueUtils.GetLabelFunc(CenterFrequencyAnnotationKey, this.ValuesInfo);
                if (labelFromValuesInfo != null)
                {
                    labelFunc = labelFromValuesInfo;
                }
            }
            // Nothing is added unless the key map has a "CenterFrequency" entry. The GetFunction
            // resolves the mapped key on every call and returns the parameter's formatted value.
            if (keyMap.ContainsKey("CenterFrequency"))
            {
                var resultValue = new ResultValueEx(CenterFrequencyAnnotationKey)
                {
                    LabelFunc = labelFunc,
                    GetFunction = () => Data.SafeGet<IFrequencyParameter>(keyMap["CenterFrequency"]).FormattedValue,
                    // For WLAN there is special case for radio standard of 80 and 8080
                    Modifier = GetCentFreqModifier()
                };
                AddValue(resultValue);
                AddValue(FrequencyViewData.GetFrequencyViewValue(Data, ValuesInfo));
            }
        }

        /// <summary>
        /// Only data sets holding "WLANRadioStd" get a modifier. It hides the center frequency
        /// annotation whenever IsTwo80 is true for that radio standard, and it depends on radioStd.
        /// All other cases return null, so no modifier is attached.
        /// </summary>
        ValueModifier<ResultValueEx> GetCentFreqModifier()
        {
            if(Data.Contains("WLANRadioStd"))
            {
                var radioStd = Data["WLANRadioStd"] as IEnumParameter;
                return new ValueModifier<ResultValueEx>((rv) => rv.IsVisible = !Agilent.SA.Measurements.WlanEvm.Utilities.IsTwo80(radioStd), radioStd);
            }
            return null;
        }

        protected internal ComputedValue<string> LNPAnnotation { get; set; }

        protected void AddMicrowavePathControl()
        {
            // The microwave path control is offered only when the parameter exists, the platform
            // database reports no RF preselector, and the LowBandSwitchBypass feature is licensed.
            Hashtable platformDatabase = Data.SafeGet<Hashtable>("PlatformDatabase");
            bool hasPreselector = platformDatabase.SafeGet<bool>("RF Preselector Avail");
            if (_microwavePath != null && !hasPreselector && LicenseUtil.IsFeatureLicensed("LowBandSwitchBypass"))
            {
                var entries = Xsa.Presentation.Utils.AmplitudePanelUtils.ConstructMicrowavePathControlEntries(Data);

                //adding the UI control
                var valueMicrowavePath = new EnumParamValue(_microwavePath, entries) { LabelFunc = SoftpanelResources.Methods.MicroWavePathCtrlUxa };

                AddValue(valueMicrowavePath);
                // The annotation depends on both _microwavePath and _lowBandSwitchBypass, because
                // GetMicrowavePath reads the bypass state in the LNP case.
                LNPAnnotation = new ComputedValue<string>(Data, LNPAnnotationKey, true, _microwavePath, _lowBandSwitchBypass) { LabelFunc = () => SoftpanelResources.MicrowavePath, GetFunction = GetMicrowavePath };

                AddValue(LNPAnnotation);
            }
        }

        protected internal ComputedValue<string> PreampAnnotation { get; set; }

        protected void AddPreamp()
        {
            // An excluded key or absent preamp hardware skips both the annotation and the internal
            // preamp buttons.
            if (ValuesInfo.ExcludeKeys.Contains(PreampAnnotationKey))
                return;

            if (!Xsa.Presentation.Utils.HardwareAvailabilityUtils.IsPreampPresent(Data))
                return;

            // The label and the text are both computed. GetPreampAnnotLabel switches the label
            // when a USB preamp is on, and GetPreampAndPath supplies the text.
            PreampAnnotation = new ComputedValue<string>(Data, PreampAnnotationKey, true, _intPreamp, _intPreampBand, _microwavePath, _span, _centerFrequency, _usbPreamp)
            {
                LabelFunc = GetPreampAnnotLabel,
                GetFunction = GetPreampAndPath,
            };

            AddValue(PreampAnnotation);
            Xsa.Presentation.Utils.AmplitudePanelUtils.AddInternalPreampButtonsIfNecessary(this, Data, ValuesInfo);
        }

        protected virtual string GetPreampAnnotLabel()
        {
            // A missing USB preamp parameter counts as off, which gives the internal-preamp label.
            bool isUSB = _usbPreamp != null && _usbPreamp.Value;
            if (!isUSB)
                return SoftpanelResources.AnnotBar_IntPreamp;
            return SoftpanelResources.AnnotBar_UsbAndIntPreamp;
        }

        protected virtual string GetPreampAndPath()
        {
            string valueStr = string.Empty;
            if (_intPreamp != null)
            {
                switch ((SignalInput)_inputPort.Value)
                {
                    case SignalInput.Auxiliary:
                    case SignalInput.I:
                        valueStr = SoftpanelResources.Off;
                        break;
                    default:
                        if (_usbPreamp != null && _usbPreamp.Value)
                        {
                            valueStr = _intPreamp.Value ? SoftpanelResources.UsbPreampIntPreampAnnot :
                                    SoftpanelResources.UsbPreampOnlyAnnot;
                        }
                        else if (_intPreampBand != null && _intPreamp.Value)
                        {
                            Hashtable platformDatabase = Data.SafeGet<Hashtable>("PlatformDatabase");
                            valueStr = _intPreampBand.Value.Equals(PreampBand.Low) ? Xsa.Presentation.Utils.AmplitudePanelUtils.GetPreampLowBandMaxFreqStr(platformDatabase) :
                                    Xsa.Presentation.Utils.AmplitudePanelUtils.GetPreampMaxFreqStr(platformDatabase);
                        }
                        else
                            valueStr = SoftpanelResources.Off;
                        break;
                }
            }

            return valueStr;
        }

        protected virtual string GetMicrowavePath()
        {
            // Standard, Bypass and Full map to one resource string each. LNP appends a comma and
            // the On or Off text for the low-band switch bypass. A value matching none of the four
            // gives an empty string.
            var microwavePathStr = new System.Text.StringBuilder();
            if (_microwavePath != null)
            {
                if (_microwavePath.Value.Equals(MicrowavePathEnum.Standard))
                {
                    microwavePathStr.Append(SoftpanelResources.Standard);
                }
                else if (_microwavePath.Value.Equals(MicrowavePathEnum.Bypass))
                {
                    microwavePathStr.Append(SoftpanelResources.Bypass);
                }
                else if (_microwavePath.Value.Equals(MicrowavePathEnum.LNP))
                {
                    microwavePathStr.Append(SoftpanelResources.Lnp);

                    if (_lowBandSwitchBypass.Value)
                    {
                        microwavePathStr.AppendFormat(", {0}", SoftpanelResources.On);
                    }
                    else
                    {
                        microwavePathStr.AppendFormat(", {0}", SoftpanelResources.Off);
                    }
                }
                else if (_microwavePath.Value.Equals(MicrowavePathEnum.Full))
                {
                    microwavePathStr.Append(SoftpanelResources.Full);
                }
            }
            return microwavePathStr.ToString();
        }

        protected internal ComputedValue<string> MixerPathAnnotation { get; set; }

        protected void AddMixerPath()
        {
            // The mixer path annotation exists only with a mixer path parameter. Its visibility is
            // set once at creation and then recomputed by the modifier from USB mixer readiness,
            // both mixer bands and the input port.
            if (_mixerPath != null)
            {
                MixerPathAnnotation = new ComputedValue<string>(Data, MixerPathAnnotationKey, true, _mixerPath, _usbMixerBand, _usbMixerReady, _mixerBand, _inputPort)
                {
                    LabelFunc = () => SoftpanelResources.MixerPath,
                    IsVisible = InputOutputUtil.IsMixerPathVisible(Data),
                    GetFunction = GetMixPath,
                    Modifier = new ValueModifier<ComputedValue<string>>
                    (
                        pv => pv.IsVisible = InputOutputUtil.IsMixerPathVisible(Data),
                        _usbMixerReady, _mixerBand, _usbMixerBand, _inputPort
                    )
                };
                AddValue(MixerPathAnnotation);
                AddValue(InputOutputUtil.GetMixerIFPath(Data));
                AddValue(InputOutputUtil.GetUserIFFreq(Data));
            }
        }

        protected virtual string GetMixPath()
        {
            // These are fixed literals, not resource strings. Any value other than the three
            // listed falls back to "Normal".
            switch ((MixerIFPath)_mixerPath.Value)
            {
                case MixerIFPath.NormalIF: return "Normal";
                case MixerIFPath.Conv2x: return "2x Conv.";
                case MixerIFPath.Aux: return "Aux";
                default: return "Normal";
            }
        }

        protected internal ComputedValue<string> NfeAnnotation { get; set; }

        protected void AddNfe()
        {
            // NFE appears only when Data holds "NoiseCorrections" and the NFE annotation key is
            // not excluded.
            if (!Data.Contains("NoiseCorrections"))
            {
                return;
            }

            if (ValuesInfo.ExcludeKeys.Contains(NfeAnnotationKey))
                return;

            var noiseFloorExtImmediate = MeasSetupUtils.GetNoiseFloorExtensionValue(Data, ValuesInfo);
            AddValue(noiseFloorExtImmediate);

            // The annotation text mirrors the immediate value's ValueAsString on each call. Its
            // initial visibility is taken from that value's IsVisible.
            var nfeAnnotation = new ComputedValue<string>(Data, NfeAnnotationKey, true, noiseFloorExtImmediate)
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_Nfe,
                GetFunction = () => noiseFloorExtImmediate.ValueAsString,
                IsVisible = noiseFloorExtImmediate.IsVisible
            };
            NfeAnnotation = nfeAnnotation;

            AddValue(NfeAnnotation);
        }


        protected internal ComputedValue<string> BusOutLvdsAnnotation { get; set; }

        protected void AddBusOutLvds()
        {
            // Without the bus-out parameter, neither the toggle button nor the annotation is
            // added.
            if (_busOutLvds == null)
                return;

            BooleanParamValue busOutLvdsBtn = new BooleanParamValue(_busOutLvds)
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_BusOut,
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off,
            };
            AddValue(busOutLvdsBtn);

            // The annotation shares the button's label and gets its text from GetBusOutLvds.
            BusOutLvdsAnnotation = new ComputedValue<string>(Data, BusOutLvdsAnnotationKey, true, _busOutLvds)
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_BusOut,
                GetFunction = GetBusOutLvds
            };
            AddValue(BusOutLvdsAnnotation);
        }

        protected virtual string GetBusOutLvds()
        {
            // Off is the default text, replaced by On while the parameter is true.
            string busOutLvdsTxt = SoftpanelResources.Off;
            if (_busOutLvds.Value)
                busOutLvdsTxt = SoftpanelResources.On;

            return busOutLvdsTxt;
        }


        protected internal ResultValueEx AlignAnnotation { get; set; }

        protected void AddAlign()
        {
            //add auto alignment control
            if (_autoAlignParam != null)
            {
                // This list sets the choices and their order. Alert is not offered here, though
                // UpdateAutoAlign has a label for it.
                var entries = new List<object>() { AutoAlignType.Auto, AutoAlignType.Light, AutoAlignType.Partial, AutoAlignType.Off };
                var valueAutoAlign = new EnumParamValue(_autoAlignParam, entries) { LabelFunc = SoftpanelResources.Methods.AnnotBar_AutoAlign, Undoable = false };

                AddValue(valueAutoAlign);

                AlignAnnotation = new ResultValueEx(AlignAnnotationKey)
                {
                    LabelFunc = SoftpanelResources.Methods.Align,
                    GetFunction = UpdateAutoAlign,
                    StyleFunc = () =>
                    {
                        // Amber marks any state other than Auto or Light, and also any auto-align
                        // mode other than Off. For example, Auto with mode All is amber, while
                        // Light with mode Off gets no style. The modifier calls RefreshMetadata
                        // when either parameter changes, so the style is evaluated again.
                        if ((!((AutoAlignType)_autoAlignParam.Value).Equals(AutoAlignType.Auto) &&
                             !((AutoAlignType)_autoAlignParam.Value).Equals(AutoAlignType.Light)) ||
                            !((AutoAlignMode)_autoAlignMode.Value).Equals(AutoAlignMode.Off))
                        {
                            return Common.FilledColors.Amber;
                        }
                        return null;
                    },
                    Modifier = new ValueModifier<ResultValueEx>(v => v.RefreshMetadata(), _autoAlignParam, _autoAlignMode),
                };
                AddValue(AlignAnnotation);
            }
            //Auto Align (All but RF) control item:
            if (_autoAlignMode != null)
            {
                // The All-but-RF button maps AutoAlignMode.All to On and Off to Off, and it is not
                // undoable.
                EnumParamValue allButRfType12Button = new EnumParamValue(_autoAlignMode, new Dictionary<object, LabelProvider>() { { AutoAlignMode.All, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.On } },
                { AutoAlignMode.Off, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Off } } }) { LabelFunc = SoftpanelResources.Methods.AllButRF, Undoable = false };
                AddValue(allButRfType12Button);
            }
        }

        protected virtual string UpdateAutoAlign()
        {
            // Any type not listed leaves the empty string. Auto with mode All shows the all-but-RF
            // text instead of plain Auto.
            AutoAlignType alignType = (AutoAlignType)_autoAlignParam.Value;
            string autoAlignStr = string.Empty;

            switch (alignType)
            {
                case AutoAlignType.Alert:
                    autoAlignStr = EnumDisplayNames.AutoAlignAlert;
                    break;
                case AutoAlignType.Partial:
                    autoAlignStr = EnumDisplayNames.AutoAlignPartial;
                    break;
                case AutoAlignType.Off:
                    autoAlignStr = SoftpanelResources.Off;
                    break;
                case AutoAlignType.Light:
                    autoAlignStr = SoftpanelResources.Light;
                    break;
                case AutoAlignType.Auto:
                    autoAlignStr = SoftpanelResources.Auto;
                    if (_autoAlignMode.Value.Equals(AutoAlignMode.All))
                    {
                        autoAlignStr = EnumDisplayNames.AutoAlignAllButRFUxa;
                    }
                    break;
            }
            return autoAlignStr;
        }

        protected void AddFreqRef()
        {
            if (_freqRef != null)
            {

                // Amber marks ExternalPulsed10MHz, InternalPulsed10MHz and Pulse1000MHz.
                // Pulse10MHz is not among them, so it gets no style. The modifier refreshes
                // metadata when _freqRefUi changes.
                ResultValueEx freqRefAnnotation = new ResultValueEx(FreqRefAnnotationKey)
                {
                    LabelFunc = SoftpanelResources.Methods.AnnotBar_FreqRef,
                    GetFunction = UpdateFreqRefLabel,
                    StyleFunc = () => ((ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.ExternalPulsed10MHz
                                         && (ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.InternalPulsed10MHz
                                         && (ReferenceOscillatorUI)_freqRefUi.Value != ReferenceOscillatorUI.Pulse1000MHz)
                                            ? null
                                            : Xsa.Presentation.Common.FilledColors.Amber,
                    Modifier = new ValueModifier<ResultValueEx>((v) => v.RefreshMetadata(), _freqRefUi),
                };

                AddValue(freqRefAnnotation);

                // Invalid is placed first. The remaining enum values follow in declaration order,
                // and Invalid is skipped in the loop so it appears only once.
                var entries = new List<object>() { ReferenceOscillator.Invalid };
                foreach (ReferenceOscillator freqRefMode in Enum.GetValues(typeof(ReferenceOscillator)))
                {
                    if (freqRefMode != ReferenceOscillator.Invalid)
                        entries.Add(freqRefMode);
                }

                EnumParamValue valueFreqRef = new EnumParamValue(_freqRef, entries) { LabelFunc = SoftpanelResources.Methods.FreqRefInput };
                AddValue(valueFreqRef);
            }
        }

        /// <summary>
        /// Maps each UI reference state to its display text. Any value without a case throws
        /// ArgumentOutOfRangeException, so every new ReferenceOscillatorUI member needs a case
        /// here.
        /// </summary>
        private string UpdateFreqRefLabel()
        {
            ReferenceOscillatorUI ouiType = (ReferenceOscillatorUI)_freqRefUi.Value;

            switch (ouiType)
            {
                case ReferenceOscillatorUI.InternalNoPulse:
                case ReferenceOscillatorUI.InternalPulsed10MHz:
                    return EnumDisplayNames.Methods.RefOscInternal(ouiType);

                case ReferenceOscillatorUI.ExternalNoPulse:
                case ReferenceOscillatorUI.ExternalPulsed10MHz:
                    return EnumDisplayNames.Methods.RefOscExternal(ouiType);

                case ReferenceOscillatorUI.SenseExternal:
                    return SoftpanelResources.Methods.SenseExternal();

                case ReferenceOscillatorUI.SenseInternal:
                    return SoftpanelResources.Methods.SenseInternal();

                case ReferenceOscillatorUI.SensePulse:
                    return SoftpanelResources.Methods.SensePulse();

                case ReferenceOscillatorUI.Pulse10MHz:
                case ReferenceOscillatorUI.Pulse1000MHz:
                    return EnumDisplayNames.Methods.RefOscPulse(ouiType);
            }

            throw new ArgumentOutOfRangeException();
        }

        protected void AddDetector()
        {
            // The detector entries require a "Detector" enum type in ValuesInfo, an IEnumParameter
            // under "Detector" in Data, and a label dictionary. If any is missing, nothing is
            // added.
            if (ValuesInfo.EnumTypes.ContainsKey("Detector"))
            {
                IEnumParameter detector = Data["Detector"] as IEnumParameter;
                if (detector == null)
                    return;

                var detectorLabels = TraceDetectorUtils.GetDetectorEnumLabels("Detector", ValuesInfo, true) as IDictionary<object, LabelProvider>;
                if (detectorLabels == null)
                    return;

                var detectorAuto = Data["Detector Auto"] as IBooleanParameter;

                ValueModifier<ComputedValue<string>> setDetectorLabel = new ValueModifier<ComputedValue<string>>
                (v =>
                {
                    if (detectorAuto == null || detectorAuto.Value)
                        v.LabelFunc = SoftpanelResources.Methods.AnnotBar_Detector;
                    else
                        v.LabelFunc = SoftpanelResources.Methods.AnnotBar_DetectorHash;
                },
                    detectorAuto);

                // The text casts the current value to Detector and formats it through its label
                // provider. Because the dictionary indexer is used, detectorLabels must hold an
                // entry for every value the parameter can take.
                ComputedValue<string> detAnnot = new ComputedValue<string>(Data, DetectorAnnotationKey, true, detector)
                {
                    LabelFunc = SoftpanelResources.Methods.Detector,
                    GetFunction = () => { var detValue = (Detector)detector.Value; return detectorLabels[detValue].EnumToLabelFunc(detValue); }
                };

                AddValue(detAnnot);
                AddValue(TraceDetectorUtils.GetDetector(detector, "Detector", ValuesInfo, false));
                // Adds the Auto/Man toggle for "Detector Auto" next to the detector selector.
                AddValue(new BooleanParamValue(Data, "Detector Auto", BoolLabelType.AutoMan));
            }
        }
 
    }
}
