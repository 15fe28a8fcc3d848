/*
 * Builds the Bluetooth OBW measurement bar. It reuses the OBW bar, including its gated block E,
 * and replaces block F with the transmit-analysis block F view model.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.BluetoothTxAnalysis;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
	class BluetoothObwMeasBarViewModel : ObwMeasBarViewModel
	{
		#region Initialization
		public BluetoothObwMeasBarViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
			: base(viewData, parent, viewLocator, serviceContext)
		{
			// The OBW bar constructor skips Initialize when the runtime type is this class, so it
			// must run here or the bar is never initialized.
			if (GetType() == typeof(BluetoothObwMeasBarViewModel))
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
        /// Block F gets a child locator named "MeasBarBlockF" under this bar's locator.
        /// </summary>
        protected override IViewModel CreateBlockF()
        {
            return new TxAnalysisMeasBarBlockFViewModel(ViewData, this, ViewLocator.CreateChild("MeasBarBlockF"), ServiceContext);
        }
		#endregion
	}
}
