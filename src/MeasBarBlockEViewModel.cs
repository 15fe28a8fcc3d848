/*
 * Assembles block E of the measurement bar with the phase noise, IF gain and signal track items.
 * It also defines an LTEA variant that adds trigger and gate items after those. Each constructor
 * initializes only its exact type. Building the variant therefore runs its Initialize once, which
 * chains through the E block and the base block before adding its own items.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation
{
    class MeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasBarBlockEViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddPhaseNoiseOpt();
            AddIfGain();
            AddSignalTrack();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockEView); }
        }
    }

    class LTEAMeasBarBlockEViewModel : MeasBarBlockEViewModel
    {
        public LTEAMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LTEAMeasBarBlockEViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddTrigger();
            AddGate();
        }
    }
}
