/*
 * Block C of the complex spectrum measurement bar. It runs the base block C setup, then adds the
 * item created by AddBusOutLvds. It keeps the shared MeasBarBlockCView as its view type. The
 * private Initialize runs only when the runtime type is exactly this class.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA;
using Keysight.XFramework.Presentation;
using System;
using System.Linq.Expressions;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.ComplexSpectrum
{
    class SpecMeasBarBlockCViewModel : MeasBarBlockCViewModel
    {
        public SpecMeasBarBlockCViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
                                    Keysight.XFramework.Common.Locator viewLocator,
                                    Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpecMeasBarBlockCViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            AddBusOutLvds();
        }

        protected override Type ViewType => typeof(MeasBarBlockCView);
    }
}
