/*
 * Builds the Tune and Listen settings panel, which adds its values through
 * ValueUtils.AddValuesByName over its view data and sets its title.
 */
using Agilent.SA;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TuneListenPanelView))]
    internal class TuneListenPanelViewModel : SettingsPanelViewModelEx
    {
        public TuneListenPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass must call it itself.
            if (GetType() == typeof(TuneListenPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            // The values are added after base initialization and before the title is set.
            ValueUtils.AddValuesByName(this, ViewData);
            this.Name.GetFunction = SoftpanelResources.Methods.TuneListen;

        }
    }
}
