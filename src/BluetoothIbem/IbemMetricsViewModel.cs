/*
 * Fills the in-band emissions metrics table. ConfigValueInfo sets the table to four rows and maps
 * the band-power start and stop frequencies, limit test, limit and band power keys.
 * GetChannelIndex turns a row index into a channel label in MHz. It counts up from the lowest
 * channel, which is worked out from the center frequency, the geography and the band-power span.
 * GetTotalPower formats the four summary rows. A row shows "---" when its value is NaN, below
 * -998, or has no meaning for the current channel position.
 */
using System;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Utils;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;
using Math = System.Math;

using SoftpanelResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.BluetoothIbem
{
    /// <summary>
    /// The ViewModel of in band emissions metrics measurement. 
    /// </summary>
    public class IbemMetricsViewModel : InBandEmissionsMetricsViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IbemMetricsViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent container view model.</param>
        /// <param name="locator">The location of this result in the view tree.</param>
        /// <param name="serviceContext">Service context.</param>
        public IbemMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, ConfigValueInfo(), parent, locator, serviceContext)
        {
            // Runs Initialize only for this exact type, because base constructors finish before a
            // subclass body runs.
            if (this.GetType() == typeof(IbemMetricsViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Configs the value information of metrics.
        /// </summary>
        /// <returns>Value information.</returns>
        private static ValuesInfo ConfigValueInfo()
        {
            var valuesInfo = new ValuesInfo();
            // Four rows, matching the four named row cases handled in GetTotalPower.
            valuesInfo.MiscItems.Add("RowCount", 4);
            valuesInfo.KeyMap.Add("BandPowersStartFreq", "BandPowersStartFreq");
            valuesInfo.KeyMap.Add("BandPowersStopFreq", "BandPowersStopFreq");
            valuesInfo.KeyMap.Add("BandPowersLimitTest", "BandPowersLimitTest");
            valuesInfo.KeyMap.Add("LimitBandPowers", "LimitBandPowers");
            valuesInfo.KeyMap.Add("BandPowers", "BandPowers");
            return valuesInfo;
        }

        /// <summary>
        /// Get Channel Index Label
        /// </summary>
        /// <returns>Channel Index Label</returns>
        protected override string GetChannelIndexLabel()
        {
            return SoftpanelResources.FreqMHz;
        }

        /// <summary>
        /// Get Channel Index
        /// </summary>
        /// <returns>Channel Index</returns>
        protected override int GetChannelIndex(int index)
        {
            var country = (IEnumParameter)this.Data.SafeGet("Geography");
            var cenFreq = (IFrequencyParameter)this.Data.SafeGet("Center Frequency");
            // The start and stop parameters are found through KeyMap, so they follow the names set
            // in ConfigValueInfo.
            var bandPowerStartFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStartFreq"]);
            var bandPowerStopFreq = this.Data.SafeGet<IFrequencyParameter>(this.ValuesInfo.KeyMap["BandPowersStopFreq"]);

            // With US and China selected and a center of 2441 MHz: (2441e6 - 2402e6) / 1e6 = 39,
            // plus 2402 gives 2441. The other geography uses 2454 as its offset. Either way the
            // result is the center frequency in whole MHz, and the int cast truncates any
            // fraction.
            var lowestChannel = ((BtModeStateFactory.Geography)country.Value == BtModeStateFactory.Geography.USandChina)
                ? (int)((cenFreq.Value - 2402000000) / 1e6) + 2402
                : (int)((cenFreq.Value - 2454000000) / 1e6) + 2454;
            // Subtracts half the band-power span, rounded down. With a 2441 MHz center and a span
            // of 2402 to 2480 MHz, half of 78 is 39, so row 0 gives 2402 and row index i gives
            // 2402 + i.
            return lowestChannel - (int)Math.Floor((bandPowerStopFreq.Value - bandPowerStartFreq.Value) / 1e6 / 2) + index;
        }

        /// <summary>
        /// Get Channel style 
        /// </summary>
        /// <returns>Channel style</returns>
        protected override object GetChannelStyle(int index)
        {
            // Every row gets a null style object.
            return null;
        }

        /// <summary>
        /// Builds the text for one summary row. The default is "---", and it is replaced only when
        /// the row's checks pass.
        /// </summary>
        protected override string GetTotalPower(int rowIndex, IDataDictionary data)
        {
            var rfPower = data.SafeGet<IAmplitudeParameter>("MaxTxRefPower");

            var startFreq = data.SafeGet<IFrequencyParameter>("BandPowersStartFreq");
            var stopFreq = data.SafeGet<IFrequencyParameter>("BandPowersStopFreq");
            var offsetNeg1P = (IAmplitudeParameter)data.SafeGet("MaxNeg1MHzTxPower");
            var offsetPos1P = (IAmplitudeParameter)data.SafeGet("MaxPos1MHzTxPower");
            var nbChannel = (IDoubleParameter)data.SafeGet("ChannelNum");

            var numOfException = (IIntParameter)data.SafeGet("MaxNumOfExceptions");
            // The number of whole 1 MHz bands in the span. For example, 2402 to 2480 MHz gives 78.
            int nbBandPower = (int)((stopFreq.Value - startFreq.Value) / 1e6);//stopFreq.Value - startFreq.Value can get value in MHz

            string retString = "---";
            var maxPos1MHzTxPowerValue = string.Empty;
            var maxNeg1MHzTxPowerValue = string.Empty;

            switch (rowIndex)
            {
                case (int)MaximumBandPower.RowIndex.MaximumBandPower:
                    // Values below -998 are treated as absent, as are a NaN power and a negative
                    // channel number.
                    if (!double.IsNaN(rfPower.Value) && !(nbChannel.Value < 0) && !(rfPower.Value < -998))
                    {
                        retString = rfPower.FormattedValue;
                    }
                    break;
                case (int)MaximumBandPower.RowIndex.MaximumBandPowerPlus1M:
                    // The +1 MHz row stays "---" on the last band, for example channel 77 out of
                    // 78 bands, since no band lies above it.
                    if (!double.IsNaN(offsetPos1P.Value) && !double.IsNaN(rfPower.Value) && !(nbChannel.Value < 0) && nbChannel.Value != nbBandPower - 1 && !(offsetPos1P.Value < -998))
                    {
                        retString = offsetPos1P.FormattedValue + maxPos1MHzTxPowerValue;
                    }
                    break;
                case (int)MaximumBandPower.RowIndex.MaximumBandPowerMinus1M:
                    // The -1 MHz row needs a channel above 0, since channel 0 has no band below
                    // it.
                    if (!double.IsNaN(offsetNeg1P.Value) && !double.IsNaN(rfPower.Value) && !(nbChannel.Value <= 0) && !(offsetNeg1P.Value < -998))
                    {
                        retString = offsetNeg1P.FormattedValue + maxNeg1MHzTxPowerValue;
                    }
                    break;
                case (int)MaximumBandPower.RowIndex.NumberOfChannelWithException:
                    // The exception count is shown without any validity check.
                    retString = numOfException.FormattedValue;
                    break;
                default:
                    // An unexpected row index is flagged by a debug assertion, and the row text
                    // stays "---".
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on AcpPowertable ", false);
                    break;
            }
            return retString;
        }
    }
}
