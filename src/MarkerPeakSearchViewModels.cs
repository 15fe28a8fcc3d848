/*
 * Two marker view models, one for peak search configuration and one for peak search. Each sets its
 * name from a resource. The peak search model also re-notifies its "MarkerX" value whenever it
 * refreshes.
 */
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MarkerPeakSearchConfigView))]
    class MarkerPeakSearchConfigViewModel : MarkerViewModelBase
    {
        public MarkerPeakSearchConfigViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(markerNumber, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a derived class must call Initialize itself.
            if (this.GetType() == typeof(MarkerPeakSearchConfigViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => { return SoftpanelResources.PeakSearchConfig; };
        }
    }

    [View(typeof(MarkerPeakSearchView))]
    class MarkerPeakSearchViewModel : MarkerViewModelBase
    {
        public MarkerPeakSearchViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(markerNumber, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(MarkerPeakSearchViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => { return SoftpanelResources.PeakSearchTitle2; };
        }

        protected override void Refresh()
        {
            // After the base refresh, it raises a change on the "MarkerX" value. That value must
            // have been added, for example by RegisterMarkerXKey in a marker panel factory, or the
            // lookup fails.
            base.Refresh();
            ((ParamValue)base.Values["MarkerX"]).NotifyChange();
        }

    }
}
