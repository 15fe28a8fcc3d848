/*
 * Block F of the power control measurement bar is shown with MeasBarBlockFView. It adds frequency,
 * radio device and WCDMA entries after the base block's own setup.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation;
using GenMeas = Agilent.SA.Measurements.PowerStep;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.PowerControl
{
    [View(typeof(MeasBarBlockFView))]
    class PconMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public PconMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type, leaving setup to any derived class.
            if (GetType() == typeof(PconMeasBarBlockFViewModel))
            {
                Initialize();
            }

        }

        private void Initialize()
        {
            base.Initialize();

            //Adding frequency, radio device and Wcdma components.
            AddFrequency();
            AddRadioDevice();
            AddWcdmaComponents();
        }

    }
}
