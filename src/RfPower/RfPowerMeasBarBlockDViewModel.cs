/*
 * Builds block D of the RF power measurement bar. After the base block is set up, it pulls the
 * input auto-range annotation and value and the external attenuation value from the bar's view
 * data, adding each one that is present.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    internal class RfPowerMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public RfPowerMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize hides rather than overrides the base method, so it runs from here only
            // when the object is exactly this type.
            if (GetType() == typeof(RfPowerMeasBarBlockDViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            AddRfInputAutoRange();
            AddExternalAtten();
        }

        private void AddRfInputAutoRange()
        {
            IViewValue viewValue = MeasBarViewData.Values["MmrRfInputAutoRangeAnnotation"];
            // A null entry is skipped rather than added.
            if (viewValue != null)
            {
                AddValue(viewValue);
            }

            viewValue = MeasBarViewData.Values["MmrRfInputAutoRange"];
            if (viewValue != null)
            {
                AddValue(viewValue);
            }
        
        }

        private void AddExternalAtten()
        {
            // Uses the same key under which RfPowerMeasBarViewData adds its external attenuation
            // value.
            IViewValue viewValue = MeasBarViewData.Values["ExternalAttenuation"];
            if (viewValue != null)
            {
                AddValue(viewValue);
            }

        }
    }
}
