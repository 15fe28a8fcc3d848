using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.GpsaEngine;

namespace Xsa.Presentation.Txp
{
    /// <summary>
    /// Represents the view model for the Tx Power measurement.
    /// </summary>
    public class TdTxPowerViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TdTxPowerViewModel"/> class.
        /// </summary>
        /// <param name="meas">The measurement object.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="loc">The locater service object.</param>
        /// <param name="service">The service context for this view model.</param>
        public TdTxPowerViewModel(
            IMeasurementEx meas,
            IViewModel parent,
            Locator loc,
            ServiceContext service)
            : base(meas, parent, loc, service)
        {
            // Only the exact type initializes here, so a derived view model calls Initialize once
            // its own setup is ready instead of having it run twice.
            if (GetType() == typeof(TdTxPowerViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
