/*
 * Builds the phase noise frequency hardkey panel with two child settings panels, Settings and
 * SignalTracking. Both panels share the same frequency view data and take their titles from the
 * softpanel resources.
 */
using System.Diagnostics.Contracts;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using ResourceCatalog = Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class PhaseNoiseFreqHardkeyPanelViewModel : HardkeyPanelViewModelEx
    {
        #region Constructors
        public PhaseNoiseFreqHardkeyPanelViewModel(IViewDataEx freqViewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(freqViewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the exact type is this class, so a subclass must call
            // it itself. It titles the panel Frequency after the base initialization.
            if (this.GetType() == typeof(PhaseNoiseFreqHardkeyPanelViewModel))
            {
                this.Initialize();
            }

            var settingsPanel = new StdSettingsPanelViewModel<PhaseNoiseFreqPanelView>(freqViewData, this, this.ViewLocator.CreateChild("Settings"), this.ServiceContext);
            settingsPanel.Name.GetFunction = ResourceCatalog.SoftpanelResources.Methods.Settings;
            this.AddChild(settingsPanel);

            var sigTrackPanel = new StdSettingsPanelViewModel<PhaseNoiseSigTrackPanelView>(freqViewData, this, this.ViewLocator.CreateChild("SignalTracking"), this.ServiceContext);
            sigTrackPanel.Name.GetFunction = ResourceCatalog.SoftpanelResources.Methods.SignalTracking;
            this.AddChild(sigTrackPanel);
        }

        protected void Initialize()
        {
            base.Initialize();

            // The name is set as a function, so the resource text is looked up each time the name
            // is read.
            this.Name.GetFunction = () => ResourceCatalog.SoftpanelResources.Frequency;
        }

        #endregion

    }
}
