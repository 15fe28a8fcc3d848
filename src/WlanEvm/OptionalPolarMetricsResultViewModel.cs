/*
 * Builds a container view model that holds two child result view models, an OFDM one and a DSSS
 * one, and exposes IsOfdm and IsDsss flags that mark which of them applies. Each child is added
 * both as a value and as a child. A dependency on the radio-standard parameter calls
 * RadioStdChangedAction, which sets the two flags from the DSSS check and raises a notification
 * for each.
 */
using Keysight.SA.Data;
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.WlanEvm
{
    [View(typeof(OptionalPolarMetricsResultView))]
    internal class OptionalPolarMetricsResultViewModel : ResultViewModelEx
    {
        private IEnumParameter _radioStd;

        /// <summary>
        /// Starts false and is set to the opposite of IsDsss only inside RadioStdChangedAction.
        /// </summary>
        public bool IsOfdm { get; private set; }
        public bool IsDsss { get; private set; }

        /// <summary>
        /// The title is passed through to Initialize for the window title and the name.
        /// </summary>
        public OptionalPolarMetricsResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, string title)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(OptionalPolarMetricsResultViewModel))
            {
                Initialize(title);
            }
        }

        private void Initialize(string title)
        {
            base.Initialize();
            this.WindowTitle.LabelFunc = () => GetWindowTitle(title);
            this.Name.GetFunction = () => title;

            _radioStd = this.Data.SafeGet<IEnumParameter>("WLANRadioStd");
            //OFDM EVM Metrics
            {
                // The child gets this object's ViewData and this object as parent, and its
                // constructor runs its own setup because its type matches exactly.
                var child = new OfdmPolarMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("OfdmEvmMetrics"), ServiceContext)
                {
                };
                // Wrapping the child in a ViewModelValue under a key makes it available as a value
                // of this model; AddChild then also registers it as a child.
                this.AddValue(new ViewModelValue("OfdmPolarMetricsResult") { Value = child });
                this.AddChild(child);
            }

            {
                var child = new DsssPolarMetricsResultViewModel(ViewData, this, ViewLocator.CreateChild("DsssEvmMetrics"), ServiceContext)
                {
                };
                this.AddValue(new ViewModelValue("DsssPolarMetricsResult") { Value = child });
                this.AddChild(child);
            }

            // Added after both children, so each child exists before the flags can change.
            this.AddValue(new DependencyValue(Data, 
                "RadioStdDependency", _radioStd)
                {
                    ChangedAction = RadioStdChangedAction
                });
        }

        /// <summary>
        /// Sets exactly one flag: DSSS when the 11b/g DSSS check passes, otherwise OFDM.
        /// </summary>
        private void RadioStdChangedAction()
        {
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

            // Both flags are always notified, because a change in the standard can flip both of
            // them at once.
            this.NotifyOfPropertyChange(() => IsDsss);
            this.NotifyOfPropertyChange(() => IsOfdm);
        }
    }
}
