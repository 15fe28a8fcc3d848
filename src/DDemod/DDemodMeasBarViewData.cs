/*
 * Builds the measurement-bar entries for a digital demodulation measurement on top of the common
 * entries that the base class supplies. The constructor looks up each known parameter by key in
 * Data. For each parameter it finds, it registers a computed annotation string, an editable value,
 * or both, through AddValue. Which modulation-format list is used depends on whether
 * ValuesInfo.ExcludeKeys contains "NoneStandard": either the full format list or a three-entry
 * list gated by the radio standard. The annotation getters read their parameter from Data again on
 * every call, and an equalizer on/off value and a reset action are added last.
 */
namespace Xsa.Presentation.DDemod
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Dsp;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.Measurements.DDemod;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Provides a set of measurement settings and results used to populate the measurement settings panel.
    /// </summary>
    internal class DDemodMeasBarViewData : MeasBarViewData
    {
        #region Fields
        /// <summary>
        /// Cached parameter lookups filled in by AddSpecificValues. Each one is null when Data has
        /// no entry under that key, or when the entry is not of the expected interface, because the
        /// lookups use "as". In that case the matching bar entries are never created.
        /// </summary>
        private IEnumParameter _modFormat;
        private IFrequencyParameter _symbolRate;
        private IIntParameter _measInterval;
        private IEnumParameter _measFilter;
        private IEnumParameter _refFilter;
        private IFrequencyParameter _infoBw;
        #endregion

        #region Constructor
        /// <summary>
        /// The base constructor runs first and builds the common values, so MixerBiasAnnotation can
        /// already exist when the code below inspects it.
        /// </summary>
        public DDemodMeasBarViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext) :  base(meas, info, serviceContext)
        {
            // Adds the demodulation-specific values after the base values. IsMeasFilterVisible is
            // a virtual hook called during this step, so an override runs before a derived class's
            // own constructor body has run.
            AddSpecificValues();
            // The mixer bias annotation is hidden rather than removed, and only when the base
            // class created one.
            if (MixerBiasAnnotation != null)
            {
                MixerBiasAnnotation.IsVisible = false;
            }
        }

        #endregion

        #region Support Methods 
        /// <summary>
        /// Each block follows the same pattern: fetch the parameter, skip the whole block if the
        /// lookup yields null, then add the annotation and/or the editable value. The equalizer
        /// state and the reset action are added without any parameter check.
        /// </summary>
        private void AddSpecificValues()
        {
            #region Modulation Format
            _modFormat = Data["ModulationFormat"] as IEnumParameter;
            if (_modFormat != null)
            {
                // Registers the format annotation under ModFormatAnnotationKey. Its text comes
                // from GetModFormatAnnotation, and the parameter itself is passed in alongside.
                AddValue(
                    new ComputedValue<string>(Data, ModFormatAnnotationKey, true, _modFormat)
                    {
                        GetFunction = GetModFormatAnnotation
                    });

                // With "NoneStandard" in ExcludeKeys, the format choices are limited to BPSK,
                // Offset QPSK and 2-FSK, and their enable state follows the radio standard.
                // Otherwise the full list is offered.
                if (ValuesInfo.ExcludeKeys.Contains("NoneStandard"))
                {
                    AddModFormat_ZigBee(_modFormat);
                }
                else
                {
                    AddModFormat_Common(_modFormat);
                }
            }
            #endregion

            #region Symbol Rate
            _symbolRate = Data["SymbolRate"] as IFrequencyParameter;
            if (_symbolRate != null)
            {
                // The symbol-rate annotation text is produced by GetSymbolRateAnnotation. The
                // NumericParamValue below is the editable field, shown with frequency unit
                // terminations.
                AddValue(
                    new ComputedValue<string>(Data, SymbolRateAnnotationKey, true, _symbolRate)
                    {
                        GetFunction = GetSymbolRateAnnotation
                    });
                var pv = new NumericParamValue(_symbolRate)
                {
                    LabelFunc = SoftpanelResources.Methods.SymbolRate,
                    Units = UnitTerminations.FrequencyUnits
                };
                AddValue(pv);
            }
            #endregion

            #region Meas Interval
            _measInterval = Data["MeasInterval"] as IIntParameter;
            if (_measInterval != null)
            {
                // MeasInterval is an integer parameter, read through IIntParameter, so its
                // annotation prints the raw integer followed by a literal " symbols".
                AddValue(
                    new ComputedValue<string>(Data, MeasIntervalAnnotationKey, true, _measInterval)
                    {
                        GetFunction = GetMeasIntervalAnnotation
                    });
                // Both Units and the Converter are set to symbol terminations, so this field does
                // not use the frequency terminations of the neighbouring numeric values.
                var pv = new NumericParamValue(_measInterval)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasInterval,
                    Units = UnitTerminations.SymbolsUnits,
                    Converter = new NumericConverter(new Units("symbols")) // forcing the unit termination to "symbols"
                };
                AddValue(pv);
            }
            #endregion

            #region Meas Filter
            _measFilter = Data["MeasFilterType"] as IEnumParameter;
            if (_measFilter != null)
            {
                // Visibility is fixed once, at construction, from IsMeasFilterVisible. With the
                // base implementation returning false, the filter entry exists but is hidden.
                var pv = new EnumParamValue(_measFilter)
                {
                    LabelFunc = SoftpanelResources.Methods.MeasFilter,
                    IsVisible = IsMeasFilterVisible()
                };
                AddValue(pv);
            }
            #endregion

            #region Ref Filter
            _refFilter = Data["RefFilterType"] as IEnumParameter;
            if (_refFilter != null)
            {
                // The reference filter gets an enum value only, with no annotation and no
                // visibility hook, so it is always added with default visibility when the
                // parameter exists.
                var pv = new EnumParamValue(_refFilter)
                {
                    LabelFunc = SoftpanelResources.Methods.RefFilter
                };
                AddValue(pv);
            }
            #endregion

            #region Info Bandwidth
            _infoBw = Data["InfoBandwidth"] as IFrequencyParameter;
            if (_infoBw != null)
            {
                // The information bandwidth follows the same pattern as symbol rate: an annotation
                // from GetInfoBwAnnotation plus an editable frequency field.
                AddValue(
                    new ComputedValue<string>(Data, InfoBwAnnotationKey, true, _infoBw)
                    {
                        GetFunction = GetInfoBwAnnotation
                    });
                var pv = new NumericParamValue(_infoBw)
                {
                    LabelFunc = SoftpanelResources.Methods.InfoBw,
                    Units = UnitTerminations.FrequencyUnits
                };
                AddValue(pv);
            }
            #endregion

            #region Equalizer
            // The on/off value is added by key through the base helper, unlike the blocks above,
            // which first fetch a parameter.
            AddOnOffValue("EqualizerState", SoftpanelResources.Methods.EqualizerTitle);
            #endregion

            #region Eq. Reset Action
            // The action's label is a fixed English string rather than a SoftpanelResources entry.
            // Selecting it invokes DoEqReset.
            AddValue(new ActionValue("DoResetFilterCoeffsImmediateAction")
            {
                LabelFunc = () => "Equalizer Reset",
                Action = DoEqReset
            });
            #endregion
        }

        /// <summary>
        /// Resolves the measurement's IDDemodMeasInfoProvider at the moment the action fires and
        /// asks it to reset the equalizer coefficients. The result of GetInterface is used
        /// directly.
        /// </summary>
        private void DoEqReset()
        {
            var infoProvider = Measurement.GetInterface<IDDemodMeasInfoProvider>();
            infoProvider.DoResetEqualizerCoeffs();
        }

        /// <summary>
        /// Maps every supported ModulationFormat to a LabelProvider whose label is that format's
        /// GUI name. The ev argument is ignored, because each lambda names its own constant.
        /// Dictionary.Add throws ArgumentException if the same format is added twice, so any new
        /// format must appear only once.
        /// </summary>
        private void AddModFormat_Common(IEnumParameter modFormat)
        {
            var modFormats = new Dictionary<object, LabelProvider>();

            modFormats.Add(ModulationFormat.BPSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.BPSK))
            });
            modFormats.Add(ModulationFormat.QPSK_Differential, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QPSK_Differential))
            });
            modFormats.Add(ModulationFormat.QPSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QPSK))
            });
            modFormats.Add(ModulationFormat.Offset_QPSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Offset_QPSK))
            });
            modFormats.Add(ModulationFormat.PI_4_QPSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.PI_4_QPSK))
            });
            modFormats.Add(ModulationFormat.PI_4_Differential_QPSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.PI_4_Differential_QPSK))
            });
            modFormats.Add(ModulationFormat.PI_4_QPSK_TD, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.PI_4_QPSK_TD))
            });
            modFormats.Add(ModulationFormat.D8_PSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.D8_PSK))
            });
            modFormats.Add(ModulationFormat.Arbitrary_8_PSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Arbitrary_8_PSK))
            });
            modFormats.Add(ModulationFormat.D8_PSK_Differential, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.D8_PSK_Differential))
            });
            modFormats.Add(ModulationFormat.QAM16, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM16))
            });
            modFormats.Add(ModulationFormat.QAM32, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM32))
            });
            modFormats.Add(ModulationFormat.QAM64, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM64))
            });
            modFormats.Add(ModulationFormat.QAM128, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM128))
            });
            modFormats.Add(ModulationFormat.QAM256, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM256))
            });
            modFormats.Add(ModulationFormat.QAM512, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM512))
            });
            modFormats.Add(ModulationFormat.QAM1024, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.QAM1024))
            });
            modFormats.Add(ModulationFormat.Two_FSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Two_FSK))
            });
            modFormats.Add(ModulationFormat.Four_FSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Four_FSK))
            });
            modFormats.Add(ModulationFormat.Eight_FSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Eight_FSK))
            });
            modFormats.Add(ModulationFormat.Sixteen_FSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Sixteen_FSK))
            });
            modFormats.Add(ModulationFormat.MSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.MSK))
            });
            modFormats.Add(ModulationFormat.MSK_Type2, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.MSK_Type2))
            });
            modFormats.Add(ModulationFormat.GMSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.GMSK))
            });
            modFormats.Add(ModulationFormat.Differential_16_APSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Differential_16_APSK))
            });
            modFormats.Add(ModulationFormat.Differential_16APSK_R4, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Differential_16APSK_R4))
            });
            modFormats.Add(ModulationFormat.Differential_32_APSK, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Differential_32_APSK))
            });
            modFormats.Add(ModulationFormat.Differential_32APSK_R8, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.Differential_32APSK_R8))
            });
            modFormats.Add(ModulationFormat.APSK16_R3, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK16_R3))
            });
            modFormats.Add(ModulationFormat.APSK32_R4, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK32_R4))
            });
            modFormats.Add(ModulationFormat.APSK32_R5, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK32_R5))
            });
            modFormats.Add(ModulationFormat.APSK64_R5, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK64_R5))
            });
            modFormats.Add(ModulationFormat.APSK64_R6, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK64_R6))
            });
            modFormats.Add(ModulationFormat.APSK64_R7, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK64_R7))
            });
            modFormats.Add(ModulationFormat.APSK128_R6, new LabelProvider
            {
                EnumToLabelFunc = (ev => EnumUtils.GetGuiName(ModulationFormat.APSK128_R6))
            });

            // The map goes to EnumParamValue together with the parameter, and the value's title
            // comes from SoftpanelResources.Methods.ModulationFormat.
            var pv = new EnumParamValue(modFormat, modFormats) { LabelFunc = SoftpanelResources.Methods.ModulationFormat };
            AddValue(pv);
        }

        /// <summary>
        /// Offers three formats with fixed literal labels instead of GUI names. Their enable state
        /// is driven by the RadioStandard parameter, fetched here with SafeGet.
        /// </summary>
        private void AddModFormat_ZigBee(IEnumParameter modFormat)
        {
            var radio = Data.SafeGet<IEnumParameter>(Names.RadioStandard);
            var modFormats = new Dictionary<object, LabelProvider>
            {
                {
                    ModulationFormat.BPSK, new LabelProvider 
                    {
                        EnumToLabelFunc = (ev => "BPSK")
                    }
                },
                {
                    ModulationFormat.Offset_QPSK, new LabelProvider
                    {
                        EnumToLabelFunc = (ev => "Offset QPSK")
                    }
                },
                {
                    ModulationFormat.Two_FSK, new LabelProvider
                    {
                        EnumToLabelFunc = (ev => "2-FSK")
                    }
                },
            };
            var pv = new EnumParamValue(modFormat, modFormats) { LabelFunc = SoftpanelResources.Methods.ModulationFormat };
            // Turned off here, while the per-member IsEnabled flags are set by the modifier below.
            pv.UseParamEnabled = false;
            // The modifier is constructed with radio as its second argument. It sets each member's
            // IsEnabled from radio's current value.
            pv.Modifier = new ValueModifier<ParamValue>((value) =>
                {
                    EnumMemberInfo OQPSKVal = ((EnumParamValue)value).GetMemberInfo(ModulationFormat.Offset_QPSK);
                    EnumMemberInfo BPSKVal = ((EnumParamValue)value).GetMemberInfo(ModulationFormat.BPSK);
                    EnumMemberInfo twoFSKVal = ((EnumParamValue)value).GetMemberInfo(ModulationFormat.Two_FSK);
                    // Example: with radio NONE, BPSK and Offset QPSK are enabled and 2-FSK is
                    // disabled. With TWO_FSK, only 2-FSK is enabled. With any other standard, all
                    // three are disabled.
                    OQPSKVal.IsEnabled = ((DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.NONE);
                    BPSKVal.IsEnabled = ((DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.NONE);
                    twoFSKVal.IsEnabled = ((DigitalDemodRadioStandard)radio.Value == DigitalDemodRadioStandard.TWO_FSK);
                }, radio);

            AddValue(pv);
        }

        /// <summary>
        /// Hook for derived bars. The base returns false, which hides the measurement filter entry.
        /// The hook is read only once, during construction.
        /// </summary>
        protected virtual bool IsMeasFilterVisible()
        {
            return false;
        }

        /// <summary>
        /// Reads the parameter from Data on every call instead of using the cached field, and
        /// returns an empty string if it is missing. Otherwise the result is the Format resource, a
        /// colon, and the GUI name of the current ModulationFormat.
        /// </summary>
        private String GetModFormatAnnotation()
        {
            String retVal = string.Empty;
            IEnumParameter modType = Data["ModulationFormat"] as IEnumParameter;
            if (modType != null)
            {
                // The parameter's Value is cast to ModulationFormat before lookup, so it must hold
                // a member of that enum.
                retVal = SoftpanelResources.Format + ": " + EnumUtils.GetGuiName((ModulationFormat)modType.Value);
            }
            return retVal;
        }

        private String GetSymbolRateAnnotation()
        {
            String retVal = string.Empty;
            IFrequencyParameter symbolRate = Data["SymbolRate"] as IFrequencyParameter;
            if (symbolRate != null)
            {
                // The frequency is passed to DDemodDisplayUtils.FormatFrequency with the "G4"
                // format string. The result follows the SymRate resource text and a colon.
                retVal = SoftpanelResources.SymRate + ": " + DDemodDisplayUtils.FormatFrequency(symbolRate.Value, "G4");
            }
            return retVal;
        }

        private String GetMeasIntervalAnnotation()
        {
            String retVal = string.Empty;
            // Same shape as the other getters: an empty string when Data lacks a MeasInterval
            // integer parameter.
            IIntParameter measInterval = Data["MeasInterval"] as IIntParameter;
            if (measInterval != null)
            {
                // Example: a value of 256 gives the MeasIntvl resource text followed by ": 256
                // symbols".
                retVal = SoftpanelResources.MeasIntvl + ": " + measInterval.Value + " symbols";
            }
            return retVal;
        }

        private String GetInfoBwAnnotation()
        {
            String retVal = string.Empty;
            // Mirrors GetSymbolRateAnnotation, using the InfoBandwidth parameter and the InfoBw
            // resource prefix.
            IFrequencyParameter infoBw = Data["InfoBandwidth"] as IFrequencyParameter;
            if (infoBw != null)
            {
                retVal = SoftpanelResources.InfoBw + ": " + DDemodDisplayUtils.FormatFrequency(infoBw.Value, "G4");
            }
            return retVal;
        }
        #endregion
    }
}
