/*
 * Supplies the Bluetooth OBW view data. It keeps the common OBW build sequence but overrides two
 * of its steps: the meas-setup group is built from the OBW, measurement-standard and
 * Bluetooth-standard view data, and Bluetooth keys are added to the meas bar after the shared
 * CenterFrequency key.
 */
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
    /// This class will provide Bluetooth Obw Viewdata
    /// </summary>
    class BluetoothObwViewData : CommonObwViewData
    {
        public BluetoothObwViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
        }

        /// <summary>
        /// Adds Bluetooth specific ViewData to MeasBar
        /// </summary>
        protected override void AddMeasBarSpecificValuesInfo(ValuesInfo info)
        {
            // The shared CenterFrequency mapping is kept before the Bluetooth frequency-channel
            // and radio keys are added.
            base.AddMeasBarSpecificValuesInfo(info);

            // Bluetooth Specific
            info.KeyMap.Add("FreqChannel", "Center Frequency");
            info.KeyMap.Add("RadioStd", "RadioMode");
        }

        protected override void AddMeasSetupViewData()
        {
            ValuesInfo vInfo = new ValuesInfo();

            ObwMeasSetupViewData obwMeasSetup = new ObwMeasSetupViewData(Measurement, vInfo, ServiceContext);
            // The global-settings and advanced groups are dropped. Unlike CommonObwViewData, no
            // GlobalViewData or MeasSetupAdvancedViewData is merged in afterwards.
            obwMeasSetup.Values.Remove("GlobalSettings");
            obwMeasSetup.Values.Remove("Advanced");

            obwMeasSetup.Merge(new MeasStandardViewData(Measurement, vInfo, ServiceContext));
            // These three mappings go into the shared vInfo after MeasStandardViewData is built
            // and just before BluetoothMeasStandardViewData is built from it.
            vInfo.KeyMap.Add("LEPhy", "LEPhy");
            vInfo.KeyMap.Add("RadioStd", "RadioMode");
            vInfo.KeyMap.Add("Device", "DeviceType");
            obwMeasSetup.Merge(new BluetoothMeasStandardViewData(Measurement, vInfo, ServiceContext));

            this.MeasSetup = obwMeasSetup;
        }
    }
}
