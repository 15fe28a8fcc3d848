/*
 * Draws the three-row trace grid. Row 0 shows each trace number in its trace color, with a border
 * around the selected trace. Row 1 shows the trace mode letter, styled by the trace's display and
 * update state. Row 2 shows the detector letter, or a trace math marker, colored by auto detector
 * state. UpdateCells creates missing cells on first use and rewrites each cell's style, color,
 * decoration and text on every call; the virtual helpers let subclasses bind to another view type.
 */
using System.Windows.Controls;
using Agilent.SA.Types;
using System;
using System.Windows.Media;
using Agilent.SA.GPSA;
using Agilent.SA.Measurements;

namespace Xsa.Presentation
{   
    internal partial class DetectorMeasBarBlockViewModel
    {
        protected void UpdateCells()
        {
            // Rows form the outer loop and trace columns the inner loop; a cell is created only if
            // its slot is still empty.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < NumberOfTraces; j++)
                {
                    if (_gridContent[i,j] == null)
                    {
                        var textBlock = new TextBlock();
                        _gridContent[i,j] = textBlock;
                        textBlock.VerticalAlignment   = System.Windows.VerticalAlignment.Center;
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.Height -= 2;

                        var thickness = new System.Windows.Thickness(0, 4, 0, 4);
                        textBlock.Padding = thickness;

                        Grid.SetColumn(textBlock, j);
                        Grid.SetRow(   textBlock, i);
                        AddToTraceGrid(textBlock);
                    }

                    if (i == 0)
                    {
                        // Each pass first hides the row-0 border, so after the selection check
                        // below only the selected column's border is visible.
                        if (_bordersForSelectedTrace[j] == null)
                        {
                            var borderForSelectedTrace = new Border();
                            _bordersForSelectedTrace[j] = borderForSelectedTrace;
                            _bordersForSelectedTrace[j].Visibility = System.Windows.Visibility.Hidden;
                            borderForSelectedTrace.BorderBrush = System.Windows.Media.Brushes.LightBlue;
                            borderForSelectedTrace.BorderThickness = new System.Windows.Thickness(1);
                            Grid.SetColumn(borderForSelectedTrace, j);
                            Grid.SetRow(borderForSelectedTrace, i);
                            AddToTraceGrid(borderForSelectedTrace);
                        }
                        else
                        {
                            _bordersForSelectedTrace[j].Visibility = System.Windows.Visibility.Hidden;
                        }
                    }

                    // The style is applied before the colors below, and locally set Foreground and
                    // TextDecorations take precedence over the style's setters.
                    UpdateTraceGridStyle(i, j);

                    if (i == 0)
                    {
                        _gridContent[i,j].Foreground = TraceDetectorUtils.GetTraceColor(j, View);
                        // Column j shows trace number j + 1, so column 0 shows "1".
                        _gridContent[i,j].Text = (j + 1).ToString();
                        // With SelectedTrace 3, only column 2 gets a visible border.
                        if (_selectedTrace.Value - 1 == j)
                        {
                            _bordersForSelectedTrace[j].Visibility = System.Windows.Visibility.Visible;
                        }
                    }

                    if (i == 1)
                    {
                        // Cleared on every pass so that a strikethrough from an earlier state does
                        // not remain.
                        _gridContent[i, j].TextDecorations = null;

                        // With display and update both off, the cell is gray and struck through.
                        // With display on and update off, it is gray. Otherwise it is white, and
                        // struck through when display is off but update is on.
                        if (!_traceDisplayArray[j].Value && ! _traceUpdateArray[j].Value)
                        {
                            _gridContent[i, j].Foreground = System.Windows.Media.Brushes.Gray;
                            _gridContent[i, j].TextDecorations = System.Windows.TextDecorations.Strikethrough;
                        }

                        else if (_traceDisplayArray[j].Value && !_traceUpdateArray[j].Value)
                        {
                            _gridContent[i, j].Foreground = Brushes.Gray;
                        }

                        else
                        {
                            _gridContent[i, j].Foreground = Brushes.White;
                            if (!_traceDisplayArray[j].Value && _traceUpdateArray[j].Value)
                            {
                                _gridContent[i, j].TextDecorations = System.Windows.TextDecorations.Strikethrough;
                            }
                        }
                        UpdateTraceModeLetter(i,j);
                    }

                    else if (i == 2)
                    {
                        // LimeGreen marks an auto-chosen detector and white a manual one; without
                        // an auto array the cell is drawn as auto.
                        if (_detectorAutoArray != null)
                        {
                            var _autoDetMode = _detectorAutoArray[j].Value;
                            _gridContent[i, j].Foreground = _autoDetMode ? System.Windows.Media.Brushes.LimeGreen : Brushes.White;

                        }
                        else
                        {
                            _gridContent[i, j].Foreground = System.Windows.Media.Brushes.LimeGreen;
                        }

                        if (_traceMathArray != null)
                        {
                            // The detector letter is shown only when trace math is None, with "-"
                            // for a detector missing from the map; any other math mode shows "f".
                            if (((TraceMathMode)_traceMathArray[j].Value).Equals(TraceMathMode.None))
                            {
                                string detectorLetter;
                                var result = _detectorLetter.TryGetValue((Detector)_detectorsArray[j].Value, out detectorLetter);
                                if (result == false)
                                {
                                    detectorLetter = "-";
                                }
                                _gridContent[i, j].Text = detectorLetter;
                            }
                            else
                            {
                                _gridContent[i, j].Text = "f";
                            }
                        }
                        else
                        {
                            // Without a trace math array the letter comes from
                            // GetDetectorModeLetter, which uses the map's indexer and so throws
                            // for an unmapped detector instead of falling back to "-".
                            _gridContent[i, j].Text = GetDetectorModeLetter(i,j);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Adds the element only when View is a DetectorMeasBarBlockView; otherwise nothing is
        /// added.
        /// </summary>
        protected virtual void AddToTraceGrid(System.Windows.UIElement element)
        {
            var view = this.View as DetectorMeasBarBlockView;

            if (view != null)
            {
                view.TraceGrid.Children.Add(element);
            }

        }   

        protected virtual void UpdateTraceGridStyle(int row, int col)
        {
            var view = this.View as DetectorMeasBarBlockView;
            if (view != null)
            {
                // FindResource searches the grid's resource chain for TextBlockStyle.
                _gridContent[row, col].Style = view.TraceGrid.FindResource("TextBlockStyle") as System.Windows.Style;
            }

        }
        
        protected virtual void UpdateTraceModeLetter(int row, int col)
        {
            var view = this.View as DetectorMeasBarBlockView;
            if (view != null)
            {
                // Runs only with the view attached; the indexer throws if the trace type has no
                // letter.
                _gridContent[row, col].Text = _traceModeLetter[(TraceType)_traceTypeArray[col].Value];
            }
        }

        protected virtual string GetDetectorModeLetter(int row, int col)
        {
            return _detectorLetter[(Detector)_detectorsArray[col].Value];
        }
    }
}
