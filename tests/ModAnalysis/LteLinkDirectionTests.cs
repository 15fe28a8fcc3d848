/*
 * Builds the LTE FDD EVM setup over a measurement with a given link direction and checks which
 * settings are visible: the downlink index shows only for a downlink, and the PUSCH hop mode only
 * for an uplink.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>LTE EVM setup: the values that only a downlink or only an uplink shows follow the link direction.</summary>
    public class LteLinkDirectionTests
    {
        [Fact]
        public void Downlink_user_index_is_shown_for_a_downlink_and_hidden_for_an_uplink()
        {
            Assert.True(Setting(LteLinkType.Downlink, "DemodLTE_DL_Index_Visible").IsVisible);
            Assert.False(Setting(LteLinkType.Uplink, "DemodLTE_DL_Index_Visible").IsVisible);
        }

        [Fact]
        public void Pusch_hop_mode_is_shown_for_an_uplink_and_hidden_for_a_downlink()
        {
            Assert.True(Setting(LteLinkType.Uplink, "PuschFreqHopMode").IsVisible);
            Assert.False(Setting(LteLinkType.Downlink, "PuschFreqHopMode").IsVisible);
        }

        private static ParamValue Setting(LteLinkType direction, string key)
        {
            // A new measurement per call; the link type is set before the view data is built, so
            // initialization already sees it.
            var meas = new EngineMeasurement("LteFddEvm");
            ((IDataObject)meas.DataDictionary["DemodLTELinkType"]).Value = direction;
            var setup = new Evm.LteFddEvmViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized().MeasSetup;
            var setting = (ParamValue)setup.Values[key];
            // Attaching the modifier again re-evaluates IsVisible for the link type set above.
            setting.Modifier.Attach(setting);
            return setting;
        }
    }
}
