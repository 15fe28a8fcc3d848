/*
 * Builds the measurement setup view data and attaches the frequency counter settings view data
 * under the settings tab, using the same measurement and values info.
 */
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.FreqCounter
{
	
	public class FreqCounterMeasSetupViewData : MeasSetupViewData
	{
		public FreqCounterMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : base(meas, info, serviceContext)
		{
			// Add children view data
			AddChild(SettingsTab, new FreqCounterMeasSetupSettingsViewData(meas, info, ServiceContext));
		}
	}
}
