/*
 * F block of the measurement bar, shown through MeasBarBlockFView. After the base setup it adds
 * frequency, radio device and WCDMA entries, in that order.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(MeasBarBlockFView))]
    internal class CdpMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public CdpMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only this exact type initializes here, so a subclass's constructor has to do its own
            // setup.
            if (GetType() == typeof(CdpMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            AddFrequency();
            AddRadioDevice();
            AddWcdmaComponents();
        }

    }
}
