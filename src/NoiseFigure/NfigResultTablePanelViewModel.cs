/*
 * Settings panel view model for the noise figure result table, shown through
 * NfigResultTablePanelView; it takes its title from the soft panel resources and registers the
 * view data's values by name for binding.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigResultTablePanelView))]
    class NfigResultTablePanelViewModel : SettingsPanelViewModelEx
    {
        public NfigResultTablePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // The exact type check keeps Initialize from running during construction of a
            // subclass.
            if (this.GetType() == typeof(NfigResultTablePanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.ResultTable;
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
