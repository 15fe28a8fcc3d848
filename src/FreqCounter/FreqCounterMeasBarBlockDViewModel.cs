
/*
 * Builds a measurement-bar block view model. After the base setup it appends three entries from
 * the measurement bar view data: the RF input auto-range annotation, the auto-range value and the
 * external attenuation value. Each entry is added only when it is not null. The constructor runs
 * Initialize only for this exact type, so a subclass can call it later, once its own state is set
 * up.
 */
using IViewModel = Keysight.XFramework.Presentation.IViewModel;
using ViewValueAccess = Keysight.XFramework.Common.ViewValueAccess;
using ServiceContext = Keysight.XFramework.Common.ServiceContext;
using IValue = Keysight.XFramework.Common.IValue;
using IViewValue = Keysight.XFramework.Common.IViewValue;
using Locator = Keysight.XFramework.Common.Locator;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.FreqCounter
{
    internal class FreqCounterMeasBarBlockDViewModel : MeasBarBlockViewModel
    {
        public FreqCounterMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(FreqCounterMeasBarBlockDViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddRfInputAutoRange();
            AddExternalAtten();
        }

        protected override System.Type ViewType
        {
            // Pairs this view model with MeasBarBlockDView when the view is resolved.
            get { return typeof(MeasBarBlockDView); }
        }

        #region Internal Methods
        private void AddRfInputAutoRange()
        {
            IViewValue value = MeasBarViewData.Values["MmrRfInputAutoRangeAnnotation"];
            // A null entry is skipped, so the block holds only entries the view data supplies.
            if (value != null)
            {
                AddValue(value);
            }

            // The annotation is added before its value, so the two keep this order in the block.
            value = MeasBarViewData.Values["MmrRfInputAutoRange"];
            if (value != null)
            {
                AddValue(value);
            }
        }

        private void AddExternalAtten()
        {
            IViewValue value = MeasBarViewData.Values["ExternalAttenuation"];
            if (value != null)
            {
                AddValue(value);
            }
        }
        #endregion
    }
}
