/*
 * Checks the MSR carrier and intermod view data built on an engine measurement. The carrier table
 * follows the engine's carrier count, and the apply actions appear only for engine keys that
 * exist. The intermod offset side lists its choices in order. These view data are read after
 * GetInitialized, whose result is cast back to ViewData so the Value helper can be used.
 */
namespace Xsa.Presentation.Tests.Shared
{
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>MSR carrier configuration and intermod settings.</summary>
    public class MsrSetupTests
    {
        [Fact]
        public void Carrier_table_has_a_numbered_row_per_carrier()
        {
            var meas = new EngineMeasurement("Test");
            // The carrier count is set on the engine before the view data is built, so four
            // carriers give four table rows.
            meas.Data().SafeGet<INumericParameter>("NumOfCarriers").Value = 4.0;
            var vd = (Keysight.XFramework.ViewData)new MsrCarriersViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.Equal("NumberOfCarriers", vd.Value<NumericParamValue>("NumOfCarriers").Label);
            var table = vd.Value<LocalDataTable>("CarrierConfigConfiugreTable");
            Assert.Equal(4, table.RowCount);
            // Row headers are one-based strings, so zero-based row 3 shows "4".
            Assert.Equal("4", table[3, "RowHeader"]);
            Assert.Equal(new[] { "RowHeader", "MeasureCarrier", "CarrierFreqOffset", "CarrierRadioFormatAndSet" },
                table.Columns.OfType<TableColumnBase>().Select(c => c.Name).ToArray());
        }

        [Fact]
        public void Carrier_apply_actions_appear_only_where_the_engine_has_them()
        {
            var meas = new EngineMeasurement("Test");
            var called = false;
            // Only the spur apply action exists in the engine data. So the offset-limits action is
            // absent, and invoking the dialog value must run this callback.
            meas.Data()["ApplyCarrConfToRangeTableForSpur"] = new ImmediateAction { CallbackDelegate = new System.Action(() => called = true) };
            var vd = (Keysight.XFramework.ViewData)new MsrCarriersViewData(meas, new ValuesInfo(), new ServiceContext()).GetInitialized();

            Assert.DoesNotContain("ApplyToMeasOffsetLimits", vd.Values.Keys);
            var spur = vd.Value<ActionValue>("ApplyCarrConfToOffsLimitForSpurOnDialog");
            Assert.Equal("ApplyCarrConfToRangeTableforSpur", spur.Label);
            spur.Invoke();
            Assert.True(called);
        }

        [Fact]
        public void Intermod_settings_offer_offset_side_choices()
        {
            var vd = (Keysight.XFramework.ViewData)new MsrIntermodViewData(new EngineMeasurement("Test"), new ValuesInfo(), new ServiceContext()).GetInitialized();
            Assert.Equal("FrequencyOffsetFromEdge", vd.Value<NumericParamValue>("InterferenceFreqOffset").Label);
            // Display names are compared in order, positive side first.
            Assert.Equal(new[] { "PositiveLong", "NegativeLong" }, vd.Value<EnumParamValue>("InterferenceOffsetSide").Values.Select(m => m.DisplayName).ToArray());
        }
    }
}
