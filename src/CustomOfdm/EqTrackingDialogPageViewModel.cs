/*
 * Builds the EQ and Tracking page of the demodulation dialog. It adds the values the view data
 * supplies by name, then two local section labels, one for the equalizer and one for tracking, and
 * finally sets the page's localized name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(EqTrackingDialogPageView))]
    public class EqTrackingDialogPageViewModel : DialogPageViewModelEx
    {
        public EqTrackingDialogPageViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(EqTrackingDialogPageViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            ValueUtils.AddValuesByName(this, ViewData);

            // The label functions are resource method groups, so the label text is looked up
            // whenever the label is read rather than stored once.
            var eq = new LocalLabel("EqLabel") { LabelFunc = SoftpanelResources.Methods.EqualizerTitle };
            AddValue(eq);
            var tracking = new LocalLabel("TrackingLabel") { LabelFunc = SoftpanelResources.Methods.TrackingTitle };
            AddValue(tracking);

            Name.GetFunction = SoftpanelResources.Methods.EqAndTracking;
        }
    }
}
