/*
 * Builds the view model for one measurement by passing its arguments to MeasurementViewModelBaseEx
 * and then running the base initialization.
 */
using Agilent.SA.InstInterfaces;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Cdp
{
    public class OnexEvCdpViewModel : MeasurementViewModelBaseEx
    {
        public OnexEvCdpViewModel(
            IMeasurementEx measurement,
            IViewModel parent,
            Locator locator,
            ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // The exact-type check skips Initialize while a subclass is being built, so base
            // initialization never runs before a subclass constructor body.
            if (GetType() == typeof(OnexEvCdpViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }
    }
}
