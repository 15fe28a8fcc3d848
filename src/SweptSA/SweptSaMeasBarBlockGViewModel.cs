/*
 * Swept SA measurement bar block G: it builds on the general block base, adds the average and NFE
 * items, and shows the narrow block G view.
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

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// Measurement Bar block G View Model
    /// </summary>
    internal class SweptSaMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        public SweptSaMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for an exact instance of this class, so a subclass
            // controls when its own setup happens.
            if (this.GetType() == typeof(SweptSaMeasBarBlockGViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            this.AddAverage();
            this.AddNfe();
        }

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockGNarrowView); }
        }
    }
}
