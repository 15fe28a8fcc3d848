/*
 * Builds the key maps and choice lists for an amplitude settings panel and adds internal preamp
 * controls to a view. AddDefaultKeyMap and AddDefaultKeyMapGpsa branch on whether RF input power
 * ranging is available and register parameter keys in ValuesInfo.KeyMap. They attach label
 * dictionaries or lists made by the Construct helpers. The non-ranging branch also runs the shared
 * common map, which reads preamp frequency limits from the platform database and checks which
 * microwave paths are enabled. AddInternalPreampButtonsIfNecessary later looks up entries in the
 * same ValuesInfo, such as the InternalPreampBand label dictionary, so the key maps are filled
 * before the view is built. The remaining static helpers work out preselector editability,
 * attenuation availability and a dBm-at-impedance caption for BBIQ gain ranges, with no state kept
 * between calls beyond the constants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Agilent.SA.Application.ResourceCatalog;

using Keysight.SA.Data;
using Keysight.XFramework.Presentation;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Measurements;
using Keysight.XFramework;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Utils
{
    /// <summary>
    /// Stateless set of static helpers; every method works only on the ValuesInfo, data dictionary
    /// or parameters passed in, plus the platform services it queries.
    /// </summary>
    class AmplitudePanelUtils
    {
        private const string OhmSymbol = "Ω";
        /// <summary>
        /// The unit texts start with a space so GetDBmEquivalent can append them straight after the
        /// number, giving "50 Ω" rather than "50Ω".
        /// </summary>
        private const string OhmSymbolWithSpace = " " + OhmSymbol;
        private const string OneKiloOhmWithSpace = " kΩ";
        private const string OneMegaOhmWithSpace = " MΩ";
        //** Add Common Keys **
        public static void AddDefaultKeyMap(ValuesInfo info, IDataDictionary dictionary, bool includeAdjAttens=true)
        {
            // The two branches register different key sets: with power ranging the range keys are
            // used and the common keys are not added; otherwise the mechanical attenuator keys are
            // added and then the common map.
            if (Agilent.SA.Utils.IoUtils.RFInputPowerRangingAvailable)
            {
                info.KeyMap.Add("PowerRange", "RangeInDbm");
                // Passing false leaves out the pre-adjust entries, so the panel built from this
                // info gets no pre-adjust choices or label dictionary.
                if (includeAdjAttens)
                {
                    // Registered with a null mapped name, so the key exists in the map without
                    // pointing at a named parameter.
                    info.KeyMap.Add("AdjustRangeMinClip", null);
                    info.KeyMap.Add("PreAdjustRange", "Pre-Adjust Atten");
                    info.KeyMap.Add("PeakToAverage", "Peak To Mean Ratio For Standard");
                    info.KeyMap.Add("MixerLevelOffset", "Mixer Level Offset");

                    // The key here matches the PreAdjustRange key added above, so the label
                    // dictionary and the parameter mapping stay paired.
                    info.EnumTypeDictionary.Add("PreAdjustRange", ConstructPreAdjustClipEntriesForPowerRange(dictionary));
                }
            }
            else
            {
                info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
                if (includeAdjAttens)
                {
                    info.KeyMap.Add("AdjustAttenMinClip", null);
                    info.KeyMap.Add("AdjustAttenType", "Adjust Atten Type");
                    info.KeyMap.Add("PreAdjustAtten", "Pre-Adjust Atten");

                    info.EnumTypeDictionary.Add("PreAdjustAtten", ConstructPreAdjustClipEntries(dictionary));
                }
                AddDefaultKeyMapCommon(info, dictionary);
            }
        }

        /// <summary>
        /// Same split as AddDefaultKeyMap, but the pre-adjust entries are always added in the
        /// ranging branch. The other branch exposes mechanical attenuation with its auto flag and
        /// the max mixer level rule instead of the adjust-atten keys.
        /// </summary>
        public static void AddDefaultKeyMapGpsa(ValuesInfo info, IDataDictionary dictionary)
        {
            Dictionary<object, LabelProvider> dict;
            if (Agilent.SA.Utils.IoUtils.RFInputPowerRangingAvailable)
            {
                info.KeyMap.Add("PowerRange", "RangeInDbm");
                info.KeyMap.Add("AdjustRangeMinClip", null);
                info.KeyMap.Add("PreAdjustRange", "Pre-Adjust Atten");
                info.KeyMap.Add("PeakToAverage", "Peak To Mean Ratio For Standard");
                info.KeyMap.Add("MixerLevelOffset", "Mixer Level Offset");

                dict = ConstructPreAdjustClipEntriesForPowerRange(dictionary);
                info.EnumTypeDictionary.Add("PreAdjustRange", dict);
            }
            else
            {
                info.KeyMap.Add("MechanicalAtten", "Mechanical Atten");
                info.KeyMap.Add("MechanicalAttenAuto", "Mechanical Atten Auto");
                info.KeyMap.Add("MaxMixerLevel", "Max Mixer Level");
                info.KeyMap.Add("MaxMixerLevelRule", "Max Mixer Level Rule");

                // Three fixed choices, Normal, TOI and Compression, each shown with its long
                // display name; a rule value outside these three has no label entry.
                dict = new Dictionary<object, LabelProvider>();
                dict.Add(MaxMixerLevelRule.Normal, new EnumLabelProvider(MaxMixerLevelRule.Normal, EnumDisplayNames.Methods.MaxMixerLevelRuleNormalLong));
                dict.Add(MaxMixerLevelRule.TOI, new EnumLabelProvider(MaxMixerLevelRule.TOI , EnumDisplayNames.Methods.MaxMixerLevelRuleToiLong));
                dict.Add(MaxMixerLevelRule.Compression, new EnumLabelProvider(MaxMixerLevelRule.Compression, EnumDisplayNames.Methods.MaxMixerLevelRuleCompressionLong));
                info.EnumTypeDictionary.Add("MaxMixerLevelRule", dict);

                // Called only in the non-ranging branch, matching AddDefaultKeyMap.
                AddDefaultKeyMapCommon(info, dictionary);
            }

        }
        //** Add Common Keys **
        private static void AddDefaultKeyMapCommon(ValuesInfo info, IDataDictionary dictionary)
        {
            // Amplitude
            info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            // Mapped under names that repeat the shared parameter names, so these controls bind to
            // the same parameters as other panels.
            info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            info.KeyMap.Add("MechanicalAttenStepEnum", "MechanicalAttenStepEnum");

            //Tuning
            info.KeyMap.Add("PreselectorCenter", "Preselector Center");
            info.KeyMap.Add("PreselectorAdjust", "Preselector Adjust");

            //Preamp
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");

            info.KeyMap.Add("MicrowavePathControl", "Microwave Path Control");
            // The preamp band labels are a dictionary in EnumTypeDictionary, while the microwave
            // path choices go into EnumTypeLists as a plain list. The path list is filtered by
            // what is currently enabled, so it is a snapshot taken when the map is built.
            info.EnumTypeDictionary.Add("InternalPreampBand", ConstructPreampEntries(dictionary));
            var list = ConstructMicrowavePathControlEntries(dictionary);
            info.EnumTypeLists.Add("MicrowavePathControl", list);
        }

        /// <summary>
        /// The order of this list is the order of the returned choices; it holds 14 units and no
        /// per-MHz forms.
        /// </summary>
        public static List<object> ConstructAntennaAmplitudeUnitEntries()
        {
            var entries = new List<object>();
            entries.Add(AntennaAmplitudeUnit.None);
            entries.Add(AntennaAmplitudeUnit.VoltsPerM);
            entries.Add(AntennaAmplitudeUnit.DbVoltsPerM);
            entries.Add(AntennaAmplitudeUnit.Watts);
            entries.Add(AntennaAmplitudeUnit.Dbm);
            entries.Add(AntennaAmplitudeUnit.Dbpw);
            entries.Add(AntennaAmplitudeUnit.Dbuv);
            entries.Add(AntennaAmplitudeUnit.Dbmv);
            entries.Add(AntennaAmplitudeUnit.Volts);
            entries.Add(AntennaAmplitudeUnit.Amps);
            entries.Add(AntennaAmplitudeUnit.DegreesC);
            entries.Add(AntennaAmplitudeUnit.DegreesF);
            entries.Add(AntennaAmplitudeUnit.Kelvins);
            entries.Add(AntennaAmplitudeUnit.DbAmps);
            return entries;
        }

        /// <summary>
        /// 24 units: each base unit is followed directly by its per-MHz form. None, Watts, Dbm and
        /// Dbpw have no per-MHz partner.
        /// </summary>
        public static List<object> ConstructAntennaAmplitudeUnitEntriesWithPerMHz()
        {
            var entries = new List<object>();
            entries.Add(AntennaAmplitudeUnit.None);
            entries.Add(AntennaAmplitudeUnit.VoltsPerM);
            entries.Add(AntennaAmplitudeUnit.VoltsPerMPerMHz);
            entries.Add(AntennaAmplitudeUnit.DbVoltsPerM);
            entries.Add(AntennaAmplitudeUnit.DbVoltsPerMInDbPerMHz);
            entries.Add(AntennaAmplitudeUnit.Watts);
            entries.Add(AntennaAmplitudeUnit.Dbm);
            entries.Add(AntennaAmplitudeUnit.Dbpw);
            entries.Add(AntennaAmplitudeUnit.Dbuv);
            entries.Add(AntennaAmplitudeUnit.DbuvPerMHz);
            entries.Add(AntennaAmplitudeUnit.Dbmv);
            entries.Add(AntennaAmplitudeUnit.DbmvPerMHz);
            entries.Add(AntennaAmplitudeUnit.Volts);
            entries.Add(AntennaAmplitudeUnit.VoltsPerMHz);
            entries.Add(AntennaAmplitudeUnit.Amps);
            entries.Add(AntennaAmplitudeUnit.AmpsPerMHz);
            entries.Add(AntennaAmplitudeUnit.DegreesC);
            entries.Add(AntennaAmplitudeUnit.DegreesCPerMHz);
            entries.Add(AntennaAmplitudeUnit.DegreesF);
            entries.Add(AntennaAmplitudeUnit.DegreesFPerMHz);
            entries.Add(AntennaAmplitudeUnit.Kelvins);
            entries.Add(AntennaAmplitudeUnit.KelvinsPerMHz);
            entries.Add(AntennaAmplitudeUnit.DbAmps);
            entries.Add(AntennaAmplitudeUnit.DbAmpsPerMHz);
            return entries;
        }
        /// <summary>
        /// Three positions in top, middle, bottom order.
        /// </summary>
        public static List<object> ConstructYRefPositionEntries()
        {
            var entries = new List<object>();
            entries.Add(YRefPosition.Top);
            entries.Add(YRefPosition.Middle);
            entries.Add(YRefPosition.Bottom);
            return entries;
        }
        /// <summary>
        /// Builds a list of the microwave path values that are currently enabled
        /// </summary>
        /// <returns></returns>
        public static List<object> ConstructMicrowavePathControlEntries(IDataDictionary data)
        {
            // Paths are checked in a fixed order, Standard, LowNoise, then
            // MicrowavePreselectBypass, so the list keeps that order. If none is enabled the list
            // comes back empty. FullBypass is never added here.
            var entries = new List<object>();

            if (MicrowavePathStateUtility.GetStdPathEnabled(data))
            {
                entries.Add(MicrowavePathEnum.Standard);
            }
            if (MicrowavePathStateUtility.GetLnpPathEnabled(data))
            {
                entries.Add(MicrowavePathEnum.LowNoise);
            }
            if (MicrowavePathStateUtility.GetMpbPathEnabled(data))
            {
                entries.Add(MicrowavePathEnum.MicrowavePreselectBypass);
            }

            return entries;
        }

        public static Dictionary<object, LabelProvider> ConstructPreampEntries(IDataDictionary data)
        {
            // Both frequency strings are formatted once here and captured by the label lambdas.
            // Later label calls reuse these texts, but the display names are read again on each
            // call.
            var platformDatabase = data.SafeGet<Hashtable>("PlatformDatabase");
            var dict = new Dictionary<object, LabelProvider>();

            var maxFreqStr = string.Format("[{0}]", GetPreampMaxFreqStr(platformDatabase));
            var preampLowBandMaxFreqStr = string.Format("[{0}]", GetPreampLowBandMaxFreqStr(platformDatabase));
            // The long label is two lines, the band name, then the limit in brackets, for example
            // name, CR LF, "[7.0 GHz]". The short label is the name alone.
            dict.Add(PreampBand.Low, new LabelProvider
            {
                LabelFunc = () => EnumDisplayNames.PreampLowBand + "\r\n" + preampLowBandMaxFreqStr,
                ShortLabelFunc = () => EnumDisplayNames.PreampLowBand
            });
            dict.Add(PreampBand.Full,  new LabelProvider
            {
                LabelFunc = () => EnumDisplayNames.PreampFullRange + "\r\n" + maxFreqStr,
                ShortLabelFunc = () => EnumDisplayNames.PreampFullRange
            });
            return dict;
        }

        public static string GetPreampLowBandMaxFreqStr(Hashtable platformDatabase)
        {
            var retVal = string.Empty;
            // The stored value is unboxed straight to double, so the PreampLowBandMaxFreq entry
            // has to be a boxed double. A missing entry or any other type throws instead of giving
            // an empty string.
            var preampLowBandMaxFreq = new FrequencyParameter()
            {
                FormatString = "{0:A3}Hz",
                Value = (double)platformDatabase["PreampLowBandMaxFreq"],
            };

            // FormattedValue applies the "{0:A3}Hz" pattern to the value set above; the initial
            // empty string is always replaced.
            retVal = preampLowBandMaxFreq.FormattedValue;
            return retVal;
        }

        public static string GetPreampMaxFreqStr(Hashtable platformDatabase)
        {
            var retVal = string.Empty; 
            // Same pattern as GetPreampLowBandMaxFreqStr, but it reads the PreampMaxFreq entry.
            var preampMaxFreq = new FrequencyParameter()
                                  {
                                      FormatString = "{0:A3}Hz",
                                      Value = (double) platformDatabase["PreampMaxFreq"],
                                  };

            retVal = preampMaxFreq.FormattedValue;

            // The formatted text is replaced by a fixed "7.0 GHz" only when the system model
            // equals the literal checked and the stored value is exactly 7.5e9 (an exact double
            // comparison). Every other case keeps the formatted value.
            var sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            if(sysApp.Model == "N9010A" && preampMaxFreq.Value == 7.5e9)
            {
                retVal = "7.0 GHz";
            }
            return retVal;
        }

        public static Dictionary<object, LabelProvider> ConstructPreAdjustClipEntries(IDataDictionary data)
        {
            var dict = new Dictionary<object, LabelProvider>();
            
            // None, shown as Off, is always the first entry whatever the hardware.
            dict.Add(PreAdjustAttenMethod.None,
                new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff });

            var platformDatabase = HardwareAvailabilityUtils.GetPlatformDatabase(data);
            // A single-attenuator platform gets two choices, Off and On, with On mapped to
            // Electrical. Otherwise there are three: Off, Electrical and Combined, using their own
            // labels.
            bool isSingleAtten = HardwareAvailabilityUtils.IsSingleAtten(platformDatabase);

            if (isSingleAtten)
            {
                dict.Add(PreAdjustAttenMethod.Electrical,
                    new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOn });
            }
            else
            {
                dict.Add(PreAdjustAttenMethod.Electrical,
                    new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.PreAdjustAttenElecUxa });
                dict.Add(PreAdjustAttenMethod.Combined,
                    new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.PreAdjustAttenCombinedUxa });
            }

            return dict;
        }

        /// <summary>
        /// Returns a dictionary containing valid entries for the 'Pre-Adjust' settings
        /// </summary>
        /// <returns>Dictionary</returns>
        public static Dictionary<object, LabelProvider> ConstructPreAdjustClipEntriesForPowerRange(IDataDictionary data)
        {
            // Always the same two choices, None as Off and Electrical as On; the result does not
            // depend on the hardware.
            var dict = new Dictionary<object, LabelProvider>();

            dict.Add(PreAdjustAttenMethod.None,
                new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOff });

            dict.Add(PreAdjustAttenMethod.Electrical,
                new LabelProvider { EnumToLabelFunc = EnumDisplayNames.Methods.CommonOn });

            return dict;
        }

        /// <summary>
        /// Returns true when the preselector control should be editable; the local isreadonly is
        /// negated on return. A null parameter counts as false or not set.
        /// </summary>
        public static bool IsPreselReadonly(IBooleanParameter isBandZero, IIntParameter bandlock,
            IBooleanParameter isHyraxBand, IEnumParameter microwavePathCtrl, IBooleanParameter spectrogramViewOn)
        {
            bool isreadonly = false;
            // Band zero is read-only only when bandlock is exactly 1. Example: isBandZero true and
            // bandlock 0 gives isreadonly false, so the method returns true.
            if (isBandZero != null && isBandZero.Value)
            {
                isreadonly = (bandlock != null && bandlock.Value == 1);
            }
            else if (isHyraxBand != null && isHyraxBand.Value)
            {
                isreadonly = false;
            }
            else
            {
                // Reached when neither band-zero nor the hyrax band flag is set. Example: both
                // false, path Standard, spectrogram off, so isreadonly stays true and the method
                // returns false.
                isreadonly = true;
            }

            // Preselector bypass paths and the spectrogram view change the result
            if (isreadonly)
            {
                // The path only counts while the parameter is enabled; either bypass value makes
                // the control editable again.
                if (microwavePathCtrl != null && microwavePathCtrl.Enabled && ((MicrowavePathEnum)microwavePathCtrl.Value == MicrowavePathEnum.MicrowavePreselectBypass || (MicrowavePathEnum)microwavePathCtrl.Value == MicrowavePathEnum.FullBypass))
                {
                    isreadonly = false;
                }
                else if (spectrogramViewOn != null && spectrogramViewOn.Value)
                {
                    isreadonly = false;
                }
            }

            return !isreadonly;
        }

        public static bool IsMicrowavePathEnabled(IDataDictionary data, IEnumParameter microwavePathCtrl)
        {
            // Updates the enabled state first and then reads Enabled, so the result reflects what
            // that call just set. Reading Enabled before the call would give the earlier state.
            MicrowavePathStateUtility.SetPersistentEnabledStates(data, microwavePathCtrl);
            return microwavePathCtrl.Enabled;
        }

        public static bool IsAttenuationAvailable(IDataDictionary dictionary)
        {
            var platformDatabase = dictionary.SafeGet<Hashtable>("PlatformDatabase");
            // Unboxes the AttenAvailable entry straight to bool, so the platform database must
            // hold a boxed bool under that key.
            var isAvailable = (bool)platformDatabase["AttenAvailable"];
            return isAvailable;
        }

        /// <summary>
        /// Produces text such as "(-10 dBm @ 50 Ω)". The dBm figure is rounded to a whole number
        /// with Math.Round, so -10.4 becomes -10.
        /// </summary>
        public static string GetDBmEquivalent(BbiqGainRange rangeValue)
        {
            StringBuilder sb = new StringBuilder("(");
            var dbmValue = (int)Math.Round(BBIQGainRangeDBmParameter.BbiqGainRangeToDBm(rangeValue));
            sb.Append(dbmValue);
            sb.Append(" dBm");
            sb.Append(" @ ");

            var ohms = BBIQGainRangeDBmParameter.BbiqReferenceZ.Value;
            // Picks the unit by size. Exactly 1,000,000 gives "1 MΩ". 2,500,000 gives "2.5 MΩ".
            // 1,500 gives "1.5 kΩ". 1,000 gives "1 kΩ", because "##0.#" drops a zero fraction. 50
            // gives "50 Ω".
            if (ohms == 1000000)
            {
                sb.Append("1");
                sb.Append(OneMegaOhmWithSpace);
            }
            else if (ohms >= 1000000)
            {
                // "##0.#" keeps at most one decimal and uses the current culture's separator, so
                // 1,234 ohms is shown as "1.2 kΩ".
                sb.AppendFormat("{0:##0.#}", ohms / 1000000.0);
                sb.Append(OneMegaOhmWithSpace);
            }
            else if (ohms >= 1000)
            {
                sb.AppendFormat("{0:##0.#}", ohms / 1000.0);
                sb.Append(OneKiloOhmWithSpace);
            }
            else
            {
                sb.AppendFormat("{0:##0}", ohms);
                sb.Append(OhmSymbolWithSpace);
            }

            sb.Append(")");
            return sb.ToString();
        }

        public static ValueModifier<ParamValue> GenerateBbiqActiveModifier
        (
            SupportedInputParameter supportedInput,
            IEnumParameter inputPort
        )
        {
            // The lambda makes the value read-only while BBIQ is active. supportedInput and
            // inputPort are passed alongside it, the same parameters the lambda reads, as with the
            // other modifiers in this file.
            var vm = new ValueModifier<ParamValue>(
                (pv) => pv.IsReadOnly = HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort),
                                    supportedInput, inputPort);
            return vm;
        }

        /// <summary>
        /// Nothing is added when no preamp is present. Otherwise the band control is added before
        /// the on/off control.
        /// </summary>
        public static void AddInternalPreampButtonsIfNecessary(ViewData viewData, IDataDictionary data, ValuesInfo info)
        {
            if (HardwareAvailabilityUtils.IsPreampPresent(data))
            {
                AddInternalPreampBand(viewData, data, info);
                AddInternalPreamp(viewData, data, info);
            }
        }

        private static void AddInternalPreampBand(ViewData viewData, IDataDictionary data, ValuesInfo info)
        {
            var mp = new MappedParameter(data, info);
            var supportedInput = data.SafeGet<SupportedInputParameter>("SupportedInputs");
            var inputPort = data.SafeGet<IEnumParameter>("Input Port");


            // Runs only if InternalPreampBand has a label dictionary in info, which
            // AddDefaultKeyMapCommon adds.
            if (mp.ItemExistsEnumTypeDictionary("InternalPreampBand"))
            {
                // The modifier and disabled message below read this parameter and the BBIQ state.
                // The band becomes read-only when the internal preamp is not enabled or when BBIQ
                // is active.
                var internalPreamp = mp.GetParameter("InternalPreamp") as IBooleanParameter;
                Func<string> label = SoftpanelResources.Methods.InternalPreampSingleLine;
                // A label supplied in info.LabelFuncs takes priority over the single-line default.
                if (info.LabelFuncs.ContainsKey("InternalPreampBand"))
                {
                    label = info.LabelFuncs["InternalPreampBand"];
                }
                viewData.AddValue(new EnumParamValue(data, "InternalPreampBand", info.EnumTypeDictionary["InternalPreampBand"], info.KeyMap)
                {
                    LabelFunc = label,

                    Modifier = new ValueModifier<ParamValue>(
                        (pv) =>
                            pv.IsReadOnly = !internalPreamp.Enabled
                                         || HardwareAvailabilityUtils.BbiqActive(supportedInput, inputPort),
                        internalPreamp, supportedInput, inputPort),
                    DisabledMessageFunc =
                        () => !HardwareAvailabilityUtils.BbiqActive(
                                supportedInput,
                                inputPort)
                            ? Agilent.SA.Application.ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.FeatureUnavailableForThisRangeError)
                            : string.Format(SoftpanelResources.NotAvailableInBBIQMessage,
                                SoftpanelResources.SignalPath)

                });
            }
            // The scan variant relies on info already holding "Current Scan Range" and
            // "InternalPreampBandScan" in KeyMap, EnumTypeDictionary and LabelFuncs. These
            // indexers are read directly and throw if a key is absent.
            if (mp.ItemExistsEnumTypeDictionary("InternalPreampBandScan"))
            {
                var scanRange = data.SafeGet<IIntParameter>(info.KeyMap["Current Scan Range"]);

                // Shows the scan range caption, a newline, then the range word and number, for
                // example the caption, newline, then the range word and 2.
                viewData.AddValue(new ComputedValue<string>(data, "Current Scan Range",
                    true, scanRange)
                {
                    GetFunction = () => string.Format("{0}:\n{1} {2}",
                    SoftpanelResources.CurrentScanRange,
                    SoftpanelResources.Range,
                    scanRange.Value)
                });

                // Scan range numbers start at 1 while the array index starts at 0, so range 1 uses
                // element 0. The modifier follows scanRange, so ActiveIndex moves when another
                // range is chosen.
                viewData.AddValue(new EnumParamValue(data.SafeGet<EnumParameterArray>(info.KeyMap["InternalPreampBandScan"]),
                    scanRange.Value - 1, typeof(PreampBand),
                    info.EnumTypeDictionary["InternalPreampBandScan"],
                    "InternalPreampBandScan")
                {
                    LabelFunc = info.LabelFuncs["InternalPreampBandScan"],
                    Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = scanRange.Value - 1, scanRange)
                });
            }
        }

        private static void AddInternalPreamp(ViewData viewData, IDataDictionary data, ValuesInfo info)
        {
            var mp = new MappedParameter(data, info);

            var supportedInput = data.SafeGet<SupportedInputParameter>("SupportedInputs");
            var inputPort = data.SafeGet<IEnumParameter>("Input Port");

            // Unlike the band control, this one has no read-only modifier; only the disabled
            // message depends on BBIQ. That message is the range-unavailable error when BBIQ is
            // off and the BBIQ signal-path message when it is on.
            if (mp.ItemExists("InternalPreamp"))
            {
                viewData.AddValue(new BooleanParamValue(data, "InternalPreamp", info.KeyMap) 
                {
                    InitLabelType = BoolLabelType.Off_On,
                    DisabledMessageFunc =
                        () => !HardwareAvailabilityUtils.BbiqActive(
                                supportedInput,
                                inputPort)
                                    ? Agilent.SA.Application.ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.FeatureUnavailableForThisRangeError)
                                    : string.Format(SoftpanelResources.NotAvailableInBBIQMessage,
                                        SoftpanelResources.SignalPath)
                });
            }
            // The per-range on/off array is added only when InternalPreampScan exists. It reads
            // "Current Scan Range" from info.KeyMap directly, so that key must already be mapped.
            if (mp.ItemExists("InternalPreampScan"))
            {
                var scanRange = data.SafeGet<IIntParameter>(info.KeyMap["Current Scan Range"]);

                // The same 1-based to 0-based shift applies here, so range 3 reads element 2; the
                // modifier moves the value to the range selected later.
                viewData.AddValue(new BooleanParamValue(
                                      data.SafeGet<BooleanParameterArray>(info.KeyMap["InternalPreampScan"]),
                                      scanRange.Value - 1, "InternalPreampScan") {InitLabelType = BoolLabelType.Off_On,
                                      Modifier = new ValueModifier<ParamValue>(pv => pv.ActiveIndex = scanRange.Value - 1, scanRange)});
            }
        }
    }
}
