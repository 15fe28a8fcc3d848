/*
 * Builds the attenuation view data for the audio measurement. It wraps three measurement
 * parameters, input ranging, the audio range enum and the external audio attenuation in dB, and
 * registers each one with AddValue so that panels can bind them by name.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Audio
{
	public class AmplitudeAttenViewData :ViewData
	{
		public AmplitudeAttenViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) : 
			base(meas, info, serviceContext)
		{
			// BoolLabelType.AUTO_MAN gives this boolean parameter Auto/Man wording for its two
			// states.
			var autorange = new BooleanParamValue(Data, "AudioInputRanging", BoolLabelType.AUTO_MAN)
			{
				LabelFunc = SoftpanelResources.Methods.AudioInputRanging
			};
			AddValue(autorange);

			var audioRange = new EnumParamValue(Data, "AudioRange")
			{
				LabelFunc = SoftpanelResources.Methods.AudioRange
			};
			AddValue(audioRange);

			var audioAtten = new NumericParamValue(Data, "AudioAtten", null, true)
			{
				LabelFunc = SoftpanelResources.Methods.ExternalAudioAttenuation,
				Units = UnitTerminations.DbUnits
			};
			AddValue(audioAtten);
		}
	}
}
