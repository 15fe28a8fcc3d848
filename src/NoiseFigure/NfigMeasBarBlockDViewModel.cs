/*
 * Builds measurement bar block D for noise figure: after the base setup it adds the attenuation,
 * RF power range, preamp and loss entries, taking the preamp and loss entries from the shared
 * measurement bar view data.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigMeasBarBlockDView))]
    internal class NfigMeasBarBlockDViewModel : MeasBarBlockViewModel
    {
        public NfigMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when the object is exactly this type, so derived classes must
            // call it themselves.
            if (base.GetType() == typeof(NfigMeasBarBlockDViewModel))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            this.AddAttenuation();
            this.AddRfPowerRange();
            this.AddNfigPreamp();
            this.AddLoss();
        }

        private void AddNfigPreamp()
        {
            // Each preamp entry (the annotation, the internal preamp and its auto state) is added
            // only when it is not null, so a null entry is skipped.
            if (this.MeasBarViewData.PreampAnnotation != null)
            {
                base.AddValue(this.MeasBarViewData.PreampAnnotation);
            }
            IViewValue internalPreamp = this.MeasBarViewData.Values["Internal Preamp"];
            if (internalPreamp != null)
            {
                base.AddValue(internalPreamp);
            }
            internalPreamp = this.MeasBarViewData.Values["Internal Preamp Auto"];
            if (internalPreamp != null)
            {
                base.AddValue(internalPreamp);
            }
        }

        private void AddLoss()
        {
            IViewValue lossAnnot = this.MeasBarViewData.Values["LossAnnotation"];
            if (lossAnnot != null)
            {
                base.AddValue(lossAnnot);
            }
        }
    }
}
