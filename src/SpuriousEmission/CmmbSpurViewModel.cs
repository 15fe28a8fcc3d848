
/*
 * Spurious emission view model that uses the common spur view data with the default Meas Setup
 * panel. Initialize sets ViewData, runs the base setup, then restores the saved view state.
 */
namespace Xsa.Presentation.SpuriousEmission
{
    public class CmmbSpurViewModel : SpurViewModel
    {
        public CmmbSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // The exact-type check lets a subclass run Initialize itself.
            if (GetType() == typeof(CmmbSpurViewModel))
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
