/*
 * Sets up the advanced sync dialog tab: view-data parameters are bound to values of the same name,
 * localized Demod and Compensation labels are added, and the page name comes from a resource
 * method. The View attribute pairs it with RhoAdvancedSyncTabView.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoAdvancedSyncTabView))]
    class RhoAdvancedSyncTabViewModel : DialogPageViewModelEx
    {
        public RhoAdvancedSyncTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type, so derived types
            // skip it in this constructor.
            if (GetType() == typeof(RhoAdvancedSyncTabViewModel))
            {
                Initialize();
            }

            // add values bound to param values with the same name in view data
            ValueUtils.AddValuesByName(this, viewData);

            LocalLabel label;

            label = new LocalLabel("DemodLabel");
            label.LabelFunc = SoftpanelResources.Methods.Demod;
            AddValue(label);

            label = new LocalLabel("CompensationLabel");
            label.LabelFunc = SoftpanelResources.Methods.Compensation;
            AddValue(label);

            Name.GetFunction = SoftpanelResources.Methods.AdvancedSyncSetup;
        }
    }
}
