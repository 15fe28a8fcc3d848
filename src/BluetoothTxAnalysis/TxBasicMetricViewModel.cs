/*
 * Builds the Bluetooth transmit basic-metrics view model. The constructor registers result values,
 * limits, labels and per-limit fail indicators against named data parameters, and the view type
 * comes from the generic argument. Several registrations take a modifier built by one of the
 * private factory methods, which reads mode or packet-type parameters and swaps the text that a
 * result or label shows. The drift and drift-rate limit modifiers pick one of four lower/upper
 * parameter pairs by detected packet type. The label modifiers pick resource strings by radio mode
 * and LE PHY, and the peak-power limit switches between an absolute and an average-relative upper
 * limit.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MAC.BTEnums;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothTxAnalysis
{
    /// <summary>
    /// Generic over the view type so that one set of metric registrations can back any View
    /// subclass; T is used only by ViewType.
    /// </summary>
    public class TxBasicMetricViewModel<T> : TxMetricsViewModelBase where T : View
    {
        public TxBasicMetricViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            this.Initialize();
            // CurrentBurst is read once here, and each registration below gets 4 times its value,
            // so a burst change after construction does not alter these arguments; for example,
            // burst 2 gives 8.
            IIntParameter currentBurst = this.Data.SafeGet<IIntParameter>("CurrentBurst");
            //add result values            
            this.AddDoubleResultValues("AvgPower", "AvgPower", 4 * currentBurst.Value);
            this.AddDoubleResultValues("PeakPower", "PeakPower", 4 * currentBurst.Value);
            this.AddDoubleResultValues("AvgDeltaF1", "DeltaF1Avg", 4 * currentBurst.Value);
            this.AddDoubleResultValues("AvgDeltaF2", "DeltaF2Avg", 4 * currentBurst.Value);
            // The MaxDeltaF1 result feeds three entries (max, min and average) under different
            // display names, and the average entry passes an extra true flag.
            this.AddMaxResultValue("MaxDeltaF1", "MaxDF1Max", 4 * currentBurst.Value);
            this.AddMinResultValue("MaxDeltaF1", "MinDF1Max", 4 * currentBurst.Value);
            this.AddAvgResultValue("MaxDeltaF1", "MinDF1Max", 4 * currentBurst.Value,true);
            // As with MaxDeltaF1, one MaxDeltaF2 result key backs the max, min and average
            // entries.
            this.AddMaxResultValue("MaxDeltaF2", "MaxDF2Max", 4 * currentBurst.Value);
            this.AddMinResultValue("MaxDeltaF2", "MinDF2Max", 4 * currentBurst.Value);
            this.AddAvgResultValue("MaxDeltaF2", "MinDF2Max", 4 * currentBurst.Value,true);
            this.AddDoubleResultValues("DeltaF2Rate", "DeltaF2Passes", 4 * currentBurst.Value);
            this.AddDoubleResultValues("DeltaF2F1Ratio", "DeltaF2F1Ratio", 4 * currentBurst.Value);
            this.AddDoubleResultValues("FreqDrift", "MaxDrift", 4 * currentBurst.Value);
            this.AddDoubleResultValues("MaxDriftRate", "MaxDriftRate", 4 * currentBurst.Value);
            this.AddDoubleResultValues("ICFT", "CarrierFreq", 4 * currentBurst.Value);
            // Packet type takes no burst argument, while packet length and payload get the raw
            // burst value rather than 4 times it.
            this.AddPacketType();
            this.AddPacketLength(currentBurst.Value);
            this.AddPayload(currentBurst.Value);
            // add limits
            this.AddRangeLimit("AvgPowerLimit", "AvgPowerLower", "AvgPowerUpper", null);
            // The peak-power modifier takes a string, and the text it builds starts with that
            // string, matching the "<= " comparison text given here.
            this.AddLimit("PeakPowerLimit", "PeakPowerUpper", "<= ", GetPeakPwrLimitModifier);
            this.AddRangeLimit("AvgDeltaF1Limit", "DF1AvgLower", "DF1AvgUpper", null);
            this.AddLimit("MaxDeltaF2Limit", "DF2MaxLower", ">= ", null);
            this.AddLimit("DeltaF2F1RatioLimit", "DF2DF1RatioLower", ">= ", null);
            // The DH1 drift parameters are named here, but the modifier rewrites the shown range
            // according to the detected packet type; the drift-rate limit below works the same
            // way.
            this.AddRangeLimit("FreqDriftLimit", "DH1DriftLower", "DH1DriftUpper", GetFreqDriftLimitModifier);
            this.AddRangeLimit("MaxDriftRateLimit", "DH1DriftRateLower", "DH1DriftRateUpper", GetDriftRateLimitModifier);
            this.AddRangeLimit("ICFTLimit", "ICFTLower", "ICFTUpper", null);

            //labels           
            this.AddLabel("MaxLabel", SoftpanelResources.Methods.Max, null);
            this.AddLabel("MinLabel", SoftpanelResources.Methods.Min, null);
            this.AddLabel("AverageLabel", SoftpanelResources.Methods.Average, null);
            this.AddLabel("LimitLabel", SoftpanelResources.Methods.Limit, null);
            this.AddLabel("AvgPowerLabel", SoftpanelResources.Methods.AveragePower, null);
            this.AddLabel("PeakPowerLabel", SoftpanelResources.Methods.PeakPower, null);
            this.AddLabel("AvgDeltaF1Label", SoftpanelResources.Methods.DeltaF1Avg, null);
            this.AddLabel("AvgDeltaF2Label", SoftpanelResources.Methods.DeltaF2Avg, null);
            this.AddLabel("MaxDeltaF1Label", SoftpanelResources.Methods.DeltaF1Max, null);
            this.AddLabel("MaxDeltaF2Label", SoftpanelResources.Methods.DeltaF2Max, null);
            // This label starts with the 115K text, and its modifier replaces that text according
            // to radio mode and LE PHY.
            this.AddLabel("DeltaF2RateLabel", SoftpanelResources.Methods.DeltaF2Rate115K, GetDeltaF2RateModifier);
            this.AddLabel("DeltaF2F1RatioLabel", SoftpanelResources.Methods.DeltaF2F1Ratio, null);
            this.AddLabel("FreqDriftLabel", SoftpanelResources.Methods.FreqDrift, null);
            this.AddLabel("MaxDriftRateLabel", SoftpanelResources.Methods.MaxDriftRate, null);
            // The ICFT label starts as ICFT, and its modifier switches it to the frequency-offset
            // text outside the Standard radio mode.
            this.AddLabel("ICFTLabel", SoftpanelResources.Methods.ICFT, GetICFTLabelModifier);
            this.AddLabel("PacketTypeLabel", SoftpanelResources.Methods.PacketType, null);
            this.AddLabel("PacketLengthLabel", SoftpanelResources.Methods.PayloadLength, null);
            this.AddLabel("PayloadLabel", SoftpanelResources.Methods.Payload, null);
            //individual limit
            this.AddFailIndicator("AvgPowerMaxFailIndicator", "AvgPowerTestUpper");
            this.AddFailIndicator("AvgPowerMinFailIndicator", "AvgPowerTestLower");
            this.AddFailIndicator("PeakPowerMaxFailIndicator", "PeakPowerTestUpper");
            this.AddFailIndicator("AvgDeltaF1MaxFailIndicator", "DF1AvgTestUpper");
            this.AddFailIndicator("AvgDeltaF1MinFailIndicator", "DF1AvgTestLower");
            this.AddFailIndicator("MaxDeltaF2MinFailIndicator", "DF2MaxTestLower");
            this.AddFailIndicator("DeltaF2F1RatioMinFailIndicator", "DF2DF1RatioTestLower");
            this.AddFailIndicator("FreqDriftMaxFailIndicator", "DriftTestUpper");
            this.AddFailIndicator("FreqDriftMinFailIndicator", "DriftTestLower");
            this.AddFailIndicator("MaxDriftRateMaxFailIndicator", "DriftRateTestUpper");
            this.AddFailIndicator("MaxDriftRateMinFailIndicator", "DriftRateTestLower");
            this.AddFailIndicator("ICFTMaxFailIndicator", "ICFTTestUpper");
            this.AddFailIndicator("ICFTMinFailIndicator", "ICFTTestLower");
        }

        /// <summary>
        /// Returns the generic argument, so the view is chosen by whoever constructs this class.
        /// </summary>
        protected override Type ViewType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Fetches the detected packet type and four lower/upper drift parameter pairs once, then
        /// returns a modifier that sets the result's text to "(lower,upper)" for the pair matching
        /// the packet type. The GetFunction lambdas read FormattedValue on every call, so edited
        /// limits show their current values; for example, DH3 limits formatted as -25 and 25 give
        /// "(-25,25)".
        /// </summary>
        private ValueModifier<ResultValueEx> GetFreqDriftLimitModifier()
        {
            IEnumParameter packetType = this.Data.SafeGet("DetectPacketType") as IEnumParameter;

            //DH1
            IDoubleParameter lowerLimitDH1 = this.Data.SafeGet("DH1DriftLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH1 = this.Data.SafeGet("DH1DriftUpper") as IDoubleParameter;

            //DH3
            IDoubleParameter lowerLimitDH3 = this.Data.SafeGet("DH3DriftLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH3 = this.Data.SafeGet("DH3DriftUpper") as IDoubleParameter;

            //DH5
            IDoubleParameter lowerLimitDH5 = this.Data.SafeGet("DH5DriftLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH5 = this.Data.SafeGet("DH5DriftUpper") as IDoubleParameter;

            //Ref
            IDoubleParameter lowerLimitRef = this.Data.SafeGet("LEDriftLower") as IDoubleParameter;
            IDoubleParameter upperLimitRef = this.Data.SafeGet("LEDriftUpper") as IDoubleParameter;

            return new ValueModifier<ResultValueEx>(rv =>
            {
                // The packet type is read when the modifier action runs. Types other than DH1,
                // DH3, DH5 and LE_6251 match no branch, so GetFunction keeps whatever it held
                // before.
                if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH1)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH1.FormattedValue + "," + upperLimitDH1.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH3)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH3.FormattedValue + "," + upperLimitDH3.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH5)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH5.FormattedValue + "," + upperLimitDH5.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.LE_6251)
                {
                    // The LE_6251 case uses the LEDrift pair, held in the variables named Ref.
                    rv.GetFunction = () => "(" + lowerLimitRef.FormattedValue + "," + upperLimitRef.FormattedValue + ")";
                }
            }, packetType);
        }

        /// <summary>
        /// Same scheme as GetFreqDriftLimitModifier, with the DriftRate parameter pairs in place of
        /// the drift pairs and the same fall-through for unmatched packet types.
        /// </summary>
        private ValueModifier<ResultValueEx> GetDriftRateLimitModifier()
        {
            IEnumParameter packetType = this.Data.SafeGet("DetectPacketType") as IEnumParameter;

            //DH1
            IDoubleParameter lowerLimitDH1 = this.Data.SafeGet("DH1DriftRateLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH1 = this.Data.SafeGet("DH1DriftRateUpper") as IDoubleParameter;

            //DH3
            IDoubleParameter lowerLimitDH3 = this.Data.SafeGet("DH3DriftRateLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH3 = this.Data.SafeGet("DH3DriftRateUpper") as IDoubleParameter;

            //DH5
            IDoubleParameter lowerLimitDH5 = this.Data.SafeGet("DH5DriftRateLower") as IDoubleParameter;
            IDoubleParameter upperLimitDH5 = this.Data.SafeGet("DH5DriftRateUpper") as IDoubleParameter;

            //Ref
            IDoubleParameter lowerLimitRef = this.Data.SafeGet("LEDriftRateLower") as IDoubleParameter;
            IDoubleParameter upperLimitRef = this.Data.SafeGet("LEDriftRateUpper") as IDoubleParameter;

            return new ValueModifier<ResultValueEx>(rv =>
            {
                if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH1)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH1.FormattedValue + "," + upperLimitDH1.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH3)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH3.FormattedValue + "," + upperLimitDH3.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.DH5)
                {
                    rv.GetFunction = () => "(" + lowerLimitDH5.FormattedValue + "," + upperLimitDH5.FormattedValue + ")";
                }
                else if ((PacketTypeEnum)packetType.Value == PacketTypeEnum.LE_6251)
                {
                    rv.GetFunction = () => "(" + lowerLimitRef.FormattedValue + "," + upperLimitRef.FormattedValue + ")";
                }
            }, packetType);
        }

        /// <summary>
        /// Chooses the DeltaF2 rate label. Bluetooth Low Energy with the LE1M or LECoded PHY gives
        /// the 185K text, any other LE PHY gives the 370K text, and every other radio mode gives
        /// the 115K text.
        /// </summary>
        private ValueModifier<LocalLabelEx> GetDeltaF2RateModifier()
        {
            IEnumParameter radio = this.Data.SafeGet("RadioMode") as IEnumParameter;
            IEnumParameter LEPhy = this.Data.SafeGet("LEPhy") as IEnumParameter;

            return new ValueModifier<LocalLabelEx>(lb =>
            {
                // LEPhy is consulted only in Low Energy mode; in other modes its value does not
                // affect the label.
                if ((BtModeStateFactory.RadioStd)radio.Value == BtModeStateFactory.RadioStd.BluetoothLowEnergy)
                {
                    if ((BtModeStateFactory.LEPhyEnum)LEPhy.Value == BtModeStateFactory.LEPhyEnum.LE1M || (BtModeStateFactory.LEPhyEnum)LEPhy.Value == BtModeStateFactory.LEPhyEnum.LECoded)
                    {
                        lb.LabelFunc = SoftpanelResources.Methods.DeltaF2Rate185K;
                    }
                    else
                    {
                        lb.LabelFunc = SoftpanelResources.Methods.DeltaF2Rate370K;
                    }
                }
                else
                {
                    lb.LabelFunc = SoftpanelResources.Methods.DeltaF2Rate115K;
                }
                // RefreshMetadata is called after LabelFunc is set, whichever branch ran.
                lb.RefreshMetadata();
            }, radio, LEPhy);
        }

        /// <summary>
        /// Shows the ICFT label only in the Standard radio mode and the frequency-offset label in
        /// every other mode, then refreshes the label's metadata.
        /// </summary>
        private ValueModifier<LocalLabelEx> GetICFTLabelModifier()
        {
            IEnumParameter radio = this.Data.SafeGet("RadioMode") as IEnumParameter;

            return new ValueModifier<LocalLabelEx>(lb =>
            {
                if ((BtModeStateFactory.RadioStd)radio.Value == BtModeStateFactory.RadioStd.Standard)
                {
                    lb.LabelFunc = SoftpanelResources.Methods.ICFT;
                }
                else
                {
                    lb.LabelFunc = SoftpanelResources.Methods.FreqOffset;
                }
                lb.RefreshMetadata();
            }, radio);
        }

        /// <summary>
        /// In Low Energy mode the peak-power limit is shown relative to average power; for example,
        /// prefix "&lt;= " and a relative value formatted as 10 dB give "&lt;= 10 dB + Avg Pwr". In
        /// other modes it shows the prefix followed by the absolute PeakPowerUpper value.
        /// </summary>
        private ValueModifier<ResultValueEx> GetPeakPwrLimitModifier(string character)
        {
            IEnumParameter radio = this.Data.SafeGet("RadioMode") as IEnumParameter;
            IRelativeAmplitudeParameter peakPwrUpperRel = this.Data.SafeGet("PeakPowerRel") as IRelativeAmplitudeParameter;
            IAmplitudeParameter peakPwrUpper = this.Data.SafeGet("PeakPowerUpper") as IAmplitudeParameter;

            return new ValueModifier<ResultValueEx>(rv =>
            {
                if ((BtModeStateFactory.RadioStd)radio.Value == BtModeStateFactory.RadioStd.BluetoothLowEnergy)
                {
                    rv.GetFunction = () => character + peakPwrUpperRel.FormattedValue + " + Avg Pwr";
                }
                else
                {
                    rv.GetFunction = () => character + peakPwrUpper.FormattedValue;
                }
            }, radio);


        }
    }
}
