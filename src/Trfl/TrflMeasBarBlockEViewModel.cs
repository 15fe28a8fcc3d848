/*
 * Builds block E of the TRFL measurement bar, reusing the block E view. Initialization runs base
 * setup and then appends the IF bandwidth, track range, integration bandwidth, accuracy, range
 * switching and range hold items, in that order. Each item is looked up by key in the shared
 * measurement bar view data and skipped when the lookup gives null. The view data registers
 * IfBandwidth only for the TRFL measurement, and TrackRange and IntegBw only for the others, so
 * one of those groups is always absent.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Trfl
{
    class TrflMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public TrflMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // This guard confines the constructor's call to Initialize to instances whose runtime
            // type is exactly this class.
            if (GetType() == typeof(TrflMeasBarBlockEViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            // The items are appended in this call order, so reordering these calls changes their
            // order in the block.
            AddIfBandwidth();
            AddTrackRange();
            AddIntegBw();
            AddAccuracyMode();
            AddRangeSwitchingMode();
            AddRangeHoldState();
        }

        /// <summary>
        /// Binds this view model to the shared MeasBarBlockEView instead of a TRFL-specific view.
        /// </summary>
        protected override Type ViewType => typeof(MeasBarBlockEView);

        private void AddIfBandwidth()
        {
            var value = MeasBarViewData.Values["IfBandwidth"];
            if (value != null)
                AddValue(value);
        }

        private void AddTrackRange()
        {
            // Pairs are added annotation first, then the parameter value; either half is skipped
            // on its own if its lookup is null.
            var annotationValue = MeasBarViewData.Values["TrackRangeAnnotationKey"];
            if (annotationValue != null)
                AddValue(annotationValue);

            var value = MeasBarViewData.Values["TrackRange"];
            if (value != null)
                AddValue(value);
        }

        private void AddIntegBw()
        {
            var value = MeasBarViewData.Values["IntegBw"];
            if (value != null)
                AddValue(value);
        }

        private void AddAccuracyMode()
        {
            var value = MeasBarViewData.Values["AccuracyMode"];
            if (value != null)
                AddValue(value);
        }

        private void AddRangeSwitchingMode()
        {
            var annotationValue = MeasBarViewData.Values["RangeSwitchingModeAnnotation"];
            if (annotationValue != null)
                AddValue(annotationValue);

            var value = MeasBarViewData.Values["RangeSwitchingMode"];
            if (value != null)
                AddValue(value);
        }

        private void AddRangeHoldState()
        {
            var annotationValue = MeasBarViewData.Values["RangeHoldStateAnnotation"];
            if (annotationValue != null)
                AddValue(annotationValue);

            var value = MeasBarViewData.Values["RangeHoldState"];
            if (value != null)
                AddValue(value);
        }
    }
}
