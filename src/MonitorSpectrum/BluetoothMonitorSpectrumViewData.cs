/*
 * Builds the Bluetooth variant of the monitor spectrum view data. After the shared setup runs, it
 * adds frequency, bandwidth, trigger, input/output and meas bar groups. It assembles the
 * measurement setup from four view data objects that share one key map. RadioStd is mapped to
 * RadioMode both in the setup and in the meas bar, so the two places use the same name.
 */
using System;

using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class BluetoothMonitorSpectrumViewData : MonitorSpectrumSharedViewData
    {
        #region Ctor
        public BluetoothMonitorSpectrumViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
        }
        #endregion Ctor

        protected override void Initialize()
        {
            base.Initialize();

            AddFrequencyViewData();
            AddBwViewData();
            AddTriggerViewData();
            AddInputOutputViewData(true);
            AddMeasBarViewData();
        }

        protected override void AddMeasSetupViewData()
        {
            // One ValuesInfo is shared by all four merged setup groups, so each key mapping below
            // applies to every one of them.
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("Average Number", "Average Number");
            info.KeyMap.Add("Average State", "Average State");
            info.KeyMap.Add("Average Mode", "Average Mode");
            info.KeyMap.Add("Do Auto Couple Immediate Action", "Do Auto Couple Immediate Action");
            info.KeyMap.Add("Measurement Preset Immediate Action", "Measurement Preset Immediate Action");
            info.KeyMap.Add("LEPhy", "LEPhy");
            info.KeyMap.Add("RadioStd", "RadioMode");
            info.KeyMap.Add("Device", "DeviceType");

            MeasSetupViewData measSetup = new MeasSetupViewData(Measurement, info, this.ServiceContext);
            // Merging folds the advanced, settings and Bluetooth standard groups into the single
            // MeasSetup object.
            measSetup.Merge(new MeasSetupAdvancedViewData(this.Measurement, info, ServiceContext));
            measSetup.Merge(new MeasSetupSettingsViewData(this.Measurement, info, ServiceContext));
            measSetup.Merge(new BluetoothMeasStandardViewData(this.Measurement, info, ServiceContext));

            this.MeasSetup = measSetup;
        }

        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            // The base mappings are added first, and these two are added on top of them, for
            // example FreqChannel mapped to Center Frequency.
            base.AddMeasBarSpecificValuesInfo(info);

            info.KeyMap.Add("FreqChannel", "Center Frequency");
            info.KeyMap.Add("RadioStd", "RadioMode");
        }
    }
}
