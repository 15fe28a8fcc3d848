using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// A result pane with no data. Screens hold it as a placeholder in a layout slot and replace
    /// it with a real result when one is free.
    /// </summary>
    [View(typeof(DDemod.BlankResultView))]
    public class BlankResultViewModel : ResultViewModelEx
    {
        public BlankResultViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass can finish its own
            // setup and call Initialize itself.
            if (GetType() == typeof(BlankResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // Both the window title and the name show the no-data text, since this pane has no
            // measurement result.
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.NoData);
            Name.Value = SoftpanelResources.NoData;
        }
    }
}
