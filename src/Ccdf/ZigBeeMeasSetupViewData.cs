/*
 * ZigBee variant of the CCDF measurement setup panel. It keeps every entry the base constructor
 * adds and replaces only the measurement standard step with ZigBee measurement standard values.
 */
using Xsa.Presentation.Utils;

using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using Xsa.Presentation.Ccdf;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Ccdf
{
    public class ZigBeeMeasSetupViewData : CcdfMeasSetupViewData
    {
        #region Constructors

        public ZigBeeMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {}

        #endregion 

        /// <summary>
        /// Called from the base constructor. It replaces both the WCDMA standard merge and the
        /// radio standard enum, so neither appears for ZigBee.
        /// </summary>
        protected override void AddMeasStandard(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
        {
            this.Merge(new ZigBeeMeasStandardViewData(this.Measurement, info, this.ServiceContext));
        }
    }
}
