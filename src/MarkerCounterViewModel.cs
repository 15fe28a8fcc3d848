/*
 * Settings panel view model for a marker counter: it passes null view data to its base and takes
 * its name from the Counter resource.
 */
namespace Xsa.Presentation
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MarkerCounterView))]
    class MarkerCounterViewModel : SettingsPanelViewModel
    {
        public MarkerCounterViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(null, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a derived class must call Initialize itself.
            if (this.GetType() == typeof(MarkerCounterViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => { return SoftpanelResources.Counter; };
        }
    }
}
