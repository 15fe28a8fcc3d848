/*
 * Adds WLAN frequency entries to a ValuesInfo. It maps the two segment keys to themselves and adds
 * visibility modifiers driven by the WLANRadioStd parameter. When IsTwo80 holds for that standard,
 * the two segment frequencies are shown and the center frequency is hidden; otherwise the reverse.
 */
using Keysight.XFramework.Common;
namespace Xsa.Presentation.Common.Util
{
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;

    internal class WlanFrequencyDataUtil
    {
        /// <summary>
        /// Only the KeyMap and MiscItems of info are changed.
        /// </summary>
        public static void ConfigFrequencySegmentValuesInfo(IDataDictionary Data, ref ValuesInfo info)
        {
            info.KeyMap.Add("CarrierFreqSegment1", "CarrierFreqSegment1");
            info.KeyMap.Add("CarrierFreqSegment2", "CarrierFreqSegment2");

            // All three modifiers capture this one parameter object and are also given it, so they
            // all read the same standard.
            var radioStandard = Data.SafeGet<Keysight.SA.Data.IEnumParameter>("WLANRadioStd");

            ((IDictionary<string, object>)info.MiscItems).Add(
                    "CenterFrequency",
                    new ValueModifier<Keysight.XFramework.Presentation.ParamValue>(
                        x => { x.IsVisible = !Agilent.SA.Measurements.WlanEvm.Utilities.IsTwo80(radioStandard); },
                        radioStandard));

            ((IDictionary<string, object>)info.MiscItems).Add(
                    "CarrierFreqSegment1",
                    new ValueModifier<Keysight.XFramework.Presentation.ParamValue>(
                        x => { x.IsVisible = Agilent.SA.Measurements.WlanEvm.Utilities.IsTwo80(radioStandard); },
                        radioStandard));

            ((IDictionary<string, object>)info.MiscItems).Add(
                    "CarrierFreqSegment2",
                    new ValueModifier<Keysight.XFramework.Presentation.ParamValue>(
                        x => { x.IsVisible = Agilent.SA.Measurements.WlanEvm.Utilities.IsTwo80(radioStandard); },
                        radioStandard));
        }
    }
}
