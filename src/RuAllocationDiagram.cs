/*
 * WPF control that draws resource units as a row of colored, numbered rectangles on a canvas,
 * scaled so the whole channel of subcarriers fills the control width. MaxRuSize picks the channel
 * size (256, 512, 1024 or 2048 subcarriers), and RuSizeList gives the unit sizes in order. A
 * change to either, or a measure pass, runs DrawFigure, which gets per-unit gaps and widths from
 * GetGapsAndRuSizeArray and records which units were drawn split. Those split fields are shared
 * with OnSelectedRuIndexChanged, which uses them to move the white outline to the selected unit
 * without redrawing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

using Keysight.Ccl.Api.UI;

namespace Xsa.Presentation
{
    /// <summary>
    /// Draws an Ru allocation diagram based on the input RU allocation list
    /// </summary>
    public class RuAllocationDiagram : UserControl
    {
        /// <summary>
        /// Registered under the name RuSizeList. The default is a one-element list holding 0.
        /// </summary>
        public static readonly DependencyProperty RuSizeProperty = DependencyProperty.Register(
            "RuSizeList",
            typeof(ListValue),
            typeof(RuAllocationDiagram),
            new PropertyMetadata(new ListValue(new int[1]), RuSizeListChanged));

        /// <summary>
        /// Default 242, which GetSubCarrierCount maps to a 256-subcarrier channel.
        /// </summary>
        public static readonly DependencyProperty MaxRuSizeProperty = DependencyProperty.Register(
            "MaxRuSize",
            typeof(int),
            typeof(RuAllocationDiagram),
            new PropertyMetadata(242, MaxRuSizeChanged));

        /// <summary>
        /// Index of the highlighted unit as numbered in RuSizeList. A value of -1 highlights
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedRuIndexProperty = DependencyProperty.Register(
            "SelectedRuIndex",
            typeof(int),
            typeof(RuAllocationDiagram),
            new PropertyMetadata(0, SelectedRuIndexChanged));

        /// <summary>
        /// Selection that currently carries the white outline, so the next change can restore its
        /// stroke.
        /// </summary>
        private int _oldSelectedRuIndex;

        /// <summary>
        /// Reused across redraws: its children are cleared and rebuilt, and it is set as Content
        /// each time.
        /// </summary>
        private Canvas _canvas;

        /// <summary>
        /// List index of a unit drawn as two halves. 255 means none, since no index up to 255
        /// compares greater and shifts later entries.
        /// </summary>
        private int _splitRuIndex = 255;

        /// <summary>
        /// Second split unit, used in the upper half of a 2048-subcarrier channel. 255 means none.
        /// </summary>
        private int _splitRuIndex1 = 255;

        /// <summary>
        /// 2 for ordinary splits. 4 when a 1992 unit is drawn as four quarters.
        /// </summary>
        private int _splitCount = 2;

        public RuAllocationDiagram()
        {
            // Visible around the canvas through the 1 pixel padding.
            Background = Brushes.DimGray;
            Padding = new Thickness(1);

            _canvas = new Canvas();
        }

        /// <summary>
        /// Redraws with the control's current actual size, not a measure constraint.
        /// </summary>
        private static void RuSizeListChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            RuAllocationDiagram control = (RuAllocationDiagram)depObj;
            ListValue ruSizeList = (ListValue)args.NewValue;

            // Both size-change callbacks redraw the whole figure, so the split fields are rebuilt
            // before the next selection change reads them.
            control.DrawFigure(ruSizeList, control.MaxRuSize, new System.Windows.Size(control.ActualWidth, control.ActualHeight));
        }

        private static void MaxRuSizeChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            RuAllocationDiagram control = (RuAllocationDiagram)depObj;
            int maxRuSize = (int)args.NewValue;

            control.DrawFigure(control.RuSizeList, maxRuSize, new System.Windows.Size(control.ActualWidth, control.ActualHeight));
        }

        private static void SelectedRuIndexChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            RuAllocationDiagram control = (RuAllocationDiagram)depObj;

            // Only restyles existing rectangles and does not rebuild the canvas.
            control.OnSelectedRuIndexChanged();
        }

        public ListValue RuSizeList
        {
            get { return (ListValue)GetValue(RuSizeProperty); }
            set { SetValue(RuSizeProperty, value); }
        }

        public int MaxRuSize
        {
            get { return (int)GetValue(MaxRuSizeProperty); }
            set { SetValue(MaxRuSizeProperty, value); }
        }

        public int SelectedRuIndex
        {
            get { return (int)GetValue(SelectedRuIndexProperty); }
            set { SetValue(SelectedRuIndexProperty, value); }
        }

        /// <summary>
        /// Each measure pass rebuilds the whole figure at the offered size. An infinite constraint
        /// width falls back to the current ActualWidth.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            // Rebuilding here resets the split fields and sets the canvas as Content before base
            // measures it.
            DrawFigure(RuSizeList, MaxRuSize, constraint);
            
            return base.MeasureOverride(constraint);
        }

        private void DrawFigure(ListValue ruSizeList, int maxRuSize, Size controlSize)
        {
            // One horizontal unit per subcarrier. For example, 512 pixels over 256 subcarriers
            // gives 2 pixels each, so a 26 unit is 52 pixels wide.
            int subCarrierCount = GetSubCarrierCount(maxRuSize);
            double subCarrierSize = (double.IsInfinity(controlSize.Width) ? ActualWidth : controlSize.Width) / subCarrierCount;
            // Rectangles use 60 percent of the height, and the labels sit on top of them in the
            // remaining space.
            double ruHeight = (double.IsInfinity(controlSize.Height) ? ActualHeight : controlSize.Height) * 0.6;
            int[] gaps = new int[0];
            int[] ruSizeArray = new int[0];
            // Split markers are reset before each layout so splits from a previous list do not
            // carry over.
            _splitRuIndex = 255;
            _splitRuIndex1 = 255;
            _splitCount = 2;
            // Must run before the loop: it fills gaps and widths and sets the split fields the
            // index mapping below depends on.
            GetGapsAndRuSizeArray(subCarrierCount, ruSizeList, ref gaps, ref ruSizeArray);

            _canvas.Children.Clear();

            double currentLabelLeft = 0;
            double currentRuLeft = 0;
            double labelBottom = ruHeight;
            double ruBottom = controlSize.Height;

            // Each entry adds a rectangle and then its label, so rectangle k sits at child index
            // 2k and its label at 2k+1. OnSelectedRuIndexChanged relies on this.
            for (int i = 0; i < ruSizeArray.Length; i++)
            {
                // A unit starts after the end of the previous unit plus its own gap in
                // subcarriers.
                currentLabelLeft = currentRuLeft + gaps[i] * subCarrierSize;
                double ruWidth = ruSizeArray[i] * subCarrierSize;
                currentRuLeft = currentLabelLeft + ruWidth;

                // Maps a drawn entry back to its list index by stepping back once past each split.
                // With a 2048 list of two 996 units, entries 0 to 3 get indexes 0, 0, 1, 1, so
                // both halves share one color, label and highlight.
                int ruIndex = i - (i > _splitRuIndex ? 1 : 0) - (i - (i > _splitRuIndex ? 1 : 0) > _splitRuIndex1 ? 1 : 0);
                // A 1992 unit is drawn as four quarters that all belong to the same single unit 0.
                if (_splitCount == 4)
                {
                    ruIndex = 0;
                }

                var ru = new Rectangle 
                { 
                    Fill = GetColorBrush(ruIndex), 
                    Height = ruHeight,
                    Width = ruWidth,
                    RadiusX = 2,
                    RadiusY = 2,
                    StrokeThickness = 2
                };
                // Unselected rectangles get no stroke here. Only a later deselection sets the
                // stroke to the fill.
                if (ruIndex == SelectedRuIndex)
                {
                    ru.Stroke = Brushes.White;
                }

                Canvas.SetLeft(ru, currentLabelLeft);
                Canvas.SetBottom(ru, 0);
                _canvas.Children.Add(ru);

                var ruLabel = new Label 
                {
                    Content = (ruIndex + 1).ToString("D2"), 
                    FontSize = 12,
                    Foreground = GetColorBrush(ruIndex),
                    Background = Brushes.Transparent,
                    BorderBrush = Brushes.Transparent,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Padding = new Thickness(0)
                };

                Canvas.SetLeft(ruLabel, currentLabelLeft);
                // The label's bottom edge sits at the rectangle's top edge.
                Canvas.SetBottom(ruLabel, labelBottom);
                _canvas.Children.Add(ruLabel);
            }
            Content = _canvas;
            // The outline drawn above already reflects the current selection, so it becomes the
            // one to clear next time.
            _oldSelectedRuIndex = SelectedRuIndex;
        }

        /// <summary>
        /// Fills gaps (empty subcarriers before each unit) and ruSizeArray (widths in subcarriers)
        /// for one channel size, by walking the list with currentposition as the running subcarrier
        /// offset. Fixed gaps are chosen by matching that offset. itemIndex counts drawn entries,
        /// which can exceed the list index when a unit is split.
        /// </summary>
        private void GetGapsAndRuSizeArray(int subCarrierCount, ListValue ruSizeList, ref int[] gaps, ref int[] ruSizeArray)
        {
            int currentposition = 0;
            int itemIndex = 0;

            // Arrays get one spare slot for a 26 unit split in the middle.
            if (subCarrierCount == 256)
            {
                if (RuSizeList.Length > 0)
                {
                    gaps = new int[ruSizeList.Length + 1];
                    ruSizeArray = new int[ruSizeList.Length + 1];
                }

                for (int i = 0; i < ruSizeList.Length; i++)
                {
                    int ruSize = (int)ruSizeList[i];
                    // A full 242 unit is drawn as two 121 halves with gaps 6 and 3, filling
                    // 6+121+3+121 = 251 of 256. Any other entries are ignored.
                    if (ruSize == 242)
                    {
                        gaps[0] = 6;
                        gaps[1] = 3;
                        ruSizeArray[0] = 121;
                        ruSizeArray[1] = 121;
                        _splitRuIndex = 0;

                        return;
                    }

                    // A 26 unit reaching offset 112 is drawn as two 13 halves with a 7 gap, ending
                    // at 112+13+7+13 = 145.
                    if (currentposition == 112 && ruSize == 26)
                    {
                        gaps[itemIndex] = 0;
                        gaps[itemIndex + 1] = 7;
                        ruSizeArray[itemIndex] = ruSize / 2;
                        ruSizeArray[itemIndex + 1] = ruSize / 2;
                        currentposition = currentposition + gaps[itemIndex] + ruSizeArray[itemIndex] + gaps[itemIndex + 1] + ruSizeArray[itemIndex + 1];
                        itemIndex = itemIndex + 2;
                        _splitRuIndex = i;
                    }
                    else
                    {
                        // Trace for 26 units: the first gets gap 7 and ends at 33, the second ends
                        // at 59, and the third gets gap 1 there and ends at 86. A 106 first unit
                        // starts after 6.
                        gaps[itemIndex] = ((ruSize == 26 | ruSize == 52)) && i == 0 ? 7
                            : (ruSize == 106) && (i == 0) ? 6
                            : ((ruSize == 26 | ruSize == 52)) && ((currentposition == 59 | currentposition == 197)) ? 1
                            : 0;
                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;
                    }
                }
            }
            else if (subCarrierCount == 512)
            {
                // Widths are copied straight from the list, so only gaps need setting in the loop
                // below.
                gaps = new int[ruSizeList.Length];
                ruSizeArray = new int[ruSizeList.Length];
                ruSizeList.CopyTo(ruSizeArray, 0);

                for (int i = 0; i < ruSizeList.Length; i++)
                {
                    int ruSize = (int)ruSizeList[i];
                    // A 484 unit becomes two 242 halves at gaps 12 and 5. The arrays are replaced,
                    // and any other entries are ignored.
                    if (ruSize == 484)
                    {
                        gaps = new int[2];
                        ruSizeArray = new int[2];
                        gaps[0] = 12;
                        gaps[1] = 5;
                        ruSizeArray[0] = ruSize / 2;
                        ruSizeArray[1] = ruSize / 2;
                        _splitRuIndex = 0;

                        return;
                    }

                    if (ruSize == 242)
                    {
                        // A leading 242 starts after 12, and a later one after 5. Two in a row
                        // fill 12+242+5+242 = 501.
                        gaps[itemIndex] = i == 0 ? 12 : 5;
                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;
                    }
                    else
                    {
                        // Smaller units get 13 at the start, and 7 or 6 at offsets 253 or 254. The
                        // gap is 2 at 65, 199, 312 or 446, 1 at 119, 146, 366, 393 or 500, and 0
                        // elsewhere.
                        gaps[itemIndex] = (i == 0) ? 13 : ((currentposition == 65) | (currentposition == 199) | (currentposition == 312) | (currentposition == 446)) ? 2 : (currentposition == 253) ? 7 : (currentposition == 254) ? 6 : ((currentposition == 119) | (currentposition == 146) | (currentposition == 366) | (currentposition == 393) | (currentposition == 500)) ? 1 : 0;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;
                    }
                }
            }
            else if (subCarrierCount == 1024)
            {
                // One spare slot for either a 996 split or a 26 split at the middle.
                gaps = new int[ruSizeList.Length + 1];
                ruSizeArray = new int[ruSizeList.Length + 1];

                for (int i = 0; i < ruSizeList.Length; i++)
                {
                    int ruSize = (int)ruSizeList[i];
                    // A 996 unit becomes two 498 halves at gaps 12 and 5. Breaking with itemIndex
                    // 2 lets the trim below cut the arrays to those two entries.
                    if (ruSize == 996)
                    {
                        gaps[0] = 12;
                        gaps[1] = 5;
                        ruSizeArray[0] = ruSize / 2;
                        ruSizeArray[1] = ruSize / 2;
                        _splitRuIndex = 0;
                        itemIndex = 2;

                        break;
                    }

                    if (ruSize == 484 || ruSize == 242)
                    {
                        // 484 and 242 units follow each other without gaps after the 12 edge.
                        gaps[itemIndex] = i == 0 ? 12 : 0;
                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;
                    }
                    else if (((currentposition == 495 | currentposition == 496)) && ruSize == 26)
                    {
                        gaps[itemIndex] = currentposition == 495 ? 1 : 0;
                        gaps[itemIndex + 1] = 7;
                        ruSizeArray[itemIndex] = ruSize / 2;
                        ruSizeArray[itemIndex + 1] = ruSize / 2;
                        currentposition = currentposition + gaps[itemIndex] + ruSizeArray[itemIndex] + gaps[itemIndex + 1] + ruSizeArray[itemIndex + 1];
                        itemIndex = itemIndex + 2;
                        _splitRuIndex = i;
                    }
                    else
                    {
                        int gap = 0;
                        if (i == 0)
                        {
                            gap = 13;
                        }
                        else
                        {
                            // Any offset not listed keeps gap 0.
                            switch (currentposition)
                            {
                                case 65:
                                case 199:
                                case 253:
                                case 307:
                                case 441:
                                case 582:
                                case 716:
                                case 770:
                                case 824:
                                case 958:
                                    gap = 2;
                                    break;
                                case 119:
                                case 146:
                                case 361:
                                case 388:
                                case 529:
                                case 636:
                                case 663:
                                case 878:
                                case 905:
                                case 1012:
                                    gap = 1;
                                    break;
                            }
                        }

                        gaps[itemIndex] = gap;
                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;

                    }
                }

                // Shrinks both arrays to the entries actually filled, so DrawFigure draws no empty
                // trailing slots.
                if (itemIndex < ruSizeArray.Length)
                {
                    var tempGaps = new int[itemIndex];
                    var tempRuArray = new int[itemIndex];
                    Array.Copy(gaps, tempGaps, itemIndex);
                    Array.Copy(ruSizeArray, tempRuArray, itemIndex);
                    ruSizeArray = new int[itemIndex];
                    gaps = new int[itemIndex];

                    Array.Copy(tempGaps, gaps, itemIndex);
                    Array.Copy(tempRuArray, ruSizeArray, itemIndex);
                }
            }

            else if (subCarrierCount == 2048)
            {
                // Two spare slots, one per possible split in each half of the channel.
                gaps = new int[ruSizeList.Length + 2];
                ruSizeArray = new int[ruSizeList.Length + 2];

                for (int i = 0; i < ruSizeList.Length; i++)
                {
                    int ruSize = (int)ruSizeList[i];
                    if (ruSize == 1992)
                    {
                        // A 1992 unit becomes four 498 quarters at gaps 12, 5, 23 and 5, spanning
                        // 12+498+5+498+23+498+5+498 = 2037. Drawing treats all four as unit 0.
                        gaps = new int[4];
                        ruSizeArray = new int[4];
                        gaps[0] = 12;
                        gaps[1] = 5;
                        gaps[2] = 23;
                        gaps[3] = 5;
                        ruSizeArray[0] = ruSize / 4;
                        ruSizeArray[1] = ruSize / 4;
                        ruSizeArray[2] = ruSize / 4;
                        ruSizeArray[3] = ruSize / 4;
                        _splitRuIndex = 0;
                        _splitCount = 4;
                        itemIndex = 4;

                        break;
                    }
                    else if (ruSize == 996)
                    {
                        // A 996 unit is split in two. In the lower half (i == 0) it starts at the
                        // 12 edge gap, otherwise after the 23 middle gap. The running position then
                        // moves past both halves.
                        if (i == 0)
                        {
                            gaps[itemIndex] = 12;
                            _splitRuIndex = 0;
                        }
                        else
                        {
                            gaps[itemIndex] = 23;
                            _splitRuIndex1 = i;
                        }

                        gaps[itemIndex + 1] = 5;
                        ruSizeArray[itemIndex] = ruSize / 2;
                        ruSizeArray[itemIndex + 1] = ruSize / 2;
                        currentposition = currentposition + gaps[itemIndex] + ruSizeArray[itemIndex] + gaps[itemIndex + 1] + ruSizeArray[itemIndex + 1];
                        itemIndex = itemIndex + 2;
                    }
                    else if (ruSize == 484 || ruSize == 242)
                    {
                        // Offset 0 is the lower edge. Offsets 1012 and 1013 are just below the
                        // middle, where the gap jumps over it to the upper half.
                        if (currentposition == 0)
                        {
                            gaps[itemIndex] = 12;
                        }
                        else if (currentposition == 1013)
                        {
                            gaps[itemIndex] = 23;
                        }
                        else if (currentposition == 1012)
                        {
                            gaps[itemIndex] = 24;
                        }
                        else
                        {
                            gaps[itemIndex] = 0;
                        }

                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;
                    }
                    else if (((currentposition == 495 | currentposition == 496)
                        || (currentposition == 1519 | currentposition == 1520)) && ruSize == 26)
                    {
                        gaps[itemIndex] = currentposition % 1024 == 495 ? 1 : 0;
                        gaps[itemIndex + 1] = 7;
                        ruSizeArray[itemIndex] = ruSize / 2;
                        ruSizeArray[itemIndex + 1] = ruSize / 2;
                        currentposition = currentposition + gaps[itemIndex] + ruSizeArray[itemIndex] + gaps[itemIndex + 1] + ruSizeArray[itemIndex + 1];
                        itemIndex = itemIndex + 2;

                        // An end offset of 1024 or more means the split was in the upper half, so
                        // it is recorded as the second split.
                        if (currentposition / 1024 > 0)
                        {
                            _splitRuIndex1 = i;
                        }
                        else
                        {
                            _splitRuIndex = i;
                        }
                    }

                    else
                    {
                        int gap = 0;
                        if (i == 0)
                        {
                            gap = 13;
                        }
                        else
                        {
                            switch (currentposition)
                            {
                                case 65:
                                case 199:
                                case 253:
                                case 307:
                                case 441:
                                case 582:
                                case 716:
                                case 770:
                                case 824:
                                case 958:
                                case 1089:
                                case 1223:
                                case 1277:
                                case 1331:
                                case 1465:
                                case 1606:
                                case 1740:
                                case 1794:
                                case 1848:
                                case 1982:
                                    gap = 2;
                                    break;
                                case 119:
                                case 146:
                                case 361:
                                case 388:
                                case 529:
                                case 636:
                                case 663:
                                case 878:
                                case 905:
                                case 1143:
                                case 1170:
                                case 1385:
                                case 1412:
                                case 1553:
                                case 1660:
                                case 1687:
                                case 1902:
                                case 1912:
                                    gap = 1;
                                    break;
                                // A small unit at 1012 or 1013 jumps the middle gap to start at
                                // 1037.
                                case 1012:
                                case 1013:
                                    gap = currentposition == 1012 ? 25 : 24;
                                    break;
                            }
                        }

                        gaps[itemIndex] = gap;
                        ruSizeArray[itemIndex] = ruSize;
                        currentposition = currentposition + gaps[itemIndex] + ruSize;
                        itemIndex++;

                    }
                }

                // Cuts off unused spare slots, as in the 1024 case.
                if (itemIndex < ruSizeArray.Length)
                {
                    var tempGaps = new int[itemIndex];
                    var tempRuArray = new int[itemIndex];
                    Array.Copy(gaps, tempGaps, itemIndex);
                    Array.Copy(ruSizeArray, tempRuArray, itemIndex);
                    ruSizeArray = new int[itemIndex];
                    gaps = new int[itemIndex];

                    Array.Copy(tempGaps, gaps, itemIndex);
                    Array.Copy(tempRuArray, ruSizeArray, itemIndex);
                }
            }
        }

        /// <summary>
        /// Anything other than 242, 484 or 996, including 0 or negative values, maps to the 2048
        /// layout.
        /// </summary>
        private int GetSubCarrierCount(int maxRuSie)
        {
            if (maxRuSie == 242)
            {
                return 256;
            }
            else if (maxRuSie == 484)
            {
                return 512;
            }
            else if (maxRuSie == 996)
            {
                return 1024;
            }
            else
            {
                return 2048;
            }
        }

        /// <summary>
        /// Moves the white outline from the old selection to the new one. The list index is turned
        /// into its first drawn entry by adding one past each split before it. A split unit covers
        /// 2 entries, and a 1992 layout covers 4.
        /// </summary>
        private void OnSelectedRuIndexChanged()
        {
            int loopCount = 1;
            int actualSelectedRuIndex = SelectedRuIndex;

            // In the four-quarter layout every selection spans four entries.
            if (_splitCount == 4)
            {
                loopCount = 4;
            }
            else if (SelectedRuIndex == _splitRuIndex || SelectedRuIndex == _splitRuIndex1)
            {
                loopCount = 2;
            }

            // Past a split, the drawn entries run one ahead of the list index. For example, a
            // selection of 5 after a split at 4 starts at entry 6.
            if (SelectedRuIndex > _splitRuIndex)
            {
                actualSelectedRuIndex++;
            }
            if (SelectedRuIndex > _splitRuIndex1)
            {
                actualSelectedRuIndex++;
            }

            for (int i = 0; i < loopCount; i++)
            {
                // Rectangles are at even child indexes, and labels at odd ones.
                int childIndex = (actualSelectedRuIndex + i) * 2;
                // Indexes beyond the drawn children, and -1, are skipped instead of throwing.
                if (SelectedRuIndex != -1 && _canvas.Children.Count > childIndex)
                {
                    ((Rectangle)_canvas.Children[childIndex]).Stroke = Brushes.White;
                }
            }

            // old selected tu setting back
            int previousLoopCount = 1;
            int actualOldSelectedRuIndex = _oldSelectedRuIndex;
            if (_splitCount == 4)
            {
                previousLoopCount = 4;
            }
            else if (_oldSelectedRuIndex == _splitRuIndex || _oldSelectedRuIndex == _splitRuIndex1)
            {
                previousLoopCount = 2;
            }
            // The same mapping as for the new selection, applied to the old index.
            if (_oldSelectedRuIndex > _splitRuIndex)
            {
                actualOldSelectedRuIndex++;
            }
            if (_oldSelectedRuIndex > _splitRuIndex1)
            {
                actualOldSelectedRuIndex++;
            }

            for (int i = 0; i < previousLoopCount; i++)
            {
                int childIndex = (actualOldSelectedRuIndex + i) * 2;
                // Restoring the stroke to the fill color makes the outline blend into the
                // rectangle.
                if (_oldSelectedRuIndex != -1 && _canvas.Children.Count > childIndex)
                {
                    ((Rectangle)_canvas.Children[childIndex]).Stroke = ((Rectangle)_canvas.Children[childIndex]).Fill;
                }
            }

            // Records the new selection for the next change.
            _oldSelectedRuIndex = SelectedRuIndex;
        }

        private SolidColorBrush GetColorBrush(int ruIndex)
        {
            // Colors repeat every ten units. A negative index leaves a negative remainder and gets
            // White.
            switch (ruIndex % 10)
            {
                case 0:
                    return Brushes.CornflowerBlue;
                case 1:
                    return Brushes.BlueViolet;
                case 2:
                    return Brushes.Coral;
                case 3:
                    return Brushes.LimeGreen;
                case 4:
                    return Brushes.DeepPink;
                case 5:
                    return Brushes.PaleGreen;
                case 6:
                    return Brushes.Violet;
                case 7:
                    return Brushes.YellowGreen;
                case 8:
                    return Brushes.Khaki;
                case 9:
                    return Brushes.PowderBlue;
                default:
                    return Brushes.White;
            }
        }
    }
}
