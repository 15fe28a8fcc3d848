/*
 * Assembles the RF Power measurement's view data. After the base setup, it creates the frequency,
 * bandwidth, meas setup, sweep, input/output, display, amplitude and meas bar view data. Each part
 * gets a ValuesInfo whose KeyMap maps a key to a measurement parameter name and whose ExcludeKeys
 * drops keys. The meas setup and amplitude parts are given the same ValuesInfo object passed to
 * the constructor, and AddAmplitudeViewData adds its own entries to that shared object.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;

namespace Xsa.Presentation.RfPower
{
    public class RfPowerViewData : MeasurementViewDataEx
    {
        public RfPowerViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext) { }

        protected override void Initialize()
        {
            // The base setup runs first, so Measurement, Data and ServiceContext are available to
            // the helpers below.
            base.Initialize();
            
            AddFrequencyViewData();
            AddBwViewData();
            AddMeasSetupViewData(ValuesInfo);
            AddSweepViewData();
            AddInputOutputViewData(false);
            AddDisplayViewData();
            AddAmplitudeViewData(ValuesInfo);
            AddMeasBarViewData();
        }

        private void AddFrequencyViewData()
        {
            var frequencyInfo = new ValuesInfo();
            // The same CenterFrequency mapping is repeated in the meas bar's ValuesInfo, because
            // each part resolves keys only through its own map.
            frequencyInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            // The frequency offset key is left out of this part.
            frequencyInfo.ExcludeKeys.Add("Frequency Offset");
            Frequency = new FrequencyViewData(Measurement, frequencyInfo, ServiceContext);
        }

        private void AddBwViewData()
        {
            var bwinfo = new ValuesInfo();
            bwinfo.KeyMap.Add("Rbw", "Resolution Band Width");
            BandwidthViewData bwViewData = new BandwidthViewData(Measurement, bwinfo, ServiceContext);
            BandWidth = bwViewData;
        }

        private void AddDisplayViewData()
        {
            var displayInfo = new ValuesInfo();

            Display = new DisplayViewData(Measurement, displayInfo, ServiceContext);
        }

        private void AddMeasSetupViewData(ValuesInfo info)
        {
            RfPowerMeasSetupViewData measSetup = new RfPowerMeasSetupViewData(Measurement, info, ServiceContext);
            MeasSetup = measSetup;
        }

        private void AddAmplitudeViewData(ValuesInfo info)
        {
            // The preamp band choices go into EnumTypeDictionary, while the microwave path choices
            // below go into EnumTypeLists. Both are built from the current Data at the moment this
            // method runs.
            info.KeyMap.Add("InternalPreampBand", "Internal Preamp Band");
            info.KeyMap.Add("InternalPreamp", "Internal Preamp");
            var preampEntries = AmplitudePanelUtils.ConstructPreampEntries(Data);
            info.EnumTypeDictionary.Add("InternalPreampBand", preampEntries);

            info.KeyMap.Add("MicrowavePathControl", "Microwave Path Control");
            var microwavePathCtrlEntries = AmplitudePanelUtils.ConstructMicrowavePathControlEntries(Data);
            info.EnumTypeLists.Add("MicrowavePathControl", microwavePathCtrlEntries);

            MmrAmptdViewData amptd = new MmrAmptdViewData(Measurement, info, ServiceContext);
            Amplitude = amptd;
        }

        private void AddMeasBarViewData()
        {
            var measbarInfo = new ValuesInfo();
            // The preamp and IF gain annotations are left out of the meas bar, and the mechanical
            // attenuation key is mapped to its parameter name.
            measbarInfo.ExcludeKeys.Add("PreampAnnotation");
            measbarInfo.ExcludeKeys.Add("IfGainAnnotation");
            measbarInfo.KeyMap.Add("MechanicalAttenWithoutAuto", "Mechanical Atten");
            measbarInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            RfPowerMeasBarViewData measBar = new RfPowerMeasBarViewData(Measurement, measbarInfo, ServiceContext);
            MeasBar = measBar;
        }
    }
}
