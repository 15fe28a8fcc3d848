/*
 * Renders the demodulated bits table and its two-line title in a WPF user control. Setting
 * TitleInfo or Slots runs the matching coerce callback, which copies the data into text blocks and
 * returns the value unchanged. For slots, InitializeTextBlockTable rebuilds the grid rows and a
 * cached table of TextBlocks only when the row count changes. SetupTextBlockTable then walks the
 * slots in order and fills each table row through SetTextBlockRow, with bits split into blocks by
 * spaces and into colored runs.
 */
namespace Xsa.Presentation.Cdp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using Keysight.XFramework.Controls.Infrastructure;
    using Xsa.Presentation.Common.Util;

    /// <summary>
    /// Interaction logic for DemodBitsResult.xaml
    /// </summary>
    public partial class DemodBitsResult : UserControl
    {
        private const string SlotText = "Slot";

        private const string DemodBitsDataText = "Demod Bits Data";

        private const string SeparatorText = ":";

        private const string IText = "I";

        private const string QText = "Q";

        private const string SpaceText = " ";

        /// <summary>
        /// Holds one inner list of TextBlocks per data row, in grid column order. The title row is
        /// not included, so table index n sits in grid row n + 1. The list is rebuilt together with
        /// the grid and reused while the row count stays the same.
        /// </summary>
        private readonly List<List<TextBlock>> _textBlockTable = new List<List<TextBlock>>();

        /// <summary>
        /// The default is a single TitleInfo created once at registration, so every control that
        /// never sets TitleInfo shares that instance. Coercion is used only for its side effect of
        /// pushing the title into the named text blocks.
        /// </summary>
        public static readonly DependencyProperty TitleInfoProperty = DependencyProperty.Register(
            "TitleInfo",
            typeof(TitleInfo),
            typeof(DemodBitsResult),
            new PropertyMetadata(new TitleInfo(), null, TitleInfoCoerceValueCallback));

        public static readonly DependencyProperty SlotsProperty = DependencyProperty.Register(
            "Slots",
            typeof(SlotContainer),
            typeof(DemodBitsResult),
            new PropertyMetadata(null, null, SlotsCoerceValueCallback));

        /// <summary>
        /// The brush used for yellow bits and yellow title elements has no default value, so it is
        /// null until it is set.
        /// </summary>
        public static readonly DependencyProperty YellowBrushProperty = DependencyProperty.Register(
            "YellowBrush",
            typeof(SolidColorBrush),
            typeof(DemodBitsResult),
            new PropertyMetadata());

        public DemodBitsResult()
        {
            InitializeComponent();
        }

        public SolidColorBrush YellowBrush
        {
            get { return (SolidColorBrush)GetValue(YellowBrushProperty); }
            set { SetValue(YellowBrushProperty, value); }
        }

        public TitleInfo TitleInfo
        {
            get { return (TitleInfo)GetValue(TitleInfoProperty); }
            set { SetValue(TitleInfoProperty, value); }
        }

        private static object TitleInfoCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            var view = (DemodBitsResult)dependencyObject;
            var titleInfo = (TitleInfo)baseValue;
            // A null title leaves the view untouched and is stored as given.
            if (view == null || titleInfo == null)
            {
                return baseValue;
            }

            // Model colors are turned into brushes through this cache: white maps to the control's
            // Foreground and yellow to YellowBrush.
            var colorBrushCache = new SolidColorBrushCache
            {
                { Colors.White, view.Foreground },
                { Colors.Yellow, view.YellowBrush }
            };

            // Pairs each named title TextBlock with a line index and an element index, where
            // element 0 is the channel text and 1 to 4 are the config texts.
            var titleLines = new List<TitleLine>
            {
                new TitleLine(view.ChannelText1, titleInfo, 0, 0),
                new TitleLine(view.ChannelConfig11, titleInfo, 0, 1),
                new TitleLine(view.ChannelConfig12, titleInfo, 0, 2),
                new TitleLine(view.ChannelConfig13, titleInfo, 0, 3),
                new TitleLine(view.ChannelConfig14, titleInfo, 0, 4),
                new TitleLine(view.ChannelText2, titleInfo, 1, 0),
                new TitleLine(view.ChannelConfig21, titleInfo, 1, 1),
                new TitleLine(view.ChannelConfig22, titleInfo, 1, 2),
                new TitleLine(view.ChannelConfig23, titleInfo, 1, 3),
                new TitleLine(view.ChannelConfig24, titleInfo, 1, 4),
            };

            titleLines.ForEach(
                c =>
                {
                    // Text and Foreground are assigned only when they differ, so unchanged values
                    // cause no property change on the TextBlock.
                    if (c.TextBlock.Text != c.Info.Text)
                    {
                        c.TextBlock.Text = c.Info.Text;
                    }

                    SolidColorBrush brush = colorBrushCache.GetBursh(c.Info.Color);
                    if (!c.TextBlock.Foreground.Equals(brush))
                    {
                        c.TextBlock.Foreground = brush;
                    }
                    return;
                });

            // Hidden, unlike Collapsed, keeps the separator's layout space while it is not shown.
            view.Line1Separator.Visibility = titleInfo.Line1.IsSeparatorVisible
                                        ? Visibility.Visible
                                        : Visibility.Hidden;

            view.Line2Separator.Visibility = titleInfo.Line2.IsSeparatorVisible
                                        ? Visibility.Visible
                                        : Visibility.Hidden;

            // The value is returned unchanged because the callback only updates the view.
            return baseValue;
        }

        public SlotContainer Slots
        {
            get { return (SlotContainer)GetValue(SlotsProperty); }
            set { SetValue(SlotsProperty, value); }
        }

        private static object SlotsCoerceValueCallback(DependencyObject dependencyObject, object baseValue)
        {
            var view = (DemodBitsResult)dependencyObject;
            var slots = (SlotContainer)baseValue;
            // A null slot container leaves the current table as it is.
            if (view == null || slots == null)
            {
                return baseValue;
            }

            // The table must be sized before it is filled, because SetupTextBlockTable indexes
            // rows of _textBlockTable directly.
            InitializeTextBlockTable(view, slots);
            SetupTextBlockTable(view, slots);

            return baseValue;
        }

        private static void InitializeTextBlockTable(DemodBitsResult dbr, SlotContainer slots)
        {
            var grid = dbr.BitTableGrid;
            var tableRows = dbr._textBlockTable;

            var totalRowCount = slots.GetTotalNumberOfLines();
            var columnCount = grid.ColumnDefinitions.Count;

            // FindResource throws if the scaling resource is missing. The margin is 1.3 mm at that
            // scale.
            var scaling = (double)dbr.FindResource("Global.SystemScalingFactor");
            var textBlockMargin = new Dimension(1.3, "mm").GetScaled(scaling);

            // The grid needs one title row plus one row per line, so two slots of 4 lines each
            // need 9 rows. When the count already matches, the existing TextBlocks are kept and
            // only their contents change.
            if (grid.RowDefinitions.Count != totalRowCount + 1)
            {
                grid.RowDefinitions.Clear();
                grid.Children.Clear();
                tableRows.Clear();

                // Title
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
                var slotDataTitleTextBlock = CreateDefaultTextBlock(scaling, 0, 0, firstColumn: true);
                // The title row uses a doubled top margin.
                slotDataTitleTextBlock.Margin = new Thickness(textBlockMargin, textBlockMargin * 2, textBlockMargin, textBlockMargin);
                slotDataTitleTextBlock.Text = SlotText;
                grid.Children.Add(slotDataTitleTextBlock);

                // The data title goes in the last grid column, above the bit data.
                var slotDataDataTitleTextBlock = CreateDefaultTextBlock(scaling, 0, columnCount - 1);
                slotDataDataTitleTextBlock.Margin = new Thickness(textBlockMargin, textBlockMargin * 2, textBlockMargin, textBlockMargin);
                slotDataDataTitleTextBlock.Text = DemodBitsDataText;
                grid.Children.Add(slotDataDataTitleTextBlock);

                // Data
                for (int row = 0; row < totalRowCount; row++)
                {
                    grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

                    var columns = new List<TextBlock>();
                    for (var column = 0; column < columnCount; column++)
                    {
                        // Data rows start at grid row 1, below the title, and column 0 is
                        // right-aligned as the first column.
                        var textBlock = CreateDefaultTextBlock(
                            scaling,
                            row + 1,
                            column,
                            column == 0);
                        grid.Children.Add(textBlock);
                        columns.Add(textBlock);
                    }

                    tableRows.Add(columns);
                }
            }
        }

        private static void SetupTextBlockTable(DemodBitsResult dbr, SlotContainer slots)
        {
            var colorBrushCache = new SolidColorBrushCache
            {
                { Colors.White, dbr.Foreground },
                { Colors.Yellow, dbr.YellowBrush }
            };

            var tableLines = dbr._textBlockTable;
            var numberOfBitsPerBlock = slots.NumOfBitsPerBlock;
            // Bits per line is the block size times blocks per line, the same value
            // GetTotalNumberOfLines used to size the table.
            var numOfBitsPerLine = numberOfBitsPerBlock * slots.NumOfBlocksPerLine;

            // tableOffset stacks the slots so each slot's rows start after all lines of earlier
            // slots. With 4 lines per slot, the second slot fills table rows 4 to 7.
            var tableOffset = 0;
            for (int slotIndex = 0; slotIndex < slots.Count; slotIndex++)
            {
                var slot = slots[slotIndex];

                var lineCount = slot.GetTotalNumberOfLines(numOfBitsPerLine);
                for (int i = 0; i < lineCount; i++)
                {
                    var tableRow = tableLines[tableOffset + i];
                    // The slot-relative line index i is passed as rowNumber, and Slot splits it
                    // into a container and a line.
                    SetTextBlockRow(
                        tableRow,
                        i,
                        slot,
                        numOfBitsPerLine,
                        numberOfBitsPerBlock,
                        colorBrushCache);
                }

                tableOffset += lineCount;
            }
        }

        private static void SetTextBlockRow(
            List<TextBlock> textBlockTableRow,
            int rowNumber,
            Slot slot,
            int numberOfBitsPerLine,
            int numOfBitsPerBlock,
            SolidColorBrushCache colorBrushCache)
        {
            // Columns 0 to 3 hold the slot number, row header, separator and bits, so each row
            // needs at least four TextBlocks. The slot number appears only on the slot's first
            // row.
            textBlockTableRow[0].Text = rowNumber == 0 ? slot.Number.ToString() : string.Empty;
            textBlockTableRow[1].Text = slot.GetRowHeader(rowNumber);
            textBlockTableRow[2].Text = SeparatorText;

            var bitDataTextBlock = textBlockTableRow[3];
            // Old runs are removed first because text blocks are reused between updates.
            bitDataTextBlock.Inlines.Clear();

            var stringBuilder = new StringBuilder();
            // lastColor starts as white. If the first bit has another color, the flush at that
            // change finds an empty builder and adds nothing.
            var lastColor = Colors.White;

            Action<Color> flushToBitDataTextBlock = color => 
            { 
                AddBitDataToTextBlock(bitDataTextBlock, stringBuilder, colorBrushCache, color);
                stringBuilder.Clear();
            };

            for (int i = 0; i < numberOfBitsPerLine; i++)
            {
                // A space goes in before each new block, so with 4 bits per block, 8 bits come out
                // as 0101 1100. The space is appended before the color check, so at a color change
                // it ends the earlier run.
                if (i != 0 && i % numOfBitsPerBlock == 0)
                {
                    stringBuilder.Append(SpaceText);
                }

                var data = slot.GetData(rowNumber, i, numberOfBitsPerLine);
                // Null means the container has no more bits for this line, so a partly full last
                // line stops early.
                if (data == null)
                {
                    break;
                }

                // Consecutive bits of one color build up into one Run. A color change flushes the
                // text so far with the previous color.
                if (lastColor != data.Color)
                {
                    flushToBitDataTextBlock(lastColor);
                }

                lastColor = data.Color;
                stringBuilder.Append(data.Data);
            }

            // The final flush writes whatever is left in the builder using the last color seen.
            flushToBitDataTextBlock(lastColor);
        }

        private static void AddBitDataToTextBlock(
            TextBlock bitDataTextBlock,
            StringBuilder stringBuilder,
            SolidColorBrushCache colorBrushCache,
            Color color)
        {
            // Empty text produces no Run.
            if (stringBuilder.Length == 0)
            {
                return;
            }

            var run = new Run
            {
                Text = stringBuilder.ToString(),
                Foreground = colorBrushCache.GetBursh(color)
            };

            bitDataTextBlock.Inlines.Add(run);
        }

        private static TextBlock CreateDefaultTextBlock(double scaling, int gridRow, int gridColumn, bool firstColumn = false)
        {
            var textBlockMargin = new Dimension(1.3, "mm").GetScaled(scaling);
            // Consolas is monospaced, so bit columns line up across rows. The first column is
            // right-aligned with a doubled right margin, and font size and margins scale with the
            // system factor.
            TextBlock textBlock = new TextBlock
            {
                HorizontalAlignment = firstColumn ? HorizontalAlignment.Right : HorizontalAlignment.Left,
                Margin = firstColumn ? new Thickness(textBlockMargin, 0, textBlockMargin * 2, 0) : new Thickness(textBlockMargin, 0, textBlockMargin, 0),
                FontFamily = new FontFamily("Consolas"),
                FontSize = new Dimension(11, "pt").GetScaled(scaling)
            };

            Grid.SetRow(textBlock, gridRow);
            Grid.SetColumn(textBlock, gridColumn);

            return textBlock;
        }

        private struct TitleLine
        {
            public TitleLine(TextBlock text, TitleInfo info, int lineNumber, int elementNumber)
            {
                this.TextBlock = text;
                // Info refers to the element object itself, so the callback reads the text and
                // color it holds at the time of the update.
                this.Info = info.Lines[lineNumber].Elements[elementNumber];
            }

            public TextBlock TextBlock { get; }

            public TitleInfoElement Info { get; }
        }
    }
}
