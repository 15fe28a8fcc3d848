/*
 * Builds the view data for the channel power measurement setup panel. The constructor merges the
 * shared setup settings, then registers the channel-power parameters, auto/manual toggles and tab
 * labels one after another. Most values bind by name to parameters in Data, so each name string
 * must match a measurement parameter name exactly. Some values depend on others: the RRC alpha and
 * bandwidth become read-only while the RRC filter state is off, and the PSD limit is tied to the
 * "PSD Unit" parameter. A local "FieldVisible" flag starts true and is turned off by a subclass.
 */
using System;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Chp
{
    public class ChpMeasSetupViewData : MeasSetupViewData
    {
        public ChpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // The shared setup settings are merged in first, and the channel-power-specific values
            // added below extend that set.
            Merge(new MeasSetupSettingsViewData(meas, info, context));
            AddIntegBw();
            AddRrcFilterOnOff();
            AddRrcFilterAlpha();
            AddRrcFilterBw();
            AddPsdUnit();
            AddIfGain();
            AddIfGainAuto();
            AddPowerLimit();
            AddPowerLimitOnOff();
            AddPsdLimit();
            AddPsdLimitOnOff();
            AddPhaseNoiseOptimization();
            AddPhaseNoiseOptimizationAuto();
            AddLabels();
            // This flag is local and not tied to any instrument parameter.
            // LTEAChpMeasSetupViewData sets it to false after this constructor has run.
            AddValue(new LocalBoolValue("FieldVisible") { Value = true, Default = true });
        }

        private void AddLabels()
        {
            // LabelFunc is given a method group, so each tab title is fetched through the delegate
            // when needed instead of being fixed here.
            AddValue(new LocalLabel("Averaging") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Averaging });
            AddValue(new LocalLabel("MeasSettings") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSettings });
            AddValue(new LocalLabel(MeasMethodTab) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasMethod });
            AddValue(new LocalLabel("GlobalSettings") { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.GlobalSettingsTitle });
            AddValue(new LocalLabel(LimitsTab) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Limit });
            AddValue(new LocalLabel(AdvancedTab) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Advanced });
            // Unlike the labels above, TouchSetting() is called immediately, so this string is
            // resolved once at construction.
            AddValue(new LocalStringValue("TouchSetting") { Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TouchSetting() });
        }

        private void AddIntegBw()
        {
            // The integration bandwidth takes frequency units parsed from the standard frequency
            // terminations.
            AddNumericValue("Integ BW", Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations), Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IntegBw);
        }

        private void AddRrcFilterOnOff()
        {
            // The boolean filter state is shown as a two-way measurement-method choice. True is
            // labelled as the RRC weighted method, and false as plain integration bandwidth.
            var choices = new Dictionary<object, LabelProvider>
            {
                {true, new LabelProvider{LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RrcWeightedTitle}},
                {false, new LabelProvider{LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IntegrationBW}}
            };

            var param = new EnumParamValue(Data, "RRC Filter State", choices)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasMethodTitle,
            };
            AddValue(param);
        }

        private void AddRrcFilterAlpha()
        {
            // Alpha is unitless. It shares the RRC modifier, so it is read-only whenever the
            // filter state is off.
            NumericParamValue param = new NumericParamValue(Data, "RRC Filter Alpha", null, true)
            {
                Units = Units.NoUnits,
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RrcFilterAlpha,
                DisabledMessageFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AvailableOnlyMeasMethodIsRrcWeighted,
                Modifier = GetRrcFilterModifier(),
            };

            AddValue(param);
        }

        private void AddRrcFilterBw()
        {
            // The bandwidth uses frequency units and the same read-only rule as alpha, with its
            // own modifier instance.
            NumericParamValue param = new NumericParamValue(Data, "RRC Filter BW", null, true)
            {
                Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations),
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RrcFilterBw,
                DisabledMessageFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AvailableOnlyMeasMethodIsRrcWeighted,
                Modifier = GetRrcFilterModifier(),
            };

            AddValue(param);
        }

        /// <summary>
        /// Each call builds a new modifier around the "RRC Filter State" parameter. The lambda sets
        /// IsReadOnly to the inverse of that state: a state of false gives IsReadOnly true, and
        /// true gives false. The parameter is passed along with the lambda so the read-only flag
        /// follows it.
        /// </summary>
        private ValueModifier<ParamValue> GetRrcFilterModifier()
        {
            var measMethod = Data.SafeGet<IBooleanParameter>("RRC Filter State");
            return new ValueModifier<ParamValue>(pv => pv.IsReadOnly = !measMethod.Value, measMethod);
        }

        private void AddPsdUnit()
        {
            // Only two units are offered, dBm/Hz and dBm/MHz. The PSD limit below depends on the
            // unit chosen here.
            var choices = new Dictionary<object, LabelProvider>
            {
                {PowerSpectralDensityUnit.DbmPerHz, new LabelProvider{LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DbmPerHz}},
                {PowerSpectralDensityUnit.DbmPerMHz, new LabelProvider{LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.DbmPerMHz}},
            };

            var param = new EnumParamValue(Data, "PSD Unit", choices)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PsdUnitTitle,
            };
            AddValue(param);
        }

        private void AddIfGain()
        {
            // The IF gain value is built by the shared MeasSetupUtils helper rather than
            // configured locally.
            var value = MeasSetupUtils.GetIFGainValue(Data);
            AddValue(value);
        }

        private void AddIfGainAuto()
        {
            // This pairs IF gain with an auto/manual toggle. A null label is passed.
            AddAutoManualValue("IFGainAuto", null);
        }

        private void AddPowerLimit()
        {
            // Units defined under "AbsolutePowerUnits" in ValuesInfo take precedence. Otherwise
            // the units are parsed from the amplitude terminations. The key is checked first, so
            // the indexer is only read when the key exists.
            var isDefined = ValuesInfo.Units.ContainsKey("AbsolutePowerUnits");
            var units = isDefined ? ValuesInfo.Units["AbsolutePowerUnits"] : Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations);
            AddNumericValue("Power Limit", units, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PowerLimit);
        }

        private void AddPowerLimitOnOff()
        {
            AddOnOffValue("Power Limit State", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PowerLimit);
        }

        private void AddPsdLimit()
        {
            // The limit carries no units of its own. Both the converter and the modifier receive
            // the "PSD Unit" parameter, and the modifier calls NotifyChange so the shown value is
            // refreshed when that unit changes.
            var powerSpecDensityUnit = Data.SafeGet<IEnumParameter>("PSD Unit");
            var param = new NumericParamValue(Data, "PSD Limit", null, true)
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PsdLimit,
                Units = Units.NoUnits,
                Converter = new PsdRefUnitConverter(powerSpecDensityUnit),
                Modifier = new ValueModifier<ParamValue>(pv => pv.NotifyChange(), powerSpecDensityUnit),
            };
            AddValue(param);
        }

        private void AddPsdLimitOnOff()
        {
            AddOnOffValue("PSD Limit State", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PsdLimit);
        }

        private void AddPhaseNoiseOptimization()
        {
            // The available entries are built from Data. Visibility comes from
            // LOModeUtilities.PhaseNoiseOptimizationIsAvailable rather than a fixed value.
            var phaseNoiseOptimizationUtils = new PhaseNoiseOptimizationUtils(Data);
            var param = new EnumParamValue(Data, "Phase Noise Opt", phaseNoiseOptimizationUtils.ConstructPhaseNoiseOptimizationEntries(Data))
            {
                LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.PhaseNoiseOptimization,
                IsVisible = LOModeUtilities.PhaseNoiseOptimizationIsAvailable
            };
            AddValue(param);
        }

        private void AddPhaseNoiseOptimizationAuto()
        {
            // Gives phase noise optimization an auto/manual toggle, with a null label like the IF
            // gain toggle.
            AddAutoManualValue("Phase Noise Opt Auto", null);
        }
    }
}
