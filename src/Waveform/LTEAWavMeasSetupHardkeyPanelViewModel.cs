/*
 * Abstract base for the LTE FDD and TDD waveform measurement-setup panels. Neither of them
 * declares an Initialize, so their constructors call this one. It runs the base setup and then
 * sets the panel title.
 */
using Xsa.Presentation.LTEA;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Measurements;
using Agilent.SA.Dsp;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// LTE-A Wav MRT hard key panel view data.
    /// </summary>
    internal abstract class LTEAWavMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        #region Constructors

        /// <summary>
        /// Base view data initialization when constructed immediately
        /// </summary>
        public LTEAWavMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LTEAWavMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Constructed.
        /// </summary>
        protected new void Initialize()
        {
            base.Initialize();

            // The lambda reads the MeasSetup resource each time the title delegate is called. The
            // GSM, MSR, VMA and WLAN panels use the MeasSetupTitle method instead.
            Name.GetFunction = () => SoftpanelResources.MeasSetup;
        }

        #endregion
    }
}
