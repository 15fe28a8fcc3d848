using Keysight.XFramework;
namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// Ccdf Wlan View Data
    /// </summary>
    internal class WlanCcdfViewData : CaldemexCcdfViewData {
        #region Constructors
        /// <summary>
        /// constructor for WlanCcdfViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public WlanCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// override AddMeasSetupViewData: add WlanMeasStandardViewData
        /// </summary>
        protected override void AddMeasSetupViewData() {
            // The base setup must run first, because MeasSetup is read and extended below.
            base.AddMeasSetupViewData();

            // MeasSetup is cast to ViewData; this needs the base to have assigned a ViewData
            // instance.
            WlanMeasStandardViewData.AddMeasStandardViewData((ViewData)this.MeasSetup);
        }
    }
}
