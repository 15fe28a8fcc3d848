/*
 * Swept SA measurement bar block D: it shows the shared block D view and adds the source item
 * after the base block D items.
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
    internal class SweptSAMeasBarBlockDVm : MeasBarBlockDViewModel
    {
        public SweptSAMeasBarBlockDVm(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only an instance of exactly this class initializes itself here; for a subclass the
            // check fails, and initialization is left to the subclass.
            if (this.GetType() == typeof(SweptSAMeasBarBlockDVm))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddSource();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockDView); }
        }
    }
}
