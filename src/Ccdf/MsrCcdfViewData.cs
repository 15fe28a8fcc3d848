namespace Xsa.Presentation.Ccdf {
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Ccdf;
    using Keysight.XFramework.Common;

    /// <summary>
    /// Ccdf Msr View Data
    /// </summary>
    internal class MsrCcdfViewData : CaldemexCcdfViewData {
        #region Constructors
        /// <summary>
        /// constructor for MsrCcdfViewData
        /// </summary>
        /// <param name="meas">IMeasurementEx</param>
        /// <param name="info">ValuesInfo</param>
        /// <param name="serviceContext">ServiceContext</param>
        public MsrCcdfViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext) {
        }
        #endregion

        /// <summary>
        /// AddFrequencyViewData: add center frequency related parameters and functions
        /// </summary>
        protected override void AddFrequencyViewData() {
            // Replaces the base frequency setup, so only these keys and visibility settings apply.
            var valueInfo = new ValuesInfo();
            valueInfo.KeyMap.Add("CenterFrequency", "Center Frequency");
            valueInfo.KeyMap.Add("CenterFrequencyAuto", "CenterFrequencyAuto");
            valueInfo.KeyMap.Add("CenterFreqOffset", "CenterFreqOffset");

            // do not display so softkey "Center Frequency Step", so to remove them here
            valueInfo.VisibleState.Add("Center Frequency Step", false);
            // Both step entries are hidden so that no step softkey shows.
            valueInfo.VisibleState.Add("Center Frequency Step State", false);

            this.Frequency = new FrequencyViewData(this.Measurement, valueInfo, this.ServiceContext);
        }
    }
}
