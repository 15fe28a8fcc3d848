/*
 * Measurement view model that, after the base setup, replaces ViewData with a T2EvmViewData. That
 * view data is built from the measurement, a new empty ValuesInfo and the service context. The
 * view data class adds nothing to its base.
 */
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.Evm
{
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	internal class T2EvmViewData : MeasurementViewDataEx
	{
		public T2EvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service)
			: base(meas, info, service)
		{
		}
	}

	public class T2EvmViewModel : MeasurementViewModelBaseEx
	{
		public T2EvmViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service)
			: base(meas, parent, loc, service)
		{
			if (GetType() == typeof(T2EvmViewModel))
			{
				Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();

			ValuesInfo info = new ValuesInfo();
			// Assigned after base.Initialize, so anything the base set up reads the earlier
			// ViewData.
			ViewData = new T2EvmViewData(Measurement, info, ServiceContext);
		}
	}
}
