/*
 * Measurement-setup view data for audio. It adds a settings child under SettingsTab and a
 * filter-settings child under FiltersTab, both built from the same measurement and values info.
 */
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Audio
{
	public class AudioMeasSetupViewData : MeasSetupViewData
	{
		public AudioMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			AddChild(SettingsTab, new MeasSetupSettingsViewData(meas, info, ServiceContext));
			AddChild(FiltersTab, new FilterSettingsViewData(meas, info, ServiceContext));
		}
	}
}
