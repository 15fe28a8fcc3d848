/*
 * Builds the measurement bar entries for the audio measurement: input ranging and audio
 * attenuation, the lowpass, highpass, bandpass and de-emphasis filters, and the display mode. The
 * constructor calls three helpers in turn. Each helper wraps measurement parameters in value
 * objects and registers them with AddValue.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Audio
{
	internal class AudioMeasBarViewData : MeasBarViewData
	{
		public AudioMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			AddAudioInputAutoRange();
			AddFilters();
			AddDisplayMode();
		}

		private void AddAudioInputAutoRange()
		{
			var audioInputRanging = Data.SafeGet<Keysight.SA.Data.IBooleanParameter>("AudioInputRanging");

			// When the lookup returns null, none of the three entries below are added, including
			// the attenuation entry, which does not read this parameter.
			if (audioInputRanging != null)
			{
				// The computed annotation reads the parameter's current value on each get, giving
				// Auto for true and Man for false. It is stored under the shared RF input
				// auto-range annotation key.
				var audioInputAutoRange = new ComputedValue<string>(Data,
					MmrRfInputAutoRangeAnnotationKey, true, audioInputRanging)
				{
					LabelFunc = SoftpanelResources.Methods.InputRanging,
					GetFunction = () => audioInputRanging.Value ? SoftpanelResources.Auto : SoftpanelResources.Man
				};
				AddValue(audioInputAutoRange);


				var audioInputRange = new BooleanParamValue(Data, "AudioInputRanging", null, BoolLabelType.ON_OFF)
				{
					LabelFunc = SoftpanelResources.Methods.AudioInputRanging,
					InitLabelType = BoolLabelType.AUTO_MAN
				};
				AddValue(audioInputRange);

				var audioAtten = new NumericParamValue(Data, "AudioAtten", null, true)
				{
					LabelFunc = SoftpanelResources.Methods.AudAtten,
					Units = UnitTerminations.DbUnits
				};
				AddValue(audioAtten);
			}
		}

		private void AddFilters()
		{
			// Maps each annotation name to the filter parameter it mirrors. The same dictionary is
			// passed to both annotation entries below.
			var dict = new Dictionary<string, string>();
			dict.Add("LowpassFilterAnnotation", "LPFilter");
			dict.Add("HighpassFilterAnnotation", "HPFilter");

			var filter = new EnumParamValue(Data, "LPFilter") { LabelFunc = SoftpanelResources.Methods.LowpassFilterAbbr };
			AddValue(filter);
			filter = new EnumParamValue(Data, "LowpassFilterAnnotation", null, dict) { LabelFunc = SoftpanelResources.Methods.LowpassFilterAbbr };
			AddValue(filter);

			filter = new EnumParamValue(Data, "HPFilter") { LabelFunc = SoftpanelResources.Methods.HighpassFilterAbbr };
			AddValue(filter);
			filter = new EnumParamValue(Data, "HighpassFilterAnnotation", null, dict) { LabelFunc = SoftpanelResources.Methods.HighpassFilterAbbr };
			AddValue(filter);

			filter = new EnumParamValue(Data, "BPFilter") { LabelFunc = SoftpanelResources.Methods.BandpassFilterAbbr };
			AddValue(filter);

			filter = new EnumParamValue(Data, "Deemphasis") { LabelFunc = SoftpanelResources.Methods.DeEmphasis };
			AddValue(filter);
		}

		private void AddDisplayMode()
		{
			var mode = new EnumParamValue(Data, "DisplayMode") { LabelFunc = SoftpanelResources.Methods.DisplayMode };
			AddValue(mode);
		}
	}
}
