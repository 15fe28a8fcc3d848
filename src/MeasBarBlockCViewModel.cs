/*
 * Assembles block C of the measurement bar from base-class helpers: input port dependency,
 * amplitude corrections, impedance, frequency reference, mixer bias and the item added by AddNfe;
 * it is shown with MeasBarBlockCView.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation
{
    class MeasBarBlockCViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(MeasBarBlockCViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            // The base block is initialized before any of these items is added.
            base.Initialize();
            AddInputPortDep();
            AddAmpCorrections();
            AddImpedance();
            AddFreqRef();
            AddMixerBias();
            AddNfe();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockCView); }
        }
    }
}
