/*
 * View model for the CCDF measurement bar block, shown with `MeasBarBlockFView`. After the base
 * setup, `Initialize` adds frequency, count, radio standard, radio device, WCDMA, LTE and WLAN
 * components in that order. The count values are read from `MeasBarViewData`, where
 * `CcdfMeasBarCountViewData` placed them.
 */
using Agilent.SA.Measurements.Ccdf;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Ccdf
{
    class CcdfMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public CcdfMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // only do intialization, when not derived class is instantiated
            if (this.GetType() == typeof(CcdfMeasBarBlockFViewModel))
            {
                // `Initialize` is private, so an instance of a subclass gets none of these
                // components unless the subclass adds them itself.
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            AddFrequency();
            AddCount();
            AddRadioStandard();
            AddRadioDevice();
            AddWcdmaComponents();
            AddLteBlockFComponents();
            AddWlanComponents();
        }

        protected override System.Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockFView);
            }
        }

        /// <summary>
        /// Adds the current/target annotation first, then the target count value. The keys must
        /// match the ones `CcdfMeasBarCountViewData` registers.
        /// </summary>
        private void AddCount()
        {
            base.AddValue((object)this.MeasBarViewData.Values["CountsAnnotation"]);
            base.AddValue((object)this.MeasBarViewData.Values[NameStrings.TargetCounts]);
        }
    }
}
