/*
 * Marker view model for the "marker to" panel, named from the MarkerTo resource; it initializes
 * itself only when it is exactly this type.
 */
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MarkerToView))]
    class MarkerToViewModel : MarkerViewModelBase
    {
        public MarkerToViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(markerNumber, parent, viewLocator, serviceContext)
        {
            if (this.GetType() == typeof(MarkerToViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The name is read from the resource each time it is requested.
            this.Name.GetFunction = () => { return SoftpanelResources.MarkerTo; };
        }
    }
}
