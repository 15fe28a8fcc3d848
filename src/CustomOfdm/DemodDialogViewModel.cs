/*
 * Builds the demodulation settings dialog as a container of five pages: Format, Resource Mapping,
 * EQ and Tracking, Filters and Advanced. All five pages share this dialog's view data and service
 * context. Each page gets its own child locator, named after the page. The dialog's placement
 * depends on the display form factor.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.CustomOfdm
{
    public class DemodDialogViewModel : DialogViewModelEx
    {
        // dialog position maybe fixed as following:
        // demod and prop dialog (for normal dialogs)
        // demod dialog will be displayed in bottom position (for 4U)
        public override DialogKind Kind => DisplayUtil.Is4U() ? DialogKind.BottomDialog : DialogKind.NormalDialog;

        public DemodDialogViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(DemodDialogViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            // The Format and Resource Mapping pages are added with an explicit false argument. The
            // other three pages use the overload without it.
            var format = new FormatDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("Format"), ServiceContext);
            AddChild(format, false);
            var resMapping = new ResourceMappingDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("ResourceMapping"), ServiceContext);
            AddChild(resMapping, false);
            var eqandTracking = new EqTrackingDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("EqAndTracking"), ServiceContext);
            AddChild(eqandTracking);
            var filter = new FilterDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("Filters"), ServiceContext);
            AddChild(filter);
            var advanced = new AdvancedDialogPageViewModel(ViewData, this, ViewLocator.CreateChild("Advanced"), ServiceContext);
            AddChild(advanced);

            // The name is wrapped in a lambda here, whereas the sibling pages assign the resource
            // method group directly.
            Name.GetFunction = () => SoftpanelResources.Methods.DemodSettings();
        }
    }
}
