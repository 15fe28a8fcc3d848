using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Subclass of ViewData for the the LteTddEvm measurement.
    /// </summary>
    public class LteTddEvmViewData : LteEvmViewData
    {
        /// <summary>
        /// Constructor for LteTddEvmViewData
        /// </summary>
        /// <param name="meas">The LteTddEvm measurement</param>
        /// <param name="info">Information about the values being displayed</param>
        /// <param name="serviceContext">ServiceContext for the XApp we are running in.</param>
        public LteTddEvmViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext )
            : base( meas, info, serviceContext )
        {
        }

        /// <summary>
        /// Override of ViewData MergeMeasSetupViewData. This takes the MeasSetup for this measurement and
        /// merges it to the provided viewData object.
        /// </summary>
        /// <param name="vd">ViewData to merge to</param>
        /// <param name="info">ValuesInfo for the value being displayed</param>
        protected override void MergeMeasSetupViewData( ViewData vd, ValuesInfo info )
        {
            // Only the setup data built here is merged; whatever the base class merges for this
            // call is skipped unless it is called too. The two nulls are passed for the remaining
            // Merge arguments, so the TDD variant has nothing more to add.
            vd.Merge( new LteTddEvmMeasSetupViewData( Measurement, info, ServiceContext ), null, null );
        }
    }

    /// <summary>
    /// Subclass of ViewData for the the LteFddEvm measurement.
    /// </summary>
    public class LteFddEvmViewData : LteEvmViewData
    {
        /// <summary>
        /// Constructor for LteFddEvmViewData
        /// </summary>
        /// <param name="meas">The LteFddEvm measurement</param>
        /// <param name="info">Information about the values being displayed</param>
        /// <param name="serviceContext">ServiceContext for the XApp we are running in.</param>
        public LteFddEvmViewData( IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext )
            : base( meas, info, serviceContext )
        {
        }

        /// <summary>
        /// Override of ViewData MergeMeasSetupViewData. This takes the MeasSetup for this measurement and
        /// merges it to the provided viewData object.
        /// </summary>
        /// <param name="vd">ViewData to merge to</param>
        /// <param name="info">ValuesInfo for the value being displayed</param>
        protected override void MergeMeasSetupViewData( ViewData vd, ValuesInfo info )
        {
            // Same shape as the TDD variant, but builds the FDD setup data. The two classes differ
            // only in this type, so a change to the merge call should be made in both to keep the
            // duplex variants showing setup data alike.
            vd.Merge( new LteFddEvmMeasSetupViewData( Measurement, info, ServiceContext ), null, null );
        }
    }
}
