/*
 * Picks the result-summary and metrics view models for a measurement by its type. Tuned RF level
 * measurements get the Trfl view models, and every other measurement gets the RF power ones. Each
 * created view model receives the caller's view data, parent and service context.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.RfPower;
using Xsa.Presentation.Trfl;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Utils
{
    public static class MmrDisplayUtil
    {
        public static IViewModel CreateResultView (
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool showLimitLineCircle = true)
        {
            // Type test only: any TunedRfLvlBaseMeasurement or subclass takes this branch, and
            // everything else, including unrelated measurements, falls through to
            // RfPowerResultViewModel.
            if (viewData.Measurement is TunedRfLvlBaseMeasurement)
            {
                return new TrflResultViewModel (
                    viewData,
                    parent,
                    viewLocator.CreateChild ("ResultSummary"),
                    serviceContext);
            }
            return new RfPowerResultViewModel (
                viewData,
                parent,
                viewLocator.CreateChild ("ResultSummary"),
                serviceContext);
        }

        public static IViewModel CreateMetricView (
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool showLimitLineCircle = true)
        {
            // Same type test as CreateResultView, so a given measurement gets matching result and
            // metric view model families.
            if (viewData.Measurement is TunedRfLvlBaseMeasurement)
            {
                // Unlike the other three cases, this view model gets the caller's locator itself
                // rather than a "ResultSummary" child of it.
                return new TrflMetricsViewModel (
                    viewData,
                    parent,
                    viewLocator,
                    serviceContext);
            }
            return new RfPowerMetricsViewModel (
                viewData,
                parent,
                viewLocator.CreateChild ("ResultSummary"),
                serviceContext);
        }
    }
}
