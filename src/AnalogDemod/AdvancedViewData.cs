/*
 * Builds the advanced measurement-setup panel for analog demod as a flat list of parameter values
 * read from the measurement's data dictionary. The constructor adds every value in a fixed order;
 * most Add methods first check ValuesInfo.ExcludeKeys, so the calling measurement can drop
 * settings it does not support (AM drops far more of them than FM). The trigger-jitter value is
 * the only one whose state is recomputed, with its read-only flag following the current trigger
 * source.
 */
using System;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using SystemServices = Keysight.SA.Hooks.SystemServices;
using Keysight.XFramework;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Many of these parameters have been hidden from the user in past versions of the firmware.
    /// Display preference does not indicate if this is an option this is alway true/false.
    /// </summary>
    class AdvancedViewData : ViewData
    {
        /// <summary>
        /// Shared converter for the BLER block count, so that the number is shown in the same
        /// "blocks" unit that AddBlerBlockCount parses.
        /// </summary>
        private NumericConverter blockConverter = new NumericConverter(new Units("blocks"));
        public AdvancedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data are set again here because every Add method below reads Data,
            // which must point at this measurement's dictionary before the first value is built.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            // Modulation type and speaker control do not check ExcludeKeys, so they are added for
            // every measurement that uses this panel.
            AddModulationType();
            AddSpeakerControl();
            AddSinadBandwidth();
            AddAutoCarrierFreq();
            AddAutoCarrierPhase();
            AddAnalogOutScaleFactor();

            AddMonoSinadBandwidth();
            AddMpxSinadBandwidth();

            AddRefDeviation();
            AddBlerBlockCount();

            AddRemoveTriggerJitter();
        }

        private void AddModulationType()
        {
            // Shows its boolean as an On/Off label under the periodic-modulation caption.
            var pv = new BooleanParamValue(Data, "ModulationType")
                         {
                             InitLabelType = BoolLabelType.LabelOnOff,
                             LabelFunc = SoftpanelResources.Methods.SignalModulationIsPeriodic
                         };
            AddValue(pv);
        }

        private void AddSpeakerControl()
        {
            var pv = new BooleanParamValue(Data, "SpeakerControl")
                         {
                             InitLabelType = BoolLabelType.NoLabel,
                             LabelFunc = SoftpanelResources.Methods.DemodToSpeakerOneLine
                         };
            AddValue(pv);
        }

        private void AddSinadBandwidth()
        {
            // The exclusion key and the parameter key are the same string here, as in the other
            // Add methods, so a caller excludes a value by its data-dictionary name.
            if (ValuesInfo.ExcludeKeys.Contains("SINADBandwidth")) return;

            var nv = new NumericParamValue(Data, "SINADBandwidth") {LabelFunc = SoftpanelResources.Methods.SinadBandwidth};

            nv.Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
            AddValue(nv);
        }

        private void AddAutoCarrierFreq()
        {
            if (ValuesInfo.ExcludeKeys.Contains("AutoCarrierFrequency")) return;

            var pv = new BooleanParamValue(Data, "AutoCarrierFrequency")
                         {
                             InitLabelType = BoolLabelType.NoLabel,
                             LabelFunc = SoftpanelResources.Methods.AutoCarrierFreq
                         };

            AddValue(pv);
        }

        private void AddAutoCarrierPhase()
        {
            if (ValuesInfo.ExcludeKeys.Contains("AutoCarrierPhase")) return;

            var pv = new BooleanParamValue(Data, "AutoCarrierPhase")
                         {
                             InitLabelType = BoolLabelType.NoLabel,
                             LabelFunc = SoftpanelResources.Methods.AutoCarrierPhase
                         };

            AddValue(pv);
        }

        private void AddAnalogOutScaleFactor()
        {
            if (ValuesInfo.ExcludeKeys.Contains("AnalogOutScaleAdjustFactor")) return;

            var nv = new NumericParamValue(Data, "AnalogOutScaleAdjustFactor")
                         {
                             LabelFunc = SoftpanelResources.Methods.AnalogOutScaleAdj,
                             Units = Units.NoUnits
                         };

            AddValue(nv);
        }

        private void AddMonoSinadBandwidth()
        {
            // The key contains a space; the exclude lists in AmMeasViewData and FmMeasViewData use
            // this exact spelling, so changing it here would stop them from hiding it.
            if (ValuesInfo.ExcludeKeys.Contains("Mono Bandwidth")) return;

            var nv = new NumericParamValue(Data, "Mono Bandwidth") 
            {
                LabelFunc = SoftpanelResources.Methods.MonoSinadBW,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            };

            AddValue(nv);
        }

        private void AddMpxSinadBandwidth()
        {
            if (ValuesInfo.ExcludeKeys.Contains("MPX Bandwidth")) return;

            var nv = new NumericParamValue(Data, "MPX Bandwidth")
            {
                LabelFunc = SoftpanelResources.Methods.MpxSinadBW,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            };

            AddValue(nv);
        }

        private void AddRefDeviation()
        {
            if (ValuesInfo.ExcludeKeys.Contains("RefDeviation")) return;

            var nv = new NumericParamValue(Data, "RefDeviation")
            {
                LabelFunc = SoftpanelResources.Methods.RefDeviation,
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations)
            };

            AddValue(nv);
        }

        private void AddBlerBlockCount()
        {
            if (ValuesInfo.ExcludeKeys.Contains("BLERBlockCount")) return;

            // Combines the "blocks" unit suffix with blockConverter, so the count is entered and
            // shown in blocks instead of with no units.
            var nv = new NumericParamValue(Data, "BLERBlockCount")
            {
                LabelFunc = SoftpanelResources.Methods.BlerBlockCountOneLine,
                Units = Units.ParseWithoutSemantics(new[] { "blocks" }),
                Converter = blockConverter
            };

            AddValue(nv);
        }

        //We could use the above methods, but this has the unique
        //trigger logic where the legacy UI would not clear that bit out 
        //if the trigger was deselected.. this explains the odd looking code
        private void AddRemoveTriggerJitter()
        {
            if (ValuesInfo.ExcludeKeys.Contains("RemoveTriggerJitterState")) return;
            // Fetches the trigger source once, when the value is built; the modifier closure below
            // keeps reading this same parameter object.
            var trigger = Data.SafeGet<IEnumParameter>("TriggerSource");

            // Starts read-only, so the value stays locked until the modifier first runs against
            // the current trigger source.
            var jitterValue = new BooleanParamValue(Data, "RemoveTriggerJitterState")
                         {
                             InitLabelType = BoolLabelType.NoLabel, 
                             LabelFunc = () => "Demod Waveform\r\nTiming Adjust",
                             IsReadOnly = true,
                             Modifier = new ValueModifier<ParamValue>(pv =>
                                 {
                                     //!!Note: We need a USED for ExtInSingle to replace reading Value directly!!
                                     pv.IsReadOnly = (!trigger.Value.Equals(TriggerSource.ExtIn) &&
                                                      !trigger.Value.Equals(TriggerSource.ExtInMulti));
                                     // Raises a change notification so the panel picks up the new
                                     // read-only state.
                                     pv.NotifyChange();
                                 }, new Object[] { trigger })
                         };

            AddValue(jitterValue);
        }
    }
}
