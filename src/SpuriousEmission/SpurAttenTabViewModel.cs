using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Tab page for the attenuation settings of each range in the range settings dialog; it shows
    /// the common range columns of the base class.
    /// </summary>
    [View(typeof(SpurAttenTabView))]
    internal class SpurAttenTabViewModel : SpurConfigurationTabViewModelBase
    {
        public SpurAttenTabViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            // Run Initialize only when this exact type is built, so a derived class can call it
            // itself after its own constructor work.
            if (GetType() == typeof(SpurAttenTabViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            // The base call creates DialogTable with the range, enabled, start and stop columns.
            base.Initialize();
            Name.GetFunction = SoftpanelResources.Methods.Atten;
        }
    }
}
