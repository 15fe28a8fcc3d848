/*
 * Builds a Bluetooth EDR transmit-metrics panel model whose view class is the type argument T. The
 * constructor reads the CurrentBurst parameter once and uses it to register result values, packet
 * fields, the Pc99DEvm values, limits, labels and fail indicators, all by string names paired with
 * data parameter keys. Two modifier factories supply the DEVM limit text. Each time a modifier
 * runs, it chooses between a DQPSK and a D8PSK upper limit from the detected packet type.
 */
using System;
using System.Linq;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    /// <summary>
    /// T is used only by ViewType, which returns it as the view class for this model.
    /// </summary>
    public class TxEdrMetricViewModel <T> : TxMetricsViewModelBase
        where T : View
    {
       
        public TxEdrMetricViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        { 
            Initialize();
            // CurrentBurst is read once, so every index and offset computed from it below is fixed
            // at construction and does not follow later changes to the parameter.
            var param = Data.SafeGet<IIntParameter>("CurrentBurst");
            // Each result series is given four slots per burst as its offset: with CurrentBurst 2
            // the value passed is 8, with 0 it is 0.
            AddDoubleResultValues("OmegaI", "OffsetOmegaI", 4*param.Value);
            AddDoubleResultValues("OmegaO", "OffsetOmegaO", 4*param.Value);
            AddDoubleResultValues("OmegaIPlusO", "OffsetOmegaIPlusO", 4*param.Value);
            AddDoubleResultValues("RmsDEvm", "DEVMrms", 4*param.Value);
            AddDoubleResultValues("PeakDEvm", "DEVMpeak", 4*param.Value);
            AddDoubleResultValues("GFSKAvgPwr", "GFSKAvgPower", 4*param.Value);
            AddDoubleResultValues("DPSKAvgPwr", "DPSKAvgPower", 4*param.Value);
            AddDoubleResultValues("RelAvgPwr", "RelativePower", 4*param.Value);
            AddDoubleResultValues("Ber", "BER", 4*param.Value);
            AddIntResultValues("BitErrors", "ErrorBits", 4*param.Value);
            AddDoubleResultValues("GuardIntvl", "GuardInterval", 4*param.Value);

            AddPacketType();
            // Packet length and payload take the plain burst value, not four times it.
            AddPacketLength(param.Value);
            AddPayload(param.Value);

            // These go through AddDoubleValue below, where the burst value is used directly as the
            // array index.
            AddDoubleValue("Pc99DEvm", "DEVM99Pc", param.Value);
            AddDoubleValue("Pc99DEvmRate", "DEVM99PassPc", param.Value);

            // Passing null gives these range limits no modifier, unlike the DEVM limits below,
            // whose text depends on the packet type.
            AddRangeLimit("OmegaILimit", "FreqOffsetWILower", "FreqOffsetWIUpper", null);
            AddRangeLimit("OmegaOLimit", "FreqOffsetWOLower", "FreqOffsetWOUpper", null);
            AddRangeLimit("OmegaIPlusOLimit", "TotalFreqOffsetLower", "TotalFreqOffsetUpper", null);
            // The key named here is the DQPSK limit, but the modifier factory passed with it sets
            // the text to either the DQPSK or the D8PSK limit from the detected packet type,
            // prefixed by the character string it receives.
            AddLimit("RmsDEvmLimit", "RmsDevmDQPSKUpper", "<= ", GetRmsDEVMLimitModifier);
            AddLimit("PeakDEvmLimit", "PeakDevmDQPSKUpper", "<= ", GetPeakDEVMLimitModifier);
            AddRangeLimit("RelAvgPwrLimit", "RelPowerLower", "RelPowerUpper", null);

            AddLabel("MaxLabel", SoftpanelResources.Methods.Max);
            AddLabel("MinLabel", SoftpanelResources.Methods.Min);
            AddLabel("AverageLabel", SoftpanelResources.Methods.Average);
            AddLabel("LimitLabel", SoftpanelResources.Methods.Limit);
            AddLabel("OmegaILabel", SoftpanelResources.Methods.FreqOffsetI);
            AddLabel("OmegaOLabel", SoftpanelResources.Methods.FreqOffsetO);
            AddLabel("OmegaIPlusOLabel", SoftpanelResources.Methods.FreqOffsetIPlusO);
            AddLabel("RmsDEvmLabel", SoftpanelResources.Methods.DEvmRms);
            AddLabel("PeakDEvmLabel", SoftpanelResources.Methods.DEvmPeak);
            AddLabel("GFSKAvgPwrLabel", SoftpanelResources.Methods.GFSKAvgPwr);
            AddLabel("DPSKAvgPwrLabel", SoftpanelResources.Methods.DPSKAvgPwr);
            AddLabel("RelAvgPwrLabel", SoftpanelResources.Methods.RelAvgPwr);
            AddLabel("BerLabel", SoftpanelResources.Methods.BER);
            AddLabel("BitErrorsLabel", SoftpanelResources.Methods.BitErrors);
            AddLabel("GuardIntvlLabel", SoftpanelResources.Methods.GuardInterval);
            AddLabel("PacketTypeLabel", SoftpanelResources.Methods.PacketType);
            AddLabel("PacketLengthLabel", SoftpanelResources.Methods.PayloadLength);
            AddLabel("PayloadLabel", SoftpanelResources.Methods.Payload);
            AddLabel("Pc99DEvmLabel", SoftpanelResources.Methods.Pc99DEvm);
            AddLabel("Pc99DEvmRateLabel", SoftpanelResources.Methods.Pc99DEvmRate);

            // Each fail indicator is bound to one test parameter key; the frequency-offset and
            // power metrics have separate Upper and Lower test keys for their max and min
            // indicators, while each DEVM metric has a single test key.
            AddFailIndicator("OmegaIMaxFailIndicator", "FreqOffsetWITestUpper");
            AddFailIndicator("OmegaIMinFailIndicator", "FreqOffsetWITestLower");
            AddFailIndicator("OmegaOMaxFailIndicator", "FreqOffsetWOTestUpper");
            AddFailIndicator("OmegaOMinFailIndicator", "FreqOffsetWOTestLower");
            AddFailIndicator("OmegaIPluseOMaxFailIndicator", "TotalFreqOffsetTestUpper");
            AddFailIndicator("OmegaIPluseOMinFailIndicator", "TotalFreqOffsetTestLower");
            AddFailIndicator("RmsDEvmMaxFailIndicator", "RmsDevmTest");
            AddFailIndicator("PeakDEvmMaxFailIndicator", "PeakDevmTest");
            AddFailIndicator("RelAvgPwrMaxFailIndicator", "RelPowerTestUpper");
            AddFailIndicator("RelAvgPwrMinFailIndicator", "RelPowerTestLower");
            AddFailIndicator("Pc99DEvmFailIndicator", "Pcnt99DevmTest");
        }
        
        protected override Type ViewType
        {
            // Returns the type argument, so the view used for this model is fixed by the T chosen
            // when it is constructed.
            get { return typeof(T); }
        }

        /// <summary>
        /// Registers one value showing entry [burst] of a double array parameter. The array and the
        /// index are captured here, but the element is read again each time GetFunction runs; for
        /// burst 3 it shows param[3] formatted by GetDoubleValue.
        /// </summary>
        protected void AddDoubleValue(string name, string dataKey, int burst)
        {
            var param = Data.SafeGet(dataKey) as IDoubleParameterArray;
            ResultValueEx value = new ResultValueEx(name);
            value.GetFunction = () => GetDoubleValue(param[burst]);
            AddValue(value);
        }

        /// <summary>
        /// The three parameters are looked up once. Each time the modifier runs, it reads the
        /// current detected packet type and points GetFunction at the prefix plus one upper limit.
        /// For EDR2Long, EDR2Short, EDR2Poll, EDR3Long and EDR3Short that is the DQPSK limit; any
        /// other packet type gets the D8PSK limit. For example, prefix "&lt;= " with EDR2Long gives
        /// "&lt;= " followed by RmsDevmDQPSKUpper's formatted value.
        /// </summary>
        private ValueModifier<ResultValueEx> GetRmsDEVMLimitModifier(string character)
        {
            var packetType = Data.SafeGet("DetectPacketType") as IEnumParameter;
            var rmsDevmD8PSKUpper = Data.SafeGet("RmsDevmD8PSKUpper") as IDoubleParameter;
            var rmsDevmDQPSKUpper = Data.SafeGet("RmsDevmDQPSKUpper") as IDoubleParameter;
            // The detected packet type is passed as the modifier's dependency. The chosen limit's
            // FormattedValue is read inside GetFunction, so a changed limit value shows without
            // the modifier running again.
            return new ValueModifier<ResultValueEx>((rv) =>
                {
                    if (((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Long)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Short)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Poll)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR3Long)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR3Short))
                    rv.GetFunction = () => character + rmsDevmDQPSKUpper.FormattedValue;
                    else rv.GetFunction = () => character + rmsDevmD8PSKUpper.FormattedValue;
                }, packetType);
        }

        /// <summary>
        /// Same selection as the RMS modifier, applied to the peak DEVM upper limits: DQPSK for the
        /// five listed packet types, D8PSK for every other type.
        /// </summary>
        private ValueModifier<ResultValueEx> GetPeakDEVMLimitModifier(string character)
        {
            var packetType = Data.SafeGet("DetectPacketType") as IEnumParameter;
            var peakDevmD8PSKUpper = Data.SafeGet("PeakDevmD8PSKUpper") as IDoubleParameter;
            var peakDevmDQPSKUpper = Data.SafeGet("PeakDevmDQPSKUpper") as IDoubleParameter;
            return new ValueModifier<ResultValueEx>((rv) =>
                {
                    if (((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Long)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Short)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR2Poll)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR3Long)
                        || ((Agilent.SA.MAC.BTEnums.PacketTypeEnum)packetType.Value == Agilent.SA.MAC.BTEnums.PacketTypeEnum.EDR3Short))
                        rv.GetFunction = () => character + peakDevmDQPSKUpper.FormattedValue;
                    else rv.GetFunction = () => character + peakDevmD8PSKUpper.FormattedValue;
                }, packetType);
        }
        
    }
}
