/*
 * Base for the OBW view data variants. Its own Initialize adds only the display group after the
 * framework base. The other groups come from builders that derived Initialize overrides call, plus
 * overrides for the trigger and sweep setup. Two virtual hooks let variants change the
 * reference-level units and the meas-bar keys. AddMeasBarViewData calls the meas-bar hook before
 * adding its own fixed keys.
 */
using System;
using System.Collections.Generic;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Dsp;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.Obw
{
    /// <summary>
    /// Shared view data for the Obw measurement variants
    /// </summary>
    class ObwSharedViewData : MeasurementViewDataEx
    {
        public ObwSharedViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        /// <summary>
        /// Overrides base implementation
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.AddDisplayViewData();
        }

        /// <summary>
        /// This function will add Display ViewData
        /// </summary>
        private void AddDisplayViewData()
        {
            this.Display = new DisplayViewData(Measurement, new ValuesInfo(), ServiceContext);
        }

        protected override void AddTriggerViewData()
        {
            // Trigger holdoff is offered only when the measurement data holds the Trigger Holdoff
            // Type parameter; the other two flags passed are false.
            bool hasTriggerHoldoff = Data.Contains("Trigger Holdoff Type");

            this.AddTriggerWithGateAndVideoViewData(false, hasTriggerHoldoff, false);
        }

        protected void AddAmplitudeViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("ReferenceLevel", "YRefValue");
            vInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            vInfo.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            vInfo.KeyMap.Add("YRefPosition", "YRefPosition");
            vInfo.KeyMap.Add("YAutoScaling", "AutoScalingOnOff");

            // Hook for the reference-level units: by default only dBm units are allowed, and the
            // CALDEMEX variant overrides it to set none.
            SetRefValueUnitermination(vInfo);

            // AmplitudePanelUtils adds its default keys from the measurement's data dictionary
            // after the explicit mappings above.
            AmplitudePanelUtils.AddDefaultKeyMap(vInfo, this.Measurement.DataDictionary, true);

            // The Y axis unit and reference-position choices come from shared AmplitudePanelUtils
            // builders, and the mechanical attenuator step offers only Small and Large.
            List<object> aYAxisUnitList = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
            vInfo.EnumTypeLists.Add("YAxisUnit", aYAxisUnitList);

            List<object> aYRefPositionList = AmplitudePanelUtils.ConstructYRefPositionEntries();
            vInfo.EnumTypeLists.Add("YRefPosition", aYRefPositionList);


            List<object> aMechAttenStepList = new List<object>();
            aMechAttenStepList.Add(MechAttenStep.Small);
            aMechAttenStepList.Add(MechAttenStep.Large);
            vInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", aMechAttenStepList);

            this.Amplitude = new AmplitudeViewData(Measurement, vInfo, ServiceContext);
        }

        protected virtual void SetRefValueUnitermination(ValuesInfo info)
        {
            info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
        }

        protected override ValuesInfo CreateSweepInfo()
        {
            // Extends the base sweep info rather than replacing it, adding the sweep-time rule
            // mapping and read-only modifiers derived from Data.
            ValuesInfo info = base.CreateSweepInfo();
            info.KeyMap.Add("SweepTimeRuleWithoutAuto", "Auto Sweep Time Rules");

            SweepPanelUtils.AddSweepTimeReadOnlyModifiers(info, Data);

            return info;
        }

        protected void AddBwViewData()
        {
            //Add parameters
            ValuesInfo vInfo = new ValuesInfo();
            vInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            vInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            vInfo.KeyMap.Add("Vbw", "Video Bandwidth");
            vInfo.KeyMap.Add("VbwMode", "Video Bandwidth Auto");
            vInfo.KeyMap.Add("RbwFilterType", "Resolution Bandwidth Shape");

            // Force Enum types 
            Type enumType = typeof(FilterType);
            // The RBW filter type is forced to FilterType and limited to two entries, Flat40MHz
            // and Gaussian, so other filter shapes are not offered.
            vInfo.EnumTypes.Add("RbwFilterType", enumType);
            List<object> aEntry = new List<object>();
            aEntry.Add(FilterType.Flat40MHz);
            aEntry.Add(FilterType.Gaussian);
            vInfo.EnumTypeLists.Add("RbwFilterType", aEntry);

            BandwidthViewData BwView = new BandwidthViewData(Measurement, vInfo, ServiceContext);
            this.BandWidth = BwView;
        }


		protected void AddMeasBarViewData()
		{
			ValuesInfo info = new ValuesInfo();

			// UsingGateState is set to true here, while the GateMethod control is hidden further
			// down.
			info.MiscItems.Add("UsingGateState", true);
			// Uses the same NoiseCorrectionsAdaptive test as the meas-setup group, so the meas bar
			// and setup agree on visibility.
			info.VisibleState.Add("NoiseCorrectionsGui", Data.Contains("NoiseCorrectionsAdaptive"));

			// Variant keys are added before the fixed ones. The default adds CenterFrequency;
			// Bluetooth keeps it and adds its own keys, while LTE replaces it with its helper.
			this.AddMeasBarSpecificValuesInfo(info);

			info.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
			info.KeyMap.Add("ElectricalAtten", "Electrical Atten");
			info.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
			info.KeyMap.Add("IfGainState", "IfPathSelectable");
			info.VisibleState.Add("GateMethod", false);

			info.EnumTypes.Add("Detector", typeof(Detector));

			info.KeyMap.Add("Pause", null);
			
			// PassFailVisible is stored as a function, so Limit State is read each time it is
			// evaluated rather than once here.
			info.MiscItems.Add("PassFailVisible", new Func<bool>(() => { return Data.SafeGet<BooleanParameter>("Limit State").Value; }));

			// This adjusts info before MeasBarViewData is built from it, so it has to stay ahead
			// of the constructor call.
			MeasBarViewData.SetUsingExtGainBtsMs(this, info);


			this.MeasBar = new MeasBarViewData(Measurement, info, ServiceContext);
		}
		
		protected virtual void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            info.KeyMap.Add("CenterFrequency", "Center Frequency UI");
        }
    }
}
