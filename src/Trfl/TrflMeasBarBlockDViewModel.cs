/*
 * Builds block D of the TRFL measurement bar: the view model for that block. It starts from the
 * standard block D contents and then appends the RF input auto-range items and the external
 * attenuation item. It reads these from the shared measurement bar view data by key. A key that
 * yields null is skipped, so the block lists only the items the view data registered.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Trfl
{
    class TrflMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public TrflMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialization runs here only when the runtime type is exactly this class, which
            // leaves any derived class to run its own initialization.
            if (GetType() == typeof(TrflMeasBarBlockDViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            AddRfInputAutoRange();
            AddExternalAtten();
        }

        private void AddRfInputAutoRange()
        {
            // The annotation is added ahead of its parameter value, so the two keep that order in
            // the block.
            var annotationValue = MeasBarViewData.Values["MmrRfInputAutoRangeAnnotation"];
            if (annotationValue != null)
                AddValue(annotationValue);

            var value = MeasBarViewData.Values["MmrRfInputAutoRange"];
            if (value != null)
                AddValue(value);
        }

        private void AddExternalAtten()
        {
            var value = MeasBarViewData.Values["ExternalAttenuation"];
            if (value != null)
                AddValue(value);
        }
    }
}
