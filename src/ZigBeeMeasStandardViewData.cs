/*
 * Builds softpanel values for picking a digital demod radio standard and for presetting the
 * measurement to one of six profiles. The constructor adds a radio-standard selector and then six
 * preset actions: three shown while the standard is ZigBee and three while it is Z-Wave. Each
 * action writes one fixed configuration to the preset-to parameter in the measurement's data
 * dictionary. The static helper merges a new instance into existing view data, reusing its
 * measurement, values info and service context.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using static Agilent.SA.Names;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using System.Linq;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class ZigBeeMeasStandardViewData : ViewData
    {
        public ZigBeeMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            // Data must be set before the two Add calls below, since both read parameters from it.
            Data = Measurement.DataDictionary;

            AddRadioStandard();
            AddPresetStd();
        }

        private void AddRadioStandard()
        {
            // When the caller excludes the radio-standard key, no selector is added and the method
            // returns early.
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RadioStandard))
            {
                return;
            }

            // Gives a label provider to only the two standards offered here, ZIGBEE and ZWAVE.
            var info = new Dictionary<object, LabelProvider>
            {
                {DigitalDemodRadioStandard.ZIGBEE, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.ZigBeeStdNumber}},
                {DigitalDemodRadioStandard.ZWAVE, new LabelProvider {EnumToLabelFunc = EnumDisplayNames.Methods.ZWave}},
            };
            var val = new EnumParamValue(Data, Agilent.SA.Names.RadioStandard, info);
            val.LabelFunc = SoftpanelResources.Methods.RadioStd;
            AddValue(val);
        }

        private void AddPresetStd()
        {
            // Same exclusion test as the selector, so the preset actions are dropped together with
            // the selector they depend on.
            if (ValuesInfo.ExcludeKeys.Contains(Agilent.SA.Names.RadioStandard))
            {
                return;
            }

            // Fetched once and captured by every visibility lambda below, so each check reads the
            // parameter's value at the time it runs.
            var radio = Data.SafeGet<IEnumParameter>(Agilent.SA.Names.RadioStandard);

            // Zigbee profile 1
            var val = new ActionValue("DoPresetToStd1");
            val.LabelFunc = SoftpanelResources.Methods.ZigBeeProfile1;
            val.Action = OnPresetToStd1;
            // Sets the starting visibility from the current standard; the modifier built with
            // radio repeats the same test so the action can follow later changes of the standard.
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE, radio);

            AddValue(val);

            // Zigbee profile 2
            val = new ActionValue("DoPresetToStd2");
            val.LabelFunc = SoftpanelResources.Methods.ZigBeeProfile2;
            val.Action = OnPresetToStd2;
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE, radio);

            AddValue(val);

            // Zigbee profile 3
            val = new ActionValue("DoPresetToStd3");
            val.LabelFunc = SoftpanelResources.Methods.ZigBeeProfile3;
            val.Action = OnPresetToStd3;
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZIGBEE, radio);

            AddValue(val);

            // ZWAVE profile 1
            val = new ActionValue("DoPresetToStd4");
            val.LabelFunc = SoftpanelResources.Methods.ZWaveProfile1;
            val.Action = OnPresetToStd4;
            // Z-Wave actions use the ZWAVE test, so the ZigBee and Z-Wave groups are never visible
            // together; for example, with the standard at ZWAVE only actions 4 to 6 show, and with
            // any other standard none of the six show.
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE, radio);

            AddValue(val);

            // ZWAVE profile 2
            val = new ActionValue("DoPresetToStd5");
            val.LabelFunc = SoftpanelResources.Methods.ZWaveProfile2;
            val.Action = OnPresetToStd5;
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE, radio);

            AddValue(val);

            // ZWAVE profile 3
            val = new ActionValue("DoPresetToStd6");
            val.LabelFunc = SoftpanelResources.Methods.ZWaveProfile3;
            val.Action = OnPresetToStd6;
            val.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE;
            val.Modifier =
                new ValueModifier<ActionValue>(pv => pv.IsVisible = (DigitalDemodRadioStandard) radio.Value == DigitalDemodRadioStandard.ZWAVE, radio);

            AddValue(val);
        }

        private void OnPresetToStd1()
        {
            // Each OnPresetToStd handler only assigns its fixed configuration to the preset-to
            // parameter and does nothing more.
            var state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
            state.Value = DigitalDemodMeasConfig.ZIGBEE_17_1_V_6_1_0; 
        }

        private void OnPresetToStd2()
        {
            var state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
            state.Value = DigitalDemodMeasConfig.ZIGBEE_17_2_V_7_2_0;
            
        }

        private void OnPresetToStd3()
        {
            var state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
            state.Value = DigitalDemodMeasConfig.ZIGBEE_17_3_V_7_2_0;
        }

        private void OnPresetToStd4()
        {
           var  state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
           // Action 4 maps to the first Z-Wave configuration, so the action numbers run on across
           // both groups: 1 to 3 for ZigBee, 4 to 6 for Z-Wave.
           state.Value = DigitalDemodMeasConfig.ZWAVE_17_10_1;
        }

        private void OnPresetToStd5()
        {
            var state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
            state.Value = DigitalDemodMeasConfig.ZWAVE_17_10_2;
        }

        private void OnPresetToStd6()
        {
            var state = Data.SafeGet<IEnumParameter>(DigitalDemodPresetTo);
            state.Value = DigitalDemodMeasConfig.ZWAVE_17_10_3;
        }

        public static void AddMeasStandardViewData(ViewData viewData)
        {
            // Builds the extra values from the target's own measurement, values info and context,
            // so the same excluded keys apply to both, then merges them into viewData.
            viewData.Merge(new ZigBeeMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
