/*
 * Defines the measurement-setup tab layout for the WLAN waveform panel by editing the default tab
 * list. Global and Reference are removed, while Meas Standard is kept but pointed at the WLAN
 * standard panel. Settings and Advanced use the shared waveform panels, and the title is set
 * outside the exact-type guard.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// View data for WLAN wav MRT
    /// </summary>
    internal class WlanWaveformMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public WlanWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WlanWaveformMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }
        #endregion


        protected new void Initialize()
        {
            base.Initialize();
        }

        #region Physical tab setup
        /// <summary>
        /// Create new tabs collection of MRT setup panel.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList.Remove("Global");
            TabList.Remove("Reference");
            TabList["Settings"] = typeof(MeasSetupSettingsPanelViewModel);
            // Unlike the VMA and GSM panels, Meas Standard is reassigned rather than removed. It
            // keeps its default position if present and is appended otherwise.
            TabList["Meas Standard"] = typeof(WLANMeasStandardPanelViewModel);
            TabList["Advanced"] = typeof(AdvancedSettingsPanelViewModel);
        }
        #endregion
    }
}
