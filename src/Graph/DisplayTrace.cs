using System;
using System.Collections;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.SA.Hooks;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Graph
{
    /// <summary>
    /// This class is used for transferring an input trace to IDrawEngine 
    /// to let it process and draw on GraphControl.
    /// </summary>
    public class DisplayTrace
    {
        /// <summary>
        /// These buffers are owned by this trace and reused across updates. They are exposed
        /// through BufferArrayX and BufferArrayY after a copying update.
        /// </summary>
        private Array _xBuffer;
        private Array _yBuffer;
        /// <summary>
        /// The field is kept separate so that the setter can also reset IsDrawnOnGraph.
        /// </summary>
        private bool _isVisible;

        #region Public properties

        /// <summary>
        /// The trace number. Usually starts from 1.
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// X-Buffer of the input trace.
        /// The type must be one of the followings:
        ///   - Byte[]
        ///   - Int16[]
        ///   - float[] ¥ Single[]
        ///   - double[]
        /// </summary>
        public IList BufferArrayX { get; set; }

        /// <summary>
        /// Y-Buffer of the input trace.
        /// The type must be one of the followings:
        ///   - PhaseNoiseEntry[]
        ///   - Byte[]
        ///   - Int16[]
        ///   - float[] ¥ Single[]
        ///   - double[]
        /// </summary>
        public IList BufferArrayY { get; set; }

        /// <summary>
        /// Sometimes, the input buffers accommodate more items than the actual trace data.
        /// In such cases, the <see cref="DisplayTraceHandler"/> uses the following property.
        /// This value is also passed to <see cref="LimitLine"/> to let it handle the N-th point 
        /// instead of 0-th point. So all of the LimitLines should have the same BufferInnerOffset
        /// (usually 0).
        /// Default value is 0.
        /// The "N-th" mentioned above is not the data index into <see cref="BufferArrayY"/> but the
        /// data into a <see cref="LimitLine"/>. Optimally it should be 0.
        /// </summary>
        public int BufferInnerOffset { get; set; }

        /// <summary>
        /// The Total number of draw data points in buffer for this trace.
        /// This property can be different from/smaller than
        /// <see cref="DisplayTrace.BufferArrayX"/> and <see cref="DisplayTrace.BufferArrayY"/> length.
        /// Note that, in this case, this property specifies the max draw point number,
        /// not just length of BufferArray.
        /// Therefore, when calibration is turned off, the number of points in this buffer
        /// may exceed this property value.
        /// </summary>
        public int TotalNumberOfPoints { get; set; }

        /// <summary>
        /// The Number of Valid points to draw of data that is in this buffer.
        /// </summary>
        public int ValidNumberOfPoints { get; set; }

        /// <summary>
        /// This property is used when <see cref="DisplayTrace.BufferArrayX"/> is null.
        /// Optional. The value cannot be NaN even when X-Buffer is null.
        /// </summary>
        /// <example>
        /// For example, it can use the Center value if the LO is multiplied.
        /// x = XOffset + (i*spacing);   i = 0 to npoints - 1
        /// </example>
        public double? XStart { get; set; }

        /// <summary>
        /// This property is used when <see cref="DisplayTrace.BufferArrayX"/> is null.
        /// Optional. The value cannot be NaN even when X-Buffer is null.
        /// </summary>
        /// <example>
        /// For example, it can use the Span value if LO is multiplied.
        /// x = XOffset + (i*spacing)
        /// </example>
        public double? XDelta { get; set; }

        /// <summary>
        /// The visibility of this trace.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
                // A visibility change forces a redraw even when the data is unchanged.
                IsDrawnOnGraph = false;
            }
        }

        /// <summary>
        /// When the target trace has been drawn by DrawTracePro, it becomes True.
        /// It remains false as long as Draws are failed or aborted, or there's no
        /// new update of trace data.
        /// </summary>
        public bool IsDrawnOnGraph { get; set; }

        /// <summary>
        /// Whether DisplayTraceHandler manages a internal buffer or not.
        /// DisplayTraceHandler is going to be deprecated shortly.
        /// Please turn this property off to make DisplayTraceControl draw without copying.
        /// </summary>
        public bool Buffered { get; set; }

        /// <summary>
        /// If this property is true, it makes traces look dim.
        /// Default value is false.
        /// </summary>
        public bool IsDim { get; set; }

        /// <summary>
        /// Zi index specifies the piority of showing traces. Higher value
        /// means more visibilities. Setting negative does not work
        /// properly. At least zero should be specified.
        /// Default value is zero.
        /// </summary>
        public int ZIndex { get; set; }

        /// <summary>
        /// An text that will be drawn with TraceDraw tool. 
        /// If the TraceDraw tool is not enabled, this setting will not make any apparent effect.
        /// </summary>
        public string LabelText { get; set; }

        /// <summary>
        /// Set true to let TraceDraw tool fix the X-range.
        /// </summary>
        public bool IsXAxisFixed { get; set; }

        /// <summary>
        /// Set true to let TraceDraw tool fix the Y-range.
        /// </summary>
        public bool IsYAxisFixed { get; set; }

        /// <summary>
        /// Regions that should be drawn.
        ///
        /// If DrawEngineTrace.UsePartialDraw is false, this property will be ignored.
        /// If the Array is null, all points in the Buffer will be drawn.
        /// 
        /// If ZeroSpan does not reset trace accumulator in MeasProc, Draw Engine need to
        /// draw just new acquired data on the old trace data.
        /// It is a little complicated because ZeroSpan is designed by using two buffers.
        /// 
        /// When DrawResetMarker comes, the Graph draws the accumulator buffer from the
        /// beginning (the left side).
        /// If the driver gives this marker and to a complete time but a new marker not arrived yet,
        /// the zero-span measurement just does the work of overwriting like as RTA does.
        /// It always draws the last update region from the top of the Graph.
        /// However, In some cases, this region is larger than new acquired data.
        /// This is because that the driver does not know how many points to be drawn.
        /// They just do as above, which is constant with today's driver specs.
        /// 
        /// The last accumulator buffer points are counted by the following expression (overlap is not taken):
        ///   X = T / (s * r)
        ///     where T is a time between the begining of the last accumulation and now
        ///           s is span (unused here r is sweep rate and they are same if LO is not multiplied)
        ///           r is a sweep time
        /// 
        /// And GraphControl knows the beginning and last sweep time but DrawResetMarker.
        /// 
        /// If Driver does not give a new marker when the data buffer stopped accumulating,
        /// the graph draws the new acquired data from the end to the beginning way (the right side).
        /// This region is calucated by the following expression (overlap is not taken either):
        ///   X = P / (s * r)
        ///     where P is Points after Acquired
        /// 
        /// The point here is that the actual accumulation region may be narrower than the region
        /// the Graph assumes due to the driver specs. We solve it calculating the region
        /// as the intersection of the measured available data region and the actual accumulated
        /// data region guessed by the driver.
        /// </summary>
        public int[] DisplayRegions { get; set; }

        /// <summary>
        /// Trace Limit Type.
        /// </summary>
        public LimitType LimitType { get; set; }

        /// <summary>
        /// Limit trace number, that is set on the Limit Editor, if the LimitType is LimitType.Bar.
        /// This property defines the number of upper limit.
        /// It is not relative to <see cref="Number"/>, but to LimitControl.
        /// If null is specified, the trace is treated as an ordinary trace
        /// even when LimitType is LimitType.Bar.
        /// </summary>
        public int? LimitTraceNumberUpper { get; set; }

        /// <summary>
        /// Limit trace number, that is set on the Limit Editor, if the LimitType is LimitType.Bar.
        /// This property defines the number of lower limit.
        /// It is not relative to <see cref="Number"/>, but to LimitControl.
        /// If null is specified, the trace is treated as an ordinary trace
        /// even when LimitType is LimitType.Bar.
        /// </summary>
        public int? LimitTraceNumberLower { get; set; }

        /// <summary>
        /// Margin upper limit trace number, that is set on the Margin Editor,
        /// if the <see cref="DisplayTrace.LimitType"/> is <see cref="LimitType.Bar"/>.
        /// This property defines the number of upper margin limit.
        /// It is not relative to <see cref="Number"/>, but to MarginControl.
        /// If null is specified, the trace is treated as an ordinary trace
        /// even when LimitType is LimitType.Bar.
        /// </summary>
        public int? MarginTraceNumberUpper { get; set; }

        /// <summary>
        /// Margin lower limit trace number, that is set on the Margin Editor,
        /// if the <see cref="DisplayTrace.LimitType"/> is <see cref="LimitType.Bar"/>.
        /// This property defines the number of lower margin limit.
        /// It is not relative to <see cref="Number"/>, but to MarginControl.
        /// If null is specified, the trace is treated as an ordinary trace
        /// even when LimitType is LimitType.Bar.
        /// </summary>
        public int? MarginTraceNumberLower { get; set; }

        /// <summary>
        /// Updating a trace means this handler rewrites data into the internal buffer and
        /// sets the IsDrawnOnGraph property false.
        /// In general, the GraphControl pulls the trace data from outside and the DisplayTraceHandler
        /// stores the traces. During measurements, they are always updated, therefore IsDrawnOnGraph
        /// usually be false means that DisplayTraceHandler got data. With this interface the GraphControl
        /// can get the state of the DisplayTraceHanlder.
        /// </summary>
        public IDrawEngineTraceHandler DrawEngineTraceHandler { get; protected set; }

        #endregion Public properties

        /// <summary>
        /// Every trace gets its own handler. PrepareResources and ReleaseResources only forward to
        /// it while it is a DisplayTraceHandler.
        /// </summary>
        public DisplayTrace(int traceNumber)
        {
            Number = traceNumber;
            DrawEngineTraceHandler = new DisplayTraceHandler();
        }

        /// <summary>
        /// Called when the drawing area become ready.
        /// </summary>
        public void PrepareResources()
        {
            // The handler is settable by derived classes. Any other handler type makes this call
            // do nothing.
            var handler = DrawEngineTraceHandler as DisplayTraceHandler;
            handler?.PrepareResources();
        }

        /// <summary>
        /// Called when the drawing area become inactive.
        /// </summary>
        public void ReleaseResources()
        {
            // The handler is settable by derived classes. Any other handler type makes this call
            // do nothing.
            var handler = DrawEngineTraceHandler as DisplayTraceHandler;
            handler?.ReleaseResources();
        }

        /// <summary>
        /// In order to reduce memory copy as much as possible, this method has several overloaded methods to handle
        /// various arrays and buffers some of which we developed recently are native-aware types.
        /// </summary>
        /// <param name="traceDataY">
        /// Inside of this method, it will be copied into an internal buffer when <see cref="DisplayTrace.Buffered"/>
        /// is true.
        /// </param>
        /// <param name="validNumPoints"></param>
        public void Update(SAListValue traceDataY, int validNumPoints)
        {
            // This overload takes the whole list length as the total. Other overloads also cap the
            // total by a caller-supplied count.
            TotalNumberOfPoints = traceDataY.Length;
            // The valid count is clamped so it can never exceed the total, even if the caller
            // passes a larger value.
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                // Only the valid points are copied. Slots between ValidNumberOfPoints and
                // TotalNumberOfPoints keep whatever a previous update left in the reused buffer.
                CopyBuffer(traceDataY.HookBuffer, traceDataY.HookOffset, _yBuffer, 0, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
                // The copy starts at index 0 of the internal buffer, so the source offset no
                // longer applies.
                BufferInnerOffset = 0;
            }
            else
            {
                // No copy is made. The caller's hook buffer is drawn in place, starting at
                // HookOffset, so it must stay unchanged until the draw has happened.
                BufferArrayY = traceDataY.HookBuffer;
                BufferInnerOffset = traceDataY.HookOffset;
            }

            // X is cleared, so positions come from XStart and XDelta. Here both are null as well,
            // leaving the X layout to the draw engine.
            BufferArrayX = null;
            XStart = null;
            XDelta = null;
            // Each update marks the trace as needing a redraw. The draw side sets this back to
            // true once the trace has been drawn.
            IsDrawnOnGraph = false;
        }

        public void Update(double[] traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue, double? xStart = null, double? xDelta = null)
        {
            // With the default int.MaxValue, the total is simply the array length.
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                // Array.Copy copies only the valid prefix. The remaining points up to the total
                // are left over from earlier data.
                Array.Copy(traceDataY, _yBuffer, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
            }
            else
            {
                // In unbuffered mode the caller's array is referenced directly, so later writes to
                // it show up on the next draw.
                BufferArrayY = traceDataY;
            }
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = xStart;
            XDelta = xDelta;
            IsDrawnOnGraph = false;
        }

        public void Update(NativeArray<double> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue, double? xStart = null, double? xDelta = null)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
            }
            else
            {
                BufferArrayY = traceDataY;
            }
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = xStart;
            XDelta = xDelta;
            IsDrawnOnGraph = false;
        }

        public void Update(float[] traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue, double? xStart = null, double? xDelta = null)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<float>(TotalNumberOfPoints);
                Array.Copy(traceDataY, _yBuffer, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
            }
            else
            {
                BufferArrayY = traceDataY;
            }
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = xStart;
            XDelta = xDelta;
            IsDrawnOnGraph = false;
        }

        public void Update(NativeArray<float> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue, double? xStart = null, double? xDelta = null)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<float>(TotalNumberOfPoints);
                CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
            }
            else
            {
                BufferArrayY = traceDataY;
            }
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = xStart;
            XDelta = xDelta;
            IsDrawnOnGraph = false;
        }

        public void Update(SpannedArray<double> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // Native and spanned sources are always copied into managed buffers, regardless of
            // Buffered.
            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(DoubleArray traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(NativeArray<double> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            BufferArrayX = null;
            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(SpannedArray<float> traceDataX, SpannedArray<float> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue)
        {
            // The check only runs in debug builds. In release builds a length mismatch is
            // tolerated by taking the shorter length below.
            AssertUtil.DebugAssert("DisplayTrace.Update()", traceDataX.Length == traceDataY.Length,
                "Lengths of traceDataX and TraceDataY are not same");

            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // Float buffers are requested here. A switch from a double trace reallocates both
            // buffers.
            AllocateBuffer<float>(TotalNumberOfPoints);
            CopyBuffer(traceDataX, _xBuffer, ValidNumberOfPoints);
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(NativeArray<float> traceDataX, NativeArray<float> traceDataY, int validNumPoints, int totalNumPoints = int.MaxValue)
        {
            AssertUtil.DebugAssert("DisplayTrace.Update()", traceDataX.Length == traceDataY.Length,
                "Lengths of traceDataX and TraceDataY are not same");

            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            AllocateBuffer<float>(TotalNumberOfPoints);
            CopyBuffer(traceDataX, _xBuffer, ValidNumberOfPoints);
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(float[] traceDataX, float[] traceDataY, int validNumPoints)
        {
            // When either array is null, the call returns early and every previous trace state,
            // including IsDrawnOnGraph, is left as it was.
            if (traceDataX == null || traceDataY == null)
            {
                return;
            }
            AssertUtil.DebugAssert("DisplayTrace.Update()", traceDataX.Length == traceDataY.Length,
                "Lengths of traceDataX and TraceDataY are not same");
            
            TotalNumberOfPoints = Math.Min(traceDataX.Length, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);
            
            // This overload never copies, even when Buffered is true, so the caller owns both
            // arrays for as long as they are displayed.
            BufferArrayX = traceDataX;
            BufferArrayY = traceDataY;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        public void Update(NativeSingleListValue traceDataY, double xstart, double xdelta, int validNumPoints)
        {
            TotalNumberOfPoints = traceDataY.Length;
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                CopyBuffer(traceDataY.HookBuffer, traceDataY.HookOffset, _yBuffer, 0, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
                BufferInnerOffset = 0;
            }
            else
            {
                BufferArrayY = traceDataY.HookBuffer;
                BufferInnerOffset = traceDataY.HookOffset;
            }

            // The start and step define X for every point, because no X buffer is supplied.
            XStart = xstart;
            XDelta = xdelta;
            BufferArrayX = null;
            IsDrawnOnGraph = false;
        }

        public void Update(SAListValue traceDataY, double xstart, double xdelta, int validNumPoints)
        {
            TotalNumberOfPoints = traceDataY.Length;
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                CopyBuffer(traceDataY.HookBuffer, traceDataY.HookOffset, _yBuffer, 0, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
                BufferInnerOffset = 0;
            }
            else
            {
                BufferArrayY = traceDataY.HookBuffer;
                BufferInnerOffset = traceDataY.HookOffset;
            }

            XStart = xstart;
            XDelta = xdelta;
            BufferArrayX = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// If the trace is buffered, this method copy data from these arrays to internal arrays automatically
        /// and copies the reference.
        ///
        /// If the trace is not buffered, the user are responsible to manage copying.
        ///
        /// The most fundamental difference of DisplayTrace between the buffered one and the non-buffered one
        /// is that the non-buffered trace utilizes <see cref="DisplayTrace.BufferInnerOffset"/>
        /// </summary>
        /// <param name="traceDataY"></param>
        /// <param name="traceDataX"></param>
        /// <param name="validNumPoints"></param>
        /// <param name="totalNumPoints"></param>
        public void Update(SAListValue traceDataX, SAListValue traceDataY, int validNumPoints, int totalNumPoints)
        {
            // The count is capped by the shorter of the two lists, so X and Y never disagree on
            // how many points exist.
            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                CopyBuffer(traceDataY.HookBuffer, traceDataY.HookOffset, _yBuffer, 0, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
                CopyBuffer(traceDataX.HookBuffer, traceDataX.HookOffset, _xBuffer, 0, ValidNumberOfPoints);
                BufferArrayX = _xBuffer;
                BufferInnerOffset = 0;
            }
            else
            {
                BufferArrayX = traceDataX.HookBuffer;
                BufferArrayY = traceDataY.HookBuffer;
                // In the unbuffered path only the Y hook offset is published. X is read from its
                // own hook buffer at that same offset, so both lists must share one offset for
                // points to line up.
                BufferInnerOffset = traceDataY.HookOffset;
            }

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// Please refer to <see cref="DisplayTrace.Update(Keysight.SA.Data.SAListValue, Keysight.SA.Data.SAListValue, int, int)"/> for the detail.
        /// </summary>
        /// <param name="traceDataY"></param>
        /// <param name="xstart"></param>
        /// <param name="xdelta"></param>
        /// <param name="validNumPoints"></param>
        /// <param name="totalNumPoints"></param>
        public void Update(SAListValue traceDataY, double xstart, double xdelta, int validNumPoints, int totalNumPoints)
        {
            // This overload is like the earlier SAListValue overload that takes xstart and xdelta,
            // but the total is further limited by totalNumPoints.
            TotalNumberOfPoints = Math.Min(totalNumPoints, traceDataY.Length);
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                CopyBuffer(traceDataY.HookBuffer, traceDataY.HookOffset, _yBuffer, 0, ValidNumberOfPoints);
                BufferArrayY = _yBuffer;
                BufferInnerOffset = 0;
            }
            else
            {
                BufferArrayY = traceDataY.HookBuffer;
                BufferInnerOffset = traceDataY.HookOffset;
            }

            XStart = xstart;
            XDelta = xdelta;
            BufferArrayX = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// This handler copies given buffers to its local buffer and uses them
        /// for drawing.
        /// </summary>
        /// <param name="traceDataX">X-points. If there is no offset, this array can be referred directly.</param>
        /// <param name="traceDataY">Y-points</param>
        /// <param name="validNumPoints">
        /// You need to set this property to a smaller value
        /// than total number of points when the buffers have extra spaces.
        /// </param>
        /// <param name="totalNumPoints">
        /// Should be a smaller value than real allocated data space
        /// </param>
        /// <param name="xOffset">
        /// x offset value.
        /// If there is no offset, you can set this 0 for faster processing.
        /// </param>
        public void Update(double[] traceDataX, double[] traceDataY, int validNumPoints, int totalNumPoints,
            double xOffset = 0)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            if (Buffered)
            {
                AllocateBuffer<double>(TotalNumberOfPoints);
                // A zero offset takes the fast block copy. Any other offset is added point by
                // point while copying.
                if (xOffset != 0)
                {
                    for (int i = 0; i < ValidNumberOfPoints; ++i)
                    {
                        // SetValue is used because _xBuffer is typed as Array. The buffer is
                        // allocated as double[] just above.
                        _xBuffer.SetValue(traceDataX[i] + xOffset, i);
                    }
                }
                else
                {
                    Array.Copy(traceDataX, _xBuffer, ValidNumberOfPoints);
                }
                Array.Copy(traceDataY, _yBuffer, ValidNumberOfPoints);
                BufferArrayX = _xBuffer;
                BufferArrayY = _yBuffer;
            }
            else
            {
                // In unbuffered mode xOffset is ignored and X values are used exactly as given.
                BufferArrayX = traceDataX;
                BufferArrayY = traceDataY;
            }
            BufferInnerOffset = 0;

            // XStart and XDelta are cleared because explicit X values now define positions.
            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// The same as 
        /// <see cref="DisplayTrace.Update(double[], double[], int, int, double)"/>
        /// but this overloaded method takes SpannedArray.
        /// </summary>
        /// <param name="traceDataX"></param>
        /// <param name="traceDataY"></param>
        /// <param name="validNumPoints"></param>
        /// <param name="totalNumPoints"></param>
        /// <param name="xOffset"></param>
        public void Update(double[] traceDataX, SpannedArray<double> traceDataY, int validNumPoints, int totalNumPoints,
            double xOffset = 0)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // Spanned Y data forces a copy, so X is copied as well to keep both in one pair of
            // internal buffers.
            AllocateBuffer<double>(TotalNumberOfPoints);
            BufferInnerOffset = 0;
            if (xOffset != 0)
            {
                for (int i = 0; i < ValidNumberOfPoints; ++i)
                {
                    _xBuffer.SetValue(traceDataX[i] + xOffset, i);
                }
            }
            else
            {
                Array.Copy(traceDataX, _xBuffer, ValidNumberOfPoints);
            }
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// The same as 
        /// <see cref="DisplayTrace.Update(double[], double[], int, int, double)"/>
        /// but this overloaded method takes <see cref="NativeArray"/>.
        /// </summary>
        /// <param name="traceDataX"></param>
        /// <param name="traceDataY"></param>
        /// <param name="validNumPoints"></param>
        /// <param name="totalNumPoints"></param>
        /// <param name="xOffset"></param>
        public void Update(double[] traceDataX, DoubleArray traceDataY, int validNumPoints, int totalNumPoints,
            double xOffset = 0.0)
        {
            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(traceDataX.Length, traceDataY.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // DoubleArray Y data forces a copy, so X is copied alongside it.
            AllocateBuffer<double>(TotalNumberOfPoints);
            if (xOffset != 0)
            {
                for (int i = 0; i < ValidNumberOfPoints; ++i)
                {
                    _xBuffer.SetValue(traceDataX[i] + xOffset, i);
                }
            }
            else
            {
                Array.Copy(traceDataX, _xBuffer, ValidNumberOfPoints);
            }
            CopyBuffer(traceDataY, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// This method copies the given ArraySegmentEx and SpannedArray into the internal buffers.
        /// </summary>
        public void Update(ArraySegmentEx<double> x, SpannedArray<float> y, int validNumPoints, int totalNumPoints)
        {
            AssertUtil.DebugAssert("DisplayTrace.Update()", x.Length == y.Length,
                "Lengths of trace X and trace Y are not the same");

            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(x.Length, y.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // A double buffer is used for both X and Y, so the float Y values are widened on copy.
            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(x, _xBuffer, ValidNumberOfPoints);
            CopyBuffer(y, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// This method copies the given ArraySegmentEx instances into the internal buffers.
        /// </summary>
        public void Update(ArraySegmentEx<double> x, ArraySegmentEx<float> y, int validNumPoints, int totalNumPoints)
        {
            AssertUtil.DebugAssert("DisplayTrace.Update()", x.Length == y.Length,
                "Lengths of trace X and trace Y are not the same");

            TotalNumberOfPoints = Math.Min(totalNumPoints, Math.Min(x.Length, y.Length));
            ValidNumberOfPoints = Math.Min(validNumPoints, TotalNumberOfPoints);

            // As above, the float Y values are stored into double buffers.
            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(x, _xBuffer, ValidNumberOfPoints);
            CopyBuffer(y, _yBuffer, ValidNumberOfPoints);
            BufferArrayX = _xBuffer;
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;

            XStart = null;
            XDelta = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// This method is specialized to a partial spectrum draw scenario in which the data
        /// acquired last are drawn on left portion of the graph screen.
        /// </summary>
        /// <param name="traceY"></param>
        /// <param name="xDelta"></param>
        /// <param name="numOfAcqPoints"></param>
        /// <param name="xRefOffset"></param>
        public void UpdatePartialTraceLatestAnchorLeft(SAListValue traceY, double xDelta,
            int numOfAcqPoints, int xRefOffset)
        {
            // The window ends at the end of the trace, then shifts by xRefOffset. For example,
            // HookOffset 0, Length 1000, numOfAcqPoints 200 and xRefOffset 0 give offset 800, so
            // points 800..999 are copied.
            int offset = traceY.HookOffset + traceY.Length - Math.Min(numOfAcqPoints, traceY.Length) + xRefOffset;
            // Total and valid are the same here because only the freshly acquired points are kept,
            // capped at the trace length.
            TotalNumberOfPoints = ValidNumberOfPoints = Math.Min(numOfAcqPoints, traceY.Length);

            // This path always copies, whatever Buffered says, so BufferInnerOffset is not used to
            // index into the source.
            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(traceY.HookBuffer, offset, _yBuffer, 0, ValidNumberOfPoints);
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;
            // The last drawable index is pulled left by xRefOffset. For example, 200 points with
            // xRefOffset 0 give regions {0, 199}, and with xRefOffset 10 they give {0, 189}.
            DisplayRegions = new []{0, ValidNumberOfPoints - xRefOffset - 1};

            XStart = null;
            XDelta = xDelta;
            BufferArrayX = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// This method is specialized to a partial spectrum draw scenario in which the data
        /// acquired last are drawn on right portion of the graph screen.
        /// </summary>
        /// <param name="traceY"></param>
        /// <param name="xDelta"></param>
        /// <param name="numPointsOnScreen">
        /// It is a number of points for visible portion to draw per mode.
        /// </param>
        /// <param name="numOfAcqPoints">Number of points acquired.</param>
        /// <param name="xRefOffset">X reference offset.</param>
        public void UpdatePartialTraceLatestAnchorRight(SAListValue traceY, double xDelta, int numPointsOnScreen,
            int numOfAcqPoints, int xRefOffset)
        {
            // The window is sized to the visible portion rather than to the acquired count. For
            // example, Length 1000, numPointsOnScreen 500 and xRefOffset 0 give offset 500, so the
            // last 500 points are copied.
            int offset = traceY.HookOffset + traceY.Length - Math.Min(numPointsOnScreen, traceY.Length) + xRefOffset;
            TotalNumberOfPoints = ValidNumberOfPoints = Math.Min(numPointsOnScreen, traceY.Length);

            // This path always copies, whatever Buffered says.
            AllocateBuffer<double>(TotalNumberOfPoints);
            CopyBuffer(traceY.HookBuffer, offset, _yBuffer, 0, ValidNumberOfPoints);
            BufferArrayY = _yBuffer;
            BufferInnerOffset = 0;
            // Only the newest points at the right end are marked for drawing. For example, 500 on
            // screen with 200 acquired and xRefOffset 0 give {300, 499}. Math.Max keeps the start
            // at 0 when more points were acquired than fit on screen.
            DisplayRegions = new []{Math.Max(0, numPointsOnScreen - numOfAcqPoints - xRefOffset), ValidNumberOfPoints - 1};

            XStart = null;
            XDelta = xDelta;
            BufferArrayX = null;
            IsDrawnOnGraph = false;
        }

        /// <summary>
        /// Both buffers are always replaced together with the same element type and length, so
        /// checking _xBuffer alone tells whether _yBuffer also fits. They are only reallocated when
        /// the element type changes or the request grows; a smaller request reuses the larger
        /// arrays. Consumers must therefore rely on TotalNumberOfPoints and ValidNumberOfPoints,
        /// not on the buffer length.
        /// </summary>
        private void AllocateBuffer<T>(int capacity)
        {
            // A type switch between double and float, or a larger capacity, drops both old arrays.
            // Any BufferArrayX or BufferArrayY reference handed out earlier keeps pointing at the
            // old arrays.
            if (_xBuffer is T[] && _xBuffer.Length >= capacity)
            {
                return;
            }

            _xBuffer = new T[capacity];
            _yBuffer = new T[capacity];
        }

        /// <summary>
        /// This is a generic element-by-element copy through IList, used for hook buffers whose
        /// element type is only known at runtime. The source is read from srcIndex for length
        /// items, and the destination is written from destIndex.
        /// </summary>
        private static void CopyBuffer(IList src, int srcIndex, IList dest, int destIndex, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                dest[destIndex++] = src[srcIndex++];
            }
        }

        private static void CopyBuffer<T>(SpannedArray<T> src, IList dest, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                dest[i] = src[i];
            }
        }

        private static void CopyBuffer(DoubleArray src, IList dest, int length)
        {
            for (int i = 0; i < length; ++i)
            {
                dest[i] = src[i];
            }
        }

        private static void CopyBuffer(NativeArray<double> src, IList dest, int length)
        {
            // The source is locked while reading so that other code locking the same SyncRoot
            // cannot change it mid-copy.
            lock (src.SyncRoot)
            {
                for (int i = 0; i < length; ++i)
                {
                    dest[i] = src.At(i);
                }
            }
        }

        private static void CopyBuffer(SingleArray src, IList dest, int length)
        {
            // The source is held under its SyncRoot for the whole copy.
            lock (src.SyncRoot)
            {
                for (int i = 0; i < length; ++i)
                {
                    dest[i] = src.At(i);
                }
            }
        }

        private static void CopyBuffer(NativeArray<float> src, IList dest, int length)
        {
            // The source is held under its SyncRoot for the whole copy.
            lock (src.SyncRoot)
            {
                for (int i = 0; i < length; ++i)
                {
                    dest[i] = src.At(i);
                }
            }
        }

        private static void CopyBuffer<T>(ArraySegmentEx<T> src, IList dest, int length)
        {
            // The segment is held under its SyncRoot for the whole copy.
            lock (src.SyncRoot)
            {
                for (int i = 0; i < length; ++i)
                {
                    dest[i] = src[i];
                }
            }
        }
    }
}
