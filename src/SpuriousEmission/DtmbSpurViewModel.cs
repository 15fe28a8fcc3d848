
/*
 * Spurious emission view model built on the common spur view data. ViewData is set before base
 * initialization, and the saved view state is recalled afterwards.
 */
namespace Xsa.Presentation.SpuriousEmission
{
    public class DtmbSpurViewModel : SpurViewModel
    {
        public DtmbSpurViewModel(Agilent.SA.InstInterfaces.IMeasurementEx meas,
            Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            // The exact-type guard defers Initialize to a subclass constructor when one exists.
            if (GetType() == typeof(DtmbSpurViewModel))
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
