/*
 * Builds W-CDMA standard view values over a measurement's data dictionary by adding radio-device
 * and HSDPA/plus entries. The static helper builds one from an existing view data's parts and
 * merges it back.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class WcdmaMeasStandardViewData : ViewData
    {
        public WcdmaMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            // This must follow the assignment above, since it reads Measurement.
            Data = Measurement.DataDictionary;

            // Passed as a delegate, so the callee reads the resource text when it invokes it.
            Func<string> c = SoftpanelResources.Methods.RadioDevice;
            MeasSetupUtils.AddRadioDeviceEnumParamValue(this.Data, this, info, c, null);

            MeasSetupUtils.AddHsdpaAndPlusValues(this.Data, this);
        }

        public static void AddMeasStandardViewData(ViewData viewData)
        {
            viewData.Merge(new WcdmaMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext), null, null);
        }
    }
}
