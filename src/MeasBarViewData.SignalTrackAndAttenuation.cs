/*
 * Builds the measurement bar's signal-track and attenuation entries. AddSignalTrack registers a
 * computed on/off annotation and an editable state value whose disabled message follows continuous
 * peak search, zero span and marker trace state. AddAttenuation registers the computed attenuation
 * annotation, stores it in AttenAnnotation, and then adds mechanical, electronic and second-input
 * attenuation values according to which UI names are mapped. The annotation text comes from
 * GetAttenuation through its GetFunction. For RF and baseband IQ inputs, GetAttenuation and
 * GetIQRangeString also swap AttenAnnotation's label between plain, hash-marked and range
 * variants, so AttenAnnotation must be set before they reach those branches.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;
namespace Xsa.Presentation
{
    using Agilent.SA.Application;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Application.ResourceCatalog.files.Common;
    using Agilent.SA.GpsaEngine;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Xsa.Presentation.Utils;

    /// <summary>
    /// Class to convert the Meas Bar related fields from the Connector to meas bar view.
    /// </summary>
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Update the SigTrackOnBroadcastBridge from meas bar data.
        /// </summary>
        protected virtual void AddSignalTrack()
        {
            // The mapped parameter resolves UI names through ValuesInfo, so nothing is added
            // unless SignalTrackState is mapped and resolves to a boolean parameter.
            var info = new MappedParameter(base.Data, base.ValuesInfo);
            if (info.ItemExists("SignalTrackState"))
            {
                if (info.GetParameter("SignalTrackState") is IBooleanParameter stOn)
                {
                    // stOn is passed as the dependency key, which ties the annotation's text,
                    // style and metadata refresh to the signal track state.
                    var result = new ComputedValue<string>(this.Data, SigTrackAnnotationKey, isManipulatable: true, paramKeys: new object[] { stOn })
                    {
                        // Unlike the SignalTrackState label lookup further down, this lookup has
                        // no ContainsKey guard, so the label map must contain
                        // SigTrackAnnotationKey.
                        LabelFunc = this.ValuesInfo.LabelFuncs[SigTrackAnnotationKey],
                        GetFunction = () => stOn.FormattedValue,
                        StyleFunc = () =>
                        {
                            // A null style leaves the annotation unfilled while tracking is off;
                            // when it is on, the annotation gets the amber fill.
                            if (!stOn.Value)
                            {
                                return null;
                            }

                            return Xsa.Presentation.Common.FilledColors.Amber;
                        },
                        Modifier = new ValueModifier<ComputedValue<string>>(
                        (v) =>
                        {
                            // The modifier runs against stOn, so metadata is refreshed after the
                            // state changes, not only at creation.
                            v.RefreshMetadata();
                        },
                        stOn)
                    };

                    this.AddValue(result);

                    // Also add the signal track state value
                    if (this.ValuesInfo.LabelFuncs.ContainsKey("SignalTrackState"))
                    {
                        // Each 'as' cast yields null for a value of another type, so any of these
                        // four can be null; zeroSpanOn is null-checked explicitly in the modifier
                        // below.
                        IBooleanParameterArray cpSearchOn = base.Data["ContinuousPeak"] as IBooleanParameterArray;
                        IBooleanParameter zeroSpanOn = base.Data["ZeroSpanBoolean"] as IBooleanParameter;
                        IIntParameterArray trMarkerTrace = base.Data["MarkerTraceNum"] as IIntParameterArray;
                        IBooleanParameterArray trTraceUpdate = base.Data["Trace Update"] as IBooleanParameterArray;

                        // The value is built with NoLabel and then switched to show its current
                        // value as On/Off text through InitLabelType.
                        BooleanParamValue booleanParamValue = new BooleanParamValue(base.Data, "SignalTrackState", this.ValuesInfo.KeyMap, BoolLabelType.NoLabel);
                        booleanParamValue.InitLabelType = BoolLabelType.CurrValueUsingOnOff;
                        booleanParamValue.LabelFunc = this.ValuesInfo.LabelFuncs["SignalTrackState"];

                        // The modifier re-runs whenever any of the four parameters changes. Its
                        // checks run in a fixed priority order: continuous peak search, then zero
                        // span, then marker trace, and the first match sets the message. For
                        // example, with continuous peak search and zero span both on, only the
                        // continuous-peak message is shown.
                        booleanParamValue.Modifier = new ValueModifier<ParamValue>(
                        (pv) =>
                        {
                            if (FrequencyViewData.IsContinuousPeakSearchOn(cpSearchOn))
                            {
                                pv.DisabledMessageFunc = () =>
                                {
                                    return ApplicationResourceHelper.GetMessage(CommonResources.SignalTrack_CPActive);
                                };
                            }
                            else if ((zeroSpanOn != null) && zeroSpanOn.Value)
                            {
                                pv.DisabledMessageFunc = () =>
                                {
                                    return ApplicationResourceHelper.GetMessage(CommonResources.SignalTrack_ZeroSpanActive);
                                };
                            }
                            else if (FrequencyViewData.IsTraceOfMarker1ViewOrBlank(trMarkerTrace, trTraceUpdate))
                            {
                                pv.DisabledMessageFunc = () =>
                                {
                                    return ApplicationResourceHelper.GetMessage(CommonResources.SignalTrack_FMMarkerActive);
                                };
                            }
                            else
                            {
                                // Clearing the function removes any disabled message left over
                                // from an earlier state.
                                pv.DisabledMessageFunc = null;
                            }
                        },
                        cpSearchOn,
                        zeroSpanOn,
                        trMarkerTrace,
                        trTraceUpdate);

                        this.AddValue(booleanParamValue);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ComputedValue for the attenuation annotation on the Meas bar.
        /// </summary>
        protected internal ComputedValue<string> AttenAnnotation { get; set; }

        /// <summary>
        /// Update AttenAnnotation.
        /// </summary>
        protected virtual void AddAttenuation()
        {
             // This is read before the availability checks, so the boundary is refreshed even when
             // the method returns early; GetAttenuation only uses it when it is greater than zero.
             _mechAttenMaxFreq = (double)_platformDatabase["HyraxBand7StartFreq"];

            // When the measurement has no attenuation, neither the annotation nor any attenuation
            // values are added.
            if (!AmplitudePanelUtils.IsAttenuationAvailable(this.Measurement.DataDictionary))
            {
                return;
            }

            if (this.ValuesInfo.ExcludeKeys.Contains(AttenAnnotationKey))
            {
                return;
            }

            // The caller of AddValues typically puts all the pathway connector data keys in its KeyMap
            // so if this map is empty, we don't need any of these attenuation annotation values.
            IDictionary<string, string> originalKeyMap = this.ValuesInfo.KeyMap;
            // A null or empty key map means the caller mapped no connector keys, so every
            // attenuation value is skipped.
            if (originalKeyMap == null || originalKeyMap.Count == 0)
            {
                return;
            }

            MappedParameter mappedParameter = new MappedParameter(base.Data, this.ValuesInfo);

            // The computed meas bar attenuation value
            ComputedValue<string> computedAttenValue = new ComputedValue<string>(Data, AttenAnnotationKey, true, new object[] { _totalAtten, _totalAttenTo50, _elecAtten, _mechAttenAuto, _enableElecAtten, _rfInputPowerRange, _preAdjustAtten, _bbiqIRange, _bbiqQRange, _bbiqRangeAuto, _elecAttenOn, _inputPort, _rfInputPort, _centerFrequency, _span })
            {
                // This is only the starting label; GetAttenuation later replaces it with the hash,
                // range or IQ range label depending on the current state.
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_Atten,
                GetFunction = this.GetAttenuation
            };
            
            // The property is set before the value is evaluated because GetAttenuation changes its
            // LabelFunc.
            this.AttenAnnotation = computedAttenValue;
            this.AddValue(computedAttenValue);

            // Each helper adds a value only when its UI name is mapped, so any subset of these
            // entries can appear, and they appear in this order.
            this.AddMechAtten(mappedParameter);
            this.AddMechAttenAuto(mappedParameter);
            this.AddMechAttenWithoutAuto(mappedParameter);
            this.AddElecAttensIfNecessary(mappedParameter);

            this.AddSecondInputAtten();
        }

        /// <summary>
        /// This method and AddMechAttenWithoutAuto share AddMechAttenElement and differ only in the
        /// UI name they look up, so both values are added when both names are mapped.
        /// </summary>
        private void AddMechAtten(MappedParameter mappedParameter)
        {
            const string uiName = "MechanicalAtten";
            AddMechAttenElement(mappedParameter, uiName);
        }

        private void AddMechAttenAuto(MappedParameter mappedParameter)
        {
            // The auto/manual toggle exists only when the auto element is mapped.
            if (mappedParameter.ItemExists("MechanicalAttenAuto"))
            {
                // Display a ParamValue only if we are connected to the MechAttenAuto element
                this.AddValue(AmplitudeViewValueUtil.GetMechAttenAutoManParamValue(base.Data, this.ValuesInfo));
            }
        }

        private void AddMechAttenWithoutAuto(MappedParameter mappedParameter)
        {
            const string uiName = "MechanicalAttenWithoutAuto";
            AddMechAttenElement(mappedParameter, uiName);
        }

        private void AddMechAttenElement(MappedParameter mappedParameter, string uiName)
        {
            if (mappedParameter.ItemExists(uiName))
            {
                this.AddValue(AmplitudeViewValueUtil.GetMechAttenParamValue(base.Data, this.ValuesInfo, uiName));
            }
        }

        /// <summary>
        /// The electronic attenuation value and its state are added together and only when the
        /// hardware utility reports electronic attenuation as visible.
        /// </summary>
        private void AddElecAttensIfNecessary(MappedParameter mappedParameter)
        {
            // Display ElecAtten and ElecAttenState ParamValues depends on visibility
            if (HardwareAvailabilityUtils.IsElecAttenVisible(base.Data))
            {
                AddElecAtten(mappedParameter);
                AddElecAttenState(mappedParameter);
            }
        }

        private void AddElecAtten(MappedParameter mappedParameter)
        {
            if (!mappedParameter.ItemExists("ElectricalAtten"))
            {
                return;
            }

            // The state parameter is passed along with the value so that the value built for
            // ElectricalAtten can reflect the state.
            IParameter elecAttenState = mappedParameter.GetParameter("ElectricalAttenState");
            this.AddValue(AmplitudeViewValueUtil.GetElecAttenViewValue(base.Data, this.ValuesInfo, elecAttenState, mappedParameter));
        }

        private void AddElecAttenState(MappedParameter mappedParameter)
        {
            if (!mappedParameter.ItemExists("ElectricalAttenState"))
            {
                return;
            }

            IParameter elecAttenState = mappedParameter.GetParameter("ElectricalAttenState");
            this.AddValue(AmplitudeViewValueUtil.GetElecAttenState(base.Data, this.ValuesInfo, elecAttenState, mappedParameter));
        }

        private void AddSecondInputAtten()
        {
            // Second input atten is only for mmWave
            if (this._secondInputAtten != null && this._totalAttenTo50 != null && this._rfInput2mmWaveSupported)
            {
                // A second-input value and a summary are added only when mmWave second input is
                // supported and both attenuation parameters exist.
                this.AddValue(AmplitudeViewValueUtil.GetSecondInputAtten(base.Data, this._secondInputAtten, this._inputPort, this._rfInputPort));
                this.AddValue(AmplitudeViewValueUtil.GetAttenSummary(base.Data, this._secondInputAtten, this._totalAttenTo50, this._inputPort, this._rfInputPort));
            }
        }

        /// <summary>
        /// Get the actuall Attenuation on a UI value basis.
        /// </summary>
        /// <returns>The Attenuation as a string.</returns>
        protected virtual string GetAttenuation()
        {
            string retVal = string.Empty;

            // Casting the input port value requires _inputPort to be non-null; baseband IQ shows
            // the IQ range, preamp shows nothing, and every other input takes the default branch.
            switch ((SignalInput)this._inputPort.Value)
            {
                case SignalInput.BasebandInputIQ:
                    {
                        retVal = GetIQRangeString();
                        break;
                    }

                case SignalInput.PreAmp:
                    {
                        retVal = string.Empty;
                        break;
                    }

                default:
                    {
                        // The second-input branch needs RF input 2 to be selected, mmWave support,
                        // all three parameters present and a positive boundary frequency;
                        // otherwise the single-input logic below is used.
                        if (IoUtils.RF2Selected && _rfInput2mmWaveSupported && _secondInputAtten != null && _centerFrequency != null && _span != null && _mechAttenMaxFreq > 0)
                        {
                            // The sweep edges are compared with the boundary. With a boundary of
                            // 50 GHz, center 40 GHz and span 10 GHz give a stop of 45 GHz, which
                            // uses the total attenuation; center 60 GHz gives a start of 55 GHz,
                            // which uses the second input; center 50 GHz straddles the boundary
                            // and takes the else branch.
                            if (_centerFrequency.Value + _span.Value / 2 <= _mechAttenMaxFreq)
                            {
                                retVal = _totalAttenTo50.FormattedValue;
                            }
                            else if (_centerFrequency.Value - _span.Value / 2 > _mechAttenMaxFreq)
                            {
                                retVal = _secondInputAtten.FormattedValue;
                            }
                            else
                            {
                                // When the sweep straddles the boundary, the second input's
                                // attenuation is shown prefixed by a greater-than-or-equal sign.
                                retVal = " \x2265 " + _secondInputAtten.FormattedValue;
                            }

                            if (_totalAtten != null && _elecAtten != null && _enableElecAtten != null)
                            {
                                bool isManualAtten = false;
                                MappedParameter mappedParameter = new MappedParameter(base.Data, base.ValuesInfo);
                                // Attenuation counts as manual only when the auto element is
                                // mapped, the auto parameter exists, electronic attenuation is off
                                // and mechanical auto is off.
                                if (mappedParameter.ItemExists("MechanicalAttenAuto") && _mechAttenAuto != null && !_elecAttenOn.Value)
                                {
                                    isManualAtten = !_mechAttenAuto.Value;
                                }

                                if (isManualAtten)
                                {
                                    // The hash label marks manually set attenuation; the plain
                                    // label restores the default when attenuation is auto.
                                    AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AttenHash;
                                }
                                else
                                {
                                    AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_Atten;
                                }
                            }
                        }
                        else if (_totalAtten != null && _elecAtten != null && _enableElecAtten != null)
                        {
                            bool isManualAtten = false;
                            MappedParameter mappedParameter = new MappedParameter(base.Data, base.ValuesInfo);
                            if (mappedParameter.ItemExists("MechanicalAttenAuto") && _mechAttenAuto != null && !_elecAttenOn.Value)
                            {
                                isManualAtten = !_mechAttenAuto.Value;
                            }

                            // Without RF power ranging, the annotation shows attenuation in dB;
                            // with power ranging it shows the power range in dBm under the range
                            // label instead.
                            if (!IoUtils.RFInputPowerRangingAvailable)
                            {
                                if (isManualAtten)
                                {
                                    AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_AttenHash;
                                }
                                else
                                {
                                    AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_Atten;
                                }

                                // An example of the result is "10 dB" or "10 dB (e4)"; see
                                // GetAttenValueString.
                                retVal = GetAttenValueString(this._totalAtten.Value, this._elecAtten.Value, this._enableElecAtten.Value, this._singleAtten);
                            }
                            else
                            {
                                AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Range;

                                // FormattedValue does not round properly
                                double rfInputPowerRange = _rfInputPowerRange != null ? _rfInputPowerRange.Value : double.NaN;
                                // Math.Round uses banker's rounding by default, so -12.5 becomes
                                // "-12 dBm" and -12.6 becomes "-13 dBm". A missing range parameter
                                // yields NaN, which is formatted as the culture's NaN text.
                                retVal = string.Format("{0} dBm", string.Format("{0:F0}", Math.Round(rfInputPowerRange)));
                            }
                        }
                        else
                        {
                            // An empty string is returned when any of the total, electronic or
                            // enable parameters is missing.
                            retVal = string.Empty;
                        }

                        break;
                    }
            }

            return retVal;
        }

        /// <summary>
        /// Update the meas bar attenuation value when IQ is the active input.
        /// </summary>
        /// <returns>The name of the active IQ range.</returns>
        protected virtual string GetIQRangeString()
        {
            // If any IQ parameter is missing, the method returns an empty string and leaves the
            // annotation label unchanged.
            if (_bbiqInput == null)
            {
                return "";
            }

            if (_bbiqIRange == null)
            {
                return "";
            }

            if (_bbiqQRange == null)
            {
                return "";
            }

            if (_bbiqRangeAuto == null)
            {
                return "";
            }

            // Auto ranging uses the plain range label, and manual ranging uses the hash-marked
            // one.
            if (_bbiqRangeAuto.Value == OnOffValue.On)
            {
                AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_Rng;
            }
            else
            {
                AttenAnnotation.LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AnnotBar_RngHash;
            }

            string retVal = " ";
            switch ((BbiqSignalInput)_bbiqInput.Value)
            {
                case BbiqSignalInput.I:
                case BbiqSignalInput.Both:
                default:
                    {
                        retVal = GetIQRangeEnumText(_bbiqIRange, false);
                        break;
                    }

                case BbiqSignalInput.Q:
                    {
                        retVal = GetIQRangeEnumText(_bbiqQRange, false);
                        break;
                    }

                case BbiqSignalInput.Complex:
                    {
                        if (_bbiqIRange.Value != _bbiqQRange.Value)
                        {
                            retVal = GetIQRangeEnumText(_bbiqIRange, true) + ", " + GetIQRangeEnumText(_bbiqQRange, true);
                        }
                        else
                        {
                            retVal = GetIQRangeEnumText(_bbiqIRange, false);
                        }

                        break;
                    }
            }

            return retVal;
        }

        /// <summary>
        /// Get the string representing the active range for a IQ RF Input.
        /// </summary>
        /// <param name="rangeParm">A IQ range parameter.</param>
        /// <param name="doShortText">The string is too long to a complex signal input. Return V.</param>
        /// <returns>The string representing the active range for a IQ RF Input.</returns>
        protected virtual string GetIQRangeEnumText(IEnumParameter rangeParm, bool doShortText)
        {
            if (rangeParm == null)
            {
                return "";
            }

            // The full formatted value is used unless the caller needs the short text that fits
            // two ranges side by side.
            if (!doShortText)
            {
                return rangeParm.FormattedValue;
            }
            else
            {
                switch ((BbiqGainRange)rangeParm.Value)
                {
                    case BbiqGainRange.Gain_Peak:
                        {
                            return "1 V Pk";
                        }

                    case BbiqGainRange.Gain_Half:
                        {
                            return "0.5 V Pk";
                        }

                    case BbiqGainRange.Gain_Quarter:
                        {
                            return "0.25 V Pk";
                        }

                    case BbiqGainRange.Gain_Eigth:
                        {
                            return "0.125 V Pk";
                        }

                    // An unlisted gain range produces an empty short text.
                    default:
                        {
                            return "";
                        }
                }
            }
        }

        /// <summary>
        /// The text starts with the total attenuation in current-culture format. With electronic
        /// attenuation enabled, totals 10 and 4 give "10 dB (e4)", or "10 dB ("e"4)" when
        /// singleAtten is true. With it disabled the result is just "10 dB", and elecAtten is
        /// ignored.
        /// </summary>
        private static string GetAttenValueString(double totalAtten, double elecAtten, bool elecAttenOn, bool singleAtten)
        {
            string attenValueString = string.Empty;
            StringBuilder subStr = new StringBuilder();

            // This text format display differentiate when there is Electronic enabled or not
            const string electAttenOff = " dB";
            string electAttenOn = singleAtten ? " dB (\"e\"" :
                " dB (e";
            subStr.Append(totalAtten.ToString());

            if (elecAttenOn)
            {
                subStr.Append(electAttenOn);
                subStr.Append(elecAtten.ToString());
                subStr.Append(")");
            }
            else
            {
                subStr.Append(electAttenOff);
            }

            attenValueString = subStr.ToString();
            return attenValueString;
        }
    }
}
