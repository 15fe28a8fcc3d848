/*
 * Measurement-bar block F for digital demodulation. After the base setup it adds the frequency,
 * average and trigger entries through inherited helpers, and it is displayed with
 * MeasBarBlockFView from the analog-demodulation namespace.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.DDemod
{
    class DDemodMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public DDemodMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DDemodMeasBarBlockFViewModel))
            {   // Cannot use typeof(this) bacause this is virtual method due to constructor.!!!
                // Runs only when this exact type is constructed, so a derived class is left to do
                // its own setup.
                Initialize();
            }
        }

        // Initialize the ViewModel
        private void Initialize()
        {
            base.Initialize();

            this.AddFrequency();
            this.AddAverage();
            this.AddTrigger();
        }

        protected override System.Type ViewType => typeof(MeasBarBlockFView);
    }
}
