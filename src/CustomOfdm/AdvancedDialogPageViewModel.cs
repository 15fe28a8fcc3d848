/*
 * Builds the Advanced page of the custom OFDM demodulation settings dialog. It adds the values the
 * view data supplies by name, two local labels (one titled Synchronization) and the page's
 * localized name. DemodDialogViewModel creates it as the last of its five pages.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(AdvancedDialogPageView))]
    public class AdvancedDialogPageViewModel : DialogPageViewModelEx
    {
        public AdvancedDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only when this exact class is being constructed, so a
            // subclass's constructor skips it and handles initialization itself.
            if (GetType() == typeof(AdvancedDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            var label = new LocalLabel("SyncLabel") { LabelFunc = SoftpanelResources.Methods.Synchronization };
            AddValue(label);
            // Adds a second label, PlaceHodlerLabel, next to the Synchronization label.
            AddValue(new LocalLabel("PlaceHodlerLabel") { LabelFunc = () => string.Empty });

            Name.GetFunction = SoftpanelResources.Methods.Advanced;
        }
    }
}
