/*
 * Replaces the frequency view's parameter set with up to four LTE items: carrier reference
 * frequency, center frequency, its auto toggle and a center frequency offset. Each item is added
 * only when the values info key map has the key and the data holds the name that key maps to, so a
 * measurement lacking one of them simply omits it from the panel.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    internal class LteFreqViewData : FrequencyViewData
    {
        public LteFreqViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        protected override void AddParameters()
        {
            // A missing or empty key map adds nothing at all, and this override never calls the
            // base method.
            if (ValuesInfo.KeyMap == null || ValuesInfo.KeyMap.Count == 0) return;

            // One frequency unit set is shared by the three numeric items.
            Units unitsFreq = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            if (ValuesInfo.KeyMap.ContainsKey("CarrierRefFreq") && Data.Contains((string)ValuesInfo.KeyMap["CarrierRefFreq"]))
            {
                Func<string> lblFunc = SoftpanelResources.Methods.CarrierRefFreq;
                // A label function supplied in the values info under this key replaces the default
                // resource label; the two other numeric items follow the same pattern.
                if (ValuesInfo.LabelFuncs.ContainsKey("CarrierRefFreq")) lblFunc = ValuesInfo.LabelFuncs["CarrierRefFreq"];
                AddValue(new NumericParamValue(Data, "CarrierRefFreq", ValuesInfo.KeyMap, true) { LabelFunc = lblFunc, Units = unitsFreq });
            }

            if (ValuesInfo.KeyMap.ContainsKey("CenterFrequency") && Data.Contains((string)ValuesInfo.KeyMap["CenterFrequency"]))
            {
                Func<string> lblFunc = SoftpanelResources.Methods.CenterFrequency;
                if (ValuesInfo.LabelFuncs.ContainsKey("CenterFrequency")) lblFunc = ValuesInfo.LabelFuncs["CenterFrequency"];
                AddValue(new NumericParamValue(Data, "CenterFrequency", ValuesInfo.KeyMap, true) { LabelFunc = lblFunc, Units = unitsFreq });
            }

            // Like the others, this checks Data for the mapped name rather than for the key itself.
            if (ValuesInfo.KeyMap.ContainsKey("CenterFrequencyAuto") && Data.Contains((string)ValuesInfo.KeyMap["CenterFrequencyAuto"]))
            {
                // The auto toggle uses the Auto label type and gets no label function.
                AddValue(new BooleanParamValue(Data, "CenterFrequencyAuto", ValuesInfo.KeyMap, BoolLabelType.Auto));
            }

            if (ValuesInfo.KeyMap.ContainsKey("CenterFreqOffset") && Data.Contains((string)ValuesInfo.KeyMap["CenterFreqOffset"]))
            {
                Func<string> lblFunc = SoftpanelResources.Methods.CenterFreqOffset;
                if (ValuesInfo.LabelFuncs.ContainsKey("CenterFreqOffset")) lblFunc = ValuesInfo.LabelFuncs["CenterFreqOffset"];
                AddValue(new NumericParamValue(Data, "CenterFreqOffset", ValuesInfo.KeyMap, true) { LabelFunc = lblFunc, Units = unitsFreq });
            }
        }
    }
}
