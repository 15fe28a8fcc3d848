/*
 * Builds the radio-standard part of digital demodulation setup: an enum selector for the Zigbee
 * and Z-Wave standards and six preset actions, three per standard, whose visibility follows the
 * selected standard. Pressing a preset writes a DigitalDemodMeasConfig value into the
 * DigitalDemodPresetTo parameter of the measurement's Data. The constructor stores the measurement
 * and its DataDictionary before calling the two adders, which both read Data. Both adders skip
 * everything when the RadioStandard key is excluded.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Keysight.XFramework;

namespace Xsa.Presentation.DDemod
{
    internal class MeasStandardViewData : ViewData
    {
        public MeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            // Measurement and Data are set here, before the adders run, because AddRadioStandard
            // and AddPresetStd both read this.Data.
            this.Measurement = meas;
            this.Data = this.Measurement.DataDictionary;

            AddRadioStandard();
            AddPresetStd();
        }

        private void AddRadioStandard()
        {
            if (this.ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RadioStandard))
                return;

            // Only these two standards get display labels; each uses an EnumToLabelFunc rather
            // than a fixed label.
            IDictionary<object, LabelProvider> measConfigLabels = new Dictionary<object, LabelProvider>();
            measConfigLabels.Add(Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.ZigBeeStdNumber });
            measConfigLabels.Add(Agilent.SA.Types.DigitalDemodRadioStandard.ZWave, new LabelProvider() { EnumToLabelFunc = EnumDisplayNames.Methods.ZWave });

            // The selector is keyed by RadioStandard, the same name AddPresetStd reads, so the
            // selected value here is what the preset visibility tests compare against.
            EnumParamValue enumParamValue = new EnumParamValue(this.Data, Agilent.SA.Names.RadioStandard, measConfigLabels)
            {
                LabelFunc = SoftpanelResources.Methods.RadioStd,
            };

            this.AddValue(enumParamValue);
        }

        private void AddPresetStd()
        {
            // This uses the same key as the selector, so the presets disappear together with it;
            // there is no separate key per preset.
            if (base.ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RadioStandard))
                return;
            #region Zigbee
            // The radio parameter is fetched once and captured by every visibility test below.
            Keysight.SA.Data.IEnumParameter radio = base.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.RadioStandard);
            // Each action sets IsVisible from the current standard at build time, and its
            // Modifier, given radio, re-runs the same comparison. With ZWave selected, Std1 to
            // Std3 are hidden and Std4 to Std6 are shown.
            ActionValue actionValue = new ActionValue("DoPresetToStd1")
            {
                LabelFunc = SoftpanelResources.Methods.ZigBeeProfile1,
                Action = this.OnPresetToStd1,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee; }, radio),
            };
            AddValue(actionValue);

            // The second Zigbee preset is identical to the first except for its key, label and
            // handler.
            actionValue = new ActionValue("DoPresetToStd2")
            {
                LabelFunc = SoftpanelResources.Methods.ZigBeeProfile2,
                Action = this.OnPresetToStd2,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee; }, radio),
            };
            AddValue(actionValue);

            actionValue = new ActionValue("DoPresetToStd3")
            {
                LabelFunc = SoftpanelResources.Methods.ZigBeeProfile3,
                Action = this.OnPresetToStd3,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.Zigbee; }, radio),
            };
            AddValue(actionValue);
            #endregion

            #region Zwave
            // The Z-Wave actions continue the numbering, so DoPresetToStd4 is Z-Wave profile 1 and
            // maps to ZWavePreset1 in OnPresetToStd4.
            actionValue = new ActionValue("DoPresetToStd4")
            {
                LabelFunc = SoftpanelResources.Methods.ZWaveProfile1,
                Action = this.OnPresetToStd4,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave; }, radio),
            };
            AddValue(actionValue);

            // Z-Wave entries test for ZWave instead of Zigbee, so the two groups are never shown
            // at once, because radio.Value equals at most one of the two.
            actionValue = new ActionValue("DoPresetToStd5")
            {
                LabelFunc = SoftpanelResources.Methods.ZWaveProfile2,
                Action = this.OnPresetToStd5,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave; }, radio),
            };
            AddValue(actionValue);

            actionValue = new ActionValue("DoPresetToStd6")
            {
                LabelFunc = SoftpanelResources.Methods.ZWaveProfile3,
                Action = this.OnPresetToStd6,
                IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave,
                Modifier = new ValueModifier<ActionValue>(f => { f.IsVisible = (Agilent.SA.Types.DigitalDemodRadioStandard)radio.Value == Agilent.SA.Types.DigitalDemodRadioStandard.ZWave; }, radio),
            };
            AddValue(actionValue);
            #endregion
        }

        /// <summary>
        /// Each handler looks up DigitalDemodPresetTo afresh and assigns one preset: Std1 to Std3
        /// map to Zigbee presets 1 to 3, and Std4 to Std6 map to Z-Wave presets 1 to 3.
        /// </summary>
        private void OnPresetToStd1()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZigbeePreset1;
        }
        private void OnPresetToStd2()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZigbeePreset2;
        }
        private void OnPresetToStd3()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZigbeePreset3;
        }
        private void OnPresetToStd4()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZWavePreset1;
        }
        private void OnPresetToStd5()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZWavePreset2;
        }
        /// <summary>
        /// Adding a preset takes a new ActionValue key, label, visibility test and handler that
        /// follow the pattern of these six.
        /// </summary>
        private void OnPresetToStd6()
        {
            Keysight.SA.Data.IEnumParameter paramPreset = this.Data.SafeGet<Keysight.SA.Data.IEnumParameter>(Agilent.SA.Names.DigitalDemodPresetTo);
            paramPreset.Value = Agilent.SA.Types.DigitalDemodMeasConfig.ZWavePreset3;
        }
    }
}
