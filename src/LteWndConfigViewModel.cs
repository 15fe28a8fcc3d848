/*
 * Window-configuration dialog with three pages in order: digital demod, ACP setup and OBW setup.
 * All three share this dialog's view data and service context under their own child locators. The
 * title comes from the ConfigureWindows resource.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Application.ResourceCatalog;

	public class LteWndConfigViewModel : DialogViewModelEx
	{
		/// <summary>
		/// Evaluated on every read, so the dialog kind follows the front panel's current keyboard
		/// layout.
		/// </summary>
		public override DialogKind Kind
		{
			get
			{
			    // When no front panel service is available, the null check falls through to the
			    // default kind.
			    IFrontPanelService fpService = InstrumentServiceProvider.GetService<IFrontPanelService>();
			    if (fpService != null && fpService.KeyboardLayout == "4U")
			    {
                    return DialogKind.NoTitle;
                }
                return DialogKind.Default;
			}
		}

		public LteWndConfigViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(LteWndConfigViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			AddChild(new LteDigDemodWndViewModel(ViewData, this, ViewLocator.CreateChild("DigitalDemod"), ServiceContext));
            AddChild(new LteAcpWndViewModel(ViewData, this, ViewLocator.CreateChild("ACPSetup"), ServiceContext));
			AddChild(new LteObwWndViewModel(ViewData, this, ViewLocator.CreateChild("OBWSetup"), ServiceContext));

			Name.GetFunction = () => SoftpanelResources.ConfigureWindows;
		}
	}
}
