/*
 * Settings panel view model for calibration setup, shown through CalSetupPanelView; it takes its
 * title from the soft panel resources and registers the view data's values by name so the view can
 * bind to them.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(CalSetupPanelView))]
    class CalSetupPanelViewModel : SettingsPanelViewModelEx
    {
        public CalSetupPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact type check runs Initialize only for this class itself, so a subclass can
            // run its own initialization after construction.
            if (this.GetType() == typeof(CalSetupPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.CalSetup;
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
