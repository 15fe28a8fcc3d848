using System;
using System.Windows;


using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Rtsa
{
    /// <summary>
    /// Class that provides view models for Density in Single View.
    /// </summary>
    public class DensityViewModel : SingleResultMetricsViewModel
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="DensityViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The viewData.</param>
        /// <param name="parent">The parent View Model.</param>
        /// <param name="viewLocator">The viewLocator.</param>
        /// <param name="serviceContext">The serviceContext.</param>
        public DensityViewModel(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Same exact-type check as the other view models, so a derived class can call
            // Initialize itself after its own setup.
            if (this.GetType() == typeof(DensityViewModel))
                Initialize();
            // The name is set after Initialize, so anything Initialize does sees the name from the
            // base class rather than "Density".
            ResultSetName = "Density";
        }

        /// <summary>
        /// Instance Initializer.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

    }

}
