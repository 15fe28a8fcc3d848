/*
 * Builds the F block of the APD measurement bar. After the base setup, it copies two entries from
 * the measurement bar's view data into its own values so the block can show them. The view type it
 * reports is the shared MeasBarBlockFView.
 */
using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;

namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdMeasBarBlockFViewModel : MeasBarBlockViewModel
    {
        #region Constructor
        public ApdMeasBarBlockFViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only when this exact type is constructed, so a subclass can run its
            // own setup without the base steps running twice.
            if (this.GetType() == typeof(ApdMeasBarBlockFViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            AddMeasure();
        }
        #endregion

        protected override Type ViewType
        {
            get { return typeof(MeasBarBlockFView); }
        }

        private void AddMeasure()
        {
            // Both entries are looked up by literal keys. Each is added only when its lookup
            // yields a non-null value.
            IViewValue measureAnnot = MeasBarViewData.Values["MeasureAnnotation"];
            if (measureAnnot != null)
            {
                this.AddValue(measureAnnot);
            }
            IViewValue measControl = MeasBarViewData.Values["Meas Control"];
            if (measControl != null)
            {
                this.AddValue(measControl);
            }
        }
    }
}
