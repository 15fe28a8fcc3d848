/*
 * Sets up the Rho settings panel: it titles the panel, adds the view data's values by name, and
 * then appends the IF gain value with its auto/manual toggle.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    [View(typeof(RhoSettingsPanelView))]
    internal class RhoSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public RhoSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
                                          ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a subclass can run it later in its
            // own constructor.
            if (GetType() == typeof(RhoSettingsPanelViewModel))
            {
                Initialize();
            }
            Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;
            ValueUtils.AddValuesByName(this, viewData);
            AddIfGain();
        }

        private void AddIfGain()
        {
            AddValue(MeasSetupUtils.GetIFGainValue(Data));
            AddAutoManualValue("IFGainAuto");

        }

    }
}
