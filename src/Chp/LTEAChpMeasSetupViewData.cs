/*
 * Reuses the channel power setup view data but clears the FieldVisible flag and removes the
 * integration bandwidth value after construction.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Chp
{
	public class LTEAChpMeasSetupViewData : ChpMeasSetupViewData
	{
		public LTEAChpMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
			: base(meas, info, context)
		{
			((LocalBoolValue)Values["FieldVisible"]).Value = false;
			Values.Remove("Integ BW");
		}
	}
}
