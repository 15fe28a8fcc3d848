using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// LTE TDD modulation analysis screen; it differs from the FDD one only in its view data.
    /// </summary>
    public class LteTddEvmViewModel : LteEvmViewModel
    {
        public LteTddEvmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Only the exact type initializes here, so a subclass can run its own Initialize after
            // its constructor, and Initialize never runs twice.
            if (GetType() == typeof(LteTddEvmViewModel))
                Initialize();
        }

        protected override MeasurementViewData CreateEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            return new LteTddEvmViewData(meas, info, serviceContext).GetInitialized();
        }
    }
}
