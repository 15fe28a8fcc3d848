using Agilent.SA.InstInterfaces;
using System;
using Keysight.SA;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.ComplexSpectrum
{
    /// <summary>
    /// Block E of the complex spectrum measurement bar. It runs the base block E setup, then adds
    /// the trigger item through AddTrigger. It uses MeasBarBlockEView as its view type. The private
    /// Initialize runs only when the runtime type is exactly this class.
    /// </summary>
    class SpecMeasBarBlockEViewModel : MeasBarBlockEViewModel
    {
        public SpecMeasBarBlockEViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent,
                                    Keysight.XFramework.Common.Locator viewLocator,
                                    Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SpecMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();

            AddTrigger();
        }

        protected override Type ViewType => typeof(MeasBarBlockEView);
    }
}
