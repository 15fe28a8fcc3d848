/*
 * Derives the disturbance analyzer's measurement bar from the standard one. It substitutes
 * analyzer-specific view models for blocks E and F and for the connectivity column. Each child
 * gets its own locator, created from this one under a fixed child name.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XPresentation = Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.DisturbanceAnalyzer
{
    class DanMeasBarViewModel : MeasBarViewModelStandard
    {
        public DanMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
            : base(viewData, parent, viewLocator, servicecontext)
        {
            // Initialize is called only for this exact type, so it runs once and not from here
            // while a derived type is being built.
            if (GetType() == typeof(DanMeasBarViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// This method hides the base Initialize and does nothing but forward to it.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
        }

        protected override IViewModel CreateBlockE()
        {
            return new DanMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"), ServiceContext);
        }

        protected override IViewModel CreateBlockF()
        {
            return new DanMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }

        protected override void AddConnectivityColumn()
        {
            // The column is given the bar's view data and is also registered with AddChild,
            // besides being stored in Connectivity.
            Connectivity = new DanConnectivityColumnViewModel(Measurement, MeasBarViewData, this, ViewLocator.CreateChild("Connections"), ServiceContext);
            AddChild(Connectivity);
        }
    }
}
