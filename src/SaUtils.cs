/*
 * Builds the softpanel parameter objects that tie named entries of an IDataDictionary to localized
 * labels, along with two helpers that read trace state from the same dictionary or adjust how
 * sweep time is shown. Each builder pairs one data key with a map from enum values to label
 * providers, then sets an overall label and, where a ValuesInfo is given, a visibility taken from
 * ValueUtils.IsKeyVisible. The label text is held in lambdas, so each resource string is looked up
 * when the label is read rather than when the object is built. The optional ValuesInfo is how a
 * caller changes visibility, the Swept IF Gain title, or sweep-time behaviour without changing
 * these builders.
 */
using Agilent.SA.Measurements.TxSpur;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SaUtils
    {
        /// <summary>
        /// The value map holds three averaging choices. Only these enum values get a label from
        /// this map.
        /// </summary>
        public static EnumParamValue GetAverageTypeValue(IDataDictionary data, ValuesInfo info = null)
        {
            var enumValue = new EnumParamValue(
                data: data,
                key: "Average Type",
                valueMap: new Dictionary<object, LabelProvider>
                {
                    { AverageType.LogPwrVideo, new LabelProvider { LabelFunc = () => SoftpanelResources.Methods.LogPwrVideo } },
                    { AverageType.PowerRMS,    new LabelProvider { LabelFunc = () => SoftpanelResources.Methods.PowerRMS } },
                    { AverageType.Voltage,     new LabelProvider { LabelFunc = () => SoftpanelResources.Methods.Voltage } },
                })
            {
                // The title is always the fixed resource here, and passing a ValuesInfo changes
                // only visibility.
                LabelFunc = () => SoftpanelResources.Methods.AverageType,
                IsVisible = ValueUtils.IsKeyVisible("Average Type", info),
            };

            return enumValue;
        }

        /// <summary>
        /// Each of the three choices carries a note next to its label, so the list shows the
        /// accuracy or noise trade-off beside the name.
        /// </summary>
        public static EnumParamValue GetAdcDitherValue(IDataDictionary data, ValuesInfo info = null)
        {
            EnumParamValue enumValue = new EnumParamValue(
               data: data,
               key: "Adc Dither",
               valueMap: new Dictionary<object, LabelProvider>
               {
                    {
                        OnOffHighAuto.High,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.High,
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestLogAccy(),
                        }
                    },
                    {
                        OnOffHighAuto.Auto,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.Medium,
                            LabelNoteFunc = () => SoftpanelResources.Methods.LogAccy,
                        }
                    },
                    {
                        OnOffHighAuto.Off,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.Off(),
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestNoise(),
                        }
                    },
               })
            {
                LabelFunc = () => SoftpanelResources.Methods.AdcDither,
                IsVisible = ValueUtils.IsKeyVisible("Adc Dither", info),
            };

            return enumValue;
        }

        /// <summary>
        /// This is the only builder here whose title the caller can replace through ValuesInfo.
        /// </summary>
        public static EnumParamValue GetSweptIFGainValue(IDataDictionary data, ValuesInfo info = null)
        {
            EnumParamValue enumValue = new EnumParamValue(
                data: data,
                key: "Swept IF Gain",
                valueMap: new Dictionary<object, LabelProvider>
                {
                    {
                        LowHigh.Low,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.LowGain,
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestforLargeSignals1,
                        }
                    },
                    {
                        LowHigh.High,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.HighGain,
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestNoiseLevelSupp,
                        }
                    },
                })
            {
                // A ValuesInfo entry under "Swept IF Gain" wins over the default title. With no
                // info, or no such key, the SweptIfGain resource is used instead.
                LabelFunc = info != null && info.LabelFuncs.ContainsKey("Swept IF Gain") ? info.LabelFuncs["Swept IF Gain"] : () => SoftpanelResources.Methods.SweptIfGain,
                IsVisible = ValueUtils.IsKeyVisible("Swept IF Gain", info),
            };

            return enumValue;
        }

        /// <summary>
        /// Its notes reuse the large-signal and noise-level notes from the swept gain map, and
        /// Autorange is the third, extra choice.
        /// </summary>
        public static EnumParamValue GetFFTIFGainValue(IDataDictionary data, ValuesInfo info = null)
        {
            EnumParamValue enumValue = new EnumParamValue(
                data: data,
                key: "FftIFGain",
                valueMap: new Dictionary<object, LabelProvider>
                {
                    {
                        FftIfGainUI.Autorange,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.Autorange,
                            LabelNoteFunc = () => SoftpanelResources.Methods.SlowerFollowsSignals1,
                        }
                    },
                    {
                        FftIfGainUI.LowGain,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.LowGain,
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestforLargeSignals1,
                        }
                    },
                    {
                        FftIfGainUI.HighGain,
                        new LabelProvider
                        {
                            LabelFunc = () => SoftpanelResources.Methods.HighGain,
                            LabelNoteFunc = () => SoftpanelResources.Methods.BestNoiseLevelSupp,
                        }
                    },
                })
            {
                // Unlike the swept variant, this title cannot be overridden, and "FftIFGain" is
                // both the data key and the visibility key.
                LabelFunc = () => SoftpanelResources.Methods.FftIFGain,
                IsVisible = ValueUtils.IsKeyVisible("FftIFGain", info),
            };

            return enumValue;
        }

        /// <summary>
        /// Takes no ValuesInfo, so no visibility rule is set here.
        /// </summary>
        public static EnumParamValue GetDemodTypeValue(IDataDictionary data)
        {
            // The order of this list is the order handed to the value, and only these four
            // demodulation types are offered.
            List<object> availableDemodTypes = new List<object>
            {
                DemodType.Off,
                DemodType.AMPeak,
                DemodType.AVGAMPM,
                DemodType.FMWideNarrow,
            };

            // This passes a plain value list with labelOverrides set to null instead of a label
            // map, so the choice names come from EnumParamValue itself.
            EnumParamValue enumValue = new EnumParamValue(
               data: data,
               key: "DemodType",
               valueList: availableDemodTypes,
               labelOverrides: null)
            {
                LabelFunc = () => SoftpanelResources.Methods.DemodType,
            };

            return enumValue;
        }

        /// <summary>
        /// Returns null when the dictionary has no "ACPEnhancedDynamicRange" entry, or when that
        /// entry is not an IBooleanParameter, so callers must check the result before using it.
        /// </summary>
        public static BooleanParamValue GetACPEnhancedDynamicRange(IDataDictionary data, ValuesInfo info = null)
        {
            // Use feature detection instead to see if this value is valid.
            IBooleanParameter dataItemBool = data.Contains("ACPEnhancedDynamicRange") ? data["ACPEnhancedDynamicRange"] as IBooleanParameter : null;
            BooleanParamValue boolValue = null;
            if (dataItemBool != null)
            {
                // The title is the ACPEnhancedDynamicRange resource, and the true and false states
                // show the shared On and Off texts.
                boolValue = new BooleanParamValue(dataItemBool)
                {
                    LabelFunc = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ACPEnhancedDynamicRange,
                    TrueLabelFunc = () => SoftpanelResources.Methods.On(),
                    FalseLabelFunc = () => SoftpanelResources.Methods.Off(),
                };
            }

            return boolValue;
        }

        public static EnumParamValue GetNoiseSourceValue(IDataDictionary data, ValuesInfo info = null)
        {
            // These label providers are built straight from EnumDisplayNames entries instead of
            // using a LabelFunc lambda like the other builders.
            Dictionary<object, LabelProvider> enumMap = new Dictionary<object, LabelProvider>
                {
                    { NoiseSourceEnumType.NoiseSourceNormal, new LabelProvider(EnumDisplayNames.Methods.Normal) },
                    { NoiseSourceEnumType.NoiseSourceSNS, new LabelProvider(EnumDisplayNames.Methods.NoiseSourceSNS) },
                };

            // Visibility follows the "NoiseSourceType" key in the optional ValuesInfo.
            EnumParamValue enumValue = new EnumParamValue(
                data: data,
                key: "NoiseSourceType",
                valueMap: enumMap)
            {
                LabelFunc = () => SoftpanelResources.Methods.NoiseSource,
                IsVisible = ValueUtils.IsKeyVisible("NoiseSourceType", info),
            };

            return enumValue;
        }


        /// <summary>
        /// Returns true only when both checks pass: the spectrogram result state is on, and the
        /// current axis-type selection equals val.
        /// </summary>
        public static bool IsTraceMarker(IDataDictionary data, TraceSelectionAxisType val)
        {
            // See whether we are in the log or linear plane, and if so what is selected
            IEnumParameter tsat = data.SafeGet<IEnumParameter>("TraceSelectionAxisType");
            IBooleanParameter spectrogramResultState = data.SafeGet<IBooleanParameter>("SpectrogramResultState");
            bool IsTraceMarker = false;
            // A spectrogram state of false makes the result false whatever axis is selected, for
            // example a selection equal to val with the spectrogram off.
            if ((spectrogramResultState.Value == true) && ((TraceSelectionAxisType)tsat.Value == val))
            {
                IsTraceMarker = true;
            }

            return IsTraceMarker;
        }

        /// <summary>
        /// Changes nothing unless stepped-buckets mode is supported. In that case info is
        /// dereferenced, so it must not be null.
        /// </summary>
        public static void SetSweepTimePorperty(IDataDictionary data, ValuesInfo info)
        {
            if (InputOutputUtility.IsSteppedBucketsModeSupported(data))
            {
                // The modifiers are stored under the keys they apply to, so they act when the
                // matching sweep-time values are built. The time is shown but cannot be edited,
                // and its Auto toggle is hidden.
                info.MiscItems.Add("SweepTime", new ValueModifier<ParamValue>(paramValue => paramValue.IsReadOnly = true));
                info.MiscItems.Add("SweepTimeAuto", new ValueModifier<ParamValue>(paramValue => paramValue.IsVisible = false));
            }
        }
    }
}
