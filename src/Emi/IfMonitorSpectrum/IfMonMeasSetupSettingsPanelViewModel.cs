/*
 * Settings panel for the IF monitor measurement setup; every value comes from the given view data,
 * added by name.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.IFMonitorSpectrum;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Emi.IfMonitorSpectrum
{
    [View(typeof(IfMonMeasSetupSettingsPanelView))]
    public class IfMonMeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public IfMonMeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, 
            ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here; a subclass runs its own setup.
            if (GetType() == typeof(IfMonMeasSetupSettingsPanelViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            // The panel is filled by name from the view data, with both optional arguments passed
            // as null.
            ValueUtils.AddValuesByName(this, ViewData, null, null);
        }
    }
}
