/*
 * Swept SA measurement bar block F: it builds on the general block base, adds the average and
 * trigger items, and shows the block F view.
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
    /// Measurement Bar block F View Model
    /// </summary>
    internal class SweptSaMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        public SweptSaMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact-type check leaves initialization to any subclass.
            if (this.GetType() == typeof(SweptSaMeasBarBlockFViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddAverage();
            this.AddTrigger();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockFView); }
        }
    }
}
