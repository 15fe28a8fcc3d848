/*
 * Sets up the measurement-setup tab for a power meter and power sensor. It reuses shared
 * external-device controls by mapping their generic keys onto power-meter keys and giving the
 * source-management actions power-meter labels. All these entries go into the shared ValuesInfo
 * before the two child views are constructed with that same object.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation
{
    /// <summary>
    /// The presentation data class for the softtab.
    /// </summary>
    public class PowerMeterSensorMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="meas">The measurement.</param>
        /// <param name="info">Info from test iso.</param>
        /// <param name="serviceContext">The service context.</param>
        public PowerMeterSensorMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            //controls we are not making common.
            info.KeyMap.Add("ExtDeviceLanAddress", "PowerMeterLanAddress");
            // Each entry maps a generic "ExtDevice" key name to the power-meter key that backs it.
            info.KeyMap.Add("ExtDeviceManufacturerList", "PowerMeterManufacturerList");
            info.KeyMap.Add("ExtDeviceSerialNumberList", "PowerMeterSerialNumberList");
            info.KeyMap.Add("ExtDeviceModelList", "PowerMeterModelList");
            info.KeyMap.Add("ExtDeviceVisaAddressList", "PowerMeterAddressList");
            info.KeyMap.Add("ExtDeviceCount", "PowerMeterCount");
            info.KeyMap.Add("ExtDeviceGpibAddress", "PowerMeterGpibAddress");

            // These label functions replace the captions of the shared source-list actions with
            // power-meter wording.
            info.LabelFuncs.Add("AddUsbSource", SoftpanelResources.Methods.AddInstalledUsbPowerMeter);
            info.LabelFuncs.Add("SelectSource", SoftpanelResources.Methods.SelectHighlightedPwrMtr2Lines);
            info.LabelFuncs.Add("DeleteHighlightedSource", SoftpanelResources.Methods.DeleteHighlightedPwrMtr2Lines);
            info.LabelFuncs.Add("ScanGPIBSource", SoftpanelResources.Methods.ScanAddGpibPowerMeter);
            // Both children receive the same measurement, the ValuesInfo that now includes the
            // mappings above, and this view's ServiceContext.
            this.AddChild(PowerMeterTab, new PowerMeterCtlViewData(meas, info, this.ServiceContext));
            this.AddChild(PowerSensorTab, new PowerSensorViewData(meas, info, this.ServiceContext));
        }
    }
}
