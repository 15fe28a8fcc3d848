/*
 * Hosts an OFDM metrics view model and a DSSS metrics view model side by side and exposes IsOfdm
 * and IsDsss so the view can show the one that matches the current radio standard. Initialize
 * creates both children, registers each as a named value and as a child, and then adds a
 * dependency on the radio-standard parameter. Whenever that dependency's changed action runs, it
 * recomputes the two flags and raises property-change notifications for them.
 */
using Keysight.SA.Data;
using Agilent.SA.Graph.DrawEngine;
using System;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(OptionalMetricsResultView))]
    internal class OptionalMetricsResultViewModel: ResultViewModelEx
    {
        /// <summary>
        /// Set only by RadioStdChangedAction, always as the opposite of IsDsss.
        /// </summary>
        public bool IsOfdm
        {
            get;
            private set;
        }

        public bool IsDsss
        {
            get;
            private set;
        }

        private IEnumParameter _radioStd;

        public OptionalMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, MetricsResultViewModel.ResultType resultType, string title):
            base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs only when the exact type is this class, which leaves derived classes
            // to initialise themselves.
            if (GetType() == typeof(OptionalMetricsResultViewModel))
            {
                Initialize(resultType, title);
            }
        }
        
        private void Initialize(MetricsResultViewModel.ResultType resultType, string title)
        {
            this.Initialize();

            // The same title string feeds both the window title, through GetWindowTitle, and the
            // Name value.
            this.WindowTitle.LabelFunc = () => GetWindowTitle(title);
            this.Name.GetFunction = () => title;

            _radioStd = Data.SafeGet<IEnumParameter>("WLANRadioStd");

            var ofdmViewModel =
                new OfdmMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("OfdmEvmMetrics" + resultType), ServiceContext, resultType);
            var ofdmViewModelValue = new ViewModelValue("OfdmMetricsResult")
            {
                Value = ofdmViewModel
            };
            this.AddValue(ofdmViewModelValue);
            this.AddChild(ofdmViewModel, true, false);

            var dsssViewModel =
                new DsssMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("DsssEvmMetrics" + resultType), ServiceContext, resultType);
            var dsssViewModelValue = new ViewModelValue("DsssMetricsResult")
            {
                Value = dsssViewModel
            };
            this.AddValue(dsssViewModelValue);
            this.AddChild(dsssViewModel, true, false);

            // Use Changed Action instead of AddWeak in DataModel
            // WLAN standard may be changed by user or triggering, then ofdm
            // table generation may not use proper result data, FORMATDATA CCL
            // may report error because size of result array is smaller than
            // given size
            this.AddValue(new DependencyValue(Data, "RadioStdDependency", _radioStd)
            {
                ChangedAction = () => RadioStdChangedAction()
            });
        }

        private void RadioStdChangedAction()
        {
            // Only 11b/g DSSS standards select the DSSS view; every other standard is treated as
            // OFDM.
            if (Utilities.Is11bg_DSSS(_radioStd))
            {
                IsDsss = true;
                IsOfdm = false;
            }
            else
            {
                IsDsss = false;
                IsOfdm = true;
            }
            // Both flags are announced so that views bound to either of them refresh.
            NotifyOfPropertyChange(() => IsDsss);
            NotifyOfPropertyChange(() => IsOfdm);
        }
    }
}
