/*
 * Supplies the measurement-setup tabs for the LTE TDD waveform panel, built the same way as the
 * FDD panel. The exact-type guard runs the LTE-A base Initialize, which sets the title, and
 * ConfigureTabs builds a fresh tab list rather than editing the default one.
 */
using System.Collections.Specialized;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Vsa;
using Xsa.Presentation.LTEA;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// LTE-A WAV MRT hard key panel view data.
    /// </summary>
    internal class LteTddWavMeasSetupHkPanelViewModel : LTEAWavMeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public LteTddWavMeasSetupHkPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteTddWavMeasSetupHkPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Helper
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // The six keys, their order and their view model types match the FDD panel exactly,
            // but each panel keeps its own list. A change made to one is not picked up by the
            // other.
            TabList = new OrderedDictionary
                      {
                          { "Settings", typeof (MeasSetupSettingsPanelViewModel) },
                          { "Radio", typeof (LteRadioViewModel) },
                          { "Component Carriers", typeof (LteCcViewModel) },
                          { "Meas Standard", typeof (LteMeasStandardViewModel) },
                          { "Advanced", typeof (AdvancedSettingsPanelViewModel) },
                          { "Global", typeof (GlobalPanelViewModel) },
                      };
        }
        #endregion
    }

}
