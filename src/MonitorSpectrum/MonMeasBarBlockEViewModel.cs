
/*
 * Measurement bar block view model that calls AddGate after base.Initialize. That initialization
 * runs from the constructor only when the runtime type is exactly this class.
 */
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MonitorSpectrum
{
    internal class MonMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
    {
        public MonMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MonMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();

            AddGate();
        }
    }
}
