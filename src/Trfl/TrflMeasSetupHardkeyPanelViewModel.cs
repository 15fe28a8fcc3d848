/*
 * Builds the measurement setup hardkey panel with three tabs: Settings, power meter and power
 * sensor. Each tab pairs a panel view model type with a resource title. Initialize sets the panel
 * name from the MeasSetup resource after base setup, and runs only for this exact type.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Collections.Specialized;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Trfl
{
	public class TrflMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public TrflMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vdata, parent, viewLocator, serviceContext)
		{
			// Skipped for subclasses, so Initialize does not run here for them.
			if (GetType() == typeof(TrflMeasSetupHardkeyPanelViewModel))
			{
				this.Initialize();
			}
		}

		#region Protected Methods

		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
		}

		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			// OrderedDictionary keeps insertion order, so TabList holds Settings, PowerMeterTab
			// and PowerSensorTab in that order. Adding a duplicate key would throw
			// ArgumentException.
			var tabList = new OrderedDictionary();
			var settingsInfo = new HardkeyPanelTabInfo(typeof(MeasSetupSettingsPanelViewModel), SoftpanelResources.Methods.Settings);
			tabList.Add("Settings", settingsInfo);
			var powerMeterInfo = new HardkeyPanelTabInfo(typeof(PowerMeterPanelViewModel), SoftpanelResources.Methods.PowerMeter);
			tabList.Add("PowerMeterTab", powerMeterInfo);
			var powerSensorInfo = new HardkeyPanelTabInfo(typeof(PowerSensorPanelViewModel), SoftpanelResources.Methods.PowerSensor);
			tabList.Add("PowerSensorTab", powerSensorInfo);
			TabList = tabList;
		}

		#endregion
	}
}
