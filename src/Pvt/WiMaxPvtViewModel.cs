namespace Xsa.Presentation.Pvt
{
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	/// <summary>
	/// This class can be used to expose common data used in WiMax Pvt.
	/// </summary>
	class WiMaxPvtViewData : MeasurementViewDataEx
	{
		public WiMaxPvtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service):base(meas, info, service)
		{}
	}

	/// <summary>
	/// This class can be used to expose common behavior in WiMax Pvt.
	/// </summary>
	public class WiMaxPvtViewModel : MeasurementViewModelBaseEx
	{
		public WiMaxPvtViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service) : base(meas, parent, loc, service)
		{
			if (GetType() == typeof(WiMaxPvtViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			ValuesInfo info = new ValuesInfo();
			ViewData = new WiMaxPvtViewData(Measurement, info, ServiceContext).GetInitialized();
		}
	}
}
