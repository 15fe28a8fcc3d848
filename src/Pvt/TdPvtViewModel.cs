namespace Xsa.Presentation.Pvt
{
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	/// <summary>
	/// This class can be used to expose common data used in TDScdma Pvt.
	/// </summary>
	class TdPvtViewData : MeasurementViewDataEx
	{
		public TdPvtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service):base(meas, info, service)
		{}
	}

	/// <summary>
	/// This class can be used to expose common behavior in TDScdma Pvt.
	/// </summary>
	public class TdPvTViewModel : MeasurementViewModelBaseEx
	{
		public TdPvTViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service) : base(meas, parent, loc, service)
		{
			if (GetType() == typeof(TdPvTViewModel))
			{
				this.Initialize();
			}
		}

		protected void Initialize()
		{
			base.Initialize();
			ValuesInfo info = new ValuesInfo();
			ViewData = new TdPvtViewData(Measurement, info, ServiceContext).GetInitialized();
		}
	}
}
