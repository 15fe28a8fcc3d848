/*
 * Specializes the standard measurement bar for waveform measurements by replacing block C with
 * WavMeasBarBlockCViewModel. The LTE bar derives from this class and keeps that block.
 */
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Waveform
{
    /// <summary>
    /// MeasBarViewModel for WAV
    /// </summary>
    internal class WaveformMeasBarViewModel : MeasBarViewModelStandard
    {
        public WaveformMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The LTE subclass fails this check, so this Initialize is reached only through the
            // subclass's own Initialize, which keeps it from running twice.
            if(GetType() == typeof(WaveformMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockC( )
        {
            return new WavMeasBarBlockCViewModel( base.ViewData, this, ViewLocator.CreateChild("MeasBar Block C"), ServiceContext );
        }
    }
}
