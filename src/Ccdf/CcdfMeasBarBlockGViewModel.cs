using Agilent.SA.Vsa;
using Xsa.Presentation.ListPowerStep;
namespace Xsa.Presentation.Ccdf
{
    using System;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Measurements.Ccdf;
    using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;

    /// <summary>
    /// View model for CCDF (NR) measurement bar
    /// </summary>
    internal class CcdfMeasBarBlockGViewModel : MeasBarBlockViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CcdfMeasBarBlockGViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The data object associated with this view model.</param>
        /// <param name="parent">The parent view model.</param>
        /// <param name="viewLocator">The service locator that can be used to find global services.</param>
        /// <param name="serviceContext">The service context.</param>
        public CcdfMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize is private, so a derived type never gets this setup. Only the exact type
            // builds its bar.
            if (this.GetType() == typeof(CcdfMeasBarBlockGViewModel))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            // The base bar is built first, and then the blocks are added in display order:
            // frequency, counts, and the radio entries.
            base.Initialize();

            this.AddFrequency();
            this.AddCount();

            this.AddRadioStandard();
            this.AddRadioDevice();
            this.AddWcdmaComponents();
            this.AddLteBlockFComponents();
            this.AddWlanComponents();
        }

        protected override Type ViewType => typeof(MeasBarBlockGView);

        private void AddCount()
        {
            // Both keys must be present in the measurement bar view data, or the indexer fails.
            this.AddValue(this.MeasBarViewData.Values["CountsAnnotation"]);
            this.AddValue(this.MeasBarViewData.Values[NameStrings.TargetCounts]);
        }
    }
}
