/*
 * Sets up the Meas Setup hardkey panel for the Isdbt SEM measurement. The constructor runs
 * Initialize, which names the panel, only for this exact class. ConfigureTabs takes the default
 * tab list, removes Meas Standard, and assigns the SEM panel view models to Settings, Carrier and
 * Reference.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;

using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Vsa;

namespace Xsa.Presentation.Sem
{
    internal class IsdbtSemMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
    {
        public IsdbtSemMeasSetupHardkeyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(IsdbtSemMeasSetupHardkeyPanelViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
        }

        protected override void ConfigureTabs(MeasSetupViewData viewData)
        {
            TabList = this.GetDefaultTabList();

            TabList.Remove("Meas Standard");

            TabList["Settings"] = typeof(SemSettingsPanelViewModel);

            // Removal must come first: the insert position counts entries in the list as it
            // stands, and Carrier then lands third.
            TabList.Insert(2, "Carrier", typeof(SemCarrierPanelViewModel));

            TabList["Reference"] = typeof(SemReferencePanelViewModel);
        }
    }
}
