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
    /// <summary>
    /// Block F of the complex spectrum measurement bar, built on SoAppsMeasBarBlockFViewModel. It
    /// runs the base setup, then adds the average-type item through AddAverageType. It uses
    /// MeasBarBlockFView as its view type. The private Initialize runs only when the runtime type
    /// is exactly this class.
    /// </summary>
    class SpecMeasBarBlockFViewModel : SoAppsMeasBarBlockFViewModel
    {
        public SpecMeasBarBlockFViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
                                    Keysight.XFramework.Common.Locator viewLocator,
                                    Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpecMeasBarBlockFViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            AddAverageType();
        }

        protected override Type ViewType => typeof(MeasBarBlockFView);
    }
}
