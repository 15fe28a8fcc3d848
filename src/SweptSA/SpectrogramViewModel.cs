/*
 * Hosts a swept trace and a spectrogram stacked in one window and keeps their plot margins
 * matched. Each Refresh of an active view takes layout slot 1 as the swept result and slot 2 as
 * the spectrogram. It copies the swept result's left and right margins onto the spectrogram.
 */
using __SystemXaml = System.Xaml;
using __XFramework = Keysight.XFramework.Presentation;
using __AgilentType = Keysight.SA.Data;
using __AgilentTkEx = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using __XFramework2 = Keysight.XFramework.Common;
using __XAPL = Keysight.XFramework.Presentation;
using __System = System;
using Agilent.SA.Vsa;
using Keysight.XFramework.Model.Common;
using Keysight.XFramework.Presentation;


namespace Xsa.Presentation.SweptSA
{
	public class SpectrogramViewModel : DualHorizontalResultViewModel
	{
		public SpectrogramViewModel(IViewDataEx viewData, __XFramework.IViewModel parent, __XFramework2.Locator viewLocator, __XFramework2.ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(SpectrogramViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
		}

		protected override void Refresh()
		{
			base.Refresh();

			// Margins are synced only while the view is active, and only when both slots hold the
			// expected view model types.
			if (IsActive)
			{
				object primary = Layout.Value.GetContentByOrdinal(1);
				object secondary = Layout.Value.GetContentByOrdinal(2);

				if ((primary is SweptResultViewModel) && secondary is SpectrogramResultViewModel)
				{
					if (((SpectrogramResultViewModel)secondary).LeftGraphMargin != ((SweptResultViewModel)primary).LeftGraphMargin)
					{
						((SpectrogramResultViewModel)secondary).LeftGraphMargin = ((SweptResultViewModel)primary).LeftGraphMargin;
						// This copy back happens only if the spectrogram did not keep the value
						// just assigned. Both then end up with the left margin the spectrogram
						// accepted.
						if (((SweptResultViewModel)primary).LeftGraphMargin != ((SpectrogramResultViewModel)secondary).LeftGraphMargin)
						{
							((SweptResultViewModel)primary).LeftGraphMargin = ((SpectrogramResultViewModel)secondary).LeftGraphMargin;
						}
					}

					// The spectrogram takes the swept trace's right margin too, whether or not the
					// left margins differed.
					if (((SpectrogramResultViewModel)secondary).RightGraphMargin != ((SweptResultViewModel)primary).RightGraphMargin)
					{
						((SpectrogramResultViewModel)secondary).RightGraphMargin = ((SweptResultViewModel)primary).RightGraphMargin;
					}
				}
			}
		}

		/// <summary>
		/// Activation and deactivation only pass through to the base class.
		/// </summary>
		protected override void Activated(object view)
		{
			base.Activated(view);
		}

		protected override void Deactivated(object view)
		{
			base.Deactivated(view);
		}
	}
}
