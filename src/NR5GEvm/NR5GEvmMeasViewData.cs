/*
 * Builds the settings-panel view data for an NR5G EVM measurement. The constructor runs
 * AddViewData, which creates frequency, amplitude, bandwidth, sweep, trigger, measurement-bar and
 * measurement-setup view data in turn, and assigns each to a base-class property. Each piece gets
 * its setup from a ValuesInfo holding key maps, enum lists and excluded keys. Frequency and
 * amplitude add entries to the ValuesInfo the caller passed in. Bandwidth, sweep and the
 * measurement bar each build a fresh ValuesInfo, so their key maps stay separate, and measurement
 * setup uses the base class's ValuesInfo.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Xsa.Presentation.Evm;
using Xsa.Presentation.NR5GEvm;
using Xsa.Presentation.Utils;
using Xsa.Presentation.Utils.NR5G;

namespace Xsa.Presentation.NR5GEvm
{
    /// <summary>
    /// This is the EvmMeas view data class.
    /// </summary>
    public class NR5GEvmMeasViewData : MeasurementViewDataEx
    {
        public NR5GEvmMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Runs only after the base constructor, so Measurement, ServiceContext and ValuesInfo
            // are already set when the panels are built.
            AddViewData(info);
        }

        private void AddViewData(ValuesInfo info)
        {
            // Frequency comes before amplitude, so the frequency view data is built before
            // amplitude adds its own keys to the same info.
            AddFreqViewData(info);
            AddAmplitudeViewData(info);
            AddBwViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddMeasBarViewData();
            AddMeasSetupViewData();
        }

        protected void AddFreqViewData(ValuesInfo info)
        {
            info.KeyMap.Add("Average Mode", string.Empty);
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        protected void AddAmplitudeViewData(ValuesInfo info)
        {
            // These keys are added to the shared info rather than a fresh one, so they stay in the
            // caller's ValuesInfo after this method returns.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            // Lists the YRefPosition values the amplitude view data is given: top, center and
            // bottom.
            info.EnumTypeLists.Add("YRefPosition", new List<object>() { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom });
            var mechanicalAttenSteps = new List<object>();
            // The order here (5 dB step, then 1 dB step) is the order of the list handed to the
            // amplitude view data.
            mechanicalAttenSteps.Add(MechAttenStep.Step5Db);
            mechanicalAttenSteps.Add(MechAttenStep.Step1Db);
            info.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenSteps);

            Amplitude = new AmplitudeViewData(Measurement, info, ServiceContext);
        }

        /// <summary>
        /// Add BW viewdata info
        /// </summary>
        protected void AddBwViewData()
        {
            // Uses a fresh ValuesInfo, so the bandwidth panel gets only the InformationBw mapping
            // and none of the shared keys.
            var bwinfo = new ValuesInfo();
            bwinfo.KeyMap.Add("InformationBw", "InfoBandwidth");
            var bwdata = new BandwidthViewData(Measurement, bwinfo, ServiceContext);
            BandWidth = bwdata;
        }

        /// <summary>
        /// Add trigger related info
        /// </summary>
        protected override void AddTriggerViewData()
        {
            // Trigger-window support stays on unless the base ValuesInfo lists
            // "SupportTriggerLine" among its excluded keys.
            bool supportsTrigWindow = !ValuesInfo.ExcludeKeys.Contains("SupportTriggerLine");
            AddCommonTriggerViewData(false, true, true, supportsTrigWindow, false);
        }

        protected void AddMeasSetupViewData()
        {
            var viewdata = new MeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
            MeasSetup = viewdata;
        }

        /// <summary>
        /// Add sweep related info
        /// </summary>
        protected override void AddSweepViewData()
        {
            var sweepInfo = new ValuesInfo();
            sweepInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            // Maps Restart and Pause to null rather than to a data key.
            sweepInfo.KeyMap.Add("Restart", null);
            sweepInfo.KeyMap.Add("Pause", null);
            // Attaches the dB unit termination to the XScalePerDiv setting of the sweep panel.
            sweepInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.DbTermination);
            Sweep = new SweepViewData(Measurement, sweepInfo, ServiceContext);
        }

        /// <summary>
        /// Add amplitude related info
        /// </summary>
        protected void AddAmplitudeViewData()
        {
            // Builds its own ValuesInfo and an LteAmplitudeViewData, while the info-taking
            // overload adds to the caller's info and builds an AmplitudeViewData.
            var ampInfo = new ValuesInfo();
            ampInfo.KeyMap.Add("Range", "BBIQ Range Auto");
            ampInfo.KeyMap.Add("IRange", "BBIQ I Range");
            ampInfo.KeyMap.Add("QRange", "BBIQ Q Range");
            ampInfo.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            AmplitudePanelUtils.AddDefaultKeyMap(ampInfo, Measurement.DataDictionary, true);

            var mechanicalAttenSteps = new List<object>();
            mechanicalAttenSteps.Add(MechAttenStep.Step5Db);
            mechanicalAttenSteps.Add(MechAttenStep.Step1Db);
            ampInfo.EnumTypeLists.Add("MechanicalAttenStepEnum", mechanicalAttenSteps);

            Amplitude = new LteAmplitudeViewData(Measurement, ampInfo, ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var mbInfo = new ValuesInfo();
            mbInfo.KeyMap.Add("Pause", null);
            mbInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            mbInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            mbInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            mbInfo.EnumTypes.Add("Detector", typeof(Detector));

            // Leaves out the generic averaging keys, and the next line maps the NR5G-specific
            // averaging key in their place.
            mbInfo.ExcludeKeys.Add("Average Number");
            mbInfo.ExcludeKeys.Add("Average State");
            mbInfo.KeyMap.Add("NR5GEvmAvgKeys", "NR5GEvmAvgKeys");
            MeasBarViewData.SetUsingExtGainBtsMs(this, mbInfo);

            // Runs after all the other mbInfo changes and before the constructor, so the
            // measurement bar is built from the finished key set.
            NR5GMeasSetupUtils.AddMeasBarSpecificKeyMaps(mbInfo, Data, false);
            MeasBar = new MeasBarViewData(Measurement, mbInfo, ServiceContext);
        }
    }
}
