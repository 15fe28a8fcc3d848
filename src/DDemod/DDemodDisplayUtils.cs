/*
 * Turns raw numbers and demodulated bit arrays into display text and colours. The scaling helpers
 * pick an engineering prefix from the value's magnitude and format the scaled number. The bit
 * helpers first empty a BitDataContainer, then fill it with one white BitData per bit, or one per
 * group of four bits shown as an uppercase hex digit. They then recolour a match range yellow, and
 * some overloads afterwards recolour a marker range lawn green, so the marker colour wins where
 * the two ranges overlap. The other helpers map a trace index to an x-axis unit, pick a view model
 * by modulation format with a fallback, and read a flag from a data dictionary.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Math = System.Math;
using System.Collections;
using System.Windows.Media;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodDisplayUtils
    {
        /// <summary>
        /// Indexed by exp/3+3, so index 3 (empty) is exponent 0. DisplayString keeps exp within
        /// -9..12, which keeps the index within 0..7.
        /// </summary>
        private static string[] UnitModifier = new [] { "n", "µ", "m", "", "k", "M", "G", "T" };
        public const string DegreesPk = "°pk";
        public const int NUM_OF_BLOCKS_PER_LINE = 5;
        public const int NUM_OF_BITS_PER_BLOCK = 8;

        /// <summary>
        /// Formats value with `digits` significant digits and a prefix. Example: 0.0042 with digits
        /// 3 gives exponent -3 and exp -3, so val is 4.2 with 3-(-3)+(-3)-1 = 2 decimals, producing
        /// "4.20 m".
        /// </summary>
        public static string DisplayString(double value, int digits)
        {
            // NaN and magnitudes below 1e-9 return early. Log10 therefore never sees zero (which
            // would give negative infinity), and exponent stays at or above -9 so the table index
            // stays non-negative.
            if (double.IsNaN(value) || Math.Abs(value) < 1e-9)
            {
                return "0 ";
            }
            int exponent = (int)(Math.Floor(Math.Log10(Math.Abs(value))));
            // Math.Floor rounds negative quotients down, so exponent -1 gives exp -3 (milli)
            // rather than 0. The cap at 12 keeps very large values on "T".
            int exp = Math.Min(12, 3*(int)Math.Floor((double)exponent/3));
            double val = value / Math.Pow(10d, exp);
            return val.ToString("f" + (digits-exponent+exp-1)) + " " + UnitModifier[exp/3+3];
        }

        /// <summary>
        /// Index 1 maps to Hz, 2 to the symbols unit text from resources, and 3 to seconds. Any
        /// other index yields an empty string.
        /// </summary>
        public static string GetTraceXUnit(int index)
        {
            switch (index)
            {
                case 1:
                    return "Hz";
                case 2:
                    return SoftpanelResources.SymbolsUnitFull;
                case 3:
                    return "s";
            }
            return string.Empty;
        }

        /// <summary>
        /// Scales a time in seconds into ks, s, ms, µs or ns and prints three decimals, for example
        /// 0.0025 gives "2.500 ms". Zero, NaN and magnitudes below 1e-9 match no branch and keep "
        /// s" unscaled.
        /// </summary>
        public static string AdjustTimeUnit(double getVal)
        {
            string unit = " s";

            if (Math.Abs(getVal) >= 1000.0)
            {
                unit = " ks";
                getVal *= 0.001;
            }
            else if (Math.Abs(getVal) >= 1.0 && Math.Abs(getVal) < 1000.0)
            {
                unit = " s";
                getVal *= 1;
            }
            else if (Math.Abs(getVal) >= 0.001 && Math.Abs(getVal) < 1.0)
            {
                unit = " ms";
                getVal *= 1000;
            }
            else if (Math.Abs(getVal) >= 0.000001 && Math.Abs(getVal) < 0.001)
            {
                unit = " µs";
                getVal *= 1E6;
            }
            else if (Math.Abs(getVal) >= 0.000000001 && Math.Abs(getVal) < 0.000001)
            {
                unit = " ns";
                getVal *= 1E9;
            }

            return getVal.ToString("F3") + unit;
        }

        /// <summary>
        /// Uses the same magnitude bands as AdjustTimeUnit but returns only the prefix after a
        /// space, so the caller appends the base unit. For example, 1500 gives "1.50 k". Values
        /// outside every band keep a lone trailing space.
        /// </summary>
        public static string AdjustValue(double getVal, string formatString = "F2")
        {
            string unit = " ";

            if (Math.Abs(getVal) >= 1000.0)
            {
                unit = " k";
                getVal *= 0.001;
            }
            else if (Math.Abs(getVal) >= 1.0 && Math.Abs(getVal) < 1000.0)
            {
                unit = " ";
                getVal *= 1;
            }
            else if (Math.Abs(getVal) >= 0.001 && Math.Abs(getVal) < 1.0)
            {
                unit = " m";
                getVal *= 1000;
            }
            else if (Math.Abs(getVal) >= 0.000001 && Math.Abs(getVal) < 0.001)
            {
                unit = " µ";
                getVal *= 1E6;
            }
            else if (Math.Abs(getVal) >= 0.000000001 && Math.Abs(getVal) < 0.000001)
            {
                unit = " n";
                getVal *= 1E9;
            }

            return getVal.ToString(formatString) + unit;
        }

        /// <summary>
        /// Returns the scaled value and unit through refs instead of a string. The bands match
        /// AdjustTimeUnit, and the final else gives zero, NaN and sub-nanosecond inputs unscaled
        /// seconds.
        /// </summary>
        public static void FormatTime(double inputValue, ref double outputValue, ref string outputUnit)
        {
            if (Math.Abs(inputValue) >= 1000.0)
            {
                outputUnit = "ks";
                outputValue = inputValue * 0.001;
            }
            else if (Math.Abs(inputValue) >= 1.0 && Math.Abs(inputValue) < 1000.0)
            {
                outputUnit = "s";
                outputValue = inputValue;
            }
            else if (Math.Abs(inputValue) >= 0.001 && Math.Abs(inputValue) < 1.0)
            {
                outputUnit = "ms";
                outputValue = inputValue * 1000;
            }
            else if (Math.Abs(inputValue) >= 0.000001 && Math.Abs(inputValue) < 0.001)
            {
                outputUnit = " µs";
                outputValue = inputValue * 1E6;
            }
            else if (Math.Abs(inputValue) >= 0.000000001 && Math.Abs(inputValue) < 0.000001)
            {
                outputUnit = "ns";
                outputValue = inputValue * 1E9;
            }
            else
            {
                outputUnit = "s";
                outputValue = inputValue;
            }
        }

        /// <summary>
        /// Scales by the largest power of 1000 not exceeding the magnitude. For example, 2.4e9
        /// gives exponent 9, and val 2.4 prints as "2.4" under G4 before the unit text. Zero skips
        /// Log10 so it stays 0.
        /// </summary>
        public static string FormatFrequency(double value, string format = "G4")
        {
            // Floor of log10/3 times 3 snaps the exponent to a multiple of 3. For example, 0.05
            // has log10 -1.3, so the exponent becomes -3.
            double exponent = value == 0 ? 0 : Math.Floor((double)Math.Log10(Math.Abs(value)) / 3) * 3;
            double val = value == 0 ? 0 : value / Math.Pow(10d, exponent);

            return val.ToString(format) + " " + NumericStringFormatter.FreqUnitString(value);
        }

        /// <summary>
        /// Looks up the view model keyed by the current modulation format. Formats without an entry
        /// fall back to the Auto8PSK entry. If that key is missing too, the Hashtable indexer
        /// yields null and so does the cast.
        /// </summary>
        public static ResultViewModel GetModForamtDependentVm(IEnumParameter param, Hashtable viewModelCollection)
        {
            var modType = (ModulationFormat)param.Value;
            if (!viewModelCollection.Contains(modType))
            {
                return (ResultViewModel)viewModelCollection[ModulationFormat.Auto8PSK];
            }
            return (ResultViewModel) viewModelCollection[modType];
        }

        /// <summary>
        /// Reads the boolean parameter stored under "IsDefaultViewSwitch" and returns its Value.
        /// </summary>
        public static bool IsDefaultViewSwitch(IDataDictionary data)
        {
            return data.SafeGet<IBooleanParameter>("IsDefaultViewSwitch").Value;
        }

        /// <summary>
        /// Recolours `length` consecutive entries from startPos. Nothing checks bounds, so
        /// startPos+length must not exceed the list count, or the List indexer throws. A length of
        /// zero or less changes nothing.
        /// </summary>
        public static void UpdateBitColor(List<BitData> dataList, int startPos, int length, Color color)
        {
            for (var i = startPos; i < startPos + length; i++)
            {
                dataList[i].Color = color;
            }
        }

        /// <summary>
        /// Uses exact comparisons, so only 0, 1 and -1 map to "0", "1" and "X". Every other value
        /// becomes a blank.
        /// </summary>
        public static String BitToDigitString(double bit)
        {
            return (bit == 0) ? "0" :((bit == 1) ? "1" :((bit == -1) ? "X" : " ") );
        }

        /// <summary>
        /// Values 0 to 9 come back as their decimal text, 10 to 15 as A-F or a-f, and anything
        /// above 15 as "0".
        /// </summary>
        public  static string GetHexDigit(int decimalDigit , bool isCapital)
        {
            if (decimalDigit < 10)
            {
                return decimalDigit.ToString();
            }
            switch (decimalDigit)
            {
                case 10:
                    return isCapital ? "A" : "a";
                case 11:
                    return isCapital ? "B" : "b";
                case 12:
                    return isCapital ? "C" : "c";
                case 13:
                    return isCapital ? "D" : "d";
                case 14:
                    return isCapital ? "E" : "e";
                case 15:
                    return isCapital ? "F" : "f";
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Clearing first means the early return leaves an empty display. Input with fewer than two
        /// entries, a single bit included, shows nothing.
        /// </summary>
        public static void GenerateBitsString(BitDataContainer bitsDataContainer, SAListValue<float> bitsData, int matchBitStartIndex,
            int matchBitStopIndex, bool isHighlightMatchBits = false)
        {
            bitsDataContainer.Clear();
            if (bitsData == null || bitsData.Length < 2)
            {
                return;
            }
            for (int i = 0; i < bitsData.Length; i++)
            {
                var bit = bitsData[i];
                bitsDataContainer.Add(new BitData(BitToDigitString(bit), Colors.White));
            }
            // The range is inclusive at both ends and is applied only when it lies inside the
            // container. A start greater than the stop leaves every colour white.
            if (isHighlightMatchBits && matchBitStartIndex >= 0 && matchBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = matchBitStartIndex; i <= matchBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.Yellow;
                }
            }
        }

        /// <summary>
        /// Same as the single-range overload, plus a marker range. It is painted after the match
        /// range, so overlapping bits end up lawn green.
        /// </summary>
        public static void GenerateBitsString(BitDataContainer bitsDataContainer, SAListValue<float> bitsData, int matchBitStartIndex,
            int matchBitStopIndex, bool isHighlightMatchBits, int markerBitStartIndex, int markerBitStopIndex, bool isHighlightMarkerBits)
        {
            bitsDataContainer.Clear();
            if (bitsData == null || bitsData.Length < 2)
            {
                return;
            }
            for (int i = 0; i < bitsData.Length; i++)
            {
                var bit = bitsData[i];
                bitsDataContainer.Add(new BitData(BitToDigitString(bit), Colors.White));
            }
            if (isHighlightMatchBits && matchBitStartIndex >= 0 && matchBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = matchBitStartIndex; i <= matchBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.Yellow;
                }
            }
            if (isHighlightMarkerBits && markerBitStartIndex >= 0 && markerBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = markerBitStartIndex; i <= markerBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.LawnGreen;
                }
            }
        }

        /// <summary>
        /// Hex variant. The match indices here count hex digits, not bits, because they are checked
        /// against the container's count of digits.
        /// </summary>
        public static void GenerateBitsStringHex(BitDataContainer bitsDataContainer, SAListValue<float> bitsData, int matchBitStartIndex,
            int matchBitStopIndex, bool isHighlightMatchBits = false)
        {
            bitsDataContainer.Clear();
            if (bitsData == null || bitsData.Length < 2)
            {
                return;
            }

            // Integer division drops a trailing group of one to three bits. For example, 10 bits
            // give two hex digits.
            for (int i = 0; i < bitsData.Length / 4; i++)

            {
                var bit0 = (int)bitsData[4*i] ;
                var bit1 = (int)bitsData[4*i + 1];
                var bit2 = (int)bitsData[4*i + 2];
                var bit3 = (int)bitsData[4*i + 3];
                // The first bit of each group is the most significant. For example, bits 1,0,1,1
                // give 8+0+2+1 = 11, shown as "B".
                int decimalDigit = (bit0 << 3) + (bit1 << 2) + (bit2 << 1) + (bit3 << 0);
                var hexBit = GetHexDigit(decimalDigit , true);
                bitsDataContainer.Add(new BitData(hexBit, Colors.White));
            }
            if (isHighlightMatchBits && matchBitStartIndex >= 0 && matchBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = matchBitStartIndex; i <= matchBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.Yellow;
                }
            }
        }

        /// <summary>
        /// Hex variant with a marker range, applied after the match range so the marker colour wins
        /// on overlap. Both ranges index hex digits.
        /// </summary>
        public static void GenerateBitsStringHex(BitDataContainer bitsDataContainer, SAListValue<float> bitsData, int matchBitStartIndex,
            int matchBitStopIndex, bool isHighlightMatchBits, int markerBitStartIndex, int markerBitStopIndex, bool isHighlightMarkerBits)
        {
            bitsDataContainer.Clear();
            if (bitsData == null || bitsData.Length < 2)
            {
                return;
            }

            for (int i = 0; i < bitsData.Length / 4; i++)
            {
                var bit0 = (int)bitsData[4 * i];
                var bit1 = (int)bitsData[4 * i + 1];
                var bit2 = (int)bitsData[4 * i + 2];
                var bit3 = (int)bitsData[4 * i + 3];
                int decimalDigit = (bit0 << 3) + (bit1 << 2) + (bit2 << 1) + (bit3 << 0);
                var hexBit = GetHexDigit(decimalDigit, true);
                bitsDataContainer.Add(new BitData(hexBit, Colors.White));
            }
            if (isHighlightMatchBits && matchBitStartIndex >= 0 && matchBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = matchBitStartIndex; i <= matchBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.Yellow;
                }
            }
            if (isHighlightMarkerBits && markerBitStartIndex >= 0 && markerBitStopIndex < bitsDataContainer.Count)
            {
                for (int i = markerBitStartIndex; i <= markerBitStopIndex; i++)
                {
                    bitsDataContainer[i].Color = Colors.LawnGreen;
                }
            }
        }
    }
}
