/*
 * Builds the view-data sections shared by SEM measurements: meas bar, sweep, bandwidth, amplitude
 * and trigger. Each builder fills a fresh ValuesInfo with key mappings, enum choice lists, units
 * and visibility or exclusion rules, then wraps the measurement in the matching view-data object.
 * AddMeasBarViewData and SetRefValueUnitermination are virtual, so a subclass can change the meas
 * bar or the reference-level units.
 */
using System;
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.Sem;
using Agilent.SA.Types;

using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;

using Xsa.Presentation.Sem;

namespace Xsa.Presentation.Sem
{
    internal class SemSharedViewData : MeasurementViewDataEx
    {
        public SemSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Returns the meas-bar settings every variant shares. Callers add their own keys to the
        /// result before building MeasBarViewData.
        /// </summary>
        protected ValuesInfo AddMeasBarCommonValueInfos()
        {
            // Create a source of values
            var valuesInfo = new ValuesInfo();
            ((IDictionary<string, object>)valuesInfo.MiscItems).Add("UsingGateState", true);

            valuesInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            valuesInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            valuesInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            valuesInfo.KeyMap.Add("IfGainState", "IfPathSelectable");
            ((IDictionary<string, object>)valuesInfo.MiscItems).Add("PassFailVisible", new Func<bool>(()=> true));
            MeasBarViewData.SetUsingExtGainBtsMs(this, valuesInfo);
			valuesInfo.KeyMap.Add("Pause", null);

            valuesInfo.ExcludeKeys.Add("Average State");	// Avoid interfering with Average has its own switch.
            valuesInfo.ExcludeKeys.Add("Average Number");

            return valuesInfo;
        }

        protected virtual void AddMeasBarViewData()
        {
            var valuesInfo = AddMeasBarCommonValueInfos();

            valuesInfo.KeyMap.Add("CenterFrequency", "Center Frequency UI");
            valuesInfo.VisibleState.Add("GateMethod", false);
            // GateMethod is always hidden. The noise-corrections control shows only if the
            // measurement data contains the NoiseCorrectionsAdaptive entry.
            valuesInfo.VisibleState.Add("NoiseCorrectionsGui", this.Data.Contains("NoiseCorrectionsAdaptive"));
            this.MeasBar = new MeasBarViewData(this.Measurement, valuesInfo, ServiceContext);
        }

        protected override void AddSweepViewData()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            valuesInfo.KeyMap.Add("Restart", null);
            valuesInfo.KeyMap.Add("Pause", null);
            // The two X-scale keys also get frequency unit terminations in MiscItems below.
            valuesInfo.KeyMap.Add("XScaleRef", "XScaleRefFreq");
            valuesInfo.KeyMap.Add("XScalePerDiv", "XScalePerDiv");
            valuesInfo.KeyMap.Add("XScaleRefPos", "XScaleRefPos");
            valuesInfo.KeyMap.Add("XScaleAuto", "XScaleAuto");
            ((IDictionary<string, object>)valuesInfo.MiscItems).Add("XScaleRef", UnitTerminations.FrequencyTerminations);
            ((IDictionary<string, object>)valuesInfo.MiscItems).Add("XScalePerDiv", UnitTerminations.FrequencyTerminations);
            // A helper adds the sweep-time properties from the measurement data rather than
            // listing them here.
            SaUtils.SetSweepTimePorperty(this.Data, valuesInfo);

            this.Sweep = new SweepViewData(Measurement, valuesInfo, ServiceContext);
        }

        protected void AddBwViewData()
        {
            var valuesInfo = new ValuesInfo();

            valuesInfo.KeyMap.Add("RbwFilterType", "SemRbwShape");
			var enumType = typeof(Agilent.SA.Measurements.Sem.SemFilterType);
            valuesInfo.EnumTypes.Add("RbwFilterType", enumType);
            // This list limits RbwFilterType to these three shapes, offered in this order.
            var options = new List<object>();
            options.Add(SemFilterType.Gauss);
            options.Add(SemFilterType.EMC);
            options.Add(SemFilterType.FlatTopRrc);
            ((IDictionary<string, List<object>>)valuesInfo.EnumTypeLists).Add("RbwFilterType", options);

            var bandWidth = new BandwidthViewData(this.Measurement, valuesInfo, ServiceContext);
            this.BandWidth = bandWidth;
        }

        protected void AddAmplitudeviewData()
        {
            var valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            valuesInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            valuesInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            valuesInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            valuesInfo.KeyMap.Add("YAutoScaling", "YAutoScaling");
            // This runs before the default key map is added. An override can supply units other
            // than dBm only.
            SetRefValueUnitermination(valuesInfo);
            Utils.AmplitudePanelUtils.AddDefaultKeyMap(valuesInfo, this.Measurement.DataDictionary, true);

            // Y-axis unit and Y reference position choices come from shared helpers. The unit list
            // uses the antenna amplitude entries.
            var antennaUnitEntries = Utils.AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            ((IDictionary<string, List<object>>)valuesInfo.EnumTypeLists).Add("YAxisUnit", antennaUnitEntries);

            var yRefPositionEntries = Utils.AmplitudePanelUtils.ConstructYRefPositionEntries();
            ((IDictionary<string, List<object>>)valuesInfo.EnumTypeLists).Add("YRefPosition", yRefPositionEntries);

            // The mechanical attenuation step offers two choices, coarse then fine.
            var mechanicalAttenEntries = new List<object>();
            mechanicalAttenEntries.Add(MechAttenStep.coarse);
            mechanicalAttenEntries.Add(MechAttenStep.fine);
            ((IDictionary<string, List<object>>)valuesInfo.EnumTypeLists).Add("MechanicalAttenStepEnum", mechanicalAttenEntries);

            var amplitude = new AmplitudeViewData(this.Measurement, valuesInfo, ServiceContext);
            this.Amplitude = amplitude;
        }

        /// <summary>
        /// Reference level accepts dBm-only units unless a subclass overrides this.
        /// </summary>
        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        protected override void AddTriggerViewData()
        {
            // Holdoff-type support depends on whether the data has a "Trigger Holdoff Type" entry.
            // That result is passed to the gated trigger builder.
            bool triggerHoldoffTypeIntrinsicSupport = Data.Contains("Trigger Holdoff Type");

            AddTriggerWithGateViewData(false, triggerHoldoffTypeIntrinsicSupport);
        }
    }
}
