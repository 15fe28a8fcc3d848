/*
 * Specializes the waveform measurement bar for LTE by replacing blocks E and F with LTE-A block
 * view models, while keeping the waveform block C from its parent class. The parent constructor's
 * exact-type guard fails for this type, so only this class's Initialize runs. It chains through
 * the waveform and standard bar initializers.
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
    ///  Wav specialization of the meas bar view model.
    /// </summary>
    internal class LteWavMeasBarViewModel : WaveformMeasBarViewModel
    {
        #region Constructors and fields for class

        /// <summary>
        /// Constructs an instance.
        /// </summary>
        public LteWavMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(LteWavMeasBarViewModel))
            {
                Initialize();
            }
        }
        #endregion

        #region Initialization
        protected new void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Block creation overrides
        /// <summary>
        /// Each block gets this bar as parent and its own named child locator, and shares the bar's
        /// view data and service context.
        /// </summary>
        protected override IViewModel CreateBlockE()
        {
            return new LTEAMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new LTEAMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
        #endregion
    }
}
