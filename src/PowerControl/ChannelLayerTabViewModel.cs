/*
 * Channel layer settings tab. It shows the Symbol Boundary MS value only for the slot-phase view
 * types, and titles itself from the channel layer resource. Initialize runs only for this exact
 * type, so subclasses handle their own initialization.
 */
using Agilent.SA.Measurements.PowerStep;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.PowerControl
{
	[View(typeof(ChannelLayerTabView))]
	internal class ChannelLayerTabViewModel : SettingsPanelViewModelEx
	{
		#region Constructors
		public ChannelLayerTabViewModel(EnumViewType viewType, IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof (ChannelLayerTabViewModel))
			{
				Initialize();
			}

			List<string> include = new List<string>();

			// For any other view type the include list stays empty when it is passed to
			// IncludeValuesByName.
			if(viewType == EnumViewType.SlotPhase || viewType == EnumViewType.SlotPhasePhase)
				include.Add("Symbol Boundary MS");

			ValueUtils.IncludeValuesByName(this, ViewData, include); 
		}
		#endregion

		#region Protected Methods
		protected void Initialize()
		{
			base.Initialize();
			Name.GetFunction = () => Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ChannelLayer;
		}
		#endregion
	}
}
