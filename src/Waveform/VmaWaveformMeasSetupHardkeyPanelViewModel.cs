/*
 * Defines the measurement-setup tab layout for the VMA waveform panel by trimming the default tab
 * list. Global, Reference and Meas Standard are removed, and the Settings and Advanced entries
 * point at the shared waveform panels. The constructor sets the title outside the exact-type
 * guard, so subclasses get it as well.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Model;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// View data for VMA wav MRT.
    /// </summary>
    internal class VmaWaveformMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public VmaWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(VmaWaveformMeasSetupHardkeyPanelViewModel))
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
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(MeasSetupSettingsPanelViewModel);
            // Indexer assignment replaces an existing key's value in place and appends a new key
            // at the end. Settings and Advanced therefore keep their default positions if the
            // default list has them.
            TabList["Advanced"] = typeof(AdvancedSettingsPanelViewModel);
        }
        #endregion

    }
}
