using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Pvt
{
	/// <summary>
	/// Defines the common settings panel for the TraceSettings trace.
	/// </summary>
	[View(typeof(PvtTraceSettingsPanelView))]
	public class PvtTraceSettingsPanelViewModel : SettingsPanelViewModelEx
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the PvtTraceSettingsPanelViewModel class
		/// with the model, parent view model, view locator and service context.
		/// </summary>
		/// <param name="viewData">The view data.</param>
		/// <param name="parent">The parent view model.</param>
		/// <param name="viewLocator">The view locator.</param>
		/// <param name="serviceContext">Service context provided to the view model.</param>
		public PvtTraceSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Only call Initialize if derived class is done with its initialization
			if (GetType() == typeof(PvtTraceSettingsPanelViewModel))
			{
				// Initialize runs only when this is the most derived type, so a subclass can
				// finish its own setup first.
				Initialize();
			}

		}
		#endregion

		#region Initialize
		/// <summary>
		/// Initialize the object.
		/// </summary>
		protected void Initialize()
		{
			// base should be called first
			base.Initialize();

			//Get trace view values  
			ValueUtils.AddValuesByName(this, ViewData, null, null);

			Name.GetFunction = SoftpanelResources.Methods.TraceControl;
		}
		#endregion

		#region Private Methods
		protected override void OnSelectedResultChanged(SelectionChangeInfo e)
		{
			SwitchContexts(e);
		}

		/// <summary>
		/// Visibility is reset for every selection and then turned on only where the selected trace
		/// uses the switch: hold and burst apply to RfEnvelope only, RMS to envelope, rise and
		/// fall.
		/// </summary>
		private void SwitchContexts(SelectionChangeInfo e)
		{
			// The hold values are used without null checks, so the view data must always define
			// MaxHoldState and MinHoldState.
			var max = (BooleanParamValue)Values["MaxHoldState"];
			var min = (BooleanParamValue)Values["MinHoldState"];
			var state70usRMS = (BooleanParamValue)Values["PVT_70usRMSTraceState"];
			var stateBurst = (BooleanParamValue)Values["PVT_BurstTraceState"];
			max.IsVisible = false;
			min.IsVisible = false;
			// Both RMS and burst must exist before either is touched. If only one is defined, both
			// stay untouched and keep their previous visibility.
			var isTdd = state70usRMS != null && stateBurst != null;
			if (isTdd)
			{
				state70usRMS.IsVisible = false;
				stateBurst.IsVisible = false;
			}

			IViewModel vm = null;
			if (null != e)
			{
				vm = NavigationService.GetViewModel(e.Selection);
			}

			// Switch Contexts based on the type of the currently selected results view model
			var pvtRvm = vm as PvtTraceResultViewModel;
			if (null != pvtRvm)
			{
				switch (pvtRvm.ViewLocator.LeafTokenName)
				{
					case "RfEnvelope":
						max.IsVisible = true;
						min.IsVisible = true;
						if (isTdd)
						{
							stateBurst.IsVisible = true;
							state70usRMS.IsVisible = true;
						}
						break;
					case "RiseTraceResult":
					case "FallTraceResult":
						if (isTdd)
						{
							state70usRMS.IsVisible = true;
						}
						break;
					default:
						break;
				}
			}

			// Notification is sent even when visibility did not change, so the view always
			// reflects the reset values.
			max.NotifyChange();
			min.NotifyChange();
			if (isTdd)
			{
				state70usRMS.NotifyChange();
				stateBurst.NotifyChange();
			}
		}
		#endregion
	}
}
