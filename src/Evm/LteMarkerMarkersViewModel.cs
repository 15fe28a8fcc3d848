/*
 * Marker view model for the LTE-Advanced Markers panel, shown through LteMarkerMarkersView. Its
 * name label reads the Markers softpanel resource.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// UI refactoring: LteA Marker Markers View Model
    /// </summary>
    [View(typeof(LteMarkerMarkersView))]
    internal class LteMarkerMarkersViewModel : MarkerViewModelBase
    {
        public LteMarkerMarkersViewModel(int markerNumber, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
             : base(markerNumber, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class must call it
            // itself after its own constructor work.
            if (GetType() == typeof(LteMarkerMarkersViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The PreLabel value
            Name.GetFunction = () => SoftpanelResources.Markers;
        }
    }
}
