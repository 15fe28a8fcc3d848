namespace Xsa.Presentation.Harmonics
{
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Measurement bar of the harmonics measurement: the standard blocks B to F.
    /// </summary>
    internal class HarmonicsMeasBarViewModel : MeasBarViewModelStandard
    {
        public HarmonicsMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(HarmonicsMeasBarViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
        }
    }
}
