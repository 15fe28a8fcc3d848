/*
 * Builds the NB-IoT uplink channel-editing view model on top of the LTE user-mapping view model.
 * It runs the inherited setup first, then adds four children: user/channel summary, PUSCH, PUSCH
 * slot and PRACH. Each child shares this model's view data and service context and gets its own
 * child locator. Finally it replaces the name with the NB-IoT channels title.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

	public class NBIoTUlUserMappingViewModel : LteUserMappingViewModel
	{
		public NBIoTUlUserMappingViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initialize runs here only when the exact type is this class, so a derived class must
			// call it itself and the children are not added twice.
			if (GetType() == typeof(NBIoTUlUserMappingViewModel))
			{
				Initialize();
			}
		}

		/// <summary>
		/// Declared with new, so it hides the base Initialize; a call made through a base-typed
		/// reference reaches only the base setup.
		/// </summary>
		protected new void Initialize()
		{
			base.Initialize();

			AddChild(new NBIoTUlUserChSummaryViewModel(ViewData, this, ViewLocator.CreateChild("NBIoTUserChannelSummary"), ServiceContext));
            AddChild(new NBIoTUlPuschViewModel(ViewData, this, ViewLocator.CreateChild("NBIoTPUSCH"), ServiceContext));
			AddChild(new NBIoTPuschSlotViewModel(ViewData, this, ViewLocator.CreateChild("NBIoTPUSCHSlot"), ServiceContext));
			AddChild(new NBIoTUlPrachViewModel(ViewData, this, ViewLocator.CreateChild("NBIoTPRACH"), ServiceContext));

			Name.GetFunction = () => SoftpanelResources.EditNBIoTChannelsTitle;
		}
	}
}
