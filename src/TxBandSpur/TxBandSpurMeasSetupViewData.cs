/*
 * Builds the setup settings for the Tx band spur measurement: it merges the shared setup values
 * and the GSM radio and carrier view data, then adds its own entries for average type, measurement
 * type, custom Tx band edges and the limit. Each entry wraps a parameter of the measurement data,
 * found by key, and takes its label from the softpanel resources. The two custom band edges are
 * elements of one frequency list, each with its own shadow parameter. The limit value's units
 * follow the limit type: a modifier tied to the type parameter swaps the unit terminations and
 * then raises a change notification.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.TxSpur;
using Agilent.SA.Utils;
using Xsa.Presentation.Common.ViewData;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.TxBandSpur
{
    internal class TxBandSpurMeasSetupViewData : MeasSetupViewData
    {
        public TxBandSpurMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext context)
            : base(meas, info, context)
        {
            Merge(new MeasSetupSettingsViewData(meas, info, context));
            Merge(new GsmMeasSetupSettingsViewData(meas, info, context));
            Merge(new GsmMeasSetupRadioViewData(meas, info, context, true));
            Merge(new GsmMeasSetupCarrierSetupViewData(meas, info, context));
            // The measurement's own entries are added only after the merges, in this order:
            // average type, measurement type, custom band, limits.
            AddAverageTypeViewValues();
            AddMeasTypeViewValues();
            AddCustomTxBandViewValues();
            AddLimitsViewValues();
        }

        private void AddAverageTypeViewValues()
        {
            // The average type choice is limited to these three members.
            var values = new System.Collections.Generic.List<object>() { AverageType.PwrAvg, AverageType.MaxHold, AverageType.LogPwrAvg };
            var enumParamValue = new EnumParamValue((MeasData)Data, "SetupAverageType", values)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AverageTypeLong
            };
            // MaxHold stays a member of the list, but its visibility is switched off, so only the
            // power average types are shown for selection.
            enumParamValue.GetMemberInfo(AverageType.MaxHold).IsVisible = false;
            AddValue(enumParamValue);
        }

        private void AddMeasTypeViewValues()
        {
            // No member list is passed here, unlike the other enum entries in this class.
            var enumParamValue = new EnumParamValue((MeasData)Data, TxBandKey.MeasType)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasType
            };
            AddValue(enumParamValue);
        }

        private void AddCustomTxBandViewValues()
        {
            var values = new System.Collections.Generic.List<object>() { TxBandType.Standard, TxBandType.Custom };
            var enumParamValue = new EnumParamValue((MeasData)Data, TxBandKey.TxBandCustomize, values)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TxBandCustomize
            };
            AddValue(enumParamValue);

            // Both band edges live in this one list parameter; the TxBandCustomFreqIndex value
            // cast to int picks which element each entry edits.
            var freqList = Data.SafeGet<Keysight.SA.Data.IListParameter>(TxBandKey.TxBandCustomFreq);

            var listElement = new ListElementNumericParamValue(TxBandKey.TxBandCustomLowerFreq, freqList, (int)TxBandCustomFreqIndex.LowerFreq, CreateShadowFrequencyParameter(TxBandKey.TxBandCustomLowerFreq))
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TxBandLowerEdge,
                Converter = new Keysight.XFramework.Common.FrequencyConverter(),
                Units = UnitTerminations.FrequencyUnits,
            };
            AddValue(listElement);

            // The upper edge repeats the lower-edge setup, with its own key, list index and shadow
            // parameter.
            listElement = new ListElementNumericParamValue(TxBandKey.TxBandCustomUpperFreq, freqList, (int)TxBandCustomFreqIndex.UpperFreq, CreateShadowFrequencyParameter(TxBandKey.TxBandCustomUpperFreq))
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TxBandUpperEdge,
                Converter = new Keysight.XFramework.Common.FrequencyConverter(),
                Units = UnitTerminations.FrequencyUnits,
            };
            AddValue(listElement);
        }

        /// <summary>
        /// Returns a standalone frequency parameter that carries the given key and the same
        /// save/recall type as the shadow parameters in the trace view model; it is handed to each
        /// list element entry together with the list.
        /// </summary>
        private Keysight.SA.Data.INumericParameter CreateShadowFrequencyParameter(string key)
        {
            var parameter = new Keysight.SA.Data.FrequencyParameter();
            parameter.Key = key;
            parameter.SaveRecallType = 134217728;
            return parameter;
        }

        private void AddLimitsViewValues()
        {
            var limitParam = Data.SafeGet<Keysight.SA.Data.IEnumParameter>(TxBandKey.LimitValueType);

            // The limit value starts with dBm-only units, and its converter is given the limit
            // type parameter.
            var dbmDb = new NumericParamValue((MeasData)Data, TxBandKey.LimitValue, null, true)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Limit,
                Units = UnitTerminations.DbmOnlyUnits,
                Converter = new DbmDbUnitConverter(limitParam),
                Modifier = new ValueModifier<ParamValue>(x =>
                    {
                        // The units are swapped before NotifyChange, so listeners are notified
                        // after the new terminations are in place.
                        ChangeLimitNepTermination();
                        x.NotifyChange();
                    }, limitParam),
            };
            AddValue(dbmDb);

            var values = new System.Collections.Generic.List<object>() { LimitValueType.Dbm, LimitValueType.Db };
            // This entry edits the same limit type parameter that the limit value's converter and
            // modifier are built on.
            var enumParamValue = new EnumParamValue((MeasData)Data, TxBandKey.LimitValueType, values)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Limit
            };
            AddValue(enumParamValue);
        }

        /// <summary>
        /// Finds both entries by string name and casts them, so the names and types must match the
        /// entries added in AddLimitsViewValues; a Dbm type gives dBm-only units, any other type
        /// gives dBc units.
        /// </summary>
        private void ChangeLimitNepTermination()
        {
            ((NumericParamValue)Values["SetupLimitValue"]).Units = (LimitValueType)((EnumParamValue)Values["SetupLimitValueType"]).Value == LimitValueType.Dbm
                ? UnitTerminations.DbmOnlyUnits
                : UnitTerminations.DbcUnits;
        }
    } // end TxBandSpurMeasSetupViewData
} // end Xsa.Presentation.TxBandSpur
