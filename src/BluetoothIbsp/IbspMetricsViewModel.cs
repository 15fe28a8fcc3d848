/*
 * Fills a seven-row metrics table for in-band spurious results. The base calls GetTotalPower with
 * a row index and displays the returned string. Rows 1 and 2 show spur powers relative to the
 * reference power in dBc. A trailing " F" is added to those rows when the matching limit test
 * failed. Each row falls back to "---" when its value is missing or carries a sentinel such as
 * NaN, a negative number or a value below -998.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.IbspMeasurement;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements.TransmitAnalysisMeasurement;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.BluetoothIbsp
{
    public class IbspMetricsViewModel : InBandEmissionsMetricsViewModel
    {
        public IbspMetricsViewModel(IViewDataEx viewData
                                  , IViewModel parent
                                  , Locator locator
                                  , ServiceContext serviceContext)
            : base(viewData
                 , ConfigValueInfo()
                 , parent
                 , locator
                 , serviceContext)
        {
            // Initialize runs only for this exact type, so a derived type's own constructor
            // finishes before initialization.
            if (this.GetType() == typeof(IbspMetricsViewModel))
            {
                this.Initialize();
            }
        }

        private static ValuesInfo ConfigValueInfo()
        {
            var valuesInfo = new ValuesInfo();
            // RowCount 7 matches cases 0 to 6 in GetTotalPower.
            valuesInfo.MiscItems.Add("RowCount", 7);

            valuesInfo.KeyMap.Add("BandPowersStartFreq", "BandPowersStartFreq");
            valuesInfo.KeyMap.Add("BandPowersStopFreq", "BandPowersStopFreq");
            valuesInfo.KeyMap.Add("BandPowersLimitTest", "BandPowersLimitTest");
            valuesInfo.KeyMap.Add("LimitBandPowers", "LimitBandPowers");
            valuesInfo.KeyMap.Add("BandPowers", "BandPowers");

            return valuesInfo;
        }

        protected override string GetTotalPower(int rowIndex, IDataDictionary data)
        {
            var refAmp = data.SafeGet<IAmplitudeParameter>("MaxTxRefPower");
            var startFreq = data.SafeGet<IFrequencyParameter>("BandPowersStartFreq");
            var stopFreq = data.SafeGet<IFrequencyParameter>("BandPowersStopFreq");
            var posAmp = (IRelativeAmplitudeParameter)data.SafeGet(IBSpuriousNames.MaxPos500kHzTxPower);
            var negAmp = (IRelativeAmplitudeParameter)data.SafeGet(IBSpuriousNames.MaxNeg500kHzTxPower);
            var channel = (IDoubleParameter)data.SafeGet("ChannelNum");
            var maxExceptions = (IIntParameter)data.SafeGet(IBSpuriousNames.MaxNumOfExceptions);
            var pos500LimitTest = data.SafeGet<IEnumParameter>("Pos500kHzLimitTest");
            var neg500LimitTest = data.SafeGet<IEnumParameter>("Neg500kHzLimitTest");
            var guardPosition = (ITimeParameter)data.SafeGet(IBSpuriousNames.GuardPosition);
            var timeOffset = (ITimeParameter)data.SafeGet(IBSpuriousNames.TimeOffset);
            var measTime = (ITimeParameter)data.SafeGet(IBSpuriousNames.MeasTime);

            // Channel count is the band span in whole MHz, truncated. For example, start 1.0e9 and
            // stop 1.0795e9 give 79.5, which truncates to 79, so the highest channel is 78.
            int chCnt = (int)((stopFreq.Value - startFreq.Value) / 1.0e6);
            string value = "---";
            string posFailStr = string.Empty;
            string negFailStr = string.Empty;

            // No positive-side fail flag is shown on the highest channel (chCnt - 1). No
            // negative-side flag is shown on channel 0. These are the edges where row 1 and row 2
            // also show "---".
            if (pos500LimitTest != null && channel.Value != chCnt - 1 && (LimitTestResult)pos500LimitTest.Value == LimitTestResult.Fail)
            {
                posFailStr = " F";
            }

            if (neg500LimitTest != null && channel.Value != 0 && (LimitTestResult)neg500LimitTest.Value == LimitTestResult.Fail)
            {
                negFailStr = " F";
            }

            switch (rowIndex)
            {
                case 0:// TotalPower
                    // Row 0 shows the reference power unless it is NaN, below -998, or the channel
                    // is negative.
                    if (!double.IsNaN(refAmp.Value) && !(channel.Value < 0) && !(refAmp.Value < -998d))
                    {
                        value = refAmp.FormattedValue;
                    }
                    break;

                case 1:// PosSpurPower
                    if (!double.IsNaN(posAmp.Value) && !double.IsNaN(refAmp.Value) && !(channel.Value < 0) && channel.Value != chCnt - 1 && !(posAmp.Value < -998d))
                    {
                        // Example: posAmp -40.5 and refAmp -5.25 give "-35.25 dBc", plus " F" if
                        // the positive limit test failed.
                        value = string.Format("{0:F2} dBc", posAmp.Value - refAmp.Value) + posFailStr;
                    }
                    break;

                case 2:// NegSpurPower
                    // Uses channel <= 0, so channel 0 always shows "---" here.
                    if (!double.IsNaN(negAmp.Value) && !double.IsNaN(refAmp.Value) && !(channel.Value <= 0) && !(negAmp.Value < -998d))
                    {
                        value = string.Format("{0:F2} dBc", negAmp.Value - refAmp.Value) + negFailStr;
                    }
                    break;

                case 3:// MaxNumOfExceptions
                    if (maxExceptions != null && maxExceptions.Value >= 0)
                    {
                        value = maxExceptions.FormattedValue;
                    }
                    break;

                case 4:// GuardPeriodStart
                    if (guardPosition != null && !(guardPosition.Value < 0))
                    {
                        value = guardPosition.FormattedValue;
                    }
                    break;

                case 5:// TimeOffset
                    // Only the exact value -999 is treated as missing, so negative time offsets
                    // still display.
                    if (timeOffset != null && timeOffset.Value != -999d)
                    {
                        value = timeOffset.FormattedValue;
                    }
                    break;

                case 6:// MeasurementTime
                    if (measTime != null && !(measTime.Value < 0))
                    {
                        value = measTime.FormattedValue;
                    }
                    break;

                // Any other row index triggers a debug assertion and returns "---".
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on AcpPowertable ", false);
                    break;
            }
            return value;
        }
    }
}
