/*
 * Builds the general settings panel of measurement setup. It adds the values found in the
 * SettingsViewData slice of MeasSetupViewData and sets the panel's localized name.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Xsa.Presentation.FreqCounter;

namespace Xsa.Presentation.CustomOfdm
{
    [View(typeof(MeasSetupSettingsPanelView))]
    public class MeasSetupSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public MeasSetupSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs only for this exact type, so a subclass's constructor skips it.
            if (GetType() == typeof(MeasSetupSettingsPanelViewModel))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            base.Initialize();

            // The cast requires MeasSetupViewData. Any other view data type throws here.
            var subViewData = ((MeasSetupViewData)ViewData).SettingsViewData;
            ValueUtils.AddValuesByName(this, subViewData);
            Name.GetFunction = SoftpanelResources.Methods.Settings;
        }
    }
}
