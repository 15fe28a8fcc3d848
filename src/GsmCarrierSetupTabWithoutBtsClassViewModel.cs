/*
 * Variant of the GSM carrier setup tab that reuses GsmCarrierSetupTabView but drops the BtsClass,
 * MCBtsClass and CarrierBandpassFilter entries from its values.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(GsmCarrierSetupTabView))]
    internal class GsmCarrierSetupTabWithoutBtsClassViewModel : GsmCarrierSetupTabViewModel
    {
        public GsmCarrierSetupTabWithoutBtsClassViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Setup runs here only for an exact instance of this type.
            if (this.GetType() == typeof(GsmCarrierSetupTabWithoutBtsClassViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // These removals follow base.Initialize, so any entries it added under these names are
            // dropped.
            this.Values.Remove("BtsClass");
            this.Values.Remove("MCBtsClass");
            this.Values.Remove("CarrierBandpassFilter");
        }
    }
}
