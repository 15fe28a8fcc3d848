/*
 * Checks the 5G NR EVM screen: the carrier table and settings in its setup, the carrier info
 * annotation, and three result view models. Setup tests reach the sub view data through
 * MeasSetupViewData. Result tests place a result dictionary named MccMeasResultSet0 into a fresh
 * measurement's dictionary, plus a parameter set MccMeasParamSet0 for burst info, before building
 * the view model that reads its rows from them.
 */
namespace Xsa.Presentation.Tests.ModAnalysis
{
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.XFramework.Presentation;
    using Keysight.XFramework.Common;
    using Keysight.SA.Data;
    using Xunit;

    /// <summary>5G NR modulation analysis: the setup the screen binds (carrier table, settings, bandwidth, sweep).</summary>
    public class Nr5gEvmTests
    {
        [Fact]
        public void Measurement_setup_offers_the_carrier_table_and_the_settings()
        {
            var setup = (NR5GEvm.MeasSetupViewData)ModViews.Nr().MeasSetup;

            var table = (LocalDataTableEx)setup.CcViewData.Values["ConfigCCTable"];
            // The table has sixteen carrier rows, each with a row header and four carrier columns,
            // and row 3 is headed CC3.
            Assert.Equal(16, table.RowCount);
            Assert.Equal(new[] { "RowHeader", "System BW", "Measure Carrier", "Frequency Offset", "Spectrum" },
                table.Columns.OfType<TableColumnBase>().Select(c => c.Name));
            Assert.Equal("CC3", table[3, "RowHeader"]);

            var settings = (Keysight.XFramework.ViewData)setup.SettingsViewData;
            Assert.Equal("IfGain", ModViews.Value(settings, "IFGainAuto").Label);
            Assert.Equal("PhaseNoiseOptimization", ModViews.Value(settings, "Phase Noise Opt").Label);
        }
    
        [Fact]
        public void Excluding_auto_if_gain_drops_both_if_gain_values_but_keeps_phase_noise()
        {
            var info = new ValuesInfo();
            // Excluding IFGainAuto through the ValuesInfo given at construction removes both the
            // auto and the manual IF gain values, while Phase Noise Opt stays.
            info.ExcludeKeys.Add("IFGainAuto");
            // GetInitialized is not called here, and the exclusion already applies to the settings
            // sub view data.
            var vd = new NR5GEvm.NR5GEvmMeasViewData(new EngineMeasurement("NR5GEvm"), info, new ServiceContext());
            var settings = (Keysight.XFramework.ViewData)((NR5GEvm.MeasSetupViewData)vd.MeasSetup).SettingsViewData;

            Assert.Null(settings.Values["IFGainAuto"]);
            Assert.Null(settings.Values["IFGain"]);
            Assert.NotNull(settings.Values["Phase Noise Opt"]);
        }

        [Fact]
        public void Carrier_info_annotation_names_the_link_and_counts_carriers_in_plural_above_one()
        {
            var meas = new EngineMeasurement("NR5GEvm");
            ((dynamic)meas.DataDictionary["DemodLinkType"]).Value = "UL";
            ((dynamic)meas.DataDictionary["NumComponentCarriers"]).Value = 3;
            var annotation = ModViews.Value(ModViews.Nr(meas).MeasBar, "CCInfoAnnotation");

            // Three carriers give the plural CCs. The same annotation object then reads 1 CC after
            // the parameter changes, so its value is computed at each read.
            Assert.Equal("UL, 3 CCs", (string)((dynamic)annotation).Value);
            ((dynamic)meas.DataDictionary["NumComponentCarriers"]).Value = 1;
            Assert.Equal("UL, 1 CC", (string)((dynamic)annotation).Value);
        }

        [Fact]
        public void Carrier_table_columns_read_the_carrier_arrays()
        {
            var table = (LocalDataTableEx)((NR5GEvm.MeasSetupViewData)ModViews.Nr().MeasSetup).CcViewData.Values["ConfigCCTable"];

            // Skip(1) drops the row header column; each remaining column binds one engine array
            // parameter, in the table's column order.
            Assert.Equal(new[] { "MccMeasCcBWArray", "MeasureCarrier", "ComponentCarrierFreqOffsetArray", "ModeDemodMirrorSpectrumArray" },
                table.Columns.OfType<TableColumnBase>().Skip(1).Select(c => (string)c.ParameterKeyName));
            // The Spectrum column shows Normal for false and Invert for true.
            var spectrum = (TableBooleanViewParameterArrayColumn)table.Columns["Spectrum"];
            Assert.Equal("Normal", LabelOf((object)spectrum.FalseLabelFunc));
            Assert.Equal("Invert", LabelOf((object)spectrum.TrueLabelFunc));
        }

        [Fact]
        public void Information_bandwidth_reads_the_info_bandwidth_parameter()
        {
            Assert.Equal("InfoBandwidth", ModViews.ParamName(ModViews.Nr().BandWidth, "InformationBw"));
        }

        /// <summary>A label as the table shows it: a label function's text, or the label itself.</summary>
        private static string LabelOf(object label) => label is System.Delegate f ? f.DynamicInvoke()?.ToString() : label?.ToString();
    
        [Fact]
        public void Error_summary_rows_pair_each_header_with_its_result_and_unit()
        {
            var meas = new EngineMeasurement("NR5GEvm");
            var results = new DataDictionary("MccMeasResultSet0");
            // Results are given as formatted text, and the tables append a space and the unit to
            // it unchanged, so 1.50 becomes 1.50 % and 0.3 becomes 0.3 ppm.
            results["ResRmsEvm"] = new DoubleParameter { FormattedValue = "1.50" };
            results["ResPbmlEvm"] = new DoubleParameter { FormattedValue = "2.25" };
            results["ResSymClkError"] = new DoubleParameter { FormattedValue = "0.3" };
            results["ResCpe"] = new DoubleParameter { FormattedValue = "0.4" };
            results["ResIqQuadError"] = new DoubleParameter { FormattedValue = "0.7" };
            meas.DataDictionary["MccMeasResultSet0"] = results;

            var vm = new NR5GEvm.NR5GEvmMetricsResultViewModel(ModViews.Nr(meas), null, new Locator(null, "E"), new ServiceContext());

            // The EVM table has five rows, and ResPbmlEvm lands in the last one, row 4, headed
            // Pmbl Evm.
            Assert.Equal(5, vm.EvmResultTable.RowCount);
            Assert.Equal("EVM/MER", vm.EvmResultTable[0, "RowHeader"]);
            Assert.Equal("1.50 %", vm.EvmResultTable[0, "ResultColumn"]);
            Assert.Equal("Pmbl Evm", vm.EvmResultTable[4, "RowHeader"]);
            Assert.Equal("2.25 %", vm.EvmResultTable[4, "ResultColumn"]);
            // The error and IQ tables are checked only at rows 1 and 2, and their other rows are
            // not asserted.
            Assert.Equal("Sym Clk Error", vm.ErrorResultTable[1, "RowHeader"]);
            Assert.Equal("0.3 ppm", vm.ErrorResultTable[1, "ResultColumn"]);
            Assert.Equal("0.4 %", vm.ErrorResultTable[2, "ResultColumn"]);
            Assert.Equal("IQ Qual Error", vm.IqResultTable[1, "RowHeader"]);
            Assert.Equal("0.7 deg", vm.IqResultTable[1, "ResultColumn"]);
        }
    
        [Fact]
        public void Burst_info_rows_name_fixed_burst_types_and_users_by_position()
        {
            var meas = new EngineMeasurement("NR5GEvm");
            var results = new DataDictionary("MccMeasResultSet0");
            // From these eighteen values the test expects three rows, with 8 as the RU result of
            // the middle row.
            results["ResBurstInfoV"] = new SAListParameter<float> { Value = new Keysight.Ccl.Api.UI.ListValue(new float[]
            {
                2.95f, 1.5f, -10f, 0f, 4f,
                7f, 2.5f, -20f, 0f, 8f,
                5f, 0f, 0f, 0f, 0f,
                1f, 0f, 0f,
            }) };
            meas.DataDictionary["MccMeasResultSet0"] = results;
            var paramSet = new DataDictionary("MccMeasParamSet0");
            // User names are comma separated, and the middle row is expected to take the second
            // name, UserB.
            paramSet["NR5GEvmUserNames"] = new StringParameter { Value = "UserA,UserB" };
            meas.DataDictionary["MccMeasParamSet0"] = paramSet;

            var vm = new NR5GEvm.NR5GEvmBurstInfoResultViewModel(ModViews.Nr(meas), null, new Locator(null, "B"), new ServiceContext());
            var table = (LocalDataTable)vm.Values["BurstInfoResultTable"];
            // The rows are read after UpdateResultSource so that they reflect the result list set
            // above.
            table.UpdateResultSource();

            Assert.Equal(3, table.RowCount);
            Assert.Equal("Preamble", table[0, "RowHeader"]);
            Assert.Equal("UserB", table[1, "RowHeader"]);
            // The last row matches no user name and reads Unknown.
            Assert.Equal("Unknown", table[2, "RowHeader"]);
            Assert.Equal(8f, table[1, "RuResult"]);
        }
    }
}
