/*
 * Fills a measurement setup hardkey panel's tab dictionary with the tabs shared by Msr
 * measurements. Each entry pairs a view model type with the resource method that supplies its
 * label.
 */
using System.Collections;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Xsa.Presentation.Msr;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.SystemInternal;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
	internal static class MsrMeasSetupHardkeyPanelUtilities
	{
		/// <summary>
		/// Setting by key replaces any tab already stored under that name, so calling this twice
		/// still leaves one entry per key. With addIntermod false, the default, three tabs are set
		/// (Carrier, Formats, Radio); with true, Intermod makes four.
		/// </summary>
		public static void AddCommonTabs(IDictionary tabs, bool addIntermod = false)
		{
			tabs["Carrier"] = new MeasSetupHardkeyPanelViewModel.HardkeyPanelTabInfo(typeof(MsrCarriersViewModel), SoftpanelResources.Methods.Carriers);
			tabs["Formats"] = new MeasSetupHardkeyPanelViewModel.HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MsrFormatsTabView>), SoftpanelResources.Methods.Formats);
			tabs["Radio"] = new MeasSetupHardkeyPanelViewModel.HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MsrRadioBandTabView>), SoftpanelResources.Methods.RadioBand);
			if (addIntermod)
			{
				tabs["Intermod"] = new MeasSetupHardkeyPanelViewModel.HardkeyPanelTabInfo(typeof(StdSettingsPanelViewModel<MsrIntermodTabView>), SoftpanelResources.Methods.Intermod);
			}
		}
	}
}
