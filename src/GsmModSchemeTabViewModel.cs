/*
 * Modulation scheme settings tab that registers its view data values and copies two burst
 * separator visibility flags into properties during initialization.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
	[View(typeof(GsmModSchemeTabView))]
	internal class GsmModSchemeTabViewModel : SettingsPanelViewModelEx
	{
		public bool IsNormalBurstSeparatorVisible { get; private set; }
		public bool IsHsrBurstSeparatorVisible { get; private set; }

		public GsmModSchemeTabViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
            if (GetType() == typeof(GsmModSchemeTabViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			ValueUtils.AddValuesByName(this, ViewData);
            // These flags are read only once here, so later changes to the values are not
            // reflected. Both entries must be LocalBoolValue for the casts to succeed.
            IsNormalBurstSeparatorVisible = ((LocalBoolValue)Values["IsNormalBurstSeparatorVisible"]).Value;
            IsHsrBurstSeparatorVisible = ((LocalBoolValue)Values["IsHsrBurstSeparatorVisible"]).Value;
		}
	}
}
