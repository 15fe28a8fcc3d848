using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// Full metrics result of the analog demod screens (the "Result Table" window). It shows the
    /// same demod metrics tables as the mini metrics, in the full-size window of the single
    /// result layouts.
    /// </summary>
    [View(typeof(ADemodMetricsView))]
    public class ADemodMetricsViewModel : ADemodMetricsMiniViewModel
    {
        public ADemodMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string windowTitle, Func<string> resultNameFunc, int resultNumber)
            : base(viewData, parent, locator, serviceContext, windowTitle, resultNameFunc, resultNumber)
        {
            // Initialize runs only for this exact type, as in the mini metrics base.
            if (GetType() == typeof(ADemodMetricsViewModel))
            {
                Initialize();
                ResultName = "Metrics";
            }
        }
    }
}
