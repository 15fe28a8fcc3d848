/*
 * Defines the measurement-setup tab layout for the GSM waveform panel. ConfigureTabs starts from
 * the default tab list and drops the Global and Meas Standard tabs. It points Settings and
 * Advanced at the shared waveform panels. It inserts a Radio tab and, when the upgrade license is
 * present, a carrier setup tab from index 1 onward. The title delegate is set in the constructor
 * outside the exact-type guard, so subclasses get it too.
 */
using System.Windows;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// View data for GSM wav measurements.
    /// </summary>
    internal class GsmWaveformMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public GsmWaveformMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(GsmWaveformMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }

            Name.GetFunction = SoftpanelResources.Methods.MeasSetupTitle;
        }


        protected new void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Physical tab setup
        /// <summary>
        /// Create new tabs collection of MRT setup panel.
        /// </summary>
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = GetDefaultTabList();

            TabList.Remove("Global");
            TabList.Remove("Meas Standard");
            TabList["Settings"] = typeof(MeasSetupSettingsPanelViewModel);

            // Post-increment keeps the inserted tabs together: Radio goes to index 1 and the
            // counter becomes 2, so a licensed CarrierSetupTab lands at index 2, directly after
            // Radio.
            int tabsInsertionIndex = 1;
            TabList.Insert(tabsInsertionIndex++, "Radio", new HardkeyPanelTabInfo(typeof(GsmRadioTabViewModel), 
                SoftpanelResources.Methods.Radio));

            if (GsmCommonUtilities.IsLicensed(GSMType.UpgradesEnabled))
            {
                TabList.Insert(tabsInsertionIndex++, "CarrierSetupTab", new HardkeyPanelTabInfo(typeof(Xsa.Presentation.GsmCarrierSetupTabWithoutBtsClassViewModel), SoftpanelResources.Methods.CarrierSetup2));
            }
            // Assigning through the indexer replaces an existing Advanced entry in place, or
            // appends it at the end if the list lacks it.
            TabList["Advanced"] = typeof(AdvancedSettingsPanelViewModel);
        }
        #endregion
    }
}
