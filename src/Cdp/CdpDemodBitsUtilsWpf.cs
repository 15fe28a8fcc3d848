/*
 * Turns a flat sequence of demodulated bit values into per-slot rows for a bit table: one Slot per
 * slot, one BitDataContainer per row header, and one white BitData per cell. Each generator clears
 * the caller's list, leaves it empty when the data is null or shorter than bitsPerSlot *
 * slotLength, and otherwise reads bitsPerSlot values per slot starting at offset bitsPerSlot * i,
 * numbering slots modulo 15 from slotNum. The modulation decides whether consecutive bits are
 * spread across rows or packed into hex digits. GenerateDemodBitsStringHpskIQ picks the HPSK
 * layout by scheme, and UpdateBitColor recolors cells afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Measurements.CodeDomainWcdma;
using System.Windows.Media;
using Agilent.SA.Measurements.DemodMeasUtil;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Cdp
{
    /// <summary>
    /// Static helpers only; no state is kept between calls, so every generator rebuilds the
    /// caller's list from scratch.
    /// </summary>
    class CdpDemodBitsUtilsWpf
    {
        /// <summary>
        /// Recolors the cells at positions startPos through startPos + length - 1 of one row. For
        /// example, startPos 4 and length 3 touches positions 4, 5 and 6. A length of zero or less
        /// changes nothing, and a range that runs past the end of the list throws once it reaches
        /// the first missing index, after the earlier cells have already been recolored.
        /// </summary>
        public static void UpdateBitColor(List<BitData> dataList, int startPos, int length, Color color)
        {
            for (int m = startPos; m < startPos + length; m++)
            {
                dataList[m].Color = color;
            }
        }

        /************* Begin Functions of Decode State *************/
        public static void GenerateDemodBitsStringQpsk(List<Slot> slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData,
                            int burstSymbols = 0)
        {
            // Clearing comes before validation so that a rejected call leaves the caller with no
            // slots instead of rows from the previous data.
            slots.Clear();
            // Every slot needs bitsPerSlot values. For example, 3 slots of 40 bits need at least
            // 120 values. With slotLength 0, any non-null data passes and no slots are produced.
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {
                // Slot numbers wrap at 15, so slotNum 13 with slotLength 4 yields 13, 14, 0, 1. C#
                // % keeps the sign, so a negative slotNum gives negative numbers.
                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI = new BitDataContainer("I");
                var dataContainerQ = new BitDataContainer("Q");

                slot.DataLists.Add(dataContainerI);
                slot.DataLists.Add(dataContainerQ);

                // The slot is added before its rows are filled; the containers are filled through
                // the same references, so the list ends up holding the filled slot.
                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                // Bits alternate I, Q within a slot, so each pass takes one pair. An odd
                // bitsPerSlot leaves its last value unread, because bitsPerSlot / 2 rounds down.
                for (int j = 0; j < bitsPerSlot / 2; j++)
                {
                    // The cast to int truncates toward zero, so a stored value such as 0.9 reads
                    // as 0.
                    int iBit = (int)bitsData[startBitIndex + 2 * j];
                    int qBit = (int)bitsData[startBitIndex + 2 * j + 1];
                    var iString = CdpDemodBitsUtils.BitToDigitString(iBit);
                    var qString = CdpDemodBitsUtils.BitToDigitString(qBit);
                    // burstSymbols is counted per slot, not across the whole run. With
                    // burstSymbols 2, the first two pairs of every slot are shown as blanks, but
                    // they still take up their cells so the columns stay aligned.
                    if (j < burstSymbols)
                    {
                        iString = " ";
                        qString = " ";
                    }
                    dataContainerI.Add(new BitData(iString, Colors.White));
                    dataContainerQ.Add(new BitData(qString, Colors.White));
                }
            }
        }

        /// <summary>
        /// Packs each group of four bits into one value and shows it as hex characters in a single
        /// row headed "0x". bitsPerSlot values not divisible by 4 leave the trailing bits of each
        /// slot unread.
        /// </summary>
        public static void GenerateDemodBitsString16QamHex(List<Slot> slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {

            slots.Clear();
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {

                int slotIndex = (slotNum + i) % 15;
                var dataContainer = new BitDataContainer("0x");
                var slot = new Slot(slotIndex);
                slot.DataLists.Add(dataContainer);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                // Each group is read as high I, low I, high Q, low Q.
                for (int j = 0; j < bitsPerSlot / 4; j++)
                {
                    int highIBit = (int)bitsData[startBitIndex + 4 * j];
                    int lowIBit = (int)bitsData[startBitIndex + 4 * j + 1];
                    int highQBit = (int)bitsData[startBitIndex + 4 * j + 2];
                    int lowQBit = (int)bitsData[startBitIndex + 4 * j + 3];
                    // The four bits are combined by shift-and-add, weighted 8, 4, 2, 1. Bits 1, 0,
                    // 1, 1 give 8 + 0 + 2 + 1 = 11. The inputs are expected to be 0 or 1, since a
                    // larger value would spill into the neighbouring weights.
                    var value = (highIBit << 3) + (lowIBit << 2) + (highQBit << 1) + lowQBit;
                    var hexStr = WcdmaCommonUtil.GetHexDigit(value, true);
                    // Every character returned for the value becomes its own cell, so the number
                    // of cells per slot depends on how many characters GetHexDigit returns.
                    hexStr.ForEach(c => dataContainer.Add(new BitData(c.ToString(), Colors.White)));
                }
            }
        }

        /// <summary>
        /// Same as the 16QAM hex form, but with six-bit groups. Leftover values when bitsPerSlot is
        /// not a multiple of 6 are ignored.
        /// </summary>
        public static void GenerateDemodBitsString64QamHex(List<Slot> slots,
                                    int slotNum, int slotLength,
                                    int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {
                int slotIndex = (slotNum + i) % 15;
                var dataContainer = new BitDataContainer("0x");
                var slot = new Slot(slotIndex);
                slot.DataLists.Add(dataContainer);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                for (int j = 0; j < bitsPerSlot / 6; j++)
                {
                    int highIBit = (int)bitsData[startBitIndex + 6 * j];
                    int middleIBit = (int)bitsData[startBitIndex + 6 * j + 1];
                    int lowIBit = (int)bitsData[startBitIndex + 6 * j + 2];
                    int highQBit = (int)bitsData[startBitIndex + 6 * j + 3];
                    int middleQBit = (int)bitsData[startBitIndex + 6 * j + 4];
                    int lowQBit = (int)bitsData[startBitIndex + 6 * j + 5];
                    // The six bits are weighted 32, 16, 8, 4, 2, 1 in read order. Bits 1, 0, 1, 1,
                    // 0, 1 give 32 + 0 + 8 + 4 + 0 + 1 = 45.
                    var value = (highIBit << 5) + (middleIBit << 4)
                                    + (lowIBit << 3) + (highQBit << 2)
                                    + (middleQBit << 1) + lowQBit;
                    // GetHexMultiDigits is used here rather than GetHexDigit because values up to
                    // 63 can need more than one character.
                    var hexStr = WcdmaCommonUtil.GetHexMultiDigits(value, true);
                    hexStr.ForEach(c => dataContainer.Add(new BitData(c.ToString(), Colors.White)));
                }
            }
        }

        /// <summary>
        /// Spreads each four-bit group over four rows, I1, Q1, I2, Q2, in read order, so each row
        /// gets one cell per group. This form has no burst blanking.
        /// </summary>
        public static void GenerateDemodBitsString16Qam(List<Slot> slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {
                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI1 = new BitDataContainer("I1");
                var dataContainerQ1 = new BitDataContainer("Q1");
                var dataContainerI2 = new BitDataContainer("I2");
                var dataContainerQ2 = new BitDataContainer("Q2");

                slot.DataLists.Add(dataContainerI1);
                slot.DataLists.Add(dataContainerQ1);
                slot.DataLists.Add(dataContainerI2);
                slot.DataLists.Add(dataContainerQ2);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                // bitsPerSlot 40 gives 10 groups, so each of the four rows gets 10 cells per slot.
                for (int j = 0; j < bitsPerSlot / 4; j++)
                {
                    int i1Bit = (int)bitsData[startBitIndex + 4 * j];
                    int q1Bit = (int)bitsData[startBitIndex + 4 * j + 1];
                    int i2Bit = (int)bitsData[startBitIndex + 4 * j + 2];
                    int q2Bit = (int)bitsData[startBitIndex + 4 * j + 3];

                    dataContainerI1.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(i1Bit), Colors.White));
                    dataContainerQ1.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(q1Bit), Colors.White));
                    dataContainerI2.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(i2Bit), Colors.White));
                    dataContainerQ2.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(q2Bit), Colors.White));
                }
            }
        }


        /// <summary>
        /// Six-bit groups are spread over six rows in the interleaved order I1, Q1, I2, Q2, I3, Q3,
        /// one cell per row per group.
        /// </summary>
        public static void GenerateDemodBitsString64Qam(List<Slot> slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {
                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI1 = new BitDataContainer("I1");
                var dataContainerQ1 = new BitDataContainer("Q1");
                var dataContainerI2 = new BitDataContainer("I2");
                var dataContainerQ2 = new BitDataContainer("Q2");
                var dataContainerI3 = new BitDataContainer("I3");
                var dataContainerQ3 = new BitDataContainer("Q3");

                slot.DataLists.Add(dataContainerI1);
                slot.DataLists.Add(dataContainerQ1);
                slot.DataLists.Add(dataContainerI2);
                slot.DataLists.Add(dataContainerQ2);
                slot.DataLists.Add(dataContainerI3);
                slot.DataLists.Add(dataContainerQ3);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                for (int j = 0; j < bitsPerSlot / 6; j++)
                {
                    int ibit1 = (int)bitsData[startBitIndex + 6 * j];
                    int qbit1 = (int)bitsData[startBitIndex + 6 * j + 1];
                    int ibit2 = (int)bitsData[startBitIndex + 6 * j + 2];
                    int qbit2 = (int)bitsData[startBitIndex + 6 * j + 3];
                    int ibit3 = (int)bitsData[startBitIndex + 6 * j + 4];
                    int qbit3 = (int)bitsData[startBitIndex + 6 * j + 5];

                    dataContainerI1.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(ibit1), Colors.White));
                    dataContainerQ1.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(qbit1), Colors.White));
                    dataContainerI2.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(ibit2), Colors.White));
                    dataContainerQ2.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(qbit2), Colors.White));
                    dataContainerI3.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(ibit3), Colors.White));
                    dataContainerQ3.Add(new BitData(CdpDemodBitsUtils.BitToDigitString(qbit3), Colors.White));
                }
            }
        }

        #region HPSK
        public static void GenerateDemodBitsStringHpsk(List<Slot> slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData,
                            DemodIqBranchType iqPart,
                            int burstSymbols = 0)
        {

            slots.Clear();
            if (bitsData == null
                || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {
                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);
                // An unsupported branch type throws after earlier slots were already added, so the
                // caller's list can be left holding a partial set of slots.
                switch (iqPart)
                {
                    case DemodIqBranchType.Both:
                        slot.DataLists.Add(new BitDataContainer("I"));
                        slot.DataLists.Add(new BitDataContainer("Q"));
                        break;
                    // The row headers must match the "I" and "Q" lookups in AddResultToSlot, which
                    // throws if it cannot find the header it needs.
                    case DemodIqBranchType.QBranch:
                        slot.DataLists.Add(new BitDataContainer("Q"));
                        break;
                    case DemodIqBranchType.IBranch:
                        slot.DataLists.Add(new BitDataContainer("I"));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Not supported DemodIqBranchType Type:" + iqPart);
                }

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                // One branch uses all bitsPerSlot bits per slot, while Both uses them in pairs.
                // With 20 bits, Both gives 10 cells in each of two rows, and a single branch gives
                // 20 cells in one row.
                int bitNumber = iqPart == DemodIqBranchType.Both ? bitsPerSlot / 2 : bitsPerSlot;
                for (int j = 0; j < bitNumber; j++)
                {
                    int iBit, qBit;
                    if (iqPart == DemodIqBranchType.Both)
                    {
                        iBit = (int)bitsData[startBitIndex + 2 * j];
                        qBit = (int)bitsData[startBitIndex + 2 * j + 1];
                    }
                    else if (iqPart == DemodIqBranchType.IBranch)
                    {
                        iBit = (int)bitsData[startBitIndex + j];
                        // The unused branch gets 0 only so both strings can be built;
                        // AddResultToSlot discards the one for the row that does not exist.
                        qBit = 0;
                    }
                    else
                    {
                        iBit = 0;
                        qBit = (int)bitsData[startBitIndex + j];
                    }
                    var iString = CdpDemodBitsUtils.BitToDigitString(iBit);
                    var qString = CdpDemodBitsUtils.BitToDigitString(qBit);
                    // Here burstSymbols counts cells, so for a single branch it blanks single
                    // bits, while for Both it blanks pairs.
                    if (j < burstSymbols)
                    {
                        iString = " ";
                        qString = " ";
                    }
                    AddResultToSlot(slot, iqPart, iString, qString);
                }
            }
        }

        /// <summary>
        /// Chooses the layout by modulation scheme. The two 4PAM schemes keep iqPart and
        /// burstSymbols. The three combined HSPK schemes drop both and use fixed row layouts. Every
        /// other scheme falls back to the plain HPSK layout. SlotContainer is passed on where a
        /// List&lt;Slot&gt; is expected.
        /// </summary>
        public static void GenerateDemodBitsStringHpskIQ(SlotContainer slots,
                                                       DemodIqBranchType iqPart,
                                                       DemodModSchemeType modScheme,
                                                       int slotNum, int slotLength,
                                                       int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData,
                                                       int burstSymbols = 0)
        {
            if (modScheme == DemodModSchemeType._4PAMD 
                || modScheme == DemodModSchemeType._4PAMU)
            {
                GenerateDemodBitsStringHpsk4Pam(slots, iqPart, slotNum, slotLength, bitsPerSlot, bitsData, burstSymbols);
            }
            else if (modScheme == DemodModSchemeType.HSPKI4PAMQ4PAM)
            {
                GenerateDemodBitsStringHspkI4PamQ4Pam(slots, slotNum, slotLength, bitsPerSlot, bitsData);
            }
            else if (modScheme == DemodModSchemeType.HSPKI4PAMQBPSK)
            {
                GenerateDemodBitsStringHspkI4PamQBpsk(slots, slotNum, slotLength, bitsPerSlot, bitsData);
            }
            else if (modScheme == DemodModSchemeType.HSPKIBPSKQ4PAM)
            {
                GenerateDemodBitsStringHspkIBpskQ4Pam(slots, slotNum, slotLength, bitsPerSlot, bitsData);
            }
            else
            {
                GenerateDemodBitsStringHpsk(slots, slotNum, slotLength, bitsPerSlot, bitsData, iqPart, burstSymbols);
            }
        }

        private static void GenerateDemodBitsStringHspkIBpskQ4Pam(SlotContainer slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {

                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI = new BitDataContainer("I");
                var dataContainerQ1 = new BitDataContainer("Q1");
                var dataContainerQ2 = new BitDataContainer("Q2");

                slot.DataLists.Add(dataContainerI);
                slot.DataLists.Add(dataContainerQ1);
                slot.DataLists.Add(dataContainerQ2);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                int iDataCount = bitsPerSlot / 3;
                for (int j = 0; j < iDataCount; j++)
                {
                    int iBit = (int)bitsData[startBitIndex + 3 * j];
                    int q1Bit = (int)bitsData[startBitIndex + 3 * j + 1];
                    int q2Bit = (int)bitsData[startBitIndex + 3 * j + 2];
                    var iString = CdpDemodBitsUtils.BitToDigitString(iBit);
                    var q1String = CdpDemodBitsUtils.BitToDigitString(q1Bit);
                    var q2String = CdpDemodBitsUtils.BitToDigitString(q2Bit);
                    dataContainerI.Add(new BitData(iString, Colors.White));
                    dataContainerQ1.Add(new BitData(q1String, Colors.White));
                    dataContainerQ2.Add(new BitData(q2String, Colors.White));
                }
            }
        }

        private static void GenerateDemodBitsStringHspkI4PamQBpsk(SlotContainer slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {

                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI1 = new BitDataContainer("I1");
                var dataContainerI2 = new BitDataContainer("I2");
                var dataContainerQ = new BitDataContainer("Q");

                slot.DataLists.Add(dataContainerI1);
                slot.DataLists.Add(dataContainerI2);
                slot.DataLists.Add(dataContainerQ);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                int iDataCount = bitsPerSlot / 3;
                for (int j = 0; j < iDataCount; j++)
                {
                    int iBit1 = (int)bitsData[startBitIndex + 3 * j];
                    int iBit2 = (int)bitsData[startBitIndex + 3 * j + 1];
                    int qBit = (int)bitsData[startBitIndex + 3 * j + 2];
                    var i1String = CdpDemodBitsUtils.BitToDigitString(iBit1);
                    var i2String = CdpDemodBitsUtils.BitToDigitString(iBit2);
                    var qString = CdpDemodBitsUtils.BitToDigitString(qBit);
                    dataContainerI1.Add(new BitData(i1String, Colors.White));
                    dataContainerI2.Add(new BitData(i2String, Colors.White));
                    dataContainerQ.Add(new BitData(qString, Colors.White));
                }
            }
        }

        /// <summary>
        /// Four bits per symbol, read as I1, I2, Q1, Q2. Note that this order groups each branch's
        /// two bits together, unlike the interleaved I1, Q1, I2, Q2 order of the 16QAM layout.
        /// </summary>
        private static void GenerateDemodBitsStringHspkI4PamQ4Pam(SlotContainer slots,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData)
        {
            slots.Clear();
            if (bitsData == null || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {

                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                var dataContainerI1 = new BitDataContainer("I1");
                var dataContainerI2 = new BitDataContainer("I2");
                var dataContainerQ1 = new BitDataContainer("Q1");
                var dataContainerQ2 = new BitDataContainer("Q2");
                slot.DataLists.Add(dataContainerI1);
                slot.DataLists.Add(dataContainerI2);
                slot.DataLists.Add(dataContainerQ1);
                slot.DataLists.Add(dataContainerQ2);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                int iDataCount = bitsPerSlot / 4;
                for (int j = 0; j < iDataCount; j++)
                {
                    int iBit1 = (int)bitsData[startBitIndex + 4 * j];
                    int iBit2 = (int)bitsData[startBitIndex + 4 * j + 1];
                    int qBit1 = (int)bitsData[startBitIndex + 4 * j + 2];
                    int qBit2 = (int)bitsData[startBitIndex + 4 * j + 3];
                    var i1String = CdpDemodBitsUtils.BitToDigitString(iBit1);
                    var i2String = CdpDemodBitsUtils.BitToDigitString(iBit2);
                    var q1String = CdpDemodBitsUtils.BitToDigitString(qBit1);
                    var q2String = CdpDemodBitsUtils.BitToDigitString(qBit2);
                    dataContainerI1.Add(new BitData(i1String, Colors.White));
                    dataContainerI2.Add(new BitData(i2String, Colors.White));
                    dataContainerQ1.Add(new BitData(q1String, Colors.White));
                    dataContainerQ2.Add(new BitData(q2String, Colors.White));
                }
            }
        }

        /// <summary>
        /// Each bit pair is split into two rows for a single branch. IBranch gives rows I1 and I2,
        /// and any other iqPart value, Both included, gives rows Q1 and Q2.
        /// </summary>
        private static void GenerateDemodBitsStringHpsk4Pam(SlotContainer slots,
                            DemodIqBranchType iqPart,
                            int slotNum, int slotLength,
                            int bitsPerSlot, Keysight.SA.Data.SAListValue<float> bitsData,
                            int burstSymbols)
        {
            slots.Clear();
            if (bitsData == null || bitsData.Length < bitsPerSlot * slotLength)
            {
                return;
            }

            for (int i = 0; i < slotLength; i++)
            {

                int slotIndex = (slotNum + i) % 15;
                var slot = new Slot(slotIndex);

                BitDataContainer dataContainer1 = null;
                BitDataContainer dataContainer2 = null;
                if (iqPart == DemodIqBranchType.IBranch)
                {
                    dataContainer1 = new BitDataContainer("I1");
                    dataContainer2 = new BitDataContainer("I2");
                }
                else
                {
                    dataContainer1 = new BitDataContainer("Q1");
                    dataContainer2 = new BitDataContainer("Q2");
                }
                slot.DataLists.Add(dataContainer1);
                slot.DataLists.Add(dataContainer2);

                slots.Add(slot);

                int startBitIndex = bitsPerSlot * i;
                int iDataCount = bitsPerSlot / 2;
                for (int j = 0; j < iDataCount; j++)
                {
                    // The names iBit and qBit here only mean the first and second bit of each
                    // pair; both go to the rows of the one selected branch.
                    int iBit = (int)bitsData[startBitIndex + 2 * j];
                    int qBit = (int)bitsData[startBitIndex + 2 * j + 1];
                    var iString = CdpDemodBitsUtils.BitToDigitString(iBit);
                    var qString = CdpDemodBitsUtils.BitToDigitString(qBit);
                    // As in the QPSK form, the first burstSymbols pairs of each slot are shown as
                    // blanks.
                    if (j < burstSymbols)
                    {
                        iString = " ";
                        qString = " ";
                    }
                    dataContainer1.Add(new BitData(iString, Colors.White));
                    dataContainer2.Add(new BitData(qString, Colors.White));
                }
            }
        }

        /// <summary>
        /// Adds one cell to the row or rows with the matching header. Lookup is by header text, so
        /// the slot must already contain an "I" and/or "Q" container. First throws if none matches,
        /// and if headers were duplicated, only the first match would grow. Any iqPart other than
        /// Both or IBranch is treated as Q only.
        /// </summary>
        public static void AddResultToSlot(Slot slot,
                    DemodIqBranchType iqPart,
                    string iData, string qData)
        {
            if (iqPart == DemodIqBranchType.Both)
            {
                slot.DataLists.First(container => container.Header == "I").
                            Add(new BitData(iData, Colors.White));
                slot.DataLists.First(container => container.Header == "Q").
                            Add(new BitData(qData, Colors.White));
            }
            else if (iqPart == DemodIqBranchType.IBranch)
            {
                slot.DataLists.First(container => container.Header == "I").
                            Add(new BitData(iData, Colors.White));
            }
            else
            {
                slot.DataLists.First(container => container.Header == "Q").
                            Add(new BitData(qData, Colors.White));
            }
        }
        #endregion

        /// <summary>
        /// Maps codes 1 to 4 to padded labels, each starting with two spaces. Every other code, 0
        /// and negative values included, gives an empty string, so callers can append the result
        /// without checking it.
        /// </summary>
        public static string GetHArqString(int hArqValue)
        {
            if (hArqValue == 1)
            {
                return "  ACK";
            }
            else if (hArqValue == 2)
            {
                return "  NACK";
            }
            else if (hArqValue == 3)
            {
                return "  PRE";
            }
            else if (hArqValue == 4)
            {
                return "  POST";
            }
            else
            {
                return "";
            }
        }
        /************* End Functions of Decode State *************/
    }
}
