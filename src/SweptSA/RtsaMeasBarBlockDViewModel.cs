/*
 * Real-time analyzer measurement bar block D: it shows the shared block D view and adds the phase
 * noise option item after the base items.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Measurement Bar block D View Model
    /// </summary>

    internal class RtsaMeasBarBlockDViewModel : MeasBarBlockDViewModel
    {
        public RtsaMeasBarBlockDViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this class initializes here; for a subclass the check
            // fails, and the call is left to the subclass.
            if (this.GetType() == typeof(RtsaMeasBarBlockDViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
 
            this.AddPhaseNoiseOpt();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockDView); }
        }
    }
}
