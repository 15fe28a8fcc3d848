using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	/// <summary>
	/// ViewModel class for the OBW Setup Settings Panel.
	/// 
	/// </summary>
	/// <seealso cref="SettingsPanelViewModelEx" />
	[View(typeof (ObwSettingsPanelView))]
	public class ObwSettingsPanelViewModel : SettingsPanelViewModelEx
	{
        /// <summary>
        /// This flag is static, so it applies to every settings panel created while it is set and
        /// stays set until it is changed back.
        /// </summary>
        private static bool _suppressAddChildCalls = false;
        public static bool SuppressAddChildCalls
        {
          get { return _suppressAddChildCalls; }
          set { _suppressAddChildCalls = value; }
        }
		public ObwSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs here only when this class is the most derived type, so a subclass
			// can finish its own construction and call Initialize itself without the panel being
			// initialized twice.
			if (GetType() == typeof(ObwSettingsPanelViewModel))
			{
				Initialize();
			}

			Name.GetFunction = SoftpanelResources.Methods.SettingsTitle;

			//Add all the value fields defined in MeasViewData
			ValueUtils.AddValuesByName(this, ViewData, null, null);

            // Values from the view data are added before this check, so suppression only skips the
            // summary table child and its button.
            if (SuppressAddChildCalls)
            {
                return;
            }

			// Create and add the Meas Setup Summary child
			AddMeasSetupSummaryTable();
        }

		#region Helper Functions
		/// <summary>
		/// One summary-table view model is created for each panel, and the button reopens that same
		/// instance each time.
		/// </summary>
		private void AddMeasSetupSummaryTable()
		{
			// Create the Meas Setup Summary Table child
			var measSetupSummaryTable = new ObwMeasSetupSummaryTableViewModel(ViewData, this,
				ViewLocator.CreateChild("MeasSetupSummaryTable"), ServiceContext);
			// The table is added as a child before the action that opens it is created.
			AddChild(measSetupSummaryTable);

			// Create the button to bring it up
			var openMeasSetupSummaryTable = new ActionValue("SummaryTable");
			openMeasSetupSummaryTable.LabelFunc = SoftpanelResources.Methods.MeasSetupSummaryTable;
			openMeasSetupSummaryTable.Action = () => NavigationService.OpenDialog(measSetupSummaryTable);
			AddValue(openMeasSetupSummaryTable);
		}
		#endregion
	}
}
