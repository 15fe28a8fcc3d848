/*
 * View model for the frequency scan "Mkr ->" marker menu. Its only added behaviour is setting its
 * displayed name to the MarkerTo resource after base initialization.
 */
using Xsa.Presentation;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
namespace Xsa.Presentation.Emi.FrequencyScan
{
    [View(typeof(FscMarkerToView))]
    class FscMarkerToViewModel : Xsa.Presentation.MarkerViewModelBase
    {
        public FscMarkerToViewModel(int markerNumber, IViewModel parent, Locator viewLocator, Keysight.XFramework.Common.ServiceContext serviceContext) :
            base(markerNumber, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived class can call it once
            // after its own constructor work.
            if (this.GetType() == typeof(FscMarkerToViewModel))
            {
                Initialize();
            }
        }

       

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.MarkerTo;
        }
    }
}
