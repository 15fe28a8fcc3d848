/*
 * Abstract dialog-page base that closes the page when the LTE link-type dependency changes while
 * the page is active. The _activated flag follows Activated and Deactivated. The constructor
 * leaves the call to Initialize to subclasses, so without that call no dependency is watched.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
	using Keysight.XFramework.Presentation;
	using Keysight.XFramework.Common;

	public abstract class LteSimplexDialogPageBase : DialogPageViewModelEx
	{
		public LteSimplexDialogPageBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{

		}

		protected void Initialize()
		{
			base.Initialize();

			AddValue(new DependencyValue(ViewData.Data, "DemodLTELinkTypeDependencyValue", LteTraceResultStrings.DemodLTELinkType)
			{
				ChangedAction = () =>
				{
					// Only an active page closes; changes made while it is deactivated do nothing.
					if (_activated)
						Close();
				}
			});

		}

		protected bool _activated = false;
		protected override void Activated(object view)
		{
			base.Activated(view);
			_activated = true;
		}

		protected override void Deactivated(object view)
		{
			base.Deactivated(view);
			_activated = false;
		}
	}
}
