using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// LTE FDD modulation analysis screen; it differs from the TDD one only in its view data.
    /// </summary>
    public class LteFddEvmViewModel : LteEvmViewModel
    {
        public LteFddEvmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Only the exact type initializes here, so a subclass can run its own Initialize after
            // its constructor, and Initialize never runs twice.
            if (GetType() == typeof(LteFddEvmViewModel))
                Initialize();
        }

        protected override MeasurementViewData CreateEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            return new LteFddEvmViewData(meas, info, serviceContext).GetInitialized();
        }
    }
}
