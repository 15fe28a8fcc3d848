/*
 * Builds the Measurement Setup hard-key panel for the pulse measurement by filling an ordered tab
 * list that maps each key to a panel view model type, or to tab info that pairs the type with a
 * label. Tabs come out in insertion order, and the auto-grouping tab is included only when the
 * pulse measurement reports that it supports it.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pulse {
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Graph.DrawEngine.Wpf;
    using Agilent.SA.Instrument.Shared;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The <see cref="PulseMeasSetupHardkeyPanelViewModel"/> provides the Soft Panel settings for Pulse Measurement.
    /// </summary>
    internal sealed class PulseMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel {
        public PulseMeasSetupHardkeyPanelViewModel(
            IViewDataEx viewData,
            IViewModel parent, 
            Locator locator, 
            ServiceContext serviceContext
            ) :
            base(viewData, parent, locator, serviceContext) {
            Initialize();
            this.Name.GetFunction = SoftpanelResources.MeasSetup;
        }

        /// <summary>
        /// Replaces any earlier TabList with a fresh ordered dictionary, so insertion order here is
        /// the tab order: Settings, Time, optional AutoGroup, then Advanced.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData) {
            this.TabList = new System.Collections.Specialized.OrderedDictionary();

            this.TabList["Settings"] = typeof(PulseSettingsPanelViewModel);

            // The Time key gets a HardkeyPanelTabInfo so its tab is labelled with the
            // selected-pulses resource rather than the key text.
            this.TabList["Time"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<PulseSelectedPulsesPanelView>), SoftpanelResources.SelectedPulses);

            // When auto grouping is unsupported the list holds three entries and Advanced directly
            // follows Time.
            if (Agilent.SA.Measurements.Pulse.PulseMeasurement.SupportsAutoGrouping())
            {
                this.TabList["AutoGroup"] = new HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<PulseAutoGroupPanelView>),
                                                    () => "Auto Grouping");

            }

            this.TabList["Advanced"] = typeof(StdSettingsPanelViewModel<PulseAdvancedPanelView>);
        }
    }
}
