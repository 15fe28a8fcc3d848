/*
 * Binds a measurement's data dictionary to a new view-data object, which the static helper then
 * merges into a caller's existing view data.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    public class DcatvMeasStandardViewData : ViewData
    {
        public DcatvMeasStandardViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {
            this.Measurement = meas;
            Data = Measurement.DataDictionary;
        }

        /// <summary>
        /// Takes the measurement, values info and service context from the target view data, so
        /// both objects describe the same measurement.
        /// </summary>
        public static void AddMeasStandardViewData(ViewData viewData)
        {
            viewData.Merge(new DcatvMeasStandardViewData(viewData.Measurement, viewData.ValuesInfo, viewData.ServiceContext));
        }
    }
}
