/*
 * Static factories that bind single waveform parameters to a data dictionary by key and attach
 * labels, units, visibility and value labels, returning a parameter-value object for a panel to
 * show. Several keys match those mapped in WaveformSharedViewData, such as WAV_InfoBw and
 * WAV_IFGain. Each call creates a new object; nothing is cached between calls.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using System.Collections.Generic;

namespace Xsa.Presentation.Waveform
{
    public static class WaveformUtils
    {
        /// <summary>
        /// Measurement time: WAV_CaptureTime shown with time units.
        /// </summary>
        public static NumericParamValue GetCaptureTimeValue(IDataDictionary data, ValuesInfo info = null)
        {
            var digitalIfBw = new NumericParamValue(data, "WAV_CaptureTime", null);
            digitalIfBw.LabelFunc = SoftpanelResources.Methods.MeasTime;
            digitalIfBw.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
            return digitalIfBw;
        }

        /// <summary>
        /// Visibility follows whether arbitrary sample rate is available on the IF path; units are
        /// frequency terminations.
        /// </summary>
        public static NumericParamValue GetSampleRateValue(IDataDictionary data, ValuesInfo info = null)
        {
            var sampleRate = new NumericParamValue(data, "WAV_SampleRate", null);
            sampleRate.LabelFunc = SoftpanelResources.Methods.SampleRate;
            sampleRate.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            sampleRate.IsVisible = IFPathStateHelpers.IsArbitrarySampleRateAvailable;
            return sampleRate;
        }

        public static NumericParamValue GetDigitalIfBw(IDataDictionary data, ValuesInfo info = null)
        {
            var digitalIfBw = new NumericParamValue(data, "WAV_InfoBw", null);
            digitalIfBw.LabelFunc = SoftpanelResources.Methods.DigitalIFBw;
            digitalIfBw.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            return digitalIfBw;
        }

        /// <summary>
        /// Uses custom true and false labels from AdcDitherOn and AdcDitherOff instead of plain
        /// on/off text, and is visible only when ADC dither is available.
        /// </summary>
        public static BooleanParamValue GetAdcDitherStateValue(IDataDictionary data, ValuesInfo info = null)
        {
            var adcDither = new BooleanParamValue(data, "WAV_AdcDither", null, BoolLabelType.Custom);
            adcDither.LabelFunc = SoftpanelResources.Methods.AdcDither;
            adcDither.TrueLabelFunc = AdcDitherOn;
            adcDither.FalseLabelFunc = AdcDitherOff;
            adcDither.IsVisible = IFPathStateHelpers.IsAdcDitherAvailable;
            return adcDither;
        }

        /// <summary>
        /// Binds the LoDither key through the short boolean constructor and sets only its label.
        /// </summary>
        public static BooleanParamValue GetLoDitherStateValue(IDataDictionary data, ValuesInfo info = null)
        {
            var loDither = new BooleanParamValue(data, "LoDither");
            loDither.LabelFunc = SoftpanelResources.Methods.LoDither;
            return loDither;
        }

        /// <summary>
        /// Offers two mixing modes, NormalLock and Alternate, each labelled through its enum
        /// display name.
        /// </summary>
        public static EnumParamValue GetMixingMode(IDataDictionary data, ValuesInfo info = null)
        {
            var ifEnum = new EnumParamValue(
                dataDictionary: data,
                keyName: "LoMixingMode",
                values: new Dictionary<object, LabelProvider>
                    {
                        { ImageShiftMixingLockEnum.NormalLock, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.Normal } },
                        { ImageShiftMixingLockEnum.Alternate, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.Alternate } },
                    },
                others: null);

            ifEnum.LabelFunc = SoftpanelResources.Methods.MixingMode;

            return ifEnum;
        }

        /// <summary>
        /// Joins the On label and the best-log-accuracy note with one space; AdcDitherOff builds
        /// the Off counterpart the same way with the best-noise note.
        /// </summary>
        public static string AdcDitherOn()
        {
            return SoftpanelResources.Methods.On() + " " + SoftpanelResources.Methods.BestLogAccy();
        }

        public static string AdcDitherOff()
        {
            return SoftpanelResources.Methods.Off() + " " + SoftpanelResources.Methods.BestNoise();
        }

        /// <summary>
        /// Auto toggle for ADC dither, using auto-style labels.
        /// </summary>
        public static BooleanParamValue GetAdcDitherAutoValue(IDataDictionary data, ValuesInfo info = null)
        {
            return new BooleanParamValue(data, "WAV_AdcDitherAuto", BoolLabelType.Auto);
        }

        /// <summary>
        /// Three IF gain states, each with a label and a note: autorange, low gain and high gain.
        /// Uses the same WAV_IFGain key as the IfGainState mapping in the measurement bars, and is
        /// visible per IoUtils.IFGainIsAvailable.
        /// </summary>
        public static EnumParamValue GetIfGainStateValue(IDataDictionary data, ValuesInfo info = null)
        {
            var ifEnum = new EnumParamValue(
                data,
                "WAV_IFGain",
                new Dictionary<object, LabelProvider>
                    {
                        { AutoIfGainState.AutoGain, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.Autorange, LabelNoteFunc = SoftpanelResources.Methods.SlowerFollowsSignals1 } },
                        { AutoIfGainState.ForceLowIfGain, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.LowGain, LabelNoteFunc = SoftpanelResources.Methods.BestforLargeSignals1 } },
                        { AutoIfGainState.ForceHighIfGain, new LabelProvider() { LabelFunc = SoftpanelResources.Methods.HighGain, LabelNoteFunc = SoftpanelResources.Methods.BestNoiseLevelSupp } },
                    });

            ifEnum.LabelFunc = SoftpanelResources.Methods.IfGain;
            ifEnum.IsVisible = IoUtils.IFGainIsAvailable;
            return ifEnum;
        }
    }
}
