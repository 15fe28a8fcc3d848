using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Specialized;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// ViewModel class for the MSR OBW Meas Setup Hardkey Panel.  It differs from the base OBW/Multi-Standard
	/// panel in that it does not include the "Meas Standard" tab.
	/// 
	/// </summary>
	/// <seealso cref="MeasSetupHardkeyPanelViewModel" />
	class MsrObwMeasSetupHardkeyPanelViewModel : MeasSetupHardkeyPanelViewModel
	{
		#region Initialization
		/// <summary>
		/// Initializes a new instance of the <see cref="MsrObwMeasSetupHardkeyPanelViewModel"/> class.
		/// </summary>
		/// <param name="vdata">Any implementation of IViewDataEx</param>
		/// <param name="parent">An IViewModel implementation that will be the parent of this ViewModel instance.</param>
		/// <param name="viewLocator">A Locator used to locate the view.</param>
		/// <param name="serviceContext">Application context.</param>
		public MsrObwMeasSetupHardkeyPanelViewModel(IViewDataEx vdata, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(vdata, parent, viewLocator, serviceContext)
		{
			// Initialize runs here only when this class is the most derived type, so a subclass
			// can finish its own construction and call Initialize itself without the panel being
			// initialized twice.
			if (GetType() == typeof(MsrObwMeasSetupHardkeyPanelViewModel))
			{
				Initialize();
			}

			Name.GetFunction = SoftpanelResources.Methods.MeasSetup;
		}
		#endregion

		#region Base Class Overrides
		/// <summary>
		/// This starts from an empty list instead of the default one, so every MSR tab must be
		/// added here, and the order of the additions is the order of the tabs.
		/// </summary>
		protected override void ConfigureTabs(MeasSetupViewData viewData)
		{
			// An OrderedDictionary keeps insertion order, and assigning to a key that already
			// exists keeps that key's original position.
			TabList = new OrderedDictionary();

			// Modify the OBW TabLlist a little - use the OBW specific Settings
			// and don't have an Meas Standard Tab
			TabList["Settings"] = typeof(ObwSettingsPanelViewModel);
			// "Limits" is added right after "Settings", so it appears ahead of the common tabs.
			TabList["Limits"] = typeof (ObwLimitsPanelViewModel);
			// The shared MSR tabs go between "Limits" and "Advanced"; any key this call also sets
			// keeps the position of its first insertion.
			MsrMeasSetupHardkeyPanelUtilities.AddCommonTabs(TabList, false);

			// Use the common "advanced" tab
			TabList["Advanced"] = new HardkeyPanelTabInfo(typeof (StdSettingsPanelViewModel<MeasAdvancedPanelView>), SoftpanelResources.Methods.AdvancedTitle);
			// "Global" is inserted last, so it is always the final tab.
			TabList["Global"] = typeof(GlobalPanelViewModel);
		}
		#endregion
	}
}
