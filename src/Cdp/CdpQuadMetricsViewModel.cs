/*
 * Builds an eight-row symbol error metrics table and a slot-length text value for one code
 * channel, and sets the result name, window title and display name. Every cell reads Data
 * parameters when drawn, so no values are cached here. The code row combines channelization-code
 * text, symbol rate and modulation text. The modulation formatter depends on whether "Radio
 * Device" is Base. Unlike powers elsewhere, numeric results are always formatted, with no "---"
 * fallback.
 */
using System;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Types;
using Agilent.SA.MAC;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    [View(typeof(CdpQuadMetricsView))]
    internal class CdpQuadMetricsViewModel : ResultViewModelEx
    {
        public CdpQuadMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) :
             base(viewData, parent, viewLocator, serviceContext)
        {
            // Set before Initialize, so the base setup run from Initialize sees this result name.
            ResultName = "IQErrorMetrics";

            // A derived type skips Initialize here so that it can call it itself, avoiding a
            // double setup.
            if (GetType() == typeof(CdpQuadMetricsViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            ConfigureCdpQuadResultTable();

            // Text giving the measurement interval in symbols and slots, recomputed on each read.
            var resultValue = new ResultValueEx("SlotTextLabel")
            {
                GetFunction = () => GetSlotText(),
            };
            AddValue(resultValue);

            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.SymbolErrorMetrics);
            Name.GetFunction = () => SoftpanelResources.Methods.SymbolErrorMetrics();
        }

        public ResultValueEx SlotTextLabel { get { return (ResultValueEx)Values["SlotTextLabel"]; } }
        public LocalDataTable CdpQuadResult { get { return (LocalDataTable)Values["CdpQuadResult"]; } }

        private void ConfigureCdpQuadResultTable()
        {
            // Fixed at eight rows; both switch statements below must keep the same index order.
            AddValue(new LocalDataTable("CdpQuadResult")
            { RowCountFunction = () => 8, });
            CdpQuadResult.AddColumn(
                new TableResultColumn("RowHeader")
                {
                    GetFunction = i =>
                    {
                        switch (i)
                        {
                            case 0:
                                return SoftpanelResources.Methods.Code();
                            case 1:
                                return SoftpanelResources.Methods.RMSEVM();
                            case 2:
                                return SoftpanelResources.Methods.PkEVM();
                            case 3:
                                return SoftpanelResources.Methods.MagnitudeError();
                            case 4:
                                return SoftpanelResources.Methods.PhaseError();
                            case 5:
                                return SoftpanelResources.Methods.TotalPower();
                            case 6:
                                return SoftpanelResources.Methods.ChannelPower();
                            case 7:
                                return SoftpanelResources.Methods.tDPCH();
                            default:
                                AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on CdpQuadResult");
                                return "";
                        }
                    },
                });
            CdpQuadResult.AddColumn(
                new TableResultColumn("ResultColumn")
                {
                    GetFunction = i =>
                    {
                        switch (i)
                        {
                            case 0:
                                return GetCodeText();
                            case 1:
                                return GetFormattedResult(NameStrings.SresSymbolEvmRms, " % rms");
                            case 2:
                                return GetFormattedResult(NameStrings.SresSymbolEvmPeak, " % pk");
                            case 3:
                                return GetFormattedResult(NameStrings.SresSymbolMagError, " % rms");
                            case 4:
                                return GetFormattedResult(NameStrings.SresSymbolPhaseError, " ° rms");
                            case 5:
                                return GetFormattedResult(NameStrings.SresTotalPowerByChip, " dBm");
                            case 6:
                                return GetFormattedResult(NameStrings.SresAvgChannelPower, SetMeasResultUnit());
                            case 7:
                                // tDPCH uses the parameter's own FormattedValue, so its text and
                                // unit come from the parameter rather than GetFormattedResult.
                                return Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.SresTDpch).FormattedValue;
                            default:
                                AssertUtil.DebugAssert("Unexpected Index(Row) of ResultColumn on CdpQuadResult");
                                return "";
                        }
                    },
                });
        }

        /// <summary>
        /// Rel gives " dBc" and any other type gives " dBm". Only the channel power row uses it.
        /// </summary>
        private string SetMeasResultUnit()
        {
            var measResultUnit = (MeasResultsType)Data.SafeGet<Keysight.SA.Data.IEnumParameter>(NameStrings.MeasType).Value;
            return measResultUnit == MeasResultsType.Rel ? " dBc" : " dBm";
        }

        /// <summary>
        /// Always formats to two decimals, with no sentinel check. For example, 1.234 with " % rms"
        /// gives "1.23 % rms".
        /// </summary>
        private string GetFormattedResult(string key, string unit)
        {
            var parameter = Data.SafeGet<Keysight.SA.Data.IDoubleParameter>(key);
            return string.Format("{0:f2}", parameter.Value) + unit;
        }

        /// <summary>
        /// Joins the channelization text, the symbol rate and the modulation text. For example, a
        /// rate of 30000 gives "30 ksps".
        /// </summary>
        private string GetCodeText()
        {
            var code = Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.SresCodeNumber).Value;
            var modScheme = Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.SresModScheme).Value;
            string modSchemeText;
            if (IsBase())
            {
                modSchemeText = CalculateUtil.GetModSchemeInString(modScheme);
            }
            else
            {
                modSchemeText = CalculateUtil.GetModSchemeIQInString(modScheme);
            }

            string channelizationCodesText = WcdmaCommonUtil.GenChannelInfoText(CodeLevel, code);
            int symbolRate = WcdmaDemodCommon.GetSymbolRate(CodeLevel);
            int symbolRateKsps = symbolRate / 1000;
            // Integer division would turn 7500 into "7", so that rate is written out as "7.5".
            string symbolRateText = symbolRate == 7500 ?
                "7.5" : symbolRateKsps.ToString();

            return channelizationCodesText + " " + symbolRateText + " ksps" + " " + modSchemeText;
        }

        /// <summary>
        /// Re-read on every use, so the code text and slot text follow the latest code level.
        /// </summary>
        private int CodeLevel => Data.SafeGet<Keysight.SA.Data.IIntParameter>(NameStrings.SresCodeLevel).Value;

        /// <summary>
        /// Symbols equal the interval times the symbols per slot for the current rate. If that
        /// helper returned 10 and the interval were 3, the text would be "30 symbols (3 slots)".
        /// </summary>
        private string GetSlotText()
        {
            var measInterval = Data.SafeGet<Keysight.SA.Data.IIntParameter>(
                                        NameStrings.SresMeasInterval).Value;

            int symbolRate = WcdmaDemodCommon.GetSymbolRate(CodeLevel); ;
            return (measInterval *
                WcdmaCommonUtil.GetNumberOfSymbolPerSlot(symbolRate)).ToString() + " symbols (" + measInterval.ToString() + " slots)";
        }

        /// <summary>
        /// True only when the "Radio Device" enum equals Base; GetCodeText uses this to choose
        /// between the two modulation-text helpers.
        /// </summary>
        private bool IsBase()
        {
            var radioDevice = Data.SafeGet<Keysight.SA.Data.IEnumParameter<RadioDevice>>("Radio Device");
            return radioDevice.Value == RadioDevice.Base;
        }
    }
}
