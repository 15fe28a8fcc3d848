/*
 * Pairs the SEM metrics result view with its view model. The view model runs its own setup only
 * when it is the exact runtime type, and that setup calls the base initialization before it builds
 * the metric result view.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    /// <summary>
    /// Interaction logic for SemMetricsResultView.xaml
    /// </summary>
    public partial class SemMetricsResultView : Keysight.XFramework.Controls.View
    {
    }

    [View(typeof(SemMetricsResultView))]
    public class SemMetricsResultViewModel : SemMetricsResultViewModelBase
    {
        public SemMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(viewData, parent, locator, serviceContext)
        {
            // A derived type skips this call, so that it can run Initialize itself at its own
            // point.
            if (GetType() == typeof(SemMetricsResultViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            InitializeMetricResultView();
        }
    }
}
