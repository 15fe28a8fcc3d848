/*
 * Supplies the measurement-setup tabs for the LTE FDD waveform panel. Constructing an exact
 * instance runs the Initialize inherited from the LTE-A base, which also sets the title.
 * ConfigureTabs builds the tab list from scratch instead of editing the default list.
 */
using System.Collections.Specialized;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Keysight.XFramework.Presentation.InterPlugin;
using Agilent.SA.Vsa;
using Xsa.Presentation.LTEA;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// LTE-A Wav MRT Hard key panel view data.
    /// </summary>
    internal class LteFddWavMeasSetupHkPanelViewModel : LTEAWavMeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public LteFddWavMeasSetupHkPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteFddWavMeasSetupHkPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Helper
        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            // Replaces any existing list with six fixed tabs. OrderedDictionary keeps insertion
            // order, so the entries run Settings, Radio, Component Carriers, Meas Standard,
            // Advanced, Global. Because the collection initializer calls Add, a repeated key here
            // would throw an ArgumentException.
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
