/*
 * Holds three OBW view models. The summary-table page first adds relabelled averaging,
 * global-center-frequency and noise-correction values. It collects their keys so that
 * ValueUtils.AddAllValuesExcept can then add every other ViewData value without repeating them.
 * The limits panel adds its values by name, and the hardkey panel builds the default OBW Meas
 * Setup tab list with Limits second and the standard advanced panel.
 */
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{ 
	[View(typeof(ObwMeasSetupSummaryTableView))]
	public class ObwMeasSetupSummaryTableViewModel : DialogPageViewModelEx
	{
		public ObwMeasSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
            base(viewData, parent, viewLocator, serviceContext)
		{
			Initialize(viewData);
		}
		protected void Initialize(IViewDataEx viewData)
		{
			base.Initialize();
			// Each helper appends its key even when the value is absent, so optional keys stay
			// excluded from the bulk add below.
			var excludeKeys = new List<string>();
			AddAverageNumber(excludeKeys);
			AddAverageMode(excludeKeys);
			AddGlobalCenterFrequency(excludeKeys);
            AddNoiseFloorExtensions(excludeKeys);

			// This runs after the four helpers so that the excluded list is complete.
			ValueUtils.AddAllValuesExcept(this, ViewData, excludeKeys);

			Name.GetFunction = () => { return SoftpanelResources.MeasSetupSummaryTableTitle; };
		}
		private void AddAverageNumber(List<string> excludeKeys)
		{
			excludeKeys.Add("Average Number");
			// Average Number and Average Mode are read with SafeGetCopy and added unconditionally.
			// The two helpers below use TrySafeGetCopy instead and skip their value when it is
			// missing.
			var avgNum = ViewData.SafeGetCopy<NumericParamValue>("Average Number");
			avgNum.LabelFunc = SoftpanelResources.Methods.AverageNumber1;
			AddValue(avgNum);
		}
		private void AddAverageMode(List<string> excludeKeys)
		{
			excludeKeys.Add("Average Mode");
			var avgMode = ViewData.SafeGetCopy<EnumParamValue>("Average Mode");
			avgMode.LabelFunc = SoftpanelResources.Methods.AvgMode;
			AddValue(avgMode);
		}
		private void AddGlobalCenterFrequency(List<string> excludeKeys)
		{
			excludeKeys.Add("UseGlobalCF");
			BooleanParamValue globalCf;
			// The value is added only when UseGlobalCF exists in the view data, but its key is
			// excluded either way.
			if (ViewData.TrySafeGetCopy<BooleanParamValue>("UseGlobalCF", out globalCf))
			{
				globalCf.LabelFunc = SoftpanelResources.Methods.GlobalCF;
				AddValue(globalCf);
			}
		}

        private void AddNoiseFloorExtensions(List<string> excludeKeys)
        {
             excludeKeys.Add("NoiseCorrections");
             EnumParamValue nfe;
             // Same pattern as the global center frequency: the value is added only when
             // NoiseCorrections is present, with the label taken from the NFE resource.
             if (ViewData.TrySafeGetCopy<EnumParamValue>("NoiseCorrections", out nfe))
             {
                 nfe.LabelFunc = SoftpanelResources.Methods.NFE;
                 AddValue(nfe);
             }
        }

	}

    /// <summary>
	/// Obw Limits Panel view model class
	/// </summary>
	[View(typeof(ObwLimitsPanelView))]
	public class ObwLimitsPanelViewModel : SettingsPanelViewModelEx
	{
		public ObwLimitsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs only for this exact type, while the value adding below runs for
			// every instance, subclasses included.
			if (this.GetType() == typeof(ObwLimitsPanelViewModel))
			{
				Initialize();
			}

            Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Limits();

			// The values are added after Name is set, and after Initialize when the runtime type
			// matches.
			ValueUtils.AddValuesByName(this, ViewData);
		}
	}

	/// <summary>
	/// OBW Meas Setup Hardkey Panel View Model
	/// </summary>
	class ObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		public ObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vdata, parent, viewLocator, serviceContext) 
		{
            if (this.GetType() == typeof(ObwMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

			Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasSetup();
		} 

		/// <summary>
		/// This function will configure the tabs that to appear under Meas Setup Panel
		/// </summary>
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			TabList = GetDefaultTabList();

			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
            // Limits goes in at index 1, directly after the first default tab.
            TabList.Insert(1, "Limits", typeof(ObwLimitsPanelViewModel));
			// Replaces the Advanced entry with the standard advanced panel and a function that
			// supplies its localized title.
			TabList["Advanced"] = new HardkeyPanelTabInfo(
				typeof(StdSettingsPanelViewModel<MeasAdvancedPanelView>), 
				() => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.AdvancedTitle());
		}
	}

}
