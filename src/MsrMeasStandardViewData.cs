/*
 * Collects multi-part view data for a measurement. The static helper merges carrier, format and
 * radio-band view data into a caller's view data, and adds intermod view data only on request. Its
 * own constructor only binds the measurement's data dictionary and is not used by the helper.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class MsrMeasStandardViewData : ViewData
    {
        public MsrMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            this.Measurement = meas;
            Data = Measurement.DataDictionary;
        }

        public static void AddMeasStandardViewData(ViewData viewData, bool addIntermod = false)
        {
            viewData.Merge(new MsrCarriersViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));

            viewData.Merge(new MsrFormatsViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));

            viewData.Merge(new MsrRadioBandViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));

            // Intermod view data is merged only when the caller passes true. The default of false
            // leaves it out.
            if (addIntermod)
                viewData.Merge(new MsrIntermodViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
