/*
 * Builds the Resource Mapping page of the demodulation dialog. It adds the values the view data
 * supplies by name and exposes the EditUserVisible flag. Whenever the page is left or deactivated,
 * it calls RestoreMapping on the measurement's resource and user mappings if the resource mapping
 * reports a change, and then hides the user editor.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(ResourceMappingDialogPageView))]
    public class ResourceMappingDialogPageViewModel : DialogPageViewModelEx
    {
        /// <summary>
        /// This reads Values by name, so the view data must supply a LocalBoolValue called
        /// EditUserVisible, or reading it fails.
        /// </summary>
        public LocalBoolValue EditUserVisible => (LocalBoolValue)Values[nameof(EditUserVisible)];

        public ResourceMappingDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(ResourceMappingDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
            Name.GetFunction = SoftpanelResources.Methods.ResourceMapping;
        }

        public override void LeavePage()
        {
            // The mappings are restored and the editor is hidden before the base call, so the base
            // LeavePage sees the restored state.
            RestoreMappings();
            EditUserVisible.Value = false;

            base.LeavePage();
        }

        protected override void Deactivated(object view)
        {
            // This repeats LeavePage's steps for deactivation. Either way of leaving the page
            // therefore runs RestoreMapping when there is a change and hides the user editor.
            RestoreMappings();
            EditUserVisible.Value = false;

            base.Deactivated(view);
        }

        private void RestoreMappings()
        {
            // The mappings come from the measurement interface on every call, not from a cached
            // copy.
            var getter = Measurement.GetInterface<ICustomOfdmResourceMappingGetter>();
            var resMapping = getter.GetResourceMapping();
            var userMapping = getter.GetUserMapping();
            // Only the resource mapping's change flag is checked. When it is false, neither
            // mapping is restored, even if the user mapping was edited.
            if (resMapping.IsChanged())
            {
                resMapping.RestoreMapping();
                userMapping.RestoreMapping();
            }
        }
    }
}
