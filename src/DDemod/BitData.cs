using System.Collections.Generic;
using System.Windows.Media;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// BitDataContainer class
    /// </summary>
    public class BitDataContainer : List<BitData>
    {
        #region Public Properties
        /// <summary>
        /// Gets the header.
        /// </summary>
        public string Header { get; private set; }

        /// <summary>
        /// Gets or sets the number of blocks per line.
        /// </summary>
        /// <value>The number of blocks per line.</value>
        public int NumOfBlocksPerLine { get; set; }

        /// <summary>
        /// Gets or sets the number of bits per block.
        /// </summary>
        /// <value>The number of bits per block.</value>
        public int NumOfBitsPerBlock { get; set; }
        #endregion 

        /// <summary>
        /// Initializes a new instance of the <see cref="BitDataContainer" /> class.
        /// </summary>
        /// <param name="header">The header.</param>
        public BitDataContainer(string header)
        {
            // The header is fixed at construction. Only the layout counts can change later.
            Header = header;
        }

        /// <summary>
        /// Gets the data at the specified location.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="dataIndex">Index of the data.</param>
        /// <param name="numOfBitsPerLine">The number of bits per line.</param>
        /// <returns>return Data</returns>
        public BitData GetData(int rowIndex, int dataIndex, int numOfBitsPerLine)
        {
            // The flat position in the list: row 1, offset 3, with 40 bits per line, gives 43.
            var index = rowIndex * numOfBitsPerLine + dataIndex;
            // Past the end, this returns null instead of throwing. The bit table relies on that to
            // end a partial last line.
            if (Count <= index)
            {
                return null;
            }

            return this[index];
        }

        /// <summary>
        /// Gets the total number of lines.
        /// </summary>
        /// <param name="numberOfBitsPerLine">The number of bits per line.</param>
        /// <returns>Number of Lines gets</returns>
        public int GetTotalNumberOfLines(int numberOfBitsPerLine)
        {
            // Rounds up so a partial line counts: 95 / 40 = 2.375 gives 3. An empty list gives 0
            // lines.
            return (int)System.Math.Ceiling((double)Count / numberOfBitsPerLine);
        }
    }

    /// <summary>
    /// BitData class.
    /// </summary>
    public class BitData
    {
        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public string Data { get; private set; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public Color Color { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BitData" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="color">The color.</param>
        public BitData(string data, Color color)
        {
            Data = data;
            Color = color;
        }
    }
}
