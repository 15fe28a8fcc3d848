/*
 * Abstract dialog base that closes itself when the LTE link-type dependency changes while the
 * dialog is active. _activated is set in Activated and cleared in Deactivated. The constructor
 * does not call Initialize, so a subclass must call it or the dependency is never added.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
	using Keysight.XFramework.Presentation;
	using Keysight.XFramework.Common;

	public abstract class LteSimplexDialogBase : DialogViewModelEx
	{
		public LteSimplexDialogBase(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
		{

		}

		protected void Initialize()
		{
			base.Initialize();

			AddValue(new DependencyValue(ViewData.Data, "DemodLTELinkTypeDependencyValue", LteTraceResultStrings.DemodLTELinkType)
			{
				ChangedAction = () =>
				{
					// A change that arrives while the dialog is inactive is ignored, and the
					// dialog stays open.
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
