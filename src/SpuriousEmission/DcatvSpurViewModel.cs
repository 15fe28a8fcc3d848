/*
 * Spurious emission view model with no overrides beyond setup. It creates the common spur view
 * data, initializes the base, then recalls the user's saved view state.
 */
namespace Xsa.Presentation.SpuriousEmission
{
    public class DcatvSpurViewModel : SpurViewModel
    {
        public DcatvSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // Only this exact type initializes here; a derived class calls Initialize on its own.
            if (GetType() == typeof(DcatvSpurViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            var info = ConfigValuesInfo();
            ViewData = new CommonSpurViewData(Measurement, info, ServiceContext).GetInitialized();
            base.Initialize();
            RecallUserViewState();
        }
    }
}
