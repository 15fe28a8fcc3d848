/*
 * Builds block F of the RF power measurement bar, shown with MeasBarBlockFView. After base setup
 * it adds the frequency values, then the measurement-source annotation and the power-meter switch
 * taken from the view data.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MeasBarBlockFView))]
    internal class RfPowerMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public RfPowerMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, 
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type; Initialize is declared new, so a derived
            // class has to start its own.
            if (GetType() == typeof(RfPowerMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            AddFrequency(); 
            AddPowerMeter();
        }

     
        private void AddPowerMeter()
        {
            IViewValue viewValue = MeasBarViewData.Values["MeasSourceAnnotationKey"];
            if (viewValue != null)
            {
                AddValue(viewValue);
            }

            // Each entry is added only if the view data holds it, so an absent annotation does not
            // block the switch.
            viewValue = MeasBarViewData.Values["UsePowerMeter"];
            if (viewValue != null)
            {
                AddValue(viewValue);
            }

        }
    }
}
