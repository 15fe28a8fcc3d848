/*
 * Measurement view model for TD-SCDMA EVM. After the base setup it replaces ViewData with a
 * TdEvmViewData built from the measurement, a new empty ValuesInfo and the service context. The
 * view data class adds no members of its own.
 */
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Evm
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	internal class TdEvmViewData : MeasurementViewDataEx
	{
		public TdEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service)
			: base(meas, info, service)
		{
		}
	}

	public class TdscdmaEvmViewModel : MeasurementViewModelBaseEx
	{
		public TdscdmaEvmViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service)
			: base(meas, parent, loc, service)
		{
			if (GetType() == typeof(TdscdmaEvmViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			ValuesInfo info = new ValuesInfo();
			// Assigned only after base.Initialize has run.
			ViewData = new TdEvmViewData(Measurement, info, ServiceContext);
		}
	}
}
