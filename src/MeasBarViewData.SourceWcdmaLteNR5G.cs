/*
 * Builds the measurement-bar entries for the view data: annotation text for IF gain, source state,
 * EMC standard, RF input power range and RF output, plus WCDMA, LTE and 5G NR setup summaries.
 * Each Add method first checks that its parameters exist or that its key is in ValuesInfo.KeyMap,
 * then registers entries through AddValue. Computed annotations are given the parameters they
 * depend on and a GetFunction delegate, so their text is read from the parameters each time it is
 * evaluated rather than fixed when it is built. The LTE and NR groups run averaging, carrier
 * reference frequency and component-carrier helpers in a fixed order, and the CC summary reads
 * view values created earlier in the same method.
 */
using Agilent.SA;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.Dsp;
using Agilent.SA.Presentation;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public partial class MeasBarViewData : ViewData
    {
        /// <summary>
        /// Returns the IF gain text and also switches SweptIfGainAnnotation's label between the
        /// plain and hash forms, using the hash form when auto IF gain is off. If the acquisition
        /// type is neither swept, VBW nor FFT, the label is left unchanged and a single space is
        /// returned. For example, swept with auto off and gain Low sets the hash label and returns
        /// the Low text.
        /// </summary>
        protected string GetSaIfGain()
        {
            string results = " ";
            // Swept and VBW acquisition share the swept IF gain parameter, which has only a low
            // and a high setting.
            if ((AcquisitionTech)_sweptTypeHw.Value == AcquisitionTech.SweptSa || (AcquisitionTech)_sweptTypeHw.Value == AcquisitionTech.Vbw)
            {
                if (_sweptIfGainAuto.Value)
                {
                    SweptIfGainAnnotation.LabelFunc = SoftpanelResources.Methods.AnnotBar_IfGain;
                }
                else
                {
                    SweptIfGainAnnotation.LabelFunc = SoftpanelResources.Methods.AnnotBar_IfGainHash;
                }

                // Any value other than Low is shown as High.
                results = _sweptIfGain.Value.Equals(GPSA.LowHigh.Low) ? SoftpanelResources.AnnotBar_Low : SoftpanelResources.AnnotBar_High;
            }
            else if ((AcquisitionTech)_sweptTypeHw.Value == AcquisitionTech.FftSa)
            {
                if (_sweptIfGainAuto.Value)
                {
                    SweptIfGainAnnotation.LabelFunc = SoftpanelResources.Methods.AnnotBar_IfGain;
                }
                else
                {
					SweptIfGainAnnotation.LabelFunc = SoftpanelResources.Methods.AnnotBar_IfGainHash;
                }

                // FFT acquisition reads a separate parameter that can also be Auto; any value
                // outside Auto, Low and High gives a single space.
                switch ((GPSA.FftIfGainUI)_fftIfGain.Value)
                {
                    case GPSA.FftIfGainUI.Auto:
                        results = SoftpanelResources.Auto;
                        break;
                    case GPSA.FftIfGainUI.Low:
                        results = SoftpanelResources.AnnotBar_Low;
                        break;
                    case GPSA.FftIfGainUI.High:
                        results = SoftpanelResources.AnnotBar_High;
                        break;
                    default:
                        results = " ";
                        break;
                }
            }
            return results;
        }

        private ComputedValue<string> SourceAnnotation { get; set; }
        /// <summary>
        /// Adds nothing when there is no source state parameter; otherwise adds a read-only
        /// annotation plus an editable source mode entry.
        /// </summary>
        protected void AddSource()
        {
            // source state annotation
            if (_sourceState == null)
                return;

            // annotation for source state
            SourceAnnotation = new ComputedValue<string>(Data, SourceAnnotationKey)
            {
                LabelFunc = SoftpanelResources.Methods.Source,
                GetFunction = () =>
                {
                    // The source state is read when the annotation is evaluated, so the text
                    // follows later changes to the parameter.
                    return _sourceState.FormattedValue;
                }
            };
            AddValue(SourceAnnotation);

            EnumParamValue value = new EnumParamValue(_sourceState)
            {
                LabelFunc = SoftpanelResources.Methods.SourceMode,
                DisabledMessageFunc = () => ApplicationResourceHelper.GetMessage(CommonResources.ProjectFeatureCompatibilityMessage)
            };
            AddValue(value);
        }

        protected internal ComputedValue<String> EmcStdAnnotation { get; set; }
        protected void AddEmcStd()
        {
            // Both the annotation key and the EMC standard parameter must be present; if either is
            // missing, neither the selector nor the annotation is added.
            if (ValuesInfo.KeyMap.ContainsKey(EmcStdAnnotationKey) && (_emcStandard != null))
            {
                AddEnumValue(Names.EmcStandard, typeof(EmcStandard), SoftpanelResources.Methods.EmcStandard);
                EmcStdAnnotation = new ComputedValue<string>(base.Data, EmcStdAnnotationKey, true, new object[] 
                { 
                    _emcStandard
                })
                {
                    LabelFunc = SoftpanelResources.Methods.EmcStdTitle,
                    GetFunction = GetEmcStandard
                };
                this.AddValue(EmcStdAnnotation);
            }
        }

        /// <summary>
        /// Maps the EMC standard to display text; any value other than Mil or None is shown as
        /// CISPR, so a new enum member would also appear as CISPR unless this is overridden.
        /// </summary>
        protected virtual string GetEmcStandard()
        {
            string results;
            switch ((EmcStandard)_emcStandard.Value)
            {
                case EmcStandard.Mil:
                    results = SoftpanelResources.Mil;
                    break;
                case EmcStandard.None:
                    results = SoftpanelResources.None;
                    break;
                default:
                    results = SoftpanelResources.Cispr;
                    break;
            }

            return results;
        }

        protected internal ComputedValue<string> RfPowerRangeAnnotation { get; set; }
        protected void AddRfPowerRange()
        {
            // The range annotation and the range entry are added only when the platform database
            // flag is true.
            if ((bool)_platformDatabase["RFInputPowerRangingExists"])
            {
                RfPowerRangeAnnotation = new ComputedValue<string>(base.Data, RfPowerRangeAnnotationKey, true, new object[] 
                {
                    _rfInputPowerRange,
                    _preAdjustAtten
                })
                {
                    LabelFunc = SoftpanelResources.Methods.AnnotBar_RfPowerRange,
                    GetFunction = GetRfPowerRange
                };
                this.AddValue(RfPowerRangeAnnotation);
                // The editable range entry is found by name through the key map and accepts dBm
                // units only.
                this.AddValue(new NumericParamValue(base.Data, SoftpanelResources.Names.Range, base.ValuesInfo.KeyMap, false)
                {
                    LabelFunc = SoftpanelResources.Methods.Range,
                    Units = UnitTerminations.DbmOnlyUnits
                });
            }
        }

        /// <summary>
        /// Only the formatted power range appears in the text, even though the pre-adjust
        /// attenuation is also passed to the annotation as a dependency.
        /// </summary>
        protected virtual string GetRfPowerRange()
        {
            return _rfInputPowerRange.FormattedValue;
        }

        /// <summary>
        /// Adds an on/off entry for the RF output; when the parameter does not exist, nothing is
        /// added.
        /// </summary>
        private void AddRfOutput()
        {
            // If rfOutput parameter does not exist then return
            if (_rfOutput == null)
                return;

            var value = new BooleanParamValue(_rfOutput)
                            {
                                InitLabelType = BoolLabelType.OnOrOff,
                                LabelFunc = SoftpanelResources.Methods.RFOutput,
                                DisabledMessageFunc = () => "Tracking source unavailable with Source Mode forced to off"                                
                            };

            this.AddValue( value );
        }

        #region WCDMA

        /// <summary>
        /// All three parameters must exist with the expected types, since a failed "as" cast gives
        /// null; if any is missing, none of the WCDMA entries are added.
        /// </summary>
        private void AddWcdmaComponents()
        {
            var rd = this.Data["Radio Device"] as IEnumParameter<RadioDevice>;
            var hd = this.Data["Hsdpa Enable"] as IBooleanParameter;
            var hp = this.Data["Hspa Plus Enable"] as IBooleanParameter;

            if ( rd == null )
                return;
            if ( hd == null )
                return;
            if ( hp == null )
                return;

            // The radio device selector and the HSDPA/HSPA+ entries are built by shared setup
            // helpers before the combined annotation is added.
            MeasSetupUtils.AddRadioDeviceEnumParamValue( this.Data, this, this.ValuesInfo, ()=>SoftpanelResources.Methods.RadioDevice(), null );
            MeasSetupUtils.AddHsdpaAndPlusValues( this.Data, this );
            var radioDeviceAnnotation = new ResultValueEx( WcdmaRadioDeviceAnnotationKey )
                                        {
                                            LabelFunc  = SoftpanelResources.Methods.RadioDevice,
                                            GetFunction = GetWcdmaRadioDeviceAnnotation
                                        };
            this.AddValue( radioDeviceAnnotation );
        }

        /// <summary>
        /// Builds "&lt;standard&gt;, &lt;radio device&gt;", where the standard is HSPA+ only when
        /// HSDPA and HSPA+ are both enabled, HSPA when HSDPA alone is enabled, and WCDMA otherwise.
        /// </summary>
        private object GetWcdmaRadioDeviceAnnotation()
        {
            var rd = this.Data.SafeGet<IEnumParameter<RadioDevice>>( "Radio Device" );

            var hsdpaEnable = this.Data["Hsdpa Enable"] as IBooleanParameter;
            var hspaPlusEnable = this.Data["Hspa Plus Enable"] as IBooleanParameter;

            var sb = new StringBuilder();

            if ( hsdpaEnable.Value )
            {
                // The HSPA+ flag is checked only when HSDPA is on, so HSPA+ enabled with HSDPA off
                // still shows WCDMA.
                if ( hspaPlusEnable.Value )
                {
                    sb.AppendFormat( "{0}, ", SoftpanelResources.HspaPlus );
                }
                else
                {
                    sb.AppendFormat( "{0}, ", SoftpanelResources.Hspa );
                }
            }
            else
            {
                sb.AppendFormat( "{0}, ", SoftpanelResources.Wcdma );
            }

            // The radio device text always comes last, after the standard and its trailing comma
            // and space.
            sb.Append( rd.FormattedValue );

            return sb.ToString();
        }

        #endregion WCDMA

        #region LTE

        /// <summary>
        /// Averaging entries are added first, then the carrier reference frequency, then the
        /// component-carrier entries and summary.
        /// </summary>
        private void AddLteComponents()
        {
            AddLteaEvmAvg();
            AddCarrierRefFreqAnnotation();
            AddCCInfoAnnotation();
        }

        private void AddCarrierRefFreqAnnotation()
        {
            // The carrier reference frequency parameter is shared by the annotation and the
            // editable entry, and each is added only when its own key is in the map.
            var carrierRefFreq = this.Data["CarrierRefFreq"] as IFrequencyParameter;

            if (this.ValuesInfo.KeyMap.ContainsKey(CarrierRefFreqAnnotationKey))
            {
                var annotation = new ComputedValue<string>(this.Data, CarrierRefFreqAnnotationKey, true, carrierRefFreq)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierRefFreqTitle,
                    GetFunction = () => string.Format(carrierRefFreq.FormattedValue)
                };

                this.AddValue(annotation);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("CarrierRefFreq"))
            {
                // The editable entry accepts any frequency unit.
                this.AddValue(new NumericParamValue(carrierRefFreq, true)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierRefFreq,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                });
            }
        }

        /// <summary>
        /// All three averaging entries are added together under a single key check: enable, number
        /// of averages and progress percentage.
        /// </summary>
        private void AddLteaEvmAvg()
        {
            if (this.ValuesInfo.KeyMap.ContainsKey(LteaEvmAvgKeys))
            {
                var avgEnable = this.Data["LteAdvEvmAvgEnable"] as IBooleanParameter;
                var numAvg = this.Data["LteAdvEvmNumberOfAverages"] as IIntParameter;
                var pctComplete = this.Data["LteAdvEvmProgressPercentage"] as IDoubleParameter;

                this.AddValue(new BooleanParamValue(avgEnable, true)
                {
                    LabelFunc = SoftpanelResources.Methods.Averaging
                });

                this.AddValue(new NumericParamValue(numAvg, true)
                {
                    LabelFunc = SoftpanelResources.Methods.AverageHoldNumberPipe
                });

                this.AddValue(new NumericParamValue(pctComplete, true)
                {
                    LabelFunc = SoftpanelResources.Methods.AvgHoldPipe
                }); 
            }
        }

        /// <summary>
        /// Adds the carrier count, link direction and analysis slot entries, each only if its key
        /// is present, then the combined CC summary.
        /// </summary>
        private void AddCCInfoAnnotation()
        {
            var linkType = this.Data["DemodLTELinkType"] as IEnumParameter;
            var analysisSlot = this.Data["AnalysisSlot"] as IEnumParameter;
            var numCC = this.Data["NumComponentCarriers"] as IIntParameter;

            // These stay null when their keys are absent, and the summary then leaves that part
            // out.
            EnumParamValue vdLinkType = null;
            EnumParamValue vdAnalysisSlot = null;

            if (this.ValuesInfo.KeyMap.ContainsKey("NumComponentCarriers"))
            {
                this.AddValue(new NumericParamValue(numCC, true)
                {
                    LabelFunc = SoftpanelResources.Methods.NumComponentCarriers
                });
            }
            if (this.ValuesInfo.KeyMap.ContainsKey("DemodLTELinkType"))
            {
                this.AddValue(vdLinkType = new EnumParamValue(linkType) { LabelFunc = SoftpanelResources.Methods.Direction });
            }
            if (this.ValuesInfo.KeyMap.ContainsKey("AnalysisSlot"))
            {
                this.AddValue(vdAnalysisSlot = new EnumParamValue(analysisSlot) { LabelFunc = SoftpanelResources.Methods.AnalysisSlot });
            }

            // The lambda captures the locals after they have been assigned above, so the summary
            // uses whichever view values were actually created.
            if (this.ValuesInfo.KeyMap.ContainsKey(CCInfoAnnotationKey))
            {
                var annotation = new ComputedValue<string>(this.Data, CCInfoAnnotationKey, true,
                                                     numCC, analysisSlot, linkType)
                {
                    LabelFunc = SoftpanelResources.Methods.CCInfo,
                    GetFunction = () => this.GetCCInfoAnnotationString(numCC, vdLinkType, vdAnalysisSlot)
                };

                this.AddValue(annotation);
            }
        }

        /// <summary>
        /// Joins the optional direction, the carrier count with "CC" or "CCs", and the optional
        /// slot; for example a count of 2 with both parts present gives "&lt;direction&gt;, 2 CCs,
        /// &lt;slot&gt;", while a count of 1 and no direction or slot gives "1 CC".
        /// </summary>
        private string GetCCInfoAnnotationString(IIntParameter numCC, EnumParamValue vdLinkType, EnumParamValue vdAnalysisSlot)
        {
            var ret = new StringBuilder();
            if (vdLinkType != null)
            {
                ret.AppendFormat("{0}, ", vdLinkType.ValueAsString);
            }
            ret.Append(numCC.FormattedValue);
            // Only counts above one take the plural, so a value of 0 also reads "CC".
            ret.AppendFormat(" CC{0}", numCC.Value > 1 ? "s" : "");
            if (vdAnalysisSlot != null)
            {
                ret.AppendFormat(", {0}", vdAnalysisSlot.ValueAsString);
            }
            return ret.ToString();
        }

        #endregion LTE

        #region 5G NR

        /// <summary>
        /// Follows the same order as the LTE group: averaging, then the carrier reference
        /// frequency, then the component-carrier entries.
        /// </summary>
        private void AddNR5GComponents()
        {
            AddNR5GEvmAvg();
            AddNR5GCarrierRefFreqAnnotation();
            AddNR5GCCInfoAnnotation();
        }
        /// <summary>
        /// Works the same way as the LTE carrier reference frequency method and uses the same
        /// parameter and keys.
        /// </summary>
        private void AddNR5GCarrierRefFreqAnnotation()
        {
            var carrierRefFreq = this.Data["CarrierRefFreq"] as IFrequencyParameter;

            if (this.ValuesInfo.KeyMap.ContainsKey(CarrierRefFreqAnnotationKey))
            {
                var annotation = new ComputedValue<string>(this.Data, CarrierRefFreqAnnotationKey, true, carrierRefFreq)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierRefFreqTitle,
                    GetFunction = () => string.Format(carrierRefFreq.FormattedValue)
                };

                this.AddValue(annotation);
            }

            if (this.ValuesInfo.KeyMap.ContainsKey("CarrierRefFreq"))
            {
                this.AddValue(new NumericParamValue(carrierRefFreq, true)
                {
                    LabelFunc = SoftpanelResources.Methods.CarrierRefFreq,
                    Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
                });
            }
        }

        /// <summary>
        /// Under the NR averaging key, only the enable switch and the number of averages are added
        /// as entries.
        /// </summary>
        private void AddNR5GEvmAvg()
        {
            if (this.ValuesInfo.KeyMap.ContainsKey(NR5GEvmAvgKeys))
            {
                var avgEnable = this.Data["NR5GEvmAvgEnable"] as IBooleanParameter;
                var numAvg = this.Data["NR5GEvmNumberOfAverages"] as IIntParameter;
                var pctComplete = this.Data["NR5GEvmProgressPercentage"] as IDoubleParameter;

                this.AddValue(new BooleanParamValue(avgEnable, true)
                {
                    LabelFunc = SoftpanelResources.Methods.Averaging
                });

                this.AddValue(new NumericParamValue(numAvg, true)
                {
                    LabelFunc = SoftpanelResources.Methods.AverageHoldNumberPipe
                });
            }
        }

        /// <summary>
        /// Matches the LTE version, except that the link direction comes from the DemodLinkType
        /// parameter and key instead of the LTE-specific name.
        /// </summary>
        private void AddNR5GCCInfoAnnotation()
        {
            var linkType = this.Data["DemodLinkType"] as IEnumParameter;
            var analysisSlot = this.Data["AnalysisSlot"] as IEnumParameter;
            var numCC = this.Data["NumComponentCarriers"] as IIntParameter;

            EnumParamValue vdLinkType = null;
            EnumParamValue vdAnalysisSlot = null;

            if (this.ValuesInfo.KeyMap.ContainsKey("NumComponentCarriers"))
            {
                this.AddValue(new NumericParamValue(numCC, true)
                {
                    LabelFunc = SoftpanelResources.Methods.NumComponentCarriers
                });
            }
            if (this.ValuesInfo.KeyMap.ContainsKey("DemodLinkType"))
            {
                this.AddValue(vdLinkType = new EnumParamValue(linkType) { LabelFunc = SoftpanelResources.Methods.Direction });
            }
            if (this.ValuesInfo.KeyMap.ContainsKey("AnalysisSlot"))
            {
                this.AddValue(vdAnalysisSlot = new EnumParamValue(analysisSlot) { LabelFunc = SoftpanelResources.Methods.AnalysisSlot });
            }

            if (this.ValuesInfo.KeyMap.ContainsKey(CCInfoAnnotationKey))
            {
                var annotation = new ComputedValue<string>(this.Data, CCInfoAnnotationKey, true,
                                                           numCC, analysisSlot, linkType)
                {
                    LabelFunc = SoftpanelResources.Methods.CCInfo,
                    GetFunction = () => this.GetNR5GCCInfoAnnotationString(numCC, vdLinkType, vdAnalysisSlot)
                };

                this.AddValue(annotation);
            }
        }

        /// <summary>
        /// Produces the same layout as the LTE summary: optional direction, carrier count with
        /// singular or plural "CC", then optional analysis slot.
        /// </summary>
        private string GetNR5GCCInfoAnnotationString(IIntParameter numCC, EnumParamValue vdLinkType, EnumParamValue vdAnalysisSlot)
        {
            var ret = new StringBuilder();
            if (vdLinkType != null)
            {
                ret.AppendFormat("{0}, ", vdLinkType.ValueAsString);
            }
            ret.Append(numCC.FormattedValue);
            ret.AppendFormat(" CC{0}", numCC.Value > 1 ? "s" : "");
            if (vdAnalysisSlot != null)
            {
                ret.AppendFormat(", {0}", vdAnalysisSlot.ValueAsString);
            }
            return ret.ToString();
        }

        #endregion 5G NR
    }
}
