/*
 * Measurement bar block E for OBW. It is the shared SoApps block E plus a gate entry, shown with
 * MeasBarBlockEView.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.Obw
{
	[View(typeof(MeasBarBlockEView))]
	class ObwMeasBarBlockEViewModel : SoAppsMeasBarBlockEViewModel
	{
		#region Initialization
		public ObwMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// Derived types skip this call and run their own Initialize after construction.
			if(GetType() == typeof(ObwMeasBarBlockEViewModel))
			{
				Initialize();
			}
		}

		private void Initialize()
		{
			base.Initialize();
			// AddGate runs only after the base block E setup has finished.
			AddGate();
		}
		#endregion
	}
}
