/*
 * Builds the panel view data for an FM stereo analog demodulation measurement on top of the shared
 * analog-demod base. The constructor runs AddViewData once, which fills each panel in a fixed
 * order, with measurement setup last. Each panel is built the same way: a fresh ValuesInfo
 * collects keys to exclude, key pairings and allowed enum choices. That ValuesInfo is passed with
 * the measurement and service context to a panel view data constructor, and the result is stored
 * in a base property. Only the amplitude and sweep builders are overridden here; the other panels
 * use the shared base versions.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using System;
using System.Collections.Generic;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.AnalogDemod
{
    class FMStereoMeasViewData : ADemodMeasSharedViewData
    {
        public FMStereoMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            // Runs after the base constructor returns, so every panel is built during
            // construction, with this class's amplitude and sweep overrides in effect.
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
            // A new ValuesInfo, separate from the one given to the constructor, so these
            // exclusions and pairings reach only the setup panel.
            ValuesInfo info = new ValuesInfo();
            info.ExcludeKeys.Add("DoAutoScaleImmediateAction");
            info.ExcludeKeys.Add("LPFCutoffFrequency");
            info.ExcludeKeys.Add("HPFCutoffFrequency");
            info.ExcludeKeys.Add("SignalingToneFreq");
            info.ExcludeKeys.Add("SignalingState");
            // Unlike the surrounding entries, this one does not hide a key but passes a true flag
            // through MiscItems.
            info.MiscItems.Add("UsingNewBPF", (object)true);
            info.ExcludeKeys.Add("AutoCarrierFrequency");
            info.ExcludeKeys.Add("AutoCarrierPhase");
            info.ExcludeKeys.Add("SINADBandwidth");
            info.ExcludeKeys.Add("RemoveTriggerJitterState");

            // The two simulation keys are paired with the diagnostic names DiagDemodSim and
            // DiagSimData.
            info.KeyMap.Add("SimulationOnOff", "DiagDemodSim");
            info.KeyMap.Add("SimulationDataType", "DiagSimData");

            this.MeasSetup = new ADemodMeasSetupViewData(this.Measurement, info, this.ServiceContext);
        }

        protected override void AddAmplitudeViewData()
        {
            ValuesInfo info = new ValuesInfo();

            // The three scale keys are paired with names ending in 1 before the default pairings
            // are added from the measurement's data dictionary.
            info.KeyMap.Add("ReferenceLevel", "ReferenceLevel1");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv1");
            info.KeyMap.Add("YRefPosition", "YReferencePosition1");
            AmplitudePanelUtils.AddDefaultKeyMap(info, (Agilent.SA.Data.IDataDictionary)this.Measurement.DataDictionary, true);

            List<object> yRefPosList = AmplitudePanelUtils.ConstructYRefPositionEntries();

            info.EnumTypeLists.Add("YRefPosition", yRefPosList);

            // Mechanical attenuator step choices are limited to Medium and Large, offered in that
            // order.
            List<object> mechanicalAttenStepList = new List<object>();

            mechanicalAttenStepList.Add(MechAttenStep.Medium);
            mechanicalAttenStepList.Add(MechAttenStep.Large);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenStepList);

            this.Amplitude = new ADemodAmptdViewData((IMeasurementEx)this.Measurement, info, this.ServiceContext);

        }

        protected override void AddSweepViewData()
        {
            ValuesInfo info = new ValuesInfo();

            // The sweep panel's time keys are paired with demod time names.
            info.KeyMap.Add("DemodWfmSweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTime", "DemodTime");
            info.KeyMap.Add("SweepTimeAuto", "DemodTimeAuto");
            // The SweepTime label comes from the MeasTime resource method.
            info.LabelFuncs.Add("SweepTime", SoftpanelResources.Methods.MeasTime);

            info.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Restart and Pause are paired with null rather than with a key name.
            info.KeyMap.Add("Restart", (string)null);
            info.KeyMap.Add("Pause", (string)null);
            info.ExcludeKeys.Add("DemodWaveformOffsetTime");
            info.ExcludeKeys.Add("DemodWaveformPoints");

            this.Sweep = new ADemodSweepViewData((IMeasurementEx)this.Measurement, info, this.ServiceContext);
        }
    }
}
