/*
 * Builds the FSP measurement bar by reusing the swept SA measurement bar and swapping in an
 * FSP-specific block F child. The block F view model keeps the inherited setup, then adds the SCPI
 * compatibility mode value and binds to MeasBarBlockFView.
 */
using Agilent.SA.Vsa;
using Xsa.Presentation.AnalogDemod;
namespace Xsa.Presentation.Fsp
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;
	using Xsa.Presentation.SweptSA;
	using Agilent.SA.Application.ResourceCatalog;

	/// <summary>
	/// Similar to SweptSaMeasBarViewModel except for FSP use.
	/// </summary>
	class FspMeasBarMeasBarViewModel : SweptSaMeasBarViewModel
	{
		public FspMeasBarMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext servicecontext)
			:base(viewData, parent, viewLocator, servicecontext)
		{
			// Initialize runs only when this exact class is constructed, so a subclass can run its
			// own initialization once its constructor finishes.
			if (GetType() == typeof(FspMeasBarMeasBarViewModel))
			{
				this.Initialize();
			}
	}

		protected void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Replaces the swept SA block F with the FSP one, under the MeasBarBlockF child locator.
		/// </summary>
		protected override IViewModel CreateBlockFViewMode()
		{
			return new FspMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild(SoftpanelNames.MeasBarBlockF), ServiceContext);
		}
	}

	class FspMeasBarBlockFViewModel : SweptSaMeasBarBlockFViewModel
	{

		public FspMeasBarBlockFViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			if (GetType() == typeof(FspMeasBarBlockFViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			AddScpiCompatMode();
		}

		protected override System.Type ViewType
		{
			get
			{
				return typeof(MeasBarBlockFView);
			}
		}
	}
}
