/*
 * Builds block F of the TRFL measurement bar on the shared MeasBarBlockFView. After base setup it
 * adds frequency, then appends the measurement mode, display mode and internal preamp items. These
 * are looked up by key in the measurement bar view data, and any null lookup is skipped.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Trfl
{
    class TrflMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public TrflMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact class is being constructed.
            if (GetType() == typeof(TrflMeasBarBlockFViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            AddFrequency();
            AddMeasurementMode();
            AddDisplayMode();
            AddInternalPAMode();
        }

        protected override Type ViewType => typeof(MeasBarBlockFView);

        private void AddMeasurementMode()
        {
            var value = MeasBarViewData.Values["MeasurementMode"];
            if (value != null)
                AddValue(value);
        }

        private void AddDisplayMode()
        {
            var value = MeasBarViewData.Values["DisplayMode"];
            if (value != null)
                AddValue(value);
        }

        private void AddInternalPAMode()
        {
            // The key contains a space and must match the "Internal Preamp" key that
            // TrflMeasBarViewData registers.
            var value = MeasBarViewData.Values["Internal Preamp"];
            if (value != null)
                AddValue(value);
        }
    }
}
