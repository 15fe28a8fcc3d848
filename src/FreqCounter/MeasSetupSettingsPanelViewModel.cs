/*
 * Settings tab of the frequency counter's measurement-setup panel, shown through
 * MeasSetupSettingsPanelView; after base setup it adds values from its view data by name via
 * ValueUtils.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.FreqCounter
{
    [View(typeof(MeasSetupSettingsPanelView))]
    public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Runs Initialize only for this exact type.
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData);
        }
    }
}
