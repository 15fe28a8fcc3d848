/*
 * Swept SA measurement bar block E: it shows the shared block E view and, after the base items,
 * adds the gate, swept IF gain and FFT IF gain items in that order.
 */
using System;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Measurement Bar block E View Model
    /// </summary>
    internal class SweptSaMeasBarBlockEViewModel : MeasBarBlockEViewModel
    {
        public SweptSaMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for an exact instance of this class; a subclass calls it
            // itself.
            if (this.GetType() == typeof(SweptSaMeasBarBlockEViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddGate();
            this.AddSweptIfGain();
            this.AddFftIfGain();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockEView); }
        }
    }
}
