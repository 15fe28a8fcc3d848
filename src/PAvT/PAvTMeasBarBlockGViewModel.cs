/*
 * Defines the view model for the PAvT measurement bar's G block. It adds the frequency error,
 * measurement time and measurement type values to whatever the base measurement-bar view model
 * sets up, and each of the three appears only when it is available.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;
using Xsa.Presentation.ListPowerStep;

namespace Xsa.Presentation.PAvT
{
	[View(typeof(MeasBarBlockGView))]
	internal class PAvTMeasBarBlockGViewModel : MeasBarBlockViewModel
	{
		public PAvTMeasBarBlockGViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator,
			ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// The exact type check means that constructing a subclass does not run this private
			// Initialize from here.
			if (GetType() == typeof(PAvTMeasBarBlockGViewModel))
			{
				Initialize();
			}
		}

		void Initialize()
		{
			// The base setup runs first, so these PAvT values are added after the entries the base
			// class contributes.
			base.Initialize();

			AddViewValueIfAvailable("PAvTFrequencyError");
			AddViewValueIfAvailable(Agilent.SA.Names.MeasTime);
			AddViewValueIfAvailable("PAvTMeasType");
		}
	}
}
