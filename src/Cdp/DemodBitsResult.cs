/*
 * Holds the data model for the demodulated bits table and its two-line title. A SlotContainer
 * lists slots, and each Slot holds one BitDataContainer per header. Each container is a flat list
 * of colored bit strings, wrapped into lines of NumOfBitsPerBlock times NumOfBlocksPerLine
 * entries. A slot's rows interleave its containers, so GetRowHeader and GetData turn a
 * slot-relative row number into a container and a line within it. TitleInfo holds two
 * TitleInfoLine objects, each with five text and color elements and a separator flag.
 */
namespace Xsa.Presentation.Cdp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using System.Windows.Controls;

    public class SlotContainer : List<Slot>
    {
        public int NumOfBlocksPerLine { get; set; }

        public int NumOfBitsPerBlock { get; set; }

        public int GetTotalNumberOfLines()
        {
            var rowCount = 0;
            this.ForEach(slot => rowCount += slot.GetTotalNumberOfLines(NumOfBitsPerBlock * NumOfBlocksPerLine));
            return rowCount;
        }
    }

    public class Slot
    {
        public enum DemodBitsDataType
        {
            IOnly,
            QOnly,
            IAndQ
        }

        public Slot(int number)
        {
            this.Number = number;
            this.DataLists = new List<BitDataContainer>();
        }

        public int Number { get; private set; }

        public List<BitDataContainer> DataLists { get; private set; }

        public string GetRowHeader(int rowNumber)
        {
            var columnNumber = rowNumber % DataLists.Count;

            return DataLists[columnNumber].Header;
        }

        public BitData GetData(int rowNumber, int dataIndex, int numOfBitsPerLine)
        {
            var columnNumber = rowNumber % DataLists.Count;
            var lineNumber = rowNumber / DataLists.Count; // rounded down

            var bitDataList = DataLists[columnNumber];

            // Example: with two containers, row 3, 32 bits per line and dataIndex 5, the container
            // is 3 % 2 = 1, the line is 3 / 2 = 1 and the flat index is 1 * 32 + 5 = 37.
            var actualIndex = lineNumber * numOfBitsPerLine + dataIndex;
            // Past the end of the container null is returned, and callers use that to stop filling
            // a partly full last line.
            if (bitDataList.Count <= actualIndex)
            {
                return null;
            }

            return bitDataList[actualIndex];
        }

        /// <summary>
        /// Counts the lines of every container in the slot, each rounded up, so a 40-bit container
        /// at 32 bits per line takes 2 lines.
        /// </summary>
        public int GetTotalNumberOfLines(int numberOfBitsPerLine)
        {
            var totalCount = 0;
            this.DataLists.ForEach(container => totalCount += this.GetNumberOfLines(container, numberOfBitsPerLine));

            return totalCount;
        }

        private int GetNumberOfLines(List<BitData> dataList, int numberOfBitsPerLine)
        {
            // Dividing as double and applying Math.Ceiling turns a partial last line into a whole
            // line.
            return (int)Math.Ceiling(((double)dataList.Count) / numberOfBitsPerLine);
        }
    }

    public class BitDataContainer : List<BitData>
    {
        /// <summary>
        /// Header is the row label shown for every line of this container's data.
        /// </summary>
        public BitDataContainer(string header)
        {
            this.Header = header;
        }

        public string Header { get; private set; }
    }

    public class BitData
    {
        public BitData(string data, Color color)
        {
            this.Data = data;
            this.Color = color;
        }

        /// <summary>
        /// Data is fixed at construction, while Color can be changed later.
        /// </summary>
        public string Data { get; private set; }

        public Color Color { get; set; }
    }

    public class TitleInfo
    {
        /// <summary>
        /// The constructor fills Lines with two lines, and Line1 and Line2 read indexes 0 and 1.
        /// </summary>
        public TitleInfoLine[] Lines;

        public TitleInfo()
        {
            this.Lines = new TitleInfoLine[] { new TitleInfoLine(), new TitleInfoLine() };
        }

        public TitleInfoLine Line1
        {
            get
            {
                return this.Lines[0];
            }
        }

        public TitleInfoLine Line2
        {
            get
            {
                return Lines[1];
            }
        }
    }

    public class TitleInfoLine
    {
        /// <summary>
        /// Index 0 backs ChannelText and its color, and indexes 1 to 4 back ConfigText1 to
        /// ConfigText4 and their colors.
        /// </summary>
        internal TitleInfoElement[] Elements;

        public TitleInfoLine()
        {
            this.Elements = new TitleInfoElement[] { new TitleInfoElement(), new TitleInfoElement(), new TitleInfoElement(), new TitleInfoElement(), new TitleInfoElement() };
            // Resets every element color to white, the same value each element starts with.
            SetDefailtColors();
        }

        public string ChannelText
        {
            get
            {
                return this.Elements[0].Text;
            }

            set
            {
                this.Elements[0].Text = value;
            }
        }

        public string ConfigText1
        {
            get
            {
                return this.Elements[1].Text;
            }

            set
            {
                this.Elements[1].Text = value;
            }
        }

        public string ConfigText2
        {
            get
            {
                return this.Elements[2].Text;
            }

            set
            {
                this.Elements[2].Text = value;
            }
        }

        public string ConfigText3
        {
            get
            {
                return this.Elements[3].Text;
            }

            set
            {
                this.Elements[3].Text = value;
            }
        }

        public string ConfigText4
        {
            get
            {
                return this.Elements[4].Text;
            }

            set
            {
                this.Elements[4].Text = value;
            }
        }

        public Color ChannelTextColor
        {
            get
            {
                return this.Elements[0].Color;
            }

            set
            {
                this.Elements[0].Color = value;
            }
        }

        public Color ConfigText1Color
        {
            get
            {
                return this.Elements[1].Color;
            }

            set
            {
                this.Elements[1].Color = value;
            }
        }

        public Color ConfigText2Color
        {
            get
            {
                return this.Elements[2].Color;
            }

            set
            {
                this.Elements[2].Color = value;
            }
        }

        public Color ConfigText3Color
        {
            get
            {
                return this.Elements[3].Color;
            }

            set
            {
                this.Elements[3].Color = value;
            }
        }

        public Color ConfigText4Color
        {
            get
            {
                return this.Elements[4].Color;
            }

            set
            {
                this.Elements[4].Color = value;
            }
        }

        public bool IsSeparatorVisible { get; set; }

        /// <summary>
        /// Returns the line to its initial state: empty texts, white colors and the separator flag
        /// cleared.
        /// </summary>
        public void Clear()
        {
            ClearTexts();
            SetDefailtColors();
            IsSeparatorVisible = false;
        }

        private void ClearTexts()
        {
            foreach (var element in Elements)
            {
                element.Text = string.Empty;
            }
        }

        private void SetDefailtColors()
        {
            foreach (var element in Elements)
            {
                element.Color = Colors.White;
            }
        }
    }

    public class TitleInfoElement
    {
        /// <summary>
        /// A new element starts with empty text and white color, the same state Clear restores.
        /// </summary>
        public TitleInfoElement()
        {
            Text = string.Empty;
            Color = Colors.White;
        }

        public string Text { get; set; }

        public Color Color { get; set; }
    }
}
