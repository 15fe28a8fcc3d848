namespace Xsa.Presentation.Pvt
{
	using Agilent.SA.InstInterfaces;
	using Keysight.XFramework.Common;
	using Keysight.XFramework.Presentation;

	/// <summary>
	/// This class can be used to expose common data used in OneX and EvDo Pvt.
	/// At the moment, it only serves to avoid duplication where creating view data.
	/// </summary>
	class OnexEvPvtViewData : MeasurementViewDataEx
	{
		public OnexEvPvtViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext service):base(meas, info, service)
		{}
	}

	/// <summary>
	/// This class can be used to expose common behavior in OneX and EvDo Pvt.
	/// At the moment, it only serves to avoid duplication where creating view data.
	/// </summary>
	public class OnexEvPvTViewModel : MeasurementViewModelBaseEx
	{
		public OnexEvPvTViewModel(IMeasurementEx meas, IViewModel parent, Locator loc, ServiceContext service) : base(meas, parent, loc, service)
		{
			if (GetType() == typeof(OnexEvPvTViewModel))
			{
				this.Initialize();
			}
		}

		/// <summary>
		/// All three PvT models build their view data from an empty ValuesInfo after the base
		/// setup.
		/// </summary>
		protected void Initialize()
		{
			base.Initialize();
			ValuesInfo info = new ValuesInfo();
			// ViewData is set after base.Initialize, so anything the base sets up runs before this
			// view data exists.
			ViewData = new OnexEvPvtViewData(Measurement, info, ServiceContext).GetInitialized();
		}
	}
}
