/*
 * Assembles block B of the measurement bar from base-class helpers, in this order: input port
 * dependency, input, coupling, RF input port, signal ID, external gain and alignment; it is shown
 * with MeasBarBlockBView.
 */
using System;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    class MeasBarBlockBViewModel : MeasBarBlockViewModel
    {
        public MeasBarBlockBViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a derived class can run it once from
            // its own constructor.
            if (GetType() == typeof(MeasBarBlockBViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddInputPortDep();
            AddInput();
            AddInputCoupling();
            AddRfInputPort();
            AddSigId();
            AddExtGain();
            AddAlign();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockBView); }
        }
    }
}
