/*
 * Sets up the advanced-settings panel of the spot frequency measurement setup. The base
 * initialization runs only when the instance is exactly this class, so subclasses are left to
 * start it themselves. The values from the supplied view data are added for every instance,
 * subclass or not.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.SpotFrequency {
        using Agilent.SA.Types;
        using Agilent.SA.Application.ResourceCatalog;
        using Agilent.SA.Measurements.SpotFrequency;
        using Keysight.XFramework.Common;
        using Keysight.XFramework.Presentation;
        using Keysight.SA.Data;
        using Agilent.SA.InstInterfaces;

        internal class SpotFreqAdvancedPanelViewModel : SettingsPanelViewModelEx
        {
          public SpotFreqAdvancedPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
             {
                if (this.GetType() == typeof(SpotFreqAdvancedPanelViewModel))
                {
                    Initialize();
                }
                    ValueUtils.AddValuesByName(this, viewData);
            }
        }
    

}
