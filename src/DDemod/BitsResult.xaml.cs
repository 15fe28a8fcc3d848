/*
 * Renders a BitDataContainer as a table of bits in a XAML grid: a header row with an "Index" label
 * and the container's header, then one row per line holding an empty cell, the starting bit index,
 * a colon and the bits themselves. All the work happens in the BitsInfo coerce callback, which
 * rebuilds rows and text blocks only when the needed row count changes and otherwise reuses the
 * blocks kept in _textBlockTable. Bits are grouped into space-separated blocks, and consecutive
 * bits of one color become one colored Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Keysight.XFramework.Controls.Infrastructure;
using System.Windows.Documents;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Interaction logic for BitsResult.xaml
    /// </summary>
    public partial class BitsResult
    {
        #region Const
        /// <summary>
        /// Index Text
        /// </summary>
        private const string IndexText = "Index";
        /// <summary>
        /// Seperator Text
        /// </summary>
        private const string SeparatorText = ":";
        /// <summary>
        /// Space Text
        /// </summary>
        private const string SpaceText = " ";
        #endregion

        /// <summary>
        /// Bits information dependency property.
        /// </summary>
        public static readonly DependencyProperty BitsInfoProperty = DependencyProperty.Register(
            "BitsInfo",
            typeof(BitDataContainer),
            typeof(BitsResult),
            new PropertyMetadata(null, null, BitsInfoCoerceValueCallback));

        /// <summary>
        /// Text blocks of the bit table, per line.
        /// </summary>
        private List<List<TextBlock>> _textBlockTable = new List<List<TextBlock>>();

        /// <summary>
        /// Bits infomation property - Binding type.
        /// </summary>
        public BitDataContainer BitsInfo
        {
            get
            {
                return (BitDataContainer)GetValue(BitsInfoProperty);
            }
            set
            {
                SetValue(BitsInfoProperty, value);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BitsResult()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create a default TextBlock.
        /// </summary>
        /// <param name="scaling">Scaling factor.</param>
        private static TextBlock CreateDefaultTextBlock(double scaling)
        {
            // The horizontal margin and the font size both come from fixed physical sizes (1.3 mm,
            // 11 pt) scaled by the system scaling factor; Consolas gives every bit character the
            // same width.
            var dimension = new Dimension(1.3, "mm");
            var horizontalMargin = dimension.GetScaled(scaling, 1.0);

            var dimensionFont = new Dimension(11, "pt");
            var fontSize = dimensionFont.GetScaled(scaling, 1.0);

            return new TextBlock
            {
                Foreground = new SolidColorBrush(Colors.White),
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(horizontalMargin, 0, horizontalMargin, 0),
                FontFamily = new FontFamily("Consolas"),
                FontSize = fontSize,
            };
        }

        /// <summary>
        /// Coerce callback that rebuilds the bit table from the bits information.
        /// </summary>
        private static object BitsInfoCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            var control = dependencyObject as BitsResult;
            var bitsInfo = baseValue as BitDataContainer;
            if (control == null || bitsInfo == null)
            {
                return baseValue;
            }

            // The scaling factor is looked up as a resource and cast directly, so the resource
            // must exist and be a double.
            var scaling = (double)control.FindResource("Global.SystemScalingFactor");

            var dimension = new Dimension(1.3, "mm");
            var verticalMarginInPixels = dimension.GetScaled(scaling, 1.0);

            var bitTableGrid = control._bitTableGrid;
            var textBlockTable = control._textBlockTable;

            // Calculate the number of total bits per line
            var numOfBitsPerLine = bitsInfo.NumOfBitsPerBlock * bitsInfo.NumOfBlocksPerLine;

            // Get total number line and column
            var totalNumberOfLine = bitsInfo.GetTotalNumberOfLines(numOfBitsPerLine);
            // The line count is the bit count divided by bits per line, rounded up: 95 bits with 8
            // bits per block and 5 blocks per line (40 per line) give 3 lines, the last holding 15
            // bits. The column count comes from the XAML grid, and the rows below index columns 0
            // to 3, so the grid needs at least four columns.
            var numOfColumn = bitTableGrid.ColumnDefinitions.Count;

            // Create the first line and first column
            if (bitTableGrid.RowDefinitions.Count != totalNumberOfLine + 1)
            {
                // The extra row is the header row. When the count already matches, the existing
                // blocks are reused as they are, so the header text is not refreshed; otherwise
                // everything is cleared and recreated.
                bitTableGrid.RowDefinitions.Clear();
                bitTableGrid.Children.Clear();
                textBlockTable.Clear();

                bitTableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Auto) });
                var indexTextBlock = CreateDefaultTextBlock(scaling);
                indexTextBlock.HorizontalAlignment = HorizontalAlignment.Right;
                indexTextBlock.Margin = new Thickness(verticalMarginInPixels, verticalMarginInPixels * 2, verticalMarginInPixels, verticalMarginInPixels);
                indexTextBlock.Text = IndexText;
                Grid.SetRow(indexTextBlock, 0);
                // The "Index" label sits above the index column, and the container's header sits
                // above the last column.
                Grid.SetColumn(indexTextBlock, 1);
                bitTableGrid.Children.Add(indexTextBlock);

                var headerTextBlock = CreateDefaultTextBlock(scaling);
                headerTextBlock.Margin = new Thickness(verticalMarginInPixels, verticalMarginInPixels * 2, verticalMarginInPixels, verticalMarginInPixels);
                headerTextBlock.Text = bitsInfo.Header;
                Grid.SetRow(headerTextBlock, 0);
                Grid.SetColumn(headerTextBlock, numOfColumn - 1);
                bitTableGrid.Children.Add(headerTextBlock);

                // Create total line
                for (var i = 0; i < totalNumberOfLine; i++)
                {
                    bitTableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Auto) });
                    textBlockTable.Add(new List<TextBlock>());
                    for (var j = 0; j < numOfColumn; j++)
                    {
                        var textBlock = CreateDefaultTextBlock(scaling);
                        // Column 0 and the colon column 2 are right-aligned with no margin; column
                        // 1 holds the index and column 3 holds the bits.
                        if (j == 0)
                        {
                            textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                            textBlock.Margin = new Thickness(0, 0, 0, 0);
                        }

                        if (j == 2)
                        {
                            textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                            textBlock.Margin = new Thickness(0, 0, 0, 0);
                        }

                        Grid.SetRow(textBlock, i + 1);
                        Grid.SetColumn(textBlock, j);
                        bitTableGrid.Children.Add(textBlock);
                        // Each block is also kept per row in _textBlockTable, so later updates
                        // reach cells by row and column without searching the grid's children.
                        textBlockTable[i].Add(textBlock);
                    }
                }
            }

            var strBuilder = new StringBuilder();

            // Display the bits
            for (var rowIndex = 0; rowIndex < totalNumberOfLine; rowIndex++)
            {
                if (rowIndex != 0)
                {
                    textBlockTable[rowIndex][0].Text = string.Empty;
                }

                // The index is the position of the row's first bit; for example, row 2 with 40
                // bits per line shows 80.
                textBlockTable[rowIndex][1].Text = (rowIndex * numOfBitsPerLine).ToString();
                textBlockTable[rowIndex][2].Text = SeparatorText;
                strBuilder.Clear();

                var dataTextBlock = (textBlockTable[rowIndex][3]);
                // Old runs are removed so the row is rebuilt from scratch. Both colors start as
                // white, so a first bit of another color flushes an empty white run.
                dataTextBlock.Inlines.Clear();
                var currColor = Colors.White;
                var prevColor = Colors.White;

                for (var dataIndex = 0; dataIndex < numOfBitsPerLine; dataIndex++)
                {
                    // A space goes in before each block boundary, e.g. before bits 8, 16 and 24
                    // with 8 bits per block. It is appended to the pending text, so it takes the
                    // color of the bits before it.
                    if (dataIndex != 0 && dataIndex % bitsInfo.NumOfBitsPerBlock == 0)
                    {
                        strBuilder.Append(SpaceText);
                    }

                    var bit = bitsInfo.GetData(rowIndex, dataIndex, numOfBitsPerLine);
                    if (bit == null)
                    {
                        // GetData returns null past the end of the container, which ends the
                        // partial last line early.
                        break;
                    }

                    currColor = bit.Color;

                    if (prevColor != currColor)
                    {
                        // On a color change the text gathered so far is flushed as one Run in the
                        // previous color, so consecutive bits of the same color share a single
                        // Run.
                        var previousInlineRun = new Run
                        {
                            Text = strBuilder.ToString(),
                            Foreground = new SolidColorBrush(prevColor)
                        };
                        dataTextBlock.Inlines.Add(previousInlineRun);
                        strBuilder.Clear();
                    }

                    strBuilder.Append(bit.Data);
                    prevColor = currColor;
                }

                if (strBuilder.Length != 0)
                {
                    // Whatever text remains is flushed in the last bit's color, which by this
                    // point equals prevColor.
                    var lastInlineRun = new Run
                    {
                        Text = strBuilder.ToString(),
                        Foreground = new SolidColorBrush(currColor)
                    };

                    dataTextBlock.Inlines.Add(lastInlineRun);
                }
            }

            return baseValue;
        }
    }
}
