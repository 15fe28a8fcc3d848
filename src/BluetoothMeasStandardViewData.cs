/*
 * Builds the Bluetooth standard settings for a measurement's view data, taking values from the
 * measurement's data dictionary. Radio standard, device type and LE PHY values are each added only
 * when the view's key map asks for them, and LE PHY also needs a Bluetooth LE license.
 * AddMeasStandardViewData builds one of these from an existing view data and merges it back into
 * that view.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using static Agilent.SA.Measurements.BtModeStateFactory;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Data set of Bluetooth standard
    /// </summary>
    public class BluetoothMeasStandardViewData : ViewData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="meas">Measurement object</param>
        /// <param name="info">VeiwValuesInfo object</param>
        /// <param name="context">ServiceContext object</param>
        public BluetoothMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            // Data must be set here, before any value is added, because the LE PHY parameter below
            // is built from it.
            Data = Measurement.DataDictionary;

            // The key checked is "RadioStd", but the value added is registered as "RadioMode";
            // likewise "Device" gates "DeviceType".
            if (ValuesInfo.KeyMap.ContainsKey("RadioStd"))
            {
                this.AddEnumValue("RadioMode", typeof(RadioStd), SoftpanelResources.Methods.RadioStd);
            }

            if (ValuesInfo.KeyMap.ContainsKey("Device"))
            {
                this.AddEnumValue("DeviceType", typeof(DeviceType), SoftpanelResources.Methods.Device);
            }

            // Both checks must pass: a key map with "LEPhy" on an unlicensed instrument still adds
            // no LE PHY value.
            if (ValuesInfo.KeyMap.ContainsKey("LEPhy") && Agilent.SA.Measurements.BluetoothUtilities.IsLicensed(Agilent.SA.LogicalLicenseInterfaces.BluetoothType.BluetoothBluetoothLE))
            {
                // The list holds the three PHY choices for the enum parameter, in the order they
                // are added.
                List<object> items = new List<object>();

                items.Add(LEPhyEnum.Le1M);
                items.Add(LEPhyEnum.Le2M);
                items.Add(LEPhyEnum.LeCoded);

                var pv = new EnumParamValue(Data, "LEPhy", items) { LabelFunc = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.LEPhy };
                this.AddValue(pv);
            }
        }

        /// <summary>
        /// Add Data set of Bluetooth standard
        /// </summary>
        /// <param name="viewData">Measurement object</param>
        public static void AddMeasStandardViewData(ViewData viewData)
        {
            // The temporary instance shares the source's measurement, values info and service
            // context, so its values bind to the same data dictionary before merging.
            viewData.Merge(new BluetoothMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
