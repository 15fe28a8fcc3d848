/*
 * Builds the panel view data for a PM analog demodulation measurement on top of the shared
 * analog-demod base. The constructor calls AddViewData, which creates every panel in a fixed order
 * and finishes with measurement setup. Each panel gets its own ValuesInfo listing excluded keys,
 * key pairings and enum choice lists. That ValuesInfo goes to the matching panel view data
 * constructor, whose result is stored in a base property. The amplitude builder is overridden to
 * offer phase units and a linear or log scale; the other panels except setup come from the base.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System.Collections.Generic;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.AnalogDemod
{
    class PmMeasViewData : ADemodMeasSharedViewData
    {
        public PmMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext):base(meas, info, serviceContext)
        {
            // Every panel is created here during construction, so the overridden amplitude builder
            // is the one that runs.
            AddViewData();
        }

        private void AddViewData()
        {
            this.AddFrequencyViewData();
            this.AddAmplitudeViewData();
            this.AddSweepViewData();
            this.AddBwViewData();
            this.AddDisplayViewData();
            this.AddTriggerViewData();
            this.AddInputOutputViewData(false);
            this.AddMeasBarViewData();

            this.AddMeasSetupViewData();

        }

        private void AddMeasSetupViewData()
        {
            ValuesInfo info = new ValuesInfo();

            // Hides setup keys that this PM view does not show, including de-emphasis, signaling
            // tone, mono and MPX bandwidth, reference deviation and the block count.
            info.ExcludeKeys.Add("Deemphasis");
            info.ExcludeKeys.Add("SignalingToneFreq");
            info.ExcludeKeys.Add("SignalingState");
            info.ExcludeKeys.Add("AnalogOutScaleAdjustFactor");
            info.ExcludeKeys.Add("Mono Bandwidth");
            info.ExcludeKeys.Add("MPX Bandwidth");
            info.ExcludeKeys.Add("RefDeviation");
            info.ExcludeKeys.Add("BLERBlockCount");


            // The same simulation pairings used by the other analog-demod views.
            info.KeyMap.Add("SimulationOnOff", "DiagDemodSim");
            info.KeyMap.Add("SimulationDataType", "DiagSimData");

            this.MeasSetup = new ADemodMeasSetupViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override void AddAmplitudeViewData()
        {
            ValuesInfo info = new ValuesInfo();

            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel1");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv1");
            info.KeyMap.Add("YRefPosition", "YReferencePosition1");
            // Two unit keys are paired separately: YAxisUnit with the PM AF spectrum unit and
            // YAxisUnit2 with the PM demod waveform unit.
            info.KeyMap.Add("YAxisUnit", "AfSpectrumUnitPM");
            info.KeyMap.Add("YAxisUnit2", "DemodWaveformUnitPM");
            AmplitudePanelUtils.AddDefaultKeyMap(info, (Agilent.SA.Data.IDataDictionary)this.Measurement.DataDictionary, true);

            // Scale type choices are Linear then Log.
            List<object> yScaleTypeList = new List<object>();
            yScaleTypeList.Add(ScaleType.Linear);
            yScaleTypeList.Add(ScaleType.Log);

            info.EnumTypeLists.Add("YScaleType", yScaleTypeList);
            
            // Only YAxisUnit gets a choice list: radians, degrees and their peak forms; YAxisUnit2
            // has none here.
            List<object> yAxisUnitList = new List<object>();
            yAxisUnitList.Add(AfSpectrumUnitPM.AfSpectrumUnitRad);
            yAxisUnitList.Add(AfSpectrumUnitPM.AfSpectrumUnitDeg);
            yAxisUnitList.Add(AfSpectrumUnitPM.AfSpectrumUnitRadPeak);
            yAxisUnitList.Add(AfSpectrumUnitPM.AfSpectrumUnitDegPeak);

            info.EnumTypeLists.Add("YAxisUnit", yAxisUnitList);
            List<object> yRefPosList = AmplitudePanelUtils.ConstructYRefPositionEntries();
            info.EnumTypeLists.Add("YRefPosition", yRefPosList);

            // As in the other views, the attenuator step choices are limited to Medium and Large.
            List<object> mechanicalAttenStepList = new List<object>();

            mechanicalAttenStepList.Add(MechAttenStep.Medium);
            mechanicalAttenStepList.Add(MechAttenStep.Large);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenStepList);

            this.Amplitude = new ADemodAmptdViewData((IMeasurementEx)this.Measurement, info, this.ServiceContext);
            
        }
    }
}
