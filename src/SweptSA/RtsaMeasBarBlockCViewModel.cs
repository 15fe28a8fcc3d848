/*
 * Real-time analyzer measurement bar block C: it shows the shared block C view, adds the swept IF
 * gain item after the base items, and makes AddNfe do nothing.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.SweptSA;
using Keysight.SA.Data;
using Keysight.XFramework.Controls;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Measurement Bar block C View Model
    /// </summary>
    internal class RtsaMeasBarBlockCViewModel : MeasBarBlockCViewModel
    {
        public RtsaMeasBarBlockCViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact class is constructed; for an instance of a
            // subclass the check fails, and initialization is left to the subclass.
            if (this.GetType() == typeof(RtsaMeasBarBlockCViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            // The base items are added before the swept IF gain item.
            base.Initialize();

            this.AddSweptIfGain();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockCView); }
        }

        protected override void AddNfe()
        {
            // empty since RSA doens't support NFE
        }
    }
}
