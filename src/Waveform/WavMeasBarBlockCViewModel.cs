/*
 * Supplies block C of the waveform measurement bar, which WaveformMeasBarViewModel.CreateBlockC
 * creates. It is the base block C plus a call to AddBusOutLvds once the base initialization has
 * finished.
 */
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// Wav specialization of the block C of the measurement bar.
    /// </summary>
    internal class WavMeasBarBlockCViewModel : MeasBarBlockCViewModel
    {
        #region Constructors

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public WavMeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(WavMeasBarBlockCViewModel))
            {
                Initialize();
            }
        }


        private new void Initialize()
        {
            base.Initialize();
            // AddBusOutLvds is called only after base.Initialize completes. Because this
            // Initialize is private, it is reached only through this class's exact-type guard.
            AddBusOutLvds();
        }
        #endregion
    }
}
