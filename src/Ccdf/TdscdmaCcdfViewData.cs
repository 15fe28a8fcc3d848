using Keysight.XFramework;
namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// Ccdf Tdscdma View Data
    /// </summary>
    internal class TdscdmaCcdfViewData : CaldemexCcdfViewData {
        #region Constructors
        /// <summary>
        /// constructor for TdscdmaCcdfViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public TdscdmaCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// override AddMeasSetupViewData: add TdscdmaMeasStandardViewData
        /// </summary>
        protected override void AddMeasSetupViewData() {
            // The base must assign MeasSetup before the standard view data is added to it.
            base.AddMeasSetupViewData();
            // This cast needs MeasSetup to be a ViewData instance.
            TdscdmaMeasStandardViewData.AddMeasStandardViewData((ViewData)this.MeasSetup);
        }
    }
}
