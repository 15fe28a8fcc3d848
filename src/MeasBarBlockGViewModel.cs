/*
 * Assembles two forms of block G of the measurement bar. The full form adds frequency, radio
 * standard and radio device, then the Wcdma, LTE block F and WLAN component groups. The narrow
 * form adds only frequency, average and radio standard. Each form has its own view type and
 * derives directly from the base block.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.ListPowerStep;

namespace Xsa.Presentation
{
    class MeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasBarBlockGViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddFrequency();
            AddRadioStandard();
            AddRadioDevice();
            AddWcdmaComponents();
            AddLteBlockFComponents();
            AddWlanComponents();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockGView); }
        }
    }

    class MeasBarBlockGNarrowViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockGNarrowViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The narrow form is not a subclass of the full one, so constructing it never adds the
            // radio device or the component groups.
            if (GetType() == typeof(MeasBarBlockGNarrowViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddFrequency();
            AddAverage();
            AddRadioStandard();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockGNarrowView); }
        }
    }
}
