/*
 * Builds the advanced switching setup dialog page for ORFS. The constructor calls Initialize only
 * when the object is exactly this type, so a derived type's constructor does not trigger it here.
 * Initialize loads the values named in the view data, sets the page title and creates a child page
 * for custom offsets and limits. It then adds an action value that switches to that child page.
 * The RBW accessors read carrier and offset values from Values by key and cast them to
 * NumericParamValue.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.LogicalLicenseInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Orfs
{
	[View(typeof(OrfsAdvancedCommonSetupView))]
	public class OrfsAdvancedSwSetupViewModel : DialogPageViewModelEx
	{
		public OrfsAdvancedSwSetupViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof (OrfsAdvancedSwSetupViewModel))
			{
				this.Initialize();
			}
		}
		#region Value accessors
		
		public NumericParamValue CarrierRbw
		{
			get { return (NumericParamValue) Values["TransCarrierRbw"]; }
		}

		public BooleanParamValue CarrierRbwAuto
		{
			get
			{
				return null;
			}
		}

		public NumericParamValue CloseOffsetRbw
		{
			get { return (NumericParamValue) Values["TransCloseOffsetRbw"]; }
		}

		public NumericParamValue FarOffsetRbw
		{
			get { return (NumericParamValue) Values["TransFarOffsetRbw"]; }
		}

		public NumericParamValue OrfsFar2OffsetRbw
		{
			get { return null; }
		}
		#endregion

		protected void Initialize()
		{
			base.Initialize();

			ValueUtils.AddValuesByName(this, ViewData, null, null);
			

			Name.GetFunction = () => SoftpanelResources.AdvancedORFSSwitchingSetup;

			var customOffsetLimitsViewModel = new OrfsSwCustomOffsetLimitsViewModel(ViewData,
																		this,
																		ViewLocator.CreateChild("SwCustomOffsetLimit"),
																		ServiceContext);
			// The child is registered before the action that opens it is added, and the action
			// below captures this same instance for SwitchPage.
			this.AddChild(customOffsetLimitsViewModel);

			// Add Action Values
			var swCustomOffsetLimitsActionValue = new ActionValue("CustomOffsetAndLimits", null) {LabelFunc = SoftpanelResources.Methods.CustomOffsetAndLimitsTitle, Action = () => SwitchPage(customOffsetLimitsViewModel)};
			AddValue(swCustomOffsetLimitsActionValue);
		}
	}

}
