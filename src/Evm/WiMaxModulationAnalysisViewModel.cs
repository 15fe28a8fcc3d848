/*
 * Measurement view model for WiMAX modulation analysis. After the base setup it replaces ViewData
 * with a WiMaxModulationAnalysisViewData built from the measurement, an empty ValuesInfo and the
 * service context. The new view data is passed through GetInitialized before it is stored.
 */
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Evm
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	internal class WiMaxModulationAnalysisViewData : MeasurementViewDataEx
	{
		public WiMaxModulationAnalysisViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service)
		: base(meas, info, service)
		{
		}
	}

	public class WiMaxModulationAnalysisViewModel : MeasurementViewModelBaseEx
	{
		public WiMaxModulationAnalysisViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service)
		: base(meas, parent, loc, service)
		{
			if (GetType() == typeof(WiMaxModulationAnalysisViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			ValuesInfo info = new ValuesInfo();
			// GetInitialized runs on the new view data before assignment, so ViewData is never set
			// to an instance that has skipped that step.
			ViewData = new WiMaxModulationAnalysisViewData(Measurement, info, ServiceContext).GetInitialized();
		}
	}
}
