/*
 * Builds the advanced burst-sync setup values for a GSM measurement from parameters in the
 * measurement's DataDictionary, adding each one only if ValuesInfo allows it. Two gates are used.
 * Items guarded by ValuesInfoExcludes appear unless explicitly excluded, while items guarded by
 * ValuesInfoKeymapContains appear only when their key is in the key map. The time-slot-length
 * value is built by a static helper so other view data can create the same control.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    class GsmMeasSetupAdvBurstSyncViewData : ViewData
    {
        public GsmMeasSetupAdvBurstSyncViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Measurement and Data are set from meas before any value is added, so every Add call
            // below reads from meas.DataDictionary.
            Measurement = meas;
            Data = Measurement.DataDictionary;

            if (!ValuesInfoExcludes("Carrier"))
            {
                AddEnumValue("Carrier", typeof(GsmCarrier), () => SoftpanelResources.Methods.Carrier, null);
            }
            // The key-map key and the parameter name differ here, RfSyncDelay versus RFSyncDelay;
            // the reference power entries likewise map key-map names onto PvT_ parameter names.
            if (ValuesInfoKeymapContains("RfSyncDelay"))
            {
                AddNumericValue("RFSyncDelay", UnitTerminations.TimeUnits, () => SoftpanelResources.Methods.RfSyncDelay());
            }
            if (!ValuesInfoExcludes("BurstAlign"))
            {
                AddEnumValue("BurstAlign", typeof(GsmBurstAlign), () => SoftpanelResources.Methods.BurstAlign);
            }
            if (!ValuesInfoExcludes("FreqErrorTolRange"))
            {
                AddEnumValue("FreqErrorTolRange", typeof(FreqErrorTolRange), () => SoftpanelResources.Methods.FreqErrorTolRange);
            }
            if (!ValuesInfoExcludes("DroopComp"))
            {
                AddOnOffValue("DroopComp", () => SoftpanelResources.Methods.DroopCompensation);
            }
            if (!ValuesInfoExcludes("AdvancedBurstSyncSetup"))
            {
                // A command entry built with a null second argument; only its label is set here.
                var commandEx = new ActionValue("AdvancedBurstSyncSetup", null);
                commandEx.LabelFunc = SoftpanelResources.Methods.AdvancedBurstSyncSetup;
                AddValue(commandEx);
            }
            if (ValuesInfoKeymapContains("ReferencePowerLabel"))
            {
                // A label-only row for the reference power group; it binds to no parameter.
                var referencePowerLabel = new LocalLabel("ReferencePowerLabel");
                referencePowerLabel.LabelFunc = SoftpanelResources.Methods.ReferencePower;
                AddValue(referencePowerLabel);
            }
            if (ValuesInfoKeymapContains("ReferencePowerType"))
            {
                AddEnumValue("PvT_MaskRefPowerType", typeof(GsmMaskRefPowerType), () => SoftpanelResources.Methods.ReferencePowerType);
            }
            if (ValuesInfoKeymapContains("ReferencePower"))
            {
                // Built directly rather than through AddNumericValue so the key map and the false
                // flag can be passed; it is restricted to dBm units.
                var boolValue = new NumericParamValue(Data, "PvT_MaskRefPower", info.KeyMap, false);
                boolValue.LabelFunc = SoftpanelResources.Methods.ReferencePower;
                boolValue.Units = UnitTerminations.DbmOnlyUnits;
                AddValue(boolValue);
            }
            if (ValuesInfoKeymapContains("ReferencePowerAuto"))
            {
                AddAutoManualValue("PvT_MaskRefPowerAuto", null);
            }
            if (ValuesInfoKeymapContains("ReferencePowerOffset"))
            {
                AddNumericValue("PvT_MaskRefOffset", UnitTerminations.DbUnits, () => SoftpanelResources.Methods.ReferencePowerOffset);
            }
            if (ValuesInfoKeymapContains("TimeslotLength"))
            {
                var boolValue = CreateTimeSlotLengthParamValue(Data, info);
                AddValue(boolValue);
            }
        }

        internal static EnumParamValue CreateTimeSlotLengthParamValue(IDataDictionary data, ValuesInfo valuesInfo)
        {
            // Only two choices are offered, Even and NotEven, each paired with its display label.
            var enumDict = new Dictionary<object, LabelProvider>();
            enumDict.Add(GsmTimeSlotLength.Even, new LabelProvider(EnumDisplayNames.Methods.Even));
            enumDict.Add(GsmTimeSlotLength.NotEven, new LabelProvider(EnumDisplayNames.Methods.NotEven));
            var boolValue = new EnumParamValue(data, "PvT_TimeSlotLength", enumDict, valuesInfo.KeyMap);
            boolValue.LabelFunc = SoftpanelResources.Methods.TimeslotLength;
            return boolValue;
        }
    }
}
