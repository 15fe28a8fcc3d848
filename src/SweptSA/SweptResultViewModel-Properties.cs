/*
 * Manages the left inset of the trace control inside the graph column, the optional left and right
 * color bars, and a set of read-only accessors over values registered during initialization. Color
 * bar state lives in two-slot arrays indexed by ColorBar. They hold whether each bar is wanted,
 * its column, its ColorBarGraph, its render callback, and whether that callback is attached to the
 * trace control. Toggling a bar runs InitializeColorBar on the dispatcher thread, which shows or
 * collapses the column, detaches an attached callback, creates the graph and callback on first
 * use, and attaches the callback again. Palette updates reach a bar only when its graph exists and
 * the bar is enabled; only the BaseColor overload stores the palette and raises
 * PaletteChangedEvent. Most accessors cast a Values entry by key, so each key must have been added
 * with the matching type first.
 */
using Xsa.Presentation.DrawEngineBase;
using System;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GPSA;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Color = System.Drawing.Color;

namespace Xsa.Presentation.SweptSA
{
    public partial class SweptResultViewModel
    {

        #region colorbars
        public double LeftGraphMargin
        {
            get
            {
                var result = 0.0;
                if (_attachedView != null && _attachedView.GraphColumn != null && _attachedView.TraceControl != null)
                {
                    // Calling the setter with the bare offset sets the trace control's left margin
                    // to 0 and records the new offset, so a column move resets the inset. When the
                    // view model is inactive the setter does nothing, and this check repeats on
                    // every read.
                    if (_graphColumnOffset != _attachedView.GraphColumn.Offset)
                    {
                        LeftGraphMargin = _attachedView.GraphColumn.Offset;
                    }
                    result = _attachedView.GraphColumn.Offset + _attachedView.TraceControl.Margin.Left;
                }
                return result;
            }
            // The value is a position measured from the same origin as GraphColumn.Offset. The
            // trace control's left margin becomes value minus offset, floored at 0. Example with
            // offset 40 and current margin 10: value 70 gives 30, value 45 gives 5, and value 30
            // gives 0.
            set
            {
                var leftColumnMargin = value;
                double result = 0.0;
                double graphLeftMargin = 0;
                // If the view model is inactive or the view parts are missing, nothing changes and
                // _graphColumnOffset keeps its old value.
                if (IsActive && _attachedView != null && _attachedView.GraphColumn != null &&
                    _attachedView.TraceControl != null)
                {
                    graphLeftMargin = _attachedView.GraphColumn.Offset +
                                      _attachedView.TraceControl.Margin.Left;
                    if (leftColumnMargin > graphLeftMargin)
                    {
                        result = leftColumnMargin - _attachedView.GraphColumn.Offset;
                    }
                    else
                    {
                        var newMargin = leftColumnMargin;
                        if (newMargin > _attachedView.GraphColumn.Offset)
                        {
                            result = newMargin - _attachedView.GraphColumn.Offset;
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    // Recorded so the getter can detect the next column move.
                    _graphColumnOffset = _attachedView.GraphColumn.Offset;
                    // Only the left side is replaced; top, right and bottom are carried over from
                    // the current margin.
                    _attachedView.TraceControl.Margin =
                        new Thickness(result, _attachedView.TraceControl.Margin.Top,
                                      _attachedView.TraceControl.Margin.Right,
                                      _attachedView.TraceControl.Margin.Bottom);
                }
            }
        }

        /// <summary>
        /// Width left of the view to the right of the graph column, clamped to 0. Example:
        /// ActualWidth 800, offset 40 and column width 700 give 60; a column wider than the
        /// remaining space gives 0.
        /// </summary>
        public double RightGraphMargin
        {
            get
            {
                var result = 0.0;
                if (_attachedView != null && _attachedView.GraphColumn != null)
                {
                    var newMargin = _attachedView.ActualWidth -
                                    (_attachedView.GraphColumn.Offset + _attachedView.GraphColumn.ActualWidth);
                    if (newMargin > 0)
                    {
                        result = newMargin;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates whether or not to use the left trace color bar
        /// </summary>
        public bool UseLeftColorBar
        {
            // The flag arrays have one slot per ColorBar value and are allocated at the end of
            // Initialize, so these accessors need Initialize to have run.
            get { return _useColorBarColumn[(int)ColorBar.Left]; }
            set
            {
                // An unchanged value returns early, so no reconfiguration or layout pass happens.
                if (_useColorBarColumn[(int)ColorBar.Left] == value)
                    return;

                _useColorBarColumn[(int)ColorBar.Left] = value;

                // ConfigureColorBar touches WPF elements, so it runs inline on the dispatcher
                // thread and is otherwise queued. The flag is already stored, so the getter
                // reports the new state before the column has changed.
                if (Dispatcher.CheckAccess())
                {
                    ConfigureColorBar(ColorBar.Left);
                }
                else
                {
                    Dispatcher.BeginInvoke((Action)(() => ConfigureColorBar(ColorBar.Left)));
                }
            }
        }

        /// <summary>
        /// Indicates whether or not to use the right trace color bar
        /// </summary>
        public bool UseRightColorBar
        {
            get { return _useColorBarColumn[(int)ColorBar.Right]; }
            set
            {
                if (_useColorBarColumn[(int)ColorBar.Right] == value)
                    return;

                _useColorBarColumn[(int)ColorBar.Right] = value;

                // Same dispatch rule as the left bar.
                if (Dispatcher.CheckAccess())
                {
                    ConfigureColorBar(ColorBar.Right);
                }
                else
                {
                    Dispatcher.BeginInvoke((Action) (() => ConfigureColorBar(ColorBar.Right)));
                }
            }
        }

        /// <summary>
        /// Both sides are rebuilt first so that a single layout pass, run only while active with a
        /// view attached, covers both.
        /// </summary>
        protected void ConfigureColorBars()
        {
            InitializeColorBar(ColorBar.Left);
            InitializeColorBar(ColorBar.Right);

            if (IsActive && _attachedView != null)
            {
                _attachedView.UpdateLayout();
            }
        }

        protected void ConfigureColorBar(ColorBar colorBar)
        {
            InitializeColorBar(colorBar);

            if (IsActive && _attachedView != null)
            {
                _attachedView.UpdateLayout();
            }
        }

        /// <summary>
        /// Initialize color bar.
        /// </summary>
        protected virtual void InitializeColorBar(ColorBar side)
        {
            // Without an attached view nothing happens, including creation of the graph. Activated
            // calls this again for both sides once the view is attached.
            if (_attachedView != null)
            {
                if(side == ColorBar.Left)
                    _colorBarColumn[(int)side] = _attachedView.LeftColorBar;
                else if (side == ColorBar.Right)
                    _colorBarColumn[(int)side] = _attachedView.RightColorBar;
                else
                {
                    // Any value other than Left or Right returns before the arrays are touched.
                    return;
                }
                //create colorbar, color bar column and callback
                _colorBarColumn[(int)side].Visibility = _useColorBarColumn[(int)side] ? Visibility.Visible : Visibility.Collapsed;

                //remove color callback if draw colorbar is disable
                if (_colorBarCallBack[(int)side] != null && _attachedView.TraceControl != null && _initializedColorCallback[(int)side])
                {
                    // The flag ensures only a callback this class added is removed; together with
                    // the add below, this keeps at most one registration per side.
                    _attachedView.TraceControl.AfterDataRenderCallbacks.Remove(_colorBarCallBack[(int)side]);
                    _initializedColorCallback[(int)side] = false;
                }

                //create callback
                if (_useColorBarColumn[(int)side] && _colorBar[(int)side] == null)
                {
                    // The ColorBarGraph and its callback are created once per side, only while
                    // that side is enabled; later toggles reuse them.
                    _colorBar[(int)side] = new ColorBarGraph(_colorBarColumn[(int)side]);
                    _colorBarCallBack[(int)side] = new ColorBarCallBack(_colorBar[(int)side]);
                }

                // Runs whenever the side has a callback that is not attached, whatever the current
                // enabled flag.
                if (_colorBarCallBack[(int)side] != null && _attachedView.TraceControl != null && !_initializedColorCallback[(int)side])
                {
                    _attachedView.TraceControl.AfterDataRenderCallbacks.Add(_colorBarCallBack[(int)side]);
                    _initializedColorCallback[(int)side] = true;
                }
            }
        }

        /// <summary>
        /// Updates the colors on the speified color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        /// <param name="colorBar">specified color bar</param>
        private void UpdateColorBarColors(Color[] userColors, ColorBar colorBar)
        {
            // Colors for a bar that was never created or is disabled are dropped, and nothing
            // keeps them for later.
            if (_colorBar[(int)colorBar] != null && _useColorBarColumn[(int)colorBar])
            {
                _colorBar[(int)colorBar].UpdateColorBarColors(userColors);
            }
        }

        /// <summary>
        /// Updates the colors on the left color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateLeftColorBarColors(Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Left);
        }

        /// <summary>
        /// Update the colors on the right color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateRightColorBarColors(Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Right);
        }

        /// <summary>
        /// Updates the colors on the speified color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        /// <param name="colorBar">specified color bar</param>
        private void UpdateColorBarColors(Xsa.Presentation.BaseColor.Color[] userColors, ColorBar colorBar)
        {
            // Besides recolouring, this overload keeps the caller's array reference for the side
            // and raises PaletteChangedEvent with it.
            if (_colorBar[(int)colorBar] != null && _useColorBarColumn[(int)colorBar])
            {
                _colorBar[(int)colorBar].UpdateColorBarColors(userColors);
                _userColors[(int)colorBar] = userColors;
                SignalPaletteChanged(colorBar);
            }
        }

        /// <summary>
        /// Updates the colors on the left color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateLeftColorBarColors(Xsa.Presentation.BaseColor.Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Left);
        }

        /// <summary>
        /// Update the colors on the right color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateRightColorBarColors(Xsa.Presentation.BaseColor.Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Right);
        }

        /// <summary>
        /// Updates the colors on the speified color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        /// <param name="colorBar">specified color bar</param>
        private void UpdateColorBarColors(System.Windows.Media.Color[] userColors, ColorBar colorBar)
        {
            // Like the System.Drawing overload, this one neither stores the palette nor raises the
            // event.
            if (_colorBar[(int)colorBar] != null && _useColorBarColumn[(int)colorBar])
            {
                _colorBar[(int)colorBar].UpdateColorBarColors(userColors);
            }
        }

        /// <summary>
        /// Updates the colors on the left color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateLeftColorBarColors(System.Windows.Media.Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Left);
        }

        /// <summary>
        /// Update the colors on the right color bar
        /// </summary>
        /// <param name="userColors">new colors</param>
        public void UpdateRightColorBarColors(System.Windows.Media.Color[] userColors)
        {
            UpdateColorBarColors(userColors, ColorBar.Right);
        }

        /// <summary>
        /// Raised only from SignalPaletteChanged, carrying the BaseColor palette last stored for a
        /// side.
        /// </summary>
        public event ColorArrayEventHandler PaletteChangedEvent;
        public delegate void ColorArrayEventHandler(Xsa.Presentation.BaseColor.Color[] userPalette);

        private void SignalPaletteChanged(ColorBar bar)
        {
            // Nothing is raised until a BaseColor palette has been stored for the side; handlers
            // run synchronously on the caller's thread.
            if (this.PaletteChangedEvent != null && _userColors[(int)bar] != null)
            {
                PaletteChangedEvent(_userColors[(int)bar]);
            }
        }

        /// <summary>
        /// Re-raises the stored left palette. Activated calls this after forcing a color update, so
        /// listeners resynchronize after activation.
        /// </summary>
        public void InitializeLeftPalette()
        {
            SignalPaletteChanged(ColorBar.Left);
        }

        public void InitializeRightPalette()
        {
            SignalPaletteChanged(ColorBar.Right);
        }

        /// <summary>
        /// Sets whether the spectrogram color bar is drawn.
        /// </summary>
        public bool DrawSpectrogramColorBar
        {
            // Write-only; it just stores the flag.
            set { _drawColorBar = value; }
        }
        #endregion

        /// <summary>
        /// Gets or sets whether the trace and/or grid should be redrawn.
        /// </summary>
        public bool DirtyFlag
        {
            // Refresh repaints and clears this flag under the data sync lock when it is set.
            get { return _dirtyFlag; }
            set { _dirtyFlag = value; }
        }

        public virtual double YMinLin
        {
            // For log scale with no normalization the minimum is ref minus scale times divisions.
            // Example: ref -10, 10 per division and ten divisions give -110. For linear scale
            // CalcYAxisMin returns 0.
            get { return GetYAxisMin(); }
        }
        public virtual double YMaxLin
        {
            // Reference level in log scale, converted to volts rms through the input impedance in
            // linear scale; the normalized level plus offset is used when normalization is on.
            get { return GetYAxisMax(); }
        }

        /// <summary>
        /// Gets or sets spectrogram draw engine
        /// </summary>
        public GTCDrawEngineAdapter SpectrogramDrawEngine
        {
            // Getter and setter only store the adapter; nothing else in this class reads it here.
            get { return _gtcAdapter; }
            set { _gtcAdapter = value; }
        }

        #region Display, frequency and time line values

        public BooleanParamValue DefinedLineStateArray0
        {
            // These arrays are sized from the parameter arrays in InitDisplayLines. The fixed
            // indices 0 to 3 need at least four lines.
            get { return _dLineStateArray[0]; }
        }

        public BooleanParamValue DefinedLineStateArray1
        {
            get { return _dLineStateArray[1]; }
        }

        public BooleanParamValue DefinedLineStateArray2
        {
            get { return _dLineStateArray[2]; }
        }

        public BooleanParamValue DefinedLineStateArray3
        {
            get { return _dLineStateArray[3]; }
        }

        public NumericParamValue DefinedLineValueArray0
        {
            get { return _dLineValueArray[0]; }
        }

        public NumericParamValue DefinedLineValueArray1
        {
            get { return _dLineValueArray[1]; }
        }

        public NumericParamValue DefinedLineValueArray2
        {
            get { return _dLineValueArray[2]; }
        }

        public NumericParamValue DefinedLineValueArray3
        {
            get { return _dLineValueArray[3]; }
        }

        /// <summary>
        /// Computed as true only when span is nonzero and that frequency line's state is on.
        /// </summary>
        public ComputedValue<bool> FreqLineStateArray0
        {
            get { return _fLineStateArray[0]; }
        }

        public ComputedValue<bool> FreqLineStateArray1
        {
            get { return _fLineStateArray[1]; }
        }

        public ComputedValue<bool> FreqLineStateArray2
        {
            get { return _fLineStateArray[2]; }
        }

        public ComputedValue<bool> FreqLineStateArray3
        {
            get { return _fLineStateArray[3]; }
        }

        /// <summary>
        /// Label reads "FL" plus the 1-based line number and the formatted value, e.g. "FL1 "
        /// followed by the frequency text.
        /// </summary>
        public NumericParamValue FreqLineValueArray0
        {
            get { return _fLineValueArray[0]; }
        }

        public NumericParamValue FreqLineValueArray1
        {
            get { return _fLineValueArray[1]; }
        }

        public NumericParamValue FreqLineValueArray2
        {
            get { return _fLineValueArray[2]; }
        }

        public NumericParamValue FreqLineValueArray3
        {
            get { return _fLineValueArray[3]; }
        }

        /// <summary>
        /// Computed as true only in zero span (span equal to 0) with that time line's state on.
        /// </summary>
        public ComputedValue<bool> TimeLineStateArray0
        {
            get { return _tLineStateArray[0]; }
        }

        public ComputedValue<bool> TimeLineStateArray1
        {
            get { return _tLineStateArray[1]; }
        }

        public ComputedValue<bool> TimeLineStateArray2
        {
            get { return _tLineStateArray[2]; }
        }

        public ComputedValue<bool> TimeLineStateArray3
        {
            get { return _tLineStateArray[3]; }
        }

        public NumericParamValue TimeLineValueArray0
        {
            get { return _tLineValueArray[0]; }
        }

        public NumericParamValue TimeLineValueArray1
        {
            get { return _tLineValueArray[1]; }
        }

        public NumericParamValue TimeLineValueArray2
        {
            get { return _tLineValueArray[2]; }
        }

        public NumericParamValue TimeLineValueArray3
        {
            get { return _tLineValueArray[3]; }
        }

        #endregion

        #region Value classes for parameter

        public DependencyValue traceUpdateArray
        {
            // Its ChangedAction is OnTraceUpdateChanged, which dims and fixes the x axis of traces
            // whose update flag is off.
            get { return (DependencyValue)Values["traceUpdateArray"]; }
        }

        public DependencyValue traceVisibleArray
        {
            // Its ChangedAction is OnTraceVisibleChanged, which copies each display flag to its
            // trace's IsVisible.
            get { return (DependencyValue)Values["traceVisibleArray"]; }
        }

        public DependencyValue OnTraceLabelUpdate
        {
            // Depends on the detectors, average type and trace math types, and rebuilds each
            // trace's label text when any of them changes.
            get { return (DependencyValue)Values["OnTraceLabelUpdate"]; }
        }

        public EnumParamValue YScaleType
        {
            // Offers LogScale and LinScale, backed by the key that KeyMap gives for YScaleType.
            get { return (EnumParamValue)Values["YScaleType"]; }
        }

        public BooleanParamValue NormalizeState
        {
            get { return (BooleanParamValue)Values["NormalizeState"]; }
        }

        public NumericParamValue NormalizeRefLevel
        {
            // Shown only while normalization is on; ReferenceLevel is shown only while it is off.
            get { return (NumericParamValue)Values["NormalizeRefLevel"]; }
        }

        public NumericParamValue NormalizeRefPosition
        {
            get { return (NumericParamValue)Values["NormalizeRefPosition"]; }
        }

        public DependencyValue OnTraceZoomState
        {
            // Registered only when both TraceZoomState and ZeroSpanBoolean exist; its
            // ChangedAction updates the zoom bar handlers.
            get { return (DependencyValue)Values["OnTraceZoomState"]; }
        }

        public LocalStringValue PeakThresholdAnnotation
        {
            // Filled by UpdatePeakThresholdLines with the threshold text, using A4 format for
            // linear units and F2 otherwise.
            get { return (LocalStringValue)Values["PeakThresholdAnnotation"]; }
        }

        public LocalDoubleValueEx PeakThreshold
        {
            // Holds the threshold converted to the current y scale, so it can be drawn directly on
            // the graph.
            get { return (LocalDoubleValueEx)Values["PeakThreshold"]; }
        }

        public BooleanParamValue PeakThresholdLineState
        {
            // Backed by the key PeakThreshLineState; when this is false, UpdatePeakThresholdLines
            // returns at once.
            get { return (BooleanParamValue)Values["PeakThreshLineState"]; }
        }

        public LocalStringValue PeakExcursionAnnotation
        {
            // The key must match the spelling used when the value is added in Initialize; changing
            // only one of them breaks the lookup.
            get { return (LocalStringValue)Values["PeakExcursionAnnotaion"]; }
        }

        public LocalDoubleValueEx PeakExcursionValue
        {
            // Updated only while PeakExcursionOn is true, which needs both the threshold line
            // state and the excursion state.
            get { return (LocalDoubleValueEx)Values["PeakExcursionValue"]; }
        } 
        #endregion
    }
}
