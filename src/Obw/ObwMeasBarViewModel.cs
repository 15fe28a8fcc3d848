/*
 * Standard measurement bar for OBW whose block E is the gated OBW block. The Bluetooth bar derives
 * from it and relies on its Initialize chain.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	class ObwMeasBarViewModel : MeasBarViewModelStandard
	{
		#region Initialization
		public ObwMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Initializes only exact instances; subclasses call Initialize from their own
			// constructors.
			if (GetType() == typeof(ObwMeasBarViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
		}
		#endregion

		#region Base Class Overrides
		/// <summary>
		/// Supplies block E with this bar as parent and a child locator named "MeasBarBlockE".
		/// </summary>
		protected override IViewModel CreateBlockE()
		{
			return new ObwMeasBarBlockEViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockE"),ServiceContext);
		}
		#endregion
	}
}
