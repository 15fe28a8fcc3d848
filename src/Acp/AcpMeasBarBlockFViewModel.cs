using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// Block F of the ACP measurement bar: the standard SoApps block F items.
    /// </summary>
    [View(typeof(MeasBarBlockFView))]
    class AcpMeasBarBlockFViewModel : SoAppsMeasBarBlockFViewModel
    {
        public AcpMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass runs it once itself.
            if (GetType() == typeof(AcpMeasBarBlockFViewModel))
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
