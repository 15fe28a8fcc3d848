/*
 * Backs the general advanced-setup dialog page shown through OrfsAdvancedSetupView. Initialize
 * runs the base setup and loads the page's values from the view data by name. It then sets a
 * localized page title and adds two local labels, one for multi-offset and one for single-offset.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
    [View(typeof(OrfsAdvancedSetupView))]
    public class OrfsAdvancedSetupViewModel : DialogPageViewModelEx
    {
        public OrfsAdvancedSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(OrfsAdvancedSetupViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, this.ViewData);

            this.Name.GetFunction = () => { return SoftpanelResources.AdvancedSetup; };

            // LabelFunc takes a resource method rather than a fixed string, so the text is
            // produced when the label is evaluated.
            LocalLabel multiLabel = new LocalLabel("MultiOffsetLabel") { LabelFunc = SoftpanelResources.Methods.MultiOffset };
            AddValue(multiLabel);
            LocalLabel singleLabel = new LocalLabel("SingleOffsetLabel") { LabelFunc = SoftpanelResources.Methods.SingleOffset };
            AddValue(singleLabel);
        }
    }
}
