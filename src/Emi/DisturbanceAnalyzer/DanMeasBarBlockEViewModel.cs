/*
 * Builds a measurement-bar block view model that, after the base initialization, adds the EMC
 * standard entry and is shown with MeasBarBlockEView. The constructor runs Initialize only when
 * the instance is exactly this type.
 */
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.DisturbanceAnalyzer;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    /// <summary>
    /// View model for the measurement bar left block widget
    /// </summary>
    class DanMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public DanMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                    ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(DanMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            AddEmcStd();
        }

        /// <summary>
        /// The base class uses this override to pick the view type for this block.
        /// </summary>
        protected override System.Type ViewType { get { return typeof(MeasBarBlockEView); } }
    } // end class
} // end namespace
