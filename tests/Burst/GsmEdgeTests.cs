/*
 * Checks the GSM/EDGE screens: the keys, labels and choices each section holds, and the rules by
 * which a setting follows other engine values. Rule tests create an EngineMeasurement, build the
 * screen on it, then change engine parameters through m.DataDictionary. After each change they
 * call the value's Modifier.Attach again before asserting, so the assertion sees the value's state
 * under the new setting. Parameter-bound limits are compared with Assert.Same, so the view value
 * must hold the very parameter object stored in the dictionary. Edge EVM's limit table is the one
 * value checked without re-attaching.
 */
namespace Xsa.Presentation.Tests.Burst
{
    using Agilent.SA.Measurements.TxSpur;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Xunit;

    /// <summary>The GSM/EDGE family (combined GSM, EDGE EVM, ORFS, PFER, Tx band spur): settings and their rules.</summary>
    public class GsmEdgeTests
    {
        [Fact]
        public void Combined_gsm_screen_shows_gsm_frequency_and_a_plain_sweep()
        {
            var vd = Screens.Cgsm();

            // The combined GSM frequency section holds exactly these seven keys, in this order.
            Assert.Equal(new[] { "ARFCN", "BmtFrequency", "BmtFrequencyTop", "BmtFrequencyMiddle", "BmtFrequencyBottom", "RadioBand", "BTSType" }, Screens.Keys(vd.Frequency));
            Assert.Equal("BMTFrequency", Screens.Value<ValueMetadataBase>(vd.Frequency, "BmtFrequency").Label);
            // The sweep section holds only a continuous/single toggle and a restart.
            Assert.Equal(new[] { "SweepMeasure", "Restart" }, Screens.Keys(vd.Sweep));
            Assert.Equal("Continuous Mode", Screens.Value<ParamValue>(vd.Sweep, "SweepMeasure").ParameterName);
        }

        [Fact]
        public void Edge_evm_screen_shows_burst_sync_limits_tables_and_error_window_scale()
        {
            var vd = Screens.EdgeEvm();

            // Choices.Of returns the choice names in order, so the burst sync list is fixed at
            // four entries.
            Assert.Equal(new[] { "IB", "IE", "OB", "OE" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "BurstSync")));
            Assert.Contains("PolarModAlign", Screens.Keys(vd.MeasSetup));
            // These checks only ensure that the limit tables exist on the setup.
            Assert.NotNull(Screens.Value<LocalDataTable>(vd.MeasSetup, "RmsEvmLimitTableUpper"));
            Assert.NotNull(Screens.Value<LocalDataTable>(vd.MeasSetup, "EvmLimitTableRight"));
            Assert.Equal("RMSEVM", Screens.Value<ValueMetadataBase>(vd.MeasSetup, "RowHeader1").Label);
            Assert.Equal("XScaleRefMagErrorWindow", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
            Assert.Contains("BurstSync", Screens.Keys(vd.MeasBar));
        }

        [Fact]
        public void Orfs_screen_shows_its_averaging_on_the_meas_bar()
        {
            var vd = Screens.Orfs();

            Assert.Equal("Averaging", Screens.Value<ValueMetadataBase>(vd.MeasBar, "Average State").Label);
            Assert.Equal("AverageHoldNumberPipe", Screens.Value<ValueMetadataBase>(vd.MeasBar, "Average Number").Label);
            Assert.Contains("Phase Noise Opt", Screens.Keys(vd.MeasSetup));
        }

        [Fact]
        public void Pfer_screen_shows_limits_and_burst_sync()
        {
            var vd = Screens.Pfer();

            Assert.Equal(new[] { "TrainingSeq", "RfAmplitude" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "PferBurstSync")));
            Assert.Equal("RMSPhaseError", Screens.Value<ParamValue>(vd.MeasSetup, "LimitRmsPhaseError").Label);
            Assert.Equal("PeakPhaseError", Screens.Value<ParamValue>(vd.MeasSetup, "LimitPeakPhaseError").Label);
            Assert.Equal("FrequencyError", Screens.Value<ParamValue>(vd.MeasSetup, "LimitFrequencyError").Label);
            Assert.Equal("XScaleRef_Phase Error", Screens.Value<ParamValue>(vd.Sweep, "XScaleRef").ParameterName);
            Assert.Contains("PferBurstSync", Screens.Keys(vd.MeasBar));
        }

        [Fact]
        public void Tx_band_spur_screen_shows_average_band_limit_and_trace_type()
        {
            var vd = Screens.TxBandSpur();

            var average = Screens.Value<EnumParamValue>(vd.MeasSetup, "SetupAverageType");
            Assert.Equal(new[] { "PwrAvg", "MaxHold", "LogPwrAvg" }, Choices.Of(average));
            // MaxHold stays in the choice list but is marked invisible in its member info, so
            // Choices.Of still reports it.
            Assert.False(average.GetMemberInfo(AverageType.MaxHold).IsVisible);
            Assert.Equal(new[] { "Standard", "Custom" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, "TxBandCustomize")));
            Assert.Equal("TxBandLowerEdge", Screens.Value<ParamValue>(vd.MeasSetup, "TxBandCustomLowerFreq").Label);
            Assert.Equal(new[] { "Dbm", "Db" }, Choices.Of(Screens.Value<ParamValue>(vd.MeasSetup, TxBandKey.LimitValueType)));
            Assert.Equal(new[] { "ContinuousAvg", "Off", "MaxHold" }, Choices.Of(Screens.Value<ParamValue>(vd.Trace, "SetupTraceAvgType")));
            // This screen builds no trigger section at all.
            Assert.Null(vd.Trigger);
        }

        [Fact]
        public void Pfer_limits_read_the_ms_or_bts_limit_by_radio_device()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.Pfer(m).MeasSetup;
            var rms = Screens.Value<ParamValue>(setup, "LimitRmsPhaseError");
            var peak = Screens.Value<ParamValue>(setup, "LimitPeakPhaseError");
            var data = m.DataDictionary;

            // The radio device is set before Attach, so the limit re-binds to the matching
            // device's parameter.
            data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value = RadioDevice.MS;
            rms.Modifier.Attach(rms);
            peak.Modifier.Attach(peak);
            Assert.Same(data.SafeGet<IDoubleParameter>("RMS Phase Error Limit for MS"), (object)rms.Parameter);
            Assert.Same(data.SafeGet<IDoubleParameter>("Peak Phase Error Limit for MS"), (object)peak.Parameter);

            // Only the RMS limit is re-attached after the switch to Bts, and only it is checked.
            data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value = RadioDevice.Bts;
            rms.Modifier.Attach(rms);
            Assert.Same(data.SafeGet<IDoubleParameter>("RMS Phase Error Limit for BTS"), (object)rms.Parameter);
        }

        [Fact]
        public void Pfer_frequency_error_limit_follows_the_bts_type()
        {
            var m = new EngineMeasurement("Test");
            var limit = Screens.Value<ParamValue>(Screens.Pfer(m).MeasSetup, "LimitFrequencyError");
            var data = m.DataDictionary;
            data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value = RadioDevice.Bts;
            var btsType = data.SafeGet<IEnumParameter>("BTSType");

            // BTS types map to limits: Micro2 to the mBTS limit, Pico to pBTS, Normal to BTS.
            btsType.Value = GsmBtsType.Micro2;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("Frequency Error Limit for mBTS"), (object)limit.Parameter);
            btsType.Value = GsmBtsType.Pico;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("Frequency Error Limit for pBTS"), (object)limit.Parameter);
            btsType.Value = GsmBtsType.Normal;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("Frequency Error Limit for BTS"), (object)limit.Parameter);

            // With an MS device, the limit reads the MS parameter even though BTSType is still
            // Normal.
            data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value = RadioDevice.MS;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("Frequency Error Limit for MS"), (object)limit.Parameter);
        }

        [Fact]
        public void Tx_band_spur_restart_reads_max_hold_only_for_max_hold_averaging()
        {
            var m = new EngineMeasurement("Test");
            var restart = Screens.Value<ActionValue>(Screens.TxBandSpur(m).Trace, "Restart");
            var averageType = m.DataDictionary.SafeGet<IEnumParameter>("SetupAverageType");

            // The restart label follows the average type: MaxHold gives RestartMaxHold, and PwrAvg
            // gives RestartAveraging.
            averageType.Value = AverageType.MaxHold;
            restart.Modifier.Attach(restart);
            Assert.Equal("RestartMaxHold", restart.Label);
            averageType.Value = AverageType.PwrAvg;
            restart.Modifier.Attach(restart);
            Assert.Equal("RestartAveraging", restart.Label);
        }

        [Fact]
        public void Tx_band_spur_limit_is_in_dbm_or_dbc_by_its_type()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.TxBandSpur(m).MeasSetup;
            var limit = Screens.Value<ParamValue>(setup, TxBandKey.LimitValue);
            var limitType = m.DataDictionary.SafeGet<IEnumParameter>(TxBandKey.LimitValueType);

            // Db selects the shared dBc unit set and Dbm selects the dBm-only set; Same requires
            // those exact instances.
            limitType.Value = LimitValueType.Db;
            limit.Modifier.Attach(limit);
            Assert.Same(UnitTerminations.DbcUnits, limit.Units);
            limitType.Value = LimitValueType.Dbm;
            limit.Modifier.Attach(limit);
            Assert.Same(UnitTerminations.DbmOnlyUnits, limit.Units);
        }

        [Fact]
        public void Orfs_average_annotation_shows_only_while_averaging()
        {
            var m = new EngineMeasurement("Test");
            var annotation = Screens.Value<ResultValueEx>(Screens.Orfs(m).MeasBar, Xsa.Presentation.MeasBarViewData.AveragePercentAnnotationKey);
            var state = m.DataDictionary.SafeGet<IBooleanParameter>("OrfsAverageState");

            // With averaging off the annotation is hidden and empty; with it on it is shown and
            // reads PercentOf.
            state.Value = false;
            annotation.Modifier.Attach(annotation);
            Assert.False(annotation.IsVisible);
            Assert.Equal(string.Empty, annotation.Value);
            state.Value = true;
            annotation.Modifier.Attach(annotation);
            Assert.True(annotation.IsVisible);
            Assert.Equal("PercentOf", annotation.Value);
        }
    

        [Fact]
        public void Orfs_shows_the_offset_list_single_offset_or_wideband_noise_by_method()
        {
            var m = new EngineMeasurement("Test");
            var setup = Screens.Orfs(m).MeasSetup;
            var method = m.DataDictionary.SafeGet<IEnumParameter>("MeasMethod");
            var list = Screens.Value<ParamValue>(setup, "MultiOffsetFreqList");
            var single = Screens.Value<ParamValue>(setup, "SingleOffsetFreq");
            var wideband = Screens.Value<ParamValue>(setup, "WidebandNoise");

            // Each method should show exactly one of the three fields. The inner loop checks all
            // three fields for each method, so each field is shown once and hidden twice over the
            // run.
            foreach (var (chosen, shown) in new[] { (Keysight.SA.Data.MeasMethod.MultipleOffset, list), (Keysight.SA.Data.MeasMethod.SingleOffset, single), (Keysight.SA.Data.MeasMethod.Swept, wideband) })
            {
                method.Value = chosen;
                foreach (var value in new[] { list, single, wideband })
                {
                    value.Modifier.Attach(value);
                    // The reference comparison makes the expected visibility true only for the
                    // field paired with the current method.
                    Assert.Equal(value == shown, value.IsVisible);
                }
            }
        }

        [Fact]
        public void Orfs_meas_types_that_need_offsets_are_disabled_by_swept_or_single_offset()
        {
            var m = new EngineMeasurement("Test");
            var type = Screens.Value<EnumParamValue>(Screens.Orfs(m).MeasSetup, "MeasType");
            var method = m.DataDictionary.SafeGet<IEnumParameter>("MeasMethod");

            // Swept disables both offset-based types but leaves Modulation enabled. SingleOffset
            // re-enables ModAndSwitching only, and MultipleOffset enables FullFrameMod.
            method.Value = Keysight.SA.Data.MeasMethod.Swept;
            type.Modifier.Attach(type);
            Assert.False(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.ModAndSwitching).IsEnabled);
            Assert.False(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.FullFrameMod).IsEnabled);
            Assert.True(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.Modulation).IsEnabled);

            method.Value = Keysight.SA.Data.MeasMethod.SingleOffset;
            type.Modifier.Attach(type);
            Assert.True(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.ModAndSwitching).IsEnabled);
            Assert.False(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.FullFrameMod).IsEnabled);

            method.Value = Keysight.SA.Data.MeasMethod.MultipleOffset;
            type.Modifier.Attach(type);
            Assert.True(type.GetMemberInfo(Keysight.XFramework.Common.MeasType.FullFrameMod).IsEnabled);
        }

        [Fact]
        public void Orfs_meas_methods_are_disabled_by_the_meas_type_that_cannot_use_them()
        {
            var m = new EngineMeasurement("Test");
            var method = Screens.Value<EnumParamValue>(Screens.Orfs(m).MeasSetup, "MeasMethod");
            var type = m.DataDictionary.SafeGet<IEnumParameter>("MeasType");

            // This is the converse rule: FullFrameMod allows only MultipleOffset, ModAndSwitching
            // allows SingleOffset but not Swept, and Modulation allows Swept.
            type.Value = Keysight.XFramework.Common.MeasType.FullFrameMod;
            method.Modifier.Attach(method);
            Assert.True(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.MultipleOffset).IsEnabled);
            Assert.False(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.SingleOffset).IsEnabled);
            Assert.False(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.Swept).IsEnabled);

            type.Value = Keysight.XFramework.Common.MeasType.ModAndSwitching;
            method.Modifier.Attach(method);
            Assert.True(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.SingleOffset).IsEnabled);
            Assert.False(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.Swept).IsEnabled);

            type.Value = Keysight.XFramework.Common.MeasType.Modulation;
            method.Modifier.Attach(method);
            Assert.True(method.GetMemberInfo(Keysight.SA.Data.MeasMethod.Swept).IsEnabled);
        }

        [Fact]
        public void Edge_evm_rms_limit_table_has_the_aqpsk_rows_only_for_a_bts()
        {
            var m = new EngineMeasurement("Test");
            var table = Screens.Value<LocalDataTable>(Screens.EdgeEvm(m).MeasSetup, "RmsEvmLimitTableUpper");
            var device = m.DataDictionary.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");

            // No Attach is called here: the table's rows change as soon as the radio device
            // changes. BTS gives five rows ending in NbAqpskHighScpir, and MS gives three ending
            // in Nb32Qam.
            device.Value = RadioDevice.BTS;
            Assert.Equal(5, table.RowCount);
            Assert.Equal("NbAqpskHighScpir", (string)table[4, "RowHeader1"]);
            device.Value = RadioDevice.MS;
            Assert.Equal(3, table.RowCount);
            Assert.Equal("Nb32Qam", (string)table[2, "RowHeader1"]);
        }

        [Fact]
        public void Edge_evm_frequency_error_limit_follows_the_bts_class_and_falls_back_to_ms()
        {
            var m = new EngineMeasurement("Test");
            var limit = Screens.Value<ParamValue>(Screens.EdgeEvm(m).MeasSetup, "FrequencyErrorLimitNormal");
            var data = m.DataDictionary;
            data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value = RadioDevice.BTS;
            var btsType = data.SafeGet<IEnumParameter>("BTSType");

            // Metro reads the micro-BTS limit and Pico the pico one. Normal reads the plain BTS
            // limit, while Micro1 falls through to the MS limit even though the device is still
            // BTS.
            btsType.Value = GsmBtsType.Metro;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("LimitFreqErrBtsMicroNormal"), (object)limit.Parameter);
            btsType.Value = GsmBtsType.Pico;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("LimitFreqErrBtsPicoNormal"), (object)limit.Parameter);
            btsType.Value = GsmBtsType.Normal;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("LimitFreqErrBtsNormal"), (object)limit.Parameter);
            btsType.Value = GsmBtsType.Micro1;
            limit.Modifier.Attach(limit);
            Assert.Same(data.SafeGet<IDoubleParameter>("LimitFreqErrMsNormal"), (object)limit.Parameter);
        }
    }
}
