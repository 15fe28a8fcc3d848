/*
 * Result-set view model that applies a fixed text layout once base initialization is done.
 */
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class SingleResultMetricsViewModel : ResultSetViewModelEx
    {
        public SingleResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            // Initialize runs here only for this exact type, not for derived types.
            if (this.GetType() == typeof(SingleResultMetricsViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            // The layout is set after base.Initialize, so it replaces whatever layout the base set
            // up.
            this.SetLayoutFromText(@"[V [L]]");
        }
    }
}
