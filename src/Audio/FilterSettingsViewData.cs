/*
 * Filter settings view data for the audio measurement setup. It holds typed enum values for the
 * highpass, lowpass and bandpass filters and for de-emphasis, each bound by parameter name and
 * given a full-length label.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework;

namespace Xsa.Presentation.Audio
{
	public class FilterSettingsViewData:ViewData
	{
		public FilterSettingsViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
			: base(meas, info, serviceContext)
		{
			// The generic argument gives each value its enum type, unlike the untyped meas bar
			// entries for the same parameters.
			var hpFilter = new EnumParamValue<HighPassFilter>(Data, "HPFilter")
			{
				LabelFunc = SoftpanelResources.Methods.HighpassFilter
			};
			AddValue(hpFilter);

			var lpFilter = new EnumParamValue<LowPassFilter>(Data, "LPFilter")
			{
				LabelFunc = SoftpanelResources.Methods.LowpassFilter
			};
			AddValue(lpFilter);

			var bpFilter = new EnumParamValue<BandPassFilter>(Data, "BPFilter")
			{
				LabelFunc = SoftpanelResources.Methods.BandpassFilter
			};
			AddValue(bpFilter);

			var deemphasis = new EnumParamValue<MmrDeEmphasis>(Data, "Deemphasis")
			{
				LabelFunc = SoftpanelResources.Methods.DeEmphasis
			};
			AddValue(deemphasis);

		}
	}
}
