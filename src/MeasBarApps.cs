/*
 * Defines three measurement-bar block view models, D, E and F, each pairing a base bar view model
 * with a fixed view type and a set of items. Each constructor runs the class's own Initialize only
 * when the object is exactly that type. That Initialize first runs the base setup and then adds
 * its items in order. Block D adds the phase-noise option, block E adds trigger and IF gain, and
 * block F adds frequency, averaging, radio and per-standard components.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation
{
    internal class SoAppsMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public SoAppsMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SoAppsMeasBarBlockDViewModel)) { Initialize(); }
        }

        /// <summary>
        /// Declared without override, so it hides the base Initialize, and a call through a
        /// base-typed reference reaches the base version instead.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            AddPhaseNoiseOpt();
        }

        protected override Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockDView);
            }
        }
    }

    internal class SoAppsMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public SoAppsMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SoAppsMeasBarBlockEViewModel)) { Initialize(); }
        }

        /// <summary>
        /// Same pattern as block D: the base items come first, then trigger, then IF gain.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            AddTrigger();
            AddIfGain();
        }

        protected override Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockEView);
            }
        }
    }

    internal class SoAppsMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public SoAppsMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(SoAppsMeasBarBlockFViewModel)) { Initialize(); }
        }

        protected void Initialize()
        {
            base.Initialize();

            // These calls add their items after the base items, in the order written.
            AddFrequency();
            AddAverageHold();
            AddAverageState();
            AddRadioStandard();
            AddRadioDevice();
            AddWcdmaComponents();
            AddLteBlockFComponents();
            AddWlanComponents();
            AddPulseComponents();
        }

        protected override Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockFView);
            }
        }
    }
}
