/*
 * Provides the measurement setup settings panel, shown through MeasSetupSettingsPanelView, whose
 * values are filled in by name from the view data once the base panel is initialized.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;
namespace Xsa.Presentation.RfPower
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    [View(typeof(MeasSetupSettingsPanelView))]
    public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
             ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so a derived panel has to run its own setup.
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();
            ValueUtils.AddValuesByName(this, ViewData, null, null);
        }
    }
}
