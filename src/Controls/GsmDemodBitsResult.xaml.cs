/*
 * Displays demodulated GSM bit lines in a WPF grid, one row per line. When the Bits dependency
 * property is set, its coerce callback does the work. It tears down all rows, text blocks and the
 * cached table. It then creates one row per BitLine, with one TextBlock for each existing grid
 * column, and fills them. Column 0 gets the line header, column 1 a space, and column 2 the bits
 * as colored Runs whose brushes come from a cache created for each update.
 */
using Agilent.SA.Application.ResourceCatalog;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Xsa.Presentation.Common.Util;
using Keysight.XFramework.Controls.Infrastructure;

namespace Xsa.Presentation.Controls
{
    /// <summary>
    /// GsmDemodBitsResult.xaml 的互動邏輯
    /// </summary>
    public partial class GsmDemodBitsResult : UserControl
    {
        #region fields ###########################################################################
        //----------------------------------------------------------------------
        private const string SpaceText = " ";

        /// <summary>
        /// Holds the grid's text blocks indexed by [row][column]. It is cleared and rebuilt on each
        /// new Bits value, so its row indices match the BitLineContainer rows.
        /// </summary>
        private readonly List<List<TextBlock>> _textBlockTable = new List<List<TextBlock>>();
        //----------------------------------------------------------------------
        #endregion ###################################################################### fields #


        #region construction #####################################################################
        //----------------------------------------------------------------------
        public GsmDemodBitsResult()
        {
            InitializeComponent();
        }

        //----------------------------------------------------------------------


        #endregion ################################################## construction #
        #region dependency property ##############################################################

        //----------------------------------------------------------------------
        public static readonly DependencyProperty DemodBitsProperty =
              DependencyProperty.Register(
                  "Bits",
                  typeof(BitLineContainer),
                  typeof(GsmDemodBitsResult),
                  new PropertyMetadata(
                      null,
                      null,
                      new CoerceValueCallback(DemodBitsCoerceValueCallback)));

        //----------------------------------------------------------------------
        public BitLineContainer Bits
        {
            get
            {
                return (BitLineContainer)GetValue(DemodBitsProperty);
            }

            set
            {
                SetValue(DemodBitsProperty, value);
            }
        }

        //----------------------------------------------------------------------
        private static object DemodBitsCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            // The value is returned unchanged on every path, so coercion never alters Bits; the
            // callback is used only to rebuild the grid. A null or non-BitLineContainer value, or
            // a different owner type, leaves the existing grid as it is.
            GsmDemodBitsResult demodBitsResult = dependencyObject as GsmDemodBitsResult;
            BitLineContainer bitLineContainer = baseValue as BitLineContainer;
            if (demodBitsResult == null || bitLineContainer == null)
            {
                return baseValue;
            }

            // Building must come before filling. SetupTableOfTextBlock indexes _textBlockTable by
            // container row and by columns 0 to 2, which assumes the grid defines at least three
            // columns.
            InitializeTableOfTextBlock(demodBitsResult, bitLineContainer);

            // every time with new data contents, 
            // we have to clear any tags in TextBlocks and update them with new ones.
            SetupTableOfTextBlock(demodBitsResult, bitLineContainer);

            return baseValue;
        }

        //----------------------------------------------------------------------
        private static void InitializeTableOfTextBlock(
            GsmDemodBitsResult demodBitsResult,
            BitLineContainer bitLineContainer)
        {
            Grid panel = demodBitsResult._bitTableGrid;
            // FindResource throws if Global.SystemScalingFactor is missing, and the cast requires
            // that resource to be a double.
            double scaling = (double)demodBitsResult.FindResource("Global.SystemScalingFactor");
            // The 1.3 mm spacing is scaled with the system factor. The summary label then gets
            // twice that spacing as its bottom margin.
            var margin = new Dimension(1.3, "mm").GetScaled(scaling, 1);
            List<List<TextBlock>> textBlockTable = demodBitsResult._textBlockTable;
            int bitLineContainerCount = bitLineContainer.Count;
            int bitLineColumns = panel.ColumnDefinitions.Count;

            // UI for the TSC summary title
            TextBlock trainingSequenceSummaryTitleLabel = demodBitsResult.TrainingSequenceHighlitedTextLabel;
            trainingSequenceSummaryTitleLabel.Text = SoftpanelResources.TrainingSeqHighlightedLabel;
            trainingSequenceSummaryTitleLabel.Margin = new Thickness(0, 0, 0, margin * 2);

            // teardown all UI
            panel.RowDefinitions.Clear();
            // All rows, children and cached text blocks are discarded, so each update starts from
            // an empty grid. The column definitions are kept, because they set how many text
            // blocks each row gets.
            panel.Children.Clear();
            textBlockTable.Clear();

            // construct UI
            for (int rowIndex = 0; rowIndex < bitLineContainerCount; rowIndex++)
            {

                // Auto sizing makes each row as tall as its content.
                panel.RowDefinitions.Add(
                    new RowDefinition
                    {
                        Height = new GridLength(2, GridUnitType.Auto),
                    }
                    );
                List<TextBlock> textBlockTableRow = new List<TextBlock>();
                for (int coloumIndex = 0; coloumIndex < bitLineColumns; coloumIndex++)
                {
                    // Every column gets a text block, including any beyond the three that
                    // SetTextBlock fills.
                    TextBlock defaultTextBlock
                        = CreateDefaultTextBlock(scaling, rowIndex, coloumIndex);
                    panel.Children.Add(defaultTextBlock);
                    textBlockTableRow.Add(defaultTextBlock);
                }
                textBlockTable.Add(textBlockTableRow);
            }
        }

        //----------------------------------------------------------------------
        private static void SetupTableOfTextBlock(
            GsmDemodBitsResult demodBitsResult,
            BitLineContainer bitLineContainer)
        {
            int bitLineContainerCount = bitLineContainer.Count;
            List<List<TextBlock>> textBlockTable = demodBitsResult._textBlockTable;

            // use cached color brush, for performance issue. 
            SolidColorBrushCache colorBrushCache
                = new SolidColorBrushCache
                {
                    { Colors.White, demodBitsResult.Foreground }
                };

            // The brush cache is created fresh for each update and seeded so that Colors.White
            // maps to the control's Foreground brush. Each container row is written into the
            // matching table row built just before.
            for (int rowIndex = 0; rowIndex < bitLineContainerCount; rowIndex++)
            {
                SetTextBlock(
                    textBlockTable[rowIndex],
                    bitLineContainer[rowIndex],
                    colorBrushCache);

            }
        }

        //----------------------------------------------------------------------
        private static void SetTextBlock(
            List<TextBlock> textBlockTableRow,
            BitLine bitLine,
            SolidColorBrushCache colorBrushCache)
        {
            // Setup DataHeader text.
            textBlockTableRow[0].Text = bitLine.Header;

            // Setup space text.
            textBlockTableRow[1].Text = SpaceText;

            // Setup BitData.
            TextBlock bitDataTextBlock = textBlockTableRow[2];
            // The old Runs are removed first, so repeated updates replace the previous bits
            // instead of appending to them.
            bitDataTextBlock.Inlines.Clear();

            // Bits are added in order until the first null entry, and anything after that entry is
            // not shown. For example, the entries A, null, B display only A.
            for (int bitIndex = 0, bitIndexCount = bitLine.Count; bitIndex < bitIndexCount; bitIndex++)
            {
                BitData bitData = bitLine[bitIndex];
                if (bitData == null)
                {
                    break;
                }

                AddBitDataToTextBlock(
                    bitDataTextBlock,
                    bitData,
                    colorBrushCache);

            }
        }

        //----------------------------------------------------------------------
        private static void AddBitDataToTextBlock(
            TextBlock bitDataTextBlock,
            BitData bitData,
            SolidColorBrushCache colorBrushCache)
        {
            // Null or empty data adds no Run, so it leaves no gap in the line.
            if (String.IsNullOrEmpty(bitData.Data))
            {
                return;
            }

            // Each bit group becomes its own Run, with its brush looked up in the cache by the
            // entry's color.
            Run bitDataRun = new Run
            {
                Text = bitData.Data,
                Foreground = colorBrushCache.GetBursh(bitData.Color),
            };

            bitDataTextBlock.Inlines.Add(bitDataRun);
        }

        //----------------------------------------------------------------------
        private static TextBlock CreateDefaultTextBlock(
            double scaling,
            int gridRow,
            int gridColumn)
        {
                        // Each cell has the same scaled 1.3 mm spacing on its left, right and
                        // bottom, and none on top. The font is 11 pt Consolas, scaled with the
                        // same factor.
                        double margin = new Dimension(1.3, "mm").GetScaled(scaling, 1);
            TextBlock defaultTextBlock
                = new TextBlock
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(margin, 0, margin, margin),

                    FontFamily = new FontFamily("Consolas"),
                    FontSize = new Dimension(11d, "pt")
                                             .GetScaled(scaling, 1),
                };
            
            // The grid position matches the table indices, so table[row][column] is the block
            // shown in that cell.
            Grid.SetRow(defaultTextBlock, gridRow);
            Grid.SetColumn(defaultTextBlock, gridColumn);

            return defaultTextBlock;
        }

        //----------------------------------------------------------------------
        #endregion ############################################# dependency property #
    }
}
