/*
 * Assembles the softpanel view data for the PAvT measurement. After base initialization it builds
 * one child view data per panel: frequency, amplitude, input/output, meas setup, sweep, display
 * and meas bar. Each child is created with its own ValuesInfo and assigned to the matching
 * property. Most of the PAvT-specific setup sits in the amplitude panel, which gets key
 * remappings, a dBm-only reference level and custom enum lists. It also sits in the meas setup
 * panel, which uses PAvTMeasSetupViewData.
 */
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.SA.Measurements.PAvT;
using Agilent.SA.Application.ResourceCatalog;
using Xsa.Presentation.Utils;
using Agilent.SA.Types;
using Agilent.SA.InstInterfaces;


namespace Xsa.Presentation.PAvT
{
	class PAvTViewData: MeasurementViewDataEx
	{
		public PAvTViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			// The constructor calls the overridden Initialize, so the panels are built as soon as
			// the object exists.
			Initialize();
		}

		protected override void Initialize()
		{
			base.Initialize();
			AddViewData(ValuesInfo);
		}

		private void AddViewData(ValuesInfo info)
		{
			AddFrequencyViewData();
			AddAmplitudeViewData();
			AddInputOutputViewData(true);
			AddMeasSetupViewData();
			AddSweepViewData();
			AddDisplayViewData();
			AddMeasBarViewData();
		}

		private void AddFrequencyViewData()
		{
			// Each panel gets a fresh ValuesInfo, so key maps, units and enum lists never leak
			// between panels.
			ValuesInfo info = new ValuesInfo();
			info.KeyMap.Add("CenterFrequency", "Center Frequency");
			FrequencyViewData frequencyPanelRes = new FrequencyViewData(Measurement, info, ServiceContext);
			Frequency = frequencyPanelRes;
		}

		private void AddAmplitudeViewData()
		{
			ValuesInfo info = new ValuesInfo();

			// Each entry pairs a panel key with a different name. For example, ReferenceLevel maps
			// to YRefValue, and YAutoScaling maps to AutoScalingOnOff.
			info.KeyMap.Add("ReferenceLevel", "YRefValue");
			info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");			
			info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
			info.KeyMap.Add("YRefPosition", "YRefPosition");
			info.KeyMap.Add("YAutoScaling", "AutoScalingOnOff");


			// The dBm-only unit rule is set before the default key map is added from the
			// measurement's data dictionary.
			SetRefValueUnitermination(info);
			AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);			
			List<Object> amplitudeUnitEntries = AmplitudePanelUtils.ConstructAntennaAmplitudeUnitEntries();
			info.EnumTypeLists.Add("YAxisUnit", amplitudeUnitEntries);

			List<Object> YRefPositionEntries = AmplitudePanelUtils.ConstructYRefPositionEntries();
			info.EnumTypeLists.Add("YRefPosition", YRefPositionEntries);

			// The mechanical attenuator step list offers exactly two choices, EightyDb and then
			// ZeroDb, in that order.
			List<Object> mechAttenStepUnitEntries = new List<Object>();
			mechAttenStepUnitEntries.Add(MechAttenStep.EightyDb);
			mechAttenStepUnitEntries.Add(MechAttenStep.ZeroDb);
			info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechAttenStepUnitEntries);

			Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext).GetInitialized();
		}

		private void SetRefValueUnitermination(ValuesInfo info)
		{
			info.Units.Add("ReferenceLevel", UnitTerminations.DbmOnlyUnits);
		}

		private void AddMeasSetupViewData()
		{
			ValuesInfo info = new ValuesInfo();
			PAvTMeasSetupViewData measSetupViewData = new PAvTMeasSetupViewData(Measurement, info, ServiceContext).GetInitialized<PAvTMeasSetupViewData>();
			MeasSetup = measSetupViewData;
		}

		private void AddDisplayViewData()
		{
			ValuesInfo info = new ValuesInfo();
			Display = new DisplayViewData(Measurement, info, ServiceContext).GetInitialized();
		}

		/// <summary>
		/// This overrides the base sweep setup, building SweepViewData from CreateSweepInfo rather
		/// than from an empty ValuesInfo.
		/// </summary>
		protected override void AddSweepViewData()
		{

			Sweep = new SweepViewData(Measurement, CreateSweepInfo(), ServiceContext).GetInitialized();
		}

		protected void AddMeasBarViewData()
		{
			ValuesInfo info = new ValuesInfo();
			// The meas bar repeats the frequency panel's CenterFrequency mapping so that its
			// center-frequency value uses the same name.
			info.KeyMap.Add("CenterFrequency", "Center Frequency");
			MeasBar = new PAvTMeasBarViewData(Measurement, info, ServiceContext);
		}
	}
}
