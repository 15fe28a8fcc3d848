/*
 * Settings tab that adds the view data's values by name with no filters, then takes its title from
 * the settings resource. Initialize runs first, so the base panel is ready before values are
 * attached.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.PowerStep;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(SettingsTabView))]
    public class SettingsTabViewModel : SettingsPanelViewModelEx
	{
		#region Constructors

		public SettingsTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			Initialize();

            ValueUtils.AddValuesByName(this, viewData, null, null);
			
			Name.GetFunction = () => SoftpanelResources.Settings;
		}

		#endregion

	}
}
