/*
 * Audio amplitude view data that owns one child, the attenuation view data. The child is built
 * from the same measurement and registered in ViewDataCollection, and it stays reachable through
 * Atten.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Audio
{
	public class AudioAmplitudeViewData: ViewData
	{
		public AmplitudeAttenViewData Atten { get; set; }
		public AudioAmplitudeViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			:base(meas, info, serviceContext)
		{
			Atten = new AmplitudeAttenViewData(meas, info, serviceContext);
			ViewDataCollection.Add(Atten);
		}
	}
}
