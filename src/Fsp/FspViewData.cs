/*
 * Swept SA view data whose only change is building FSP meas setup view data for the meas setup
 * part; Initialize just defers to the base.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Fsp
{
	using Keysight.XFramework.Common;
	using Agilent.SA.InstInterfaces;
	using Xsa.Presentation.SweptSA;

	class FspViewData : SweptSaViewData
	{
		public FspViewData(IMeasurementEx meas, ServiceContext serviceContext) : base(meas, serviceContext) { }

		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override IViewDataEx CreateMeasSetupViewData(ValuesInfo info)
		{
			return new FspMeasSetupViewData(Measurement, info, ServiceContext);
		}


	}
}
