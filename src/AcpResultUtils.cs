using System.Collections.Generic;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Acpr;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Agilent.SA.MAC;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Agilent.SA.InstInterfaces;
using System;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation
{
    /// <summary>
    /// Class that provide result utils for ACP measurement
    /// </summary>
    internal class AcpResultUtils
    {
        /// <summary>
        /// Bar layout: indices 0..5 are lower offsets (outermost first), then the carriers from
        /// index 6, then the upper offsets.
        /// </summary>
        public const int MaxNumOfOffsets = 6;

        /// <summary>
        /// Get the name of total power table header according to specific Total Power Measure Mode.
        /// </summary>
        /// <param name="rowIndex">index of row</param>
        /// <returns>value</returns>
        public static string GetTotalPowerHeader(int rowIndex)
        {
            // An unexpected row returns an empty header in release builds, after a debug assert.
            string value = "";
            switch (rowIndex)
            {
                case 0:
                    value = SoftpanelResources.Methods.TotalCarPwr();
                    break;
                case 1:           
                    value = SoftpanelResources.Methods.TotalPSD();
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on TotalPowerHeaderTable");
                    break;
            }

            return value;
        }

        /// <summary>
        /// Get the value of total power table according to specific Total Power Measure Mode.
        /// </summary>
        /// <param name="rowIndex">index of row</param>
        /// <param name="measurementEx">measurement detail info</param>
        /// <param name="measType">measurement type of ACP (RBW Filter or FFT)</param>
        /// <param name="isCarrierPsd">carrier PSD (False for TotalPSD)</param>
        /// <returns>value</returns>
        public static string GetTotalPower(int rowIndex, IMeasurementEx measurementEx, MeasurementType measType, bool isCarrierPsd =true)
        {
            // The formatter is built fresh on each call, so the value reflects the current
            // results.
            var analyzerAcp = new Agilent.SA.Measurements.Acpr.AcpResultFormatter(measurementEx.DataDictionary, measurementEx.GetInterface<IAcpTraceAndNumericResults>().AcpResults);

            switch (rowIndex)
            {
                case 0:
                    return analyzerAcp.GetTotalCarrierPowerWithBW();
                case 1:                    
                    // The PSD row has a value only for FFT window type. Any other type shows
                    // "---".
                    if (measType == MeasurementType.FftWindowType)
                    {
                        if (isCarrierPsd)
                        {
                            var carrierPsdVal = analyzerAcp.CarrierPsd();
                            var psdUnit = measurementEx.DataDictionary.SafeGet<IEnumParameter>("PSD Unit");
                            // WattsPerMHz gets the "/MHz" suffix; any other unit gets "/Hz".
                            if ((PowerSpectralDensityUnit)psdUnit.Value == PowerSpectralDensityUnit.WattsPerMHz)
                            {
                                return carrierPsdVal + "/MHz";
                            }
                            return carrierPsdVal + "/Hz";   
                        }                                            
                         return analyzerAcp.GetTotalCarrierPSD();                                          
                    }
                    return "---";
                default:
                    AssertUtil.DebugAssert("Unexpected Index(Row) of Value on Total Power Table ");
                    // An unexpected row returns null, unlike the header method, which returns an
                    // empty string.
                    return null;
            }
        }

        /// <summary>
        /// Returns 'true' if carrier measurement result is available.
        /// </summary>
        /// <param name="resultsHolder">resultsHolder holds the measurement results</param>
        /// <returns>true if carrier results are available</returns>
        public static bool IsCarrierResultAvailable(IAcpResultsHolder resultsHolder)
        {
            return (resultsHolder != null && resultsHolder.CarrierResults != null);
        }

        /// <summary>
        /// Returns 'true' if offset measurement result is available.
        /// </summary>
        /// <param name="resultsHolder">resultsHolder holds the measurement results</param>
        /// <returns>true if offset results are available</returns>
        public static bool IsOffsetResultAvailable(IAcpResultsHolder resultsHolder)
        {
            return (resultsHolder != null && resultsHolder.OffsetResults != null);
        }

        /// <summary>
        /// Returns Ref Carrier Index for specific offset of list
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="offsetResults">offsetResults</param>
        /// <param name="numOfCarriers">numOfCarrier</param>
        /// <param name="barDataCollectionCount">barDataCollectionCount</param>
        /// <param name="numOfOffsets">numOfOffsets</param>        
        /// <returns>Reference carrier indices, or null if the bar is not an offset</returns>
        public static IList<int> GetRefCarrierIndex(int index, int numOfOffsets, IOffsetResultsHolder[] offsetResults, int numOfCarriers, int barDataCollectionCount)
        {
            // The index must be checked against the ranges before indexing offsetResults. Any
            // other bar returns null, so callers need to handle null.
            if (IsUpperOffset(index, numOfOffsets, numOfCarriers, barDataCollectionCount))
            {
                // Upper offset
                return offsetResults[index - (numOfCarriers + MaxNumOfOffsets)].UpperReferenceCarrierIndices;
            }

            if (IsLowerOffset(index, numOfOffsets))
            {
                // Lower offset
                return offsetResults[MaxNumOfOffsets-1 - index].LowerReferenceCarrierIndices;
            }

            return null;
        }

        /// <summary>
        /// Checks whether test has been failed for specific bar index
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="offsetResults">offsetResults</param>
        /// <param name="numOfCarriers">numOfCarrier</param>
        /// <param name="barDataCollectionCount">barDataCollectionCount</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <param name="limitTest">limitTest</param>
        /// <returns>true if the upper offset test failed</returns>
        public static bool UpperTestFailed(bool limitTest, int numOfCarriers, int index, int barDataCollectionCount, int numOfOffsets, IOffsetResultsHolder[] offsetResults)
        {
            if (!limitTest)
            {
                // When limit test is off, the test result is always treated as 'Passed'.
                return false;
            }

            if (IsUpperOffset(index, numOfOffsets, numOfCarriers, barDataCollectionCount))
            {
                // Upper offset
                return !(offsetResults[index - (numOfCarriers + MaxNumOfOffsets)].UpperTestPass);
            }

            return false;
        }

        /// <summary>
        /// Checks whether test has been failed for specific bar index
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="offsetResults">offsetResults</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <param name="limitTest">limitTest</param>
        /// <returns>true if the lower offset test failed</returns>
        public static bool LowerTestFailed(bool limitTest, int numOfOffsets, int index, IOffsetResultsHolder[] offsetResults)
        {
            if (!limitTest)
            {
                // When limit test is off, the test result is always treated as 'Passed'.
                return false;
            }

            if (IsLowerOffset(index, numOfOffsets))
            {
                // Lower offset
                return !(offsetResults[MaxNumOfOffsets-1 - index].LowerTestPass);
            }

            return false;
        }

        /// <summary>
        /// Checks whether the chart item indicated by the index is upper offset.
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <param name="numOfCarriers">numOfCarrier</param>
        /// <param name="barDataCollectionCount">barDataCollectionCount</param>
        /// <returns>bool</returns>
        public static bool IsUpperOffset(int index, int numOfOffsets, int numOfCarriers, int barDataCollectionCount)
        {
            // With 6 lower slots, upper offsets start at 6 plus the carrier count. The upper bound
            // drops the unused upper slots (6 minus numOfOffsets) from the end of the count.
            const int carrierTotal = 6;           
            return  carrierTotal + numOfCarriers <= index && index < barDataCollectionCount - (carrierTotal - numOfOffsets);
        }

        /// <summary>
        /// Checks whether the chart item indicated by the index is lower offset.
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <returns>bool</returns>
        public static bool IsLowerOffset(int index, int numOfOffsets)
        {    
            // Only the innermost numOfOffsets slots are used. With 2 offsets, bars 4 and 5 are
            // lower offsets.
            return MaxNumOfOffsets - numOfOffsets <= index && index < MaxNumOfOffsets;
        }

        /// <summary>
        /// Checks whether the chart item indicated by the index is carrier or not.
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <returns>bool</returns>
        public static bool IsCarrier(int index, int numOfCarriers)
        {
            return MaxNumOfOffsets <= index && index < MaxNumOfOffsets + numOfCarriers;
        }

        /// <summary>
        /// Checks whether the chart item indicated by the index is in the reference carrier
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <returns>bool</returns>
        public static bool IsRefCarrier(int index, IList<int> refCarrIndexList)
        {
            // Subtracting 6 converts a bar index into a carrier index.
            return refCarrIndexList.Contains(index - MaxNumOfOffsets);
        }

        /// <summary>
        /// Checks whether the upper offset indicated by the bar index has passed the test
        /// </summary>
        /// <param name="limitTest">limitTest</param>
        /// <param name="numOfCarriers">numOfCarrier</param>
        /// <param name="index">index of bar</param>
        /// <param name="barDataCollectionCount">barDataCollectionCount</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <param name="offsetResults">offsetResults</param>
        /// <returns>false if the bar is not an upper offset, otherwise true if the test passed</returns>
        public static bool UpperTestPassed(bool limitTest, int numOfCarriers, int index, int barDataCollectionCount, int numOfOffsets, IOffsetResultsHolder[] offsetResults)
        {
            // The order matters here. A bar that is not an upper offset returns false even when
            // the limit test is off.
            if (!IsUpperOffset(index, numOfOffsets, numOfCarriers, barDataCollectionCount))
            {
                return false;
            }

            if (!limitTest)
            {
                // When limit test is off, the test result is always treated as 'Passed'.
                return true;
            }

            return offsetResults[index - (numOfCarriers + MaxNumOfOffsets)].UpperTestPass;
        }

        /// <summary>
        /// Checks whether the lower offset indicated by the bar index has passed the test
        /// </summary>
        /// <param name="limitTest">limitTest</param>
        /// <param name="numOfOffsets">numOfOffsets</param>
        /// <param name="index">index of bar</param>
        /// <param name="offsetResults">offsetResults</param>
        /// <returns>false if the bar is not a lower offset, otherwise true if the test passed</returns>
        public static bool LowerTestPassed(bool limitTest, int numOfOffsets, int index, IOffsetResultsHolder[] offsetResults)
        {
            if (!IsLowerOffset(index, numOfOffsets))
            {
                return false;
            }

            if (!limitTest)
            {
                // When limit test is off, the test result is always treated as 'Passed'.
                return true;
            }

            return offsetResults[MaxNumOfOffsets-1 - index].LowerTestPass;
        }
       
        /// <summary>
        /// Checks whether the chart item indicated by the index is inner offset
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <param name="offsetResults">offsetResults</param> 
        /// <param name="limitTest">limitTest</param> 
        /// <returns>
        /// When limit test is off, the test result is always treated as 'Passed'.
        /// true if the offset bar test was passed.
        /// </returns> 
        public static bool InnerOffsetsTestPassed(bool limitTest, int index, IOffsetResultsHolder[] offsetResults)
        {
            // Each odd index has its corresponding "Upper" offset,
            // and each even index has its corresponding "Lower" offset.
            // For example, index 7 has upper offset and index 8 has lower offset.              
            if (!limitTest)
            {
                return true;
            }
            else
            {
                // Two bars share one offset. Index 7 maps to offset 3 (upper), and index 8 maps to
                // offset 4 (lower).
                int offsetBarIndex = index/2;
                if (IsLowerInnerOffsets(index))
                {
                    return offsetResults[offsetBarIndex].LowerTestPass;
                }
                return offsetResults[offsetBarIndex].UpperTestPass;
            }
        }

        /// <summary>
        /// Checks if the chart item indicated by the index is lower inner offset
        /// </summary>
        /// <param name="index">index of bar</param>
        /// <returns>bool</returns>
        public static bool IsLowerInnerOffsets(int index)
        {
            // Even indices are lower, odd indices are upper, and zero counts as lower.
            if (index % 2 != 0 )
            {
                return false;
            }
            return true;
        }
        
        
        /// <summary>
        /// Determines if RBW enum parameter is read-only based on values returned from parameters
        /// </summary>
        /// <param name="measMethod">measurement method</param>
        /// <param name="fpowRbwMode">Enum param for Fpow RBW mode</param>
        /// <returns>true if read-only</returns>
        internal static bool IsRbwReadOnly(IEnumParameter measMethod, IEnumParameter fpowRbwMode)
        {
            bool readonlyEnable = false;
            var acpaMethod = (AclrEnum.MeasurementMethod) measMethod.Value;
            // Fast locks RBW only when the Fpow RBW mode is Sweep. GSM and Cdma2000 always lock
            // it.
            if (acpaMethod == AclrEnum.MeasurementMethod.GSM ||
                acpaMethod == AclrEnum.MeasurementMethod.Cdma2000 ||
               (acpaMethod == AclrEnum.MeasurementMethod.Fast &&
               (FpowRbwMode) fpowRbwMode.Value == FpowRbwMode.Sweep))
            {
                readonlyEnable = true;
            }
            return readonlyEnable;
        }

        /// <summary>
        /// Determines if VBW enum parameter is read-only based on values returned from parameters
        /// </summary>
        /// <param name="measMethod">measurement method</param>
        /// <returns>true if read-only</returns>
        internal static bool IsVbwReadOnly(IEnumParameter measMethod)
        {
            bool readonlyEnable = false;
            var acpaMethod = (AclrEnum.MeasurementMethod)measMethod.Value;
            if (acpaMethod == AclrEnum.MeasurementMethod.GSM ||
                acpaMethod == AclrEnum.MeasurementMethod.Cdma2000 ||
                acpaMethod == AclrEnum.MeasurementMethod.Fast)
            {
                readonlyEnable = true;
            }
            return readonlyEnable;
        }

        /// <summary>
        /// Determines if RBW Filter Type enum parameter is read-only based on values returned from parameters
        /// </summary>
        /// <param name="measMethod">measurement method</param>
        /// <param name="data">XML</param>
        /// <returns>true if read-only</returns>
        internal static bool IsRbwFilterTypeReadOnly(IEnumParameter measMethod, IDataDictionary data)
        {
            bool readonlyEnable = false;
            var acpaMethod = (AclrEnum.MeasurementMethod)measMethod.Value;

            // Fast always locks the filter type. Cdma2000 locks it except for the two radio
            // standard cases below.
            if (acpaMethod == AclrEnum.MeasurementMethod.Fast)
            {
                readonlyEnable = true;
            }
            else if (acpaMethod == AclrEnum.MeasurementMethod.Cdma2000)
            {
                readonlyEnable = true;
                // This assumes the data's parent implements ISaveRecallable. Otherwise the cast
                // throws.
                string radioStdName = ((ISaveRecallable)data.Parent).Name;
                var radioStdParam = data[Agilent.SA.Names.RadioStandard] as IEnumParameter;
                // For CALDEMEX, the filter type is unlocked only if the radio standard parameter
                // exists and equals FOMA_UMTS_5.
                if (radioStdName == "Cdma2k" ||
                    (radioStdName == "CALDEMEX" && radioStdParam != null &&
                     (RadioStandard) radioStdParam.Value == RadioStandard.FOMA_UMTS_5))
                {
                    readonlyEnable = false;
                }
                
            }
            return readonlyEnable;
        }

        /// <summary>
        /// Determines if RBW Filter Bandwidth enum parameter is read-only based on values returned from parameters
        /// </summary>
        /// <param name="measMethod">measurement method</param>
        /// <param name="rbwShape">Enum param for RBW filter shape</param>
        /// <returns>true if read-only</returns>
        internal static bool IsRbwFilterBwReadOnly(IEnumParameter measMethod, IEnumParameter rbwShape)
        {
            bool readonlyEnable = false;
            var acpaMethod = (AclrEnum.MeasurementMethod)measMethod.Value;

            if (acpaMethod == AclrEnum.MeasurementMethod.GSM ||
                acpaMethod == AclrEnum.MeasurementMethod.Cdma2000 ||
                acpaMethod == AclrEnum.MeasurementMethod.Fast)
            {
                readonlyEnable = true;
            }
            else if (acpaMethod == AclrEnum.MeasurementMethod.Standard || acpaMethod == AclrEnum.MeasurementMethod.ChannelPower)
            {
                // Standard and ChannelPower lock the bandwidth only when the RBW shape is Windows.
                // Any other method leaves it editable.
                if ((FilterType)rbwShape.Value == FilterType.Windows)
                {
                    readonlyEnable = true;
                }
            }
            return readonlyEnable;
        }
    }
}
