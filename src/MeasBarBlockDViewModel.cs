/*
 * Assembles block D of the measurement bar: input port dependency, attenuation, RF power range,
 * preamp, microwave path control, RF preselector, mixer path and IQ range; it is shown with
 * MeasBarBlockDView.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation
{
    class MeasBarBlockDViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // For a subclass this check fails, and that subclass's constructor calls Initialize
            // instead.
            if (GetType() == typeof(MeasBarBlockDViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddInputPortDep();
            AddAttenuation();
            AddRfPowerRange();
            AddPreamp();
            AddMicrowavePathControl();
            AddRfPreselector();
            AddMixerPath();
            AddIQRange();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockDView); }
        }
    }
}
