namespace Xsa.Presentation.Tests.ModAnalysis
{
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>LTE EVM setup: the values that only a downlink shows follow the link direction.</summary>
    public class LteLinkDirectionTests
    {
        [Fact]
        public void Downlink_user_index_is_shown_for_a_downlink_and_hidden_for_an_uplink()
        {
            Assert.True(UserIndex(LteLinkType.Downlink).IsVisible);
            Assert.False(UserIndex(LteLinkType.Uplink).IsVisible);
        }

        /// <summary>
        /// Each direction gets a fresh measurement, and the link type is set before the view data
        /// is built.
        /// </summary>
        private static ParamValue UserIndex(LteLinkType direction)
        {
            var meas = new EngineMeasurement("LteFddEvm");
            ((IDataObject)meas.DataDictionary["DemodLTELinkType"]).Value = direction;
            var setup = new Evm.LteFddEvmViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized().MeasSetup;
            var userIndex = (ParamValue)setup.Values["DemodLTE_DL_Index_Visible"];
            // Attaching the modifier makes visibility reflect the link type just set.
            userIndex.Modifier.Attach(userIndex);
            return userIndex;
        }
    }
}
