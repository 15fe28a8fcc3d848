/*
 * Builds the CCDF measurement setup panel entirely in its constructor. It adds the counts, meas
 * cycles and meas interval values first. It then adds meas offset, IF gain auto/manual and IF gain
 * only when `MappedParameter.ItemExists` reports the mapped item. Next come the measurement
 * standard values through the overridable `AddMeasStandard`, and finally the auto-couple and
 * measurement preset actions. Which optional entries appear therefore depends on the keys the
 * caller put in `info`.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA;
using Agilent.SA.Types;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Ccdf
{
    public class CcdfMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// `AddMeasStandard` is virtual and is called from this constructor. In C#, an override
        /// runs before the derived constructor body, so an override must not rely on fields that
        /// the derived constructor sets.
        /// </summary>
        public CcdfMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // One `MappedParameter` over `Data` and `info` is shared by the three optional-entry
            // helpers below.
            MappedParameter mappedParameter = new MappedParameter(Data, info);
            this.AddValue(CcdfMeasSetupParameterUtils.GetCountsValue(Data, info));
            this.AddValue(CcdfMeasSetupParameterUtils.GetMeasCycleValue(Data, info));
            this.AddValue(CcdfMeasSetupParameterUtils.GetMeasIntervalValue(Data, info));

            // For example, `LteTddCcdfViewData` maps `"LTETDD_CCDF_Meas_Meas Offset"` and
            // `CaldemexCcdfViewData` does not, so only the LTE TDD panel can show meas offset.
            this.AddMeasOffset(info, mappedParameter);
            this.AddIfGainAutoManParameter(info, mappedParameter);
            this.AddIfGainParameter(info, mappedParameter);

            this.AddMeasStandard(this.Measurement, info, this.ServiceContext);

            // The auto-couple and preset action values are added last, after every parameter
            // value.
            this.AddValue(MeasSetupUtils.GetAutoCoupleValue(Data));
            this.AddValue(MeasSetupUtils.GetPresetValue(Data, "Measurement Preset Immediate Action"));
        }

        private void AddMeasOffset(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("LTETDD_CCDF_Meas_Meas Offset"))
            {
                NumericParamValue dv = new NumericParamValue(Data, "LTETDD_CCDF_Meas_Meas Offset", valuesInfo.KeyMap, true);
                dv.LabelFunc = SoftpanelResources.Methods.MeasOffset;
                // The meas offset is a time value, so it takes time unit terminations.
                dv.Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                AddValue(dv);
            }
        }

        private void AddIfGainAutoManParameter(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("IFGainAuto"))
            {
                // The value is constructed with the `OffOn` label type, and its `InitLabelType` is
                // then set to `ManAuto`.
                BooleanParamValue dv = new BooleanParamValue(Data, "IFGainAuto", valuesInfo.KeyMap, BoolLabelType.OffOn);
                dv.InitLabelType = BoolLabelType.ManAuto;
                dv.LabelFunc = SoftpanelResources.Methods.IfGain;
                AddValue(dv);
            }
        }

        private void AddIfGainParameter(ValuesInfo valuesInfo, MappedParameter mappedParameter)
        {
            if (mappedParameter.ItemExists("IFGain"))
            {
                this.AddValue(MeasSetupUtils.GetIFGainValue(Data));
            }
        }

        /// <summary>
        /// The default adds the WCDMA measurement standard values and then the radio standard enum,
        /// using a fresh `MappedParameter`. `ZigBeeMeasSetupViewData` overrides this, so neither of
        /// those is added for ZigBee.
        /// </summary>
        protected virtual void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
        {
            this.Merge(new WcdmaMeasStandardViewData(this.Measurement, info, this.ServiceContext));
            var mappedParameter = new MappedParameter(Data, info);
            this.AddRadioStandard(this.Data, mappedParameter);
        }

        /// <summary>
        /// Does nothing unless `data` contains the radio standard parameter. Each `RadioStandard`
        /// member listed gets its display label here. `Dictionary.Add` throws `ArgumentException`
        /// if the same member is added twice, so each member appears once.
        /// </summary>
        private void AddRadioStandard(IDataDictionary data, MappedParameter mappedParameter)
        {
            if (data.Contains(Names.RadioStandard))
            {
                Dictionary<object, LabelProvider> enumDictionary = new Dictionary<object, LabelProvider>();
                enumDictionary.Add(RadioStandard.None, new LabelProvider { Label = "None" });
                enumDictionary.Add(RadioStandard.Is95A, new LabelProvider { Label = "IS-95A" });
                enumDictionary.Add(RadioStandard.Jstd008, new LabelProvider { Label = "J-STD-008" });
                enumDictionary.Add(RadioStandard.Is95C, new LabelProvider { Label = "IS95C" });
                enumDictionary.Add(RadioStandard.Edge, new LabelProvider { Label = "GSM/EDGE" });
                enumDictionary.Add(RadioStandard.Wcdma3Gpp, new LabelProvider { Label = "W-CDMA" });
                enumDictionary.Add(RadioStandard.Cdma2000, new LabelProvider { Label = "cdma2000 1x" });
                enumDictionary.Add(RadioStandard.TdScdma, new LabelProvider { Label = "TD-SCDMA" });
                enumDictionary.Add(RadioStandard.Cdma2000Ev, new LabelProvider { Label = "1xEV-DO" });
                enumDictionary.Add(RadioStandard.Nadc, new LabelProvider { Label = "NADC" });
                enumDictionary.Add(RadioStandard.Pdc, new LabelProvider { Label = "PDC" });
                enumDictionary.Add(RadioStandard.Bluetooth, new LabelProvider { Label = "Bluetooth" });
                enumDictionary.Add(RadioStandard.Tetra, new LabelProvider { Label = "TETRA" });
                enumDictionary.Add(RadioStandard.Ieee80211A, new LabelProvider { Label = "802.11a" });
                enumDictionary.Add(RadioStandard.Ieee80211B, new LabelProvider { Label = "802.11b" });
                enumDictionary.Add(RadioStandard.Ieee80211G, new LabelProvider { Label = "802.11g" });
                enumDictionary.Add(RadioStandard.HiperLan2, new LabelProvider { Label = "HiperLAN/2" });
                enumDictionary.Add(RadioStandard.NicamLSecAm, new LabelProvider { Label = "L/SECAM/NICAM" });
                enumDictionary.Add(RadioStandard.NicamGPalB, new LabelProvider { Label = "G/PAL/NICAM" });
                enumDictionary.Add(RadioStandard.NicamIPalB, new LabelProvider { Label = "I/PAL/NICAM" });
                enumDictionary.Add(RadioStandard.FccPart15, new LabelProvider { Label = "FCC15 Subpart F" });
                enumDictionary.Add(RadioStandard.SdmbSystemE, new LabelProvider { Label = "S-DMB System E" });
                enumDictionary.Add(RadioStandard.MBOA, new LabelProvider { Label = "UWB Indoor" });

                // The enum value offers exactly the entries in this label table, under the radio
                // standard soft-key label.
                EnumParamValue dv = new EnumParamValue(data, Names.RadioStandard, enumDictionary);
                dv.LabelFunc = SoftpanelResources.Methods.RadioStd;
                AddValue(dv);
            }
        }
    }
}
