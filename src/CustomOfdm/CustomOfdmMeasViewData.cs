/*
 * Assembles the view data of each panel group of the custom OFDM screen during construction, one
 * builder after another. The frequency and amplitude builders add their keys to the ValuesInfo
 * passed to the constructor, while bandwidth, sweep and meas bar each build a fresh ValuesInfo of
 * their own. Trigger and sweep setup are overrides that the constructor reaches through
 * AddViewData.
 */
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.CustomOfdm
{
    /// <summary>
    /// This is the custom OFDM measurement view data class: it builds the frequency, amplitude,
    /// bandwidth, sweep, trigger, input/output, meas bar and meas setup view data of the screen.
    /// </summary>
    public class CustomOfdmMeasViewData : MeasurementViewDataEx
    {
        public CustomOfdmMeasViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
        {
            // Runs after the base constructor, which received the same info object that the
            // builders below extend.
            AddViewData(info);
        }

        private void AddViewData(ValuesInfo info)
        {
            AddFreqViewData(info);
            AddAmplitudeViewData(info);
            AddBwViewData();
            AddSweepViewData();
            AddTriggerViewData();
            AddInputOutputViewData();
            AddMeasBarViewData();
            AddMeasSetupViewData();
        }

        protected void AddFreqViewData(ValuesInfo info)
        {
            // Maps Average Mode to an empty name in the shared info before FrequencyViewData is
            // built from it.
            info.KeyMap.Add("Average Mode", string.Empty);
            Frequency = new FrequencyViewData(Measurement, info, ServiceContext);
        }

        protected void AddAmplitudeViewData(ValuesInfo info)
        {
            // The range keys point at baseband IQ parameters. The default amplitude keys are added
            // after these, then the enum lists, all before AmplitudeViewData reads info.
            info.KeyMap.Add("Range", "BBIQ Range Auto");
            info.KeyMap.Add("IRange", "BBIQ I Range");
            info.KeyMap.Add("QRange", "BBIQ Q Range");
            info.KeyMap.Add("QSameAsI", "BBIQ Range QSameAsI");
            AmplitudePanelUtils.AddDefaultKeyMap(info, Measurement.DataDictionary, true);
            // Limits the reference position choices to Top, Center and Bottom, and the mechanical
            // attenuator steps to 5 dB then 1 dB, in list order.
            info.EnumTypeLists.Add("YRefPosition", new List<object>() { YRefPosition.Top, YRefPosition.Center, YRefPosition.Bottom });
            var mechanicalAttenSteps = new List<object>();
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
            var bwinfo = new ValuesInfo();
            bwinfo.KeyMap.Add("InformationBw", "InfoBandwidth");
            BandWidth = new BandwidthViewData(Measurement, bwinfo, ServiceContext);
        }

        /// <summary>
        /// Add trigger related info
        /// </summary>
        protected override void AddTriggerViewData()
        {
            // Trigger window support stays on unless SupportTriggerLine appears among the excluded
            // keys of ValuesInfo.
            bool supportsTrigWindow = !ValuesInfo.ExcludeKeys.Contains("SupportTriggerLine");
            AddCommonTriggerViewData(false, true, true, supportsTrigWindow, false);
        }

        protected void AddMeasSetupViewData()
        {
            MeasSetup = new MeasSetupViewData(Measurement, ValuesInfo, ServiceContext);
        }

        /// <summary>
        /// Add sweep related info
        /// </summary>
        protected override void AddSweepViewData()
        {
            // A separate ValuesInfo, so these sweep keys stay out of the shared info used by
            // frequency and amplitude.
            var sweepInfo = new ValuesInfo();
            sweepInfo.KeyMap.Add("SweepMeasure", "Continuous Mode");
            sweepInfo.KeyMap.Add("Restart", null);
            sweepInfo.KeyMap.Add("Pause", null);
            sweepInfo.MiscItems.Add("XScalePerDiv", UnitTerminations.DbTermination);
            Sweep = new SweepViewData(Measurement, sweepInfo, ServiceContext);
        }

        protected void AddMeasBarViewData()
        {
            var mbInfo = new ValuesInfo();
            mbInfo.KeyMap.Add("Pause", null);
            mbInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            mbInfo.KeyMap.Add("ElectricalAtten", "Electrical Atten");
            mbInfo.KeyMap.Add("ElectricalAttenState", "Electrical Atten State");
            mbInfo.EnumTypes.Add("Detector", typeof(Detector));
            // Called before MeasBarViewData is constructed, so whatever it sets on mbInfo is in
            // place when that object is built.
            MeasBarViewData.SetUsingExtGainBtsMs(this, mbInfo);

            MeasBar = new MeasBarViewData(Measurement, mbInfo, ServiceContext);
        }
    }
}
