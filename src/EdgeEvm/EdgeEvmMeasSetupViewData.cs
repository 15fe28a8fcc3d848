/*
 * Builds the measurement-setup view data for an EVM measurement: the constructor merges several
 * shared GSM setup view-data groups, then adds a burst-sync choice, a polar-modulation-alignment
 * on/off switch and a set of limit editors. Most limit entries are numeric view values whose
 * modifier swaps in either a BTS or an MS parameter, picked by GetRadioDeviceDependentParameter
 * from the current "Radio Device" value and, for frequency error, also from "BTSType". Three local
 * tables then find these view values by key in this.Values and lay them out as Normal and Extreme
 * columns. A view key renamed in one place must therefore be renamed in the matching table column
 * too.
 */
using Keysight.XFramework;
namespace Xsa.Presentation.EdgeEvm
{
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Common.ViewData;

    // Viewdata for the meas setup for the edge_evm measurement
    class EdgeEvmMeasSetupViewData : MeasSetupViewData
    {
        /// <summary>
        /// The base constructor runs first. The merges then pull in the shared setup groups built
        /// from the same meas, info and context. Only after that are the view values specific to
        /// this measurement added, in this order.
        /// </summary>
        public EdgeEvmMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
        {

            this.Merge(new MeasSetupSettingsViewData(meas, info, context));
            this.Merge(new GsmMeasSetupSettingsViewData(meas, info, context));
            this.Merge(new GsmMeasSetupRadioViewData(meas, info, context, true));
            this.Merge(new GsmMeasSetupCarrierSetupViewData(meas, info, context));
            this.Merge(new GsmMeasSetupMeasTimeViewData(meas, info, context));
            this.Merge(new GsmMeasSetupModSchemeViewData(meas, info, context));
            this.Merge(new GsmMeasSetupBurstSyncViewData(meas, info, context));
            this.Merge(new GsmMeasSetupAdvBurstSyncViewData(meas, info, context));
            // AddBurstTypeViewValue is static and takes the target view data, so this instance
            // passes itself.
            AddBurstTypeViewValue(this);
            AddPolarModAlignViewValue();

            AddLimitsViewValues();
        }

        /// <summary>
        /// Adds an enum view value for the "BurstSync" key to whatever view data is passed in,
        /// using that view data's Data and key map. Only the four burst-sync types listed below are
        /// offered, not the full enum.
        /// </summary>
        public static void AddBurstTypeViewValue(ViewData viewData)
        {
            // The choices are held in this list in this order; any other GsmBurstSyncType value is
            // left out of the list.
            var items = new List<object>() { GsmBurstSyncType.IB, GsmBurstSyncType.IE, GsmBurstSyncType.OB, GsmBurstSyncType.OE };
            viewData.AddValue(new EnumParamValue(viewData.Data, "BurstSync", items, viewData.ValuesInfo.KeyMap)
            {
                LabelFunc = SoftpanelResources.Methods.BurstSync
            });

        }

        private void AddPolarModAlignViewValue()
        {
            // Wraps the "PolarModAlign" boolean parameter as an On/Off view value with a localized
            // label.
            var parameter = new BooleanParamValue(this.Data, "PolarModAlign", this.ValuesInfo.KeyMap)
            {
                InitLabelType = BoolLabelType.OnOff,
                LabelFunc = SoftpanelResources.Methods.PolarModAlign
            };

            this.AddValue(parameter);
        }

        /// <summary>
        /// Adds the limit-test switch, the test-condition choice and the EVM-limits action, then
        /// one numeric view value per limit cell, and finally the three tables that arrange those
        /// values. The tables refer to the numeric values by the key strings used here.
        /// </summary>
        private void AddLimitsViewValues()
        {
            // The switch is bound to the data key exactly as spelled here, so the string has to
            // match the parameter's key character for character.
            this.AddOnOffValue("LimistTest", SoftpanelResources.Methods.LimitTest);
            // The selectable items come from the TestConditionType enum.
            this.AddEnumValue("TestCondition", typeof(TestConditionType), SoftpanelResources.Methods.TestCondition);

            this.AddValue(new ActionValue("EvmLimits", null) { LabelFunc = SoftpanelResources.Methods.EvmLimits });

            // --------------------------------------------------------------------------------
            // Left Upper Part - "RMS EVM" table
            // --------------------------------------------------------------------------------
            var radioDevice = this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device");
            // Fetched once so it can be listed next to radioDevice on the frequency-error
            // modifiers, whose choice of parameter also depends on the BTS type.
            var btsType = this.Data.SafeGet<IEnumParameter>("BTSType");

            var unit = new Units("%");
            // Shared by every percent-based EVM row. "{0:f2}" is a .NET fixed-point format with
            // two decimals, so for example 5 is formatted as "5.00".
            var converter = new PercentConverter("{0:f2}");

            // Header label for the RMS EVM block, added as its own view value.
            LocalLabel rowHeader = new LocalLabel("RowHeader1");
            rowHeader.LabelFunc = SoftpanelResources.Methods.RMSEVM;
            this.AddValue(rowHeader);

            // Each numeric row follows the same pattern. The view key (here
            // "RmsEvmLimitNb8pskNormal") is a stable slot for the table, and the modifier uses
            // SafeSwapParam to point it at the real limit parameter. With Radio Device = BTS it
            // gets LimitEvmRmsBtsNormal; otherwise it gets LimitEvmRmsMsNormal. radioDevice is
            // handed to the modifier as the parameter the swap depends on.
            var numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb8pskNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb8Psk;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormal", "LimitEvmRmsMsNormal"));
                }, radioDevice);
            this.AddValue(numVal);

            // Each limit comes as a Normal/Extreme pair. The pair shares a label, units and
            // converter and differs only in the view key and the BTS/MS parameter keys.
            numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb8pskExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb8Psk;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtreme", "LimitEvmRmsMsExtreme"));
                }, radioDevice);
            this.AddValue(numVal);

            // The narrow-band 16QAM and 32QAM pairs below repeat the pattern with their own BTS
            // and MS keys.
            numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb16qamNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb16Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormalNsrQam16", "LimitEvmRmsMsNormalNsrQam16"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb16qamExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb16Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtremeNsrQam16", "LimitEvmRmsMsExtremeNsrQam16"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb32qamNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb32Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormalNsrQam32", "LimitEvmRmsMsNormalNsrQam32"));
                }, radioDevice);

            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitNb32qamExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Nb32Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtremeNsrQam32", "LimitEvmRmsMsExtremeNsrQam32"));
                }, radioDevice);
            this.AddValue(numVal);

            // The four AQPSK rows bind directly to BTS parameters, with a null key map and no
            // modifier, so they do not switch with Radio Device. The upper table hides these rows
            // when the device is not BTS.
            numVal = new NumericParamValue(this.Data, "LimitEvmRmsBtsNormalNsrAqpsk", null, true);
            numVal.LabelFunc = SoftpanelResources.Methods.NbAqpskLowScpir;
            numVal.Units = unit;
            numVal.Converter = converter;
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "LimitEvmRmsBtsExtremeNsrAqpsk", null, true);
            numVal.LabelFunc = SoftpanelResources.Methods.NbAqpskLowScpir;
            numVal.Units = unit;
            numVal.Converter = converter;
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "LimitEvmRmsBtsNormalNsrAqpskScpirHigh", null, true);
            numVal.LabelFunc = SoftpanelResources.Methods.NbAqpskLowScpir;
            numVal.Units = unit;
            numVal.Converter = converter;
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "LimitEvmRmsBtsExtremeNsrAqpskScpirHigh", null, true);
            numVal.LabelFunc = SoftpanelResources.Methods.NbAqpskLowScpir;
            numVal.Units = unit;
            numVal.Converter = converter;
            this.AddValue(numVal);

            // High-band rows, shown in the lower table. Same BTS/MS swap pattern as the
            // narrow-band rows.
            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHbQpskNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.HbQpsk;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormalHsrQpsk", "LimitEvmRmsMsNormalHsrQpsk"));
                }, radioDevice);

            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHbQpskExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.HbQpsk;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtremeHsrQpsk", "LimitEvmRmsMsExtremeHsrQpsk"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHb16qamNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Hb16Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormalHsrQam16", "LimitEvmRmsMsNormalHsrQam16"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHb16qamExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Hb16Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtremeHsrQam16", "LimitEvmRmsMsExtremeHsrQam16"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHb32qamNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Hb32Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsNormalHsrQam32", "LimitEvmRmsMsNormalHsrQam32"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsEvmLimitHb32qamExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.Hb32Qam;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmRmsBtsExtremeHsrQam32", "LimitEvmRmsMsExtremeHsrQam32"));
                }, radioDevice);
            this.AddValue(numVal);

            // Peak EVM, 95th-percentile EVM, IQ offset, frequency error and phase-error pairs from
            // here on feed the right-hand table.
            numVal = new NumericParamValue(this.Data, "PeakEvmLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.PeakEVM;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmPeakBtsNormal", "LimitEvmPeakMsNormal"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "PeakEvmLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.PeakEVM;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvmPeakBtsExtreme", "LimitEvmPeakMsExtreme"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "NinetyFivePercentileEvmLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.EVM95Percentile;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvm95percentBtsNormal", "LimitEvm95percentMsNormal"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "NinetyFivePercentileEvmLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.EVM95Percentile;
            numVal.Units = unit;
            numVal.Converter = converter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitEvm95percentBtsExtreme", "LimitEvm95percentMsExtreme"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "IqOriginOffsetLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.IQOriginOffset;
            // IQ origin offset is in dB, so this pair uses a dB unit and converter instead of the
            // shared percent ones.
            numVal.Units = new Units("dB");
            numVal.Converter = new NumericConverter(new Units("dB"));
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitIqOffsetBtsNormal", "LimitIqOffsetMsNormal"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "IqOriginOffsetLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.IQOriginOffset;
            numVal.Units = new Units("dB");
            numVal.Converter = new NumericConverter(new Units("dB"));
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitIqOffsetBtsExtreme", "LimitIqOffsetMsExtreme"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "FrequencyErrorLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.FrequencyError;
            // Frequency error is in ppm.
            numVal.Units = new Units("ppm");
            numVal.Converter = new NumericConverter(new Units("ppm"));
            // Uses the four-key overload because the BTS limit also depends on the BTS type. Both
            // radioDevice and btsType are given as dependencies. Example: BTS with BTSType Pico
            // selects LimitFreqErrBtsPicoNormal, while MS selects LimitFreqErrMsNormal whatever
            // BTSType holds.
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter(
                            "LimitFreqErrBtsNormal",
                            "LimitFreqErrBtsMicroNormal",
                            "LimitFreqErrBtsPicoNormal",
                            "LimitFreqErrMsNormal"));
                }, radioDevice, btsType);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "FrequencyErrorLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.FrequencyError;
            numVal.Units = new Units("ppm");
            numVal.Converter = new NumericConverter(new Units("ppm"));
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter(
                            "LimitFreqErrBtsExtreme",
                            "LimitFreqErrBtsMicroExtreme",
                            "LimitFreqErrBtsPicoExtreme",
                            "LimitFreqErrMsExtreme"));
                }, radioDevice, btsType);
            this.AddValue(numVal);

            // The phase-error rows are angles, so they use a degree unit and converter instead of
            // the percent ones shared by the EVM rows.
            var degUnit = new Units("deg");
            // One degree unit and converter instance is shared by all four phase-error rows.
            var degConverter = new NumericConverter(degUnit);
            // The phase-error rows use the GMSK-specific BTS/MS limit parameters.
            numVal = new NumericParamValue(this.Data, "PeakPhaseErrorLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.PeakPhaseError;
            numVal.Units = degUnit;
            numVal.Converter = degConverter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitPhaseErrPeakBtsNormalGmsk", "LimitPhaseErrPeakMsNormalGmsk"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "PeakPhaseErrorLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.PeakPhaseError;
            numVal.Units = degUnit;
            numVal.Converter = degConverter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitPhaseErrPeakBtsExtremeGmsk", "LimitPhaseErrPeakMsExtremeGmsk"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsPhaseErrorLimitNormal", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.RMSPhaseError;
            numVal.Units = degUnit;
            numVal.Converter = degConverter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitPhaseErrRmsBtsNormalGmsk", "LimitPhaseErrRmsMsNormalGmsk"));
                }, radioDevice);
            this.AddValue(numVal);

            numVal = new NumericParamValue(this.Data, "RmsPhaseErrorLimitExtreme", this.ValuesInfo.KeyMap, true);
            numVal.LabelFunc = SoftpanelResources.Methods.RMSPhaseError;
            numVal.Units = degUnit;
            numVal.Converter = degConverter;
            numVal.Modifier = new ValueModifier<ParamValue>(
                paramValue =>
                {
                    paramValue.SafeSwapParam(
                        GetRadioDeviceDependentParameter("LimitPhaseErrRmsBtsExtremeGmsk", "LimitPhaseErrRmsMsExtremeGmsk"));
                }, radioDevice);
            this.AddValue(numVal);


            // Row header label functions for the upper table. Entry i names the row whose values
            // are the i-th key in the Normal and Extreme columns below, so the two lists must stay
            // in the same order.
            Func<string>[] cellFuncLeftUpper = new Func<string>[]{ SoftpanelResources.Methods.Nb8Psk,
                                                            SoftpanelResources.Methods.Nb16Qam,
                                                            SoftpanelResources.Methods.Nb32Qam,
                                                            SoftpanelResources.Methods.NbAqpskLowScpir,
                                                            SoftpanelResources.Methods.NbAqpskHighScpir };

            // The row count is a lambda, so it is recomputed from the current Radio Device each
            // time it is read. With BTS it gives 5 rows. With any other device it gives 5 - 2 = 3,
            // which drops the last two rows, the AQPSK ones that only have BTS parameters.
            var tableLeftupper = new LocalDataTable("RmsEvmLimitTableUpper")
            {
                RowCountFunction = () => radioDevice.Value == RadioDevice.BTS ? cellFuncLeftUpper.Length : cellFuncLeftUpper.Length - 2
            };
            this.AddValue(tableLeftupper);

            // Each cell invokes the i-th resource function, so the header text is localized at
            // display time. i must stay below the array length, which the row count guarantees.
            tableLeftupper.AddColumn(new TableResultColumn("RowHeader1")
            {
                LabelFunction = () => SoftpanelResources.RMSEVM,
                GetFunction = (i) => cellFuncLeftUpper[i]()
            });

            // Five keys in the same row order as cellFuncLeftUpper: three swapped narrow-band
            // values followed by the two direct AQPSK parameters.
            tableLeftupper.AddColumn(new NumericViewValueWrapperColumn("Normal", this.Values,
                                                                  "RmsEvmLimitNb8pskNormal",
                                                                  "RmsEvmLimitNb16qamNormal",
                                                                  "RmsEvmLimitNb32qamNormal",
                                                                  "LimitEvmRmsBtsNormalNsrAqpsk",
                                                                  "LimitEvmRmsBtsNormalNsrAqpskScpirHigh")
            {
                LabelFunction = SoftpanelResources.Methods.Normal
            });

            // The Extreme column mirrors the Normal column key for key.
            tableLeftupper.AddColumn(new NumericViewValueWrapperColumn("Extreme", this.Values,
                                                                 "RmsEvmLimitNb8pskExtreme",
                                                                 "RmsEvmLimitNb16qamExtreme",
                                                                 "RmsEvmLimitNb32qamExtreme",
                                                                 "LimitEvmRmsBtsExtremeNsrAqpsk",
                                                                 "LimitEvmRmsBtsExtremeNsrAqpskScpirHigh")
            {
                LabelFunction = SoftpanelResources.Methods.Extreme
            });


            // The high-band table has a fixed three rows, one per entry here, regardless of Radio
            // Device.
            Func<string>[] cellFuncLeftLower = new Func<string>[] {SoftpanelResources.Methods.HbQpsk,
                                                            SoftpanelResources.Methods.Hb16Qam,
                                                            SoftpanelResources.Methods.Hb32Qam};

            var tableLeftLower = new LocalDataTable("RmsEvmLimitTableLower")
            {
                RowCountFunction = () => cellFuncLeftLower.Length
            };
            this.AddValue(tableLeftLower);
            // The row-header column of this table gets its text only from the per-row functions;
            // no column label is set.
            tableLeftLower.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = (i) => cellFuncLeftLower[i]() });
            // The three keys follow the QPSK, 16QAM, 32QAM order of the header array.
            tableLeftLower.AddColumn(new NumericViewValueWrapperColumn("Normal", this.Values,
                                                                  "RmsEvmLimitHbQpskNormal",
                                                                  "RmsEvmLimitHb16qamNormal",
                                                                  "RmsEvmLimitHb32qamNormal"));
            tableLeftLower.AddColumn(new NumericViewValueWrapperColumn("Extreme", this.Values,
                                                                  "RmsEvmLimitHbQpskExtreme",
                                                                  "RmsEvmLimitHb16qamExtreme",
                                                                  "RmsEvmLimitHb32qamExtreme"));


            // The right table has six rows. RMS phase error comes before peak phase error here,
            // and the column keys below use that same order, even though the view values were
            // added peak first.
            Func<string>[] cellFuncRight = new Func<string>[]{ SoftpanelResources.Methods.PeakEVM,
                                                         SoftpanelResources.Methods.EVM95Percentile,
                                                         SoftpanelResources.Methods.IQOriginOffset,
                                                         SoftpanelResources.Methods.FrequencyError,
                                                         SoftpanelResources.Methods.RmsPhaseErrorGmsk,
                                                         SoftpanelResources.Methods.PeakPhaseErrorGmsk};
            // A fixed row count equal to the six header entries.
            var tableRight = new LocalDataTable("EvmLimitTableRight")
            {
                RowCountFunction = () => cellFuncRight.Length
            };
            this.AddValue(tableRight);
            tableRight.AddColumn(new TableResultColumn("RowHeader1") { GetFunction = (i) => cellFuncRight[i]() });
            // Key i supplies row i, so this list lines up one-to-one with cellFuncRight.
            tableRight.AddColumn(new NumericViewValueWrapperColumn("Normal", this.Values,
                                                                  "PeakEvmLimitNormal",
                                                                  "NinetyFivePercentileEvmLimitNormal",
                                                                  "IqOriginOffsetLimitNormal",
                                                                  "FrequencyErrorLimitNormal",
                                                                  "RmsPhaseErrorLimitNormal",
                                                                  "PeakPhaseErrorLimitNormal")
            {
                LabelFunction = SoftpanelResources.Methods.Normal
            });
            // The Extreme column keeps the same six-row order as the Normal column.
            tableRight.AddColumn(new NumericViewValueWrapperColumn("Extreme", this.Values,
                                                                  "PeakEvmLimitExtreme",
                                                                  "NinetyFivePercentileEvmLimitExtreme",
                                                                  "IqOriginOffsetLimitExtreme",
                                                                  "FrequencyErrorLimitExtreme",
                                                                  "RmsPhaseErrorLimitExtreme",
                                                                  "PeakPhaseErrorLimitExtreme")
            {
                LabelFunction = SoftpanelResources.Methods.Extreme
            });

        }

        /// <summary>
        /// Reads "Radio Device" again on every call rather than using the instance captured in
        /// AddLimitsViewValues, so it returns whatever the current setting selects. BTS returns the
        /// parameter under btsParamKey; any other device value returns the one under msParamKey.
        /// </summary>
        private INumericParameter GetRadioDeviceDependentParameter(string btsParamKey, string msParamKey)
        {
            // The enum parameter's Value is cast to RadioDevice before comparing, since it is
            // fetched through the non-generic IEnumParameter interface here.
            return (RadioDevice)this.Data.SafeGet<IEnumParameter>("Radio Device").Value == RadioDevice.BTS ? this.Data.SafeGet<INumericParameter>(btsParamKey) : this.Data.SafeGet<INumericParameter>(msParamKey);
        }

        /// <summary>
        /// Chooses among three BTS variants and an MS parameter. The result starts as the MS
        /// parameter and is replaced only when the device is BTS and the BTS type matches one of
        /// the cases below.
        /// </summary>
        private INumericParameter GetRadioDeviceDependentParameter(string btsParamKey, string mBtsParamKey, string pBtsParamKey, string msParamKey)
        {
            var result = this.Data.SafeGet<IDoubleParameter>(msParamKey);
            // Only BTS consults BTSType; for every other device the MS parameter picked above is
            // returned.
            if (this.Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value == RadioDevice.BTS)
            {
                // Example: BTSType Metro takes the Metro case and returns the parameter under
                // mBtsParamKey, the same one used for MicroBase and Nano.
                switch ((GsmBtsType)this.Data.SafeGet<IEnumParameter>("BTSType").Value)
                {
                    // A normal BTS uses the plain BTS limit.
                    case GsmBtsType.Normal:
                        result = this.Data.SafeGet<IDoubleParameter>(btsParamKey);
                        break;
                    // MicroBase, Metro and Nano all share the parameter under mBtsParamKey.
                    case GsmBtsType.MicroBase:
                    case GsmBtsType.Metro:
                    case GsmBtsType.Nano:
                        result = this.Data.SafeGet<IDoubleParameter>(mBtsParamKey);
                        break;
                    // Pico has its own parameter.
                    case GsmBtsType.Pico:
                        result = this.Data.SafeGet<IDoubleParameter>(pBtsParamKey);
                        break;
                }
            }
            // A BTSType value not named in the switch leaves result as the MS parameter chosen at
            // the start.
            return result;
        }
    }
}
