/*
 * Builds the frequency-scan measurement bar block for FscMeasBarBlockGView, holding only
 * attenuation and preamp entries added after the base setup.
 */
using System;
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.FrequencyScan
{
    internal class FscMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public FscMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, leaving a subclass to call it once
            // its own construction is done.
            if (GetType() == typeof(FscMeasBarBlockGViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddAttenuation();
            AddPreamp();
        }

        protected override Type ViewType { get { return typeof(FscMeasBarBlockGView); } }

    }
}
