/*
 * Supplies the ACP version of measurement bar block E: the standard block contents followed by a
 * gate entry.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Acp
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MeasBarBlockEView))]
    class AcpMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {
        public AcpMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type.
            if (GetType() == typeof(AcpMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        void Initialize()
        {
            base.Initialize();
            // AddGate runs after base.Initialize, so the gate entry follows the base entries.
            AddGate();
        }
    }
}
