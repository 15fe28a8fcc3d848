/*
 * Default trace handler that copies a DisplayTrace's limit and margin links and its Y data into
 * the draw engine slot with the same index. Update sets limit properties first and data second.
 * Data is sent only while the trace's IsDrawnOnGraph flag is false, and the flag is then set, so
 * the trace's owner must clear it for new data to appear. Float buffers longer than 3000 points
 * may be decimated into a buffer that the handler owns and reuses; ReleaseResources frees the
 * native variant.
 */
using System;
using System.Linq;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Graph;
using Agilent.SA.Dsp;
using Agilent.SA.Utils;

namespace Xsa.Presentation.Graph
{
    class DisplayTraceHandler : IDrawEngineTraceHandler
    {
        /// <summary>
        /// Upper bound on the points sent to the engine when auto-decimation is on, and the size of
        /// both decimation buffers; decimation only starts when a trace has more points than this.
        /// </summary>
        private const int LengthAfterDecimation = 3000;
        /// <summary>
        /// Managed output buffer for decimation, allocated on first use and reused for every later
        /// update through this handler.
        /// </summary>
        float[] _yPosAfterDecimation;
        /// <summary>
        /// Native counterpart of the buffer above, used for NativeArray traces; it stays allocated
        /// until ReleaseResources disposes it.
        /// </summary>
        NativeArray<float> _nativeYPosAfterDecimation;

        public virtual void Setup(DrawEngineAdapter wrapper)
        {
            //intentionally left blank
        }

        public virtual void Update(DrawEngineAdapter wrapper, int traceIndex)
        {
            // The helper is disposed when both steps finish, even if one of them throws.
            using (new DrawEngineRefreshHelper(wrapper.DrawEngine))
            {
                UpdateLimitTraceProperties(wrapper, traceIndex);
                UpdateTraceData(wrapper, traceIndex);
            }
        }

        private void UpdateLimitTraceProperties(DrawEngineAdapter wrapper, int index)
        {
            DisplayTrace trace = wrapper.Traces[index];
            // -1 means no linked trace; resetting before checking means a link cleared on the
            // trace does not linger from an earlier update.
            wrapper.DrawEngine.CData[index].AltLimitTraceLower = -1;
            wrapper.DrawEngine.CData[index].AltLimitTraceUpper = -1;
            if (trace.LimitTraceNumberUpper != null)
            {
                wrapper.DrawEngine.CData[index].AltLimitTraceUpper = trace.LimitTraceNumberUpper.Value;
            }
            if (trace.LimitTraceNumberLower != null)
            {
                wrapper.DrawEngine.CData[index].AltLimitTraceLower = trace.LimitTraceNumberLower.Value;
            }

            wrapper.DrawEngine.CData[index].MgnTraceLower = -1;
            wrapper.DrawEngine.CData[index].MgnTraceUpper = -1;
            if (trace.MarginTraceNumberUpper != null)
            {
                wrapper.DrawEngine.CData[index].MgnTraceUpper = trace.MarginTraceNumberUpper.Value;
            }
            if (trace.MarginTraceNumberLower != null)
            {
                wrapper.DrawEngine.CData[index].MgnTraceLower = trace.MarginTraceNumberLower.Value;
            }
        }

        private void UpdateTraceData(DrawEngineAdapter wrapper, int index)
        {
            DisplayTrace trace = wrapper.Traces[index];
            // Once drawn, the trace's data is not sent again until something clears
            // IsDrawnOnGraph.
            if (!trace.IsDrawnOnGraph)
            {
                wrapper.DrawEngine.CData[index].XFirst = trace.XStart ?? wrapper.XAxisMin;
                // Without an explicit step, the points are spread evenly over the visible axis:
                // for example, an axis from 0 to 1000 with 1001 points gives a step of 1.
                wrapper.DrawEngine.CData[index].XDelta = trace.XDelta ?? ((wrapper.XAxisMax - wrapper.XAxisMin) / (trace.TotalNumberOfPoints - 1));
                wrapper.DrawEngine.CData[index].DispRegions = trace.DisplayRegions;

                float[] dataYFloat = trace.BufferArrayY as float[];
                double[] dataYDouble = trace.BufferArrayY as double[];
                NativeArray<float> nativeDataYFloat = trace.BufferArrayY as NativeArray<float>;
                NativeArray<double> nativeDataYDouble = trace.BufferArrayY as NativeArray<double>;

                // Float arrays and native float arrays go through the decimating path, and double
                // arrays are sent as they are; a buffer of any other type sends no data, yet the
                // flag below is still set.
                if (dataYFloat != null)
                {
                    UpdateFloatArrayTrace(wrapper, index, trace, dataYFloat);
                }
                else if (dataYDouble != null)
                {
                    UpdateDoubleArrayTrace(wrapper, index, trace, dataYDouble);
                }
                else if (nativeDataYFloat != null)
                {
                    UpdateFloatArrayTrace(wrapper, index, trace, nativeDataYFloat);
                }
                trace.IsDrawnOnGraph = true;
            }
        }

        private void UpdateFloatArrayTrace(DrawEngineAdapter wrapper, int index, DisplayTrace trace, float[] dataYFloat)
        {
            int numPoints = trace.TotalNumberOfPoints;
            int bufferOffset = trace.BufferInnerOffset;
            // Decimation needs auto-decimation enabled and more than 3000 points; otherwise the
            // whole range is sent, starting at the trace's own inner offset.
            if ( wrapper.IsAutoDecimation && (trace.TotalNumberOfPoints > LengthAfterDecimation) )
            {
                double xFirst = wrapper.DrawEngine.CData[index].XFirst;
                double xDelta = wrapper.DrawEngine.CData[index].XDelta;
                double xRange = wrapper.XAxisMax - wrapper.XAxisMin;

                // A step this close to zero leaves no usable X spacing, so no data is sent for
                // this update.
                if (Math.Abs(xDelta) < Single.Epsilon)
                {
                    return;
                }

                // The returned offset is added to XFirst below and is also converted into a sample
                // count, and ActualNumPoints is how many source samples get decimated.
                GraphUtils.DecimationParameters decimationParameters = GraphUtils.GetDecimationParameters(xFirst, xDelta,
                trace.TotalNumberOfPoints, wrapper.XAxisMin, xRange);

                //Allocating memory at the first time
                if (_yPosAfterDecimation == null)
                {
                    _yPosAfterDecimation = new float[LengthAfterDecimation];
                }
                // The X offset becomes a sample index by dividing it by the step and rounding, and
                // that index is added to the inner offset: with a step of 0.5 and an offset of 10,
                // decimation starts 20 samples past BufferInnerOffset.
                double maxCompressionFactor;

                // in order to speed up DecimateKeepMaxMin, input array is pinned while it is being run
                int actualPointsAfterDecimation = MathUtilities.DecimateKeepMaxMin(dataYFloat,
                trace.BufferInnerOffset + Convert.ToInt32((decimationParameters.DecimationOffset / xDelta)),
                decimationParameters.ActualNumPoints, _yPosAfterDecimation, 0, _yPosAfterDecimation.Length,
                out maxCompressionFactor);
                // Factors below 1 are raised to 1 so the X step never shrinks; for example, a
                // reported factor of 4 turns a step of 0.5 into 2, so fewer points still span the
                // same X range.
                maxCompressionFactor = ((maxCompressionFactor < 1) ? 1 : maxCompressionFactor);

                wrapper.DrawEngine.CData[index].XFirst += decimationParameters.DecimationOffset;
                wrapper.DrawEngine.CData[index].XDelta *= maxCompressionFactor;

                dataYFloat = _yPosAfterDecimation;

                numPoints = actualPointsAfterDecimation;
                bufferOffset = 0;
            }

            // Values for numPoints, bufferOffset, and trace.DisplayRegions are passed here from the settings above.
            if (numPoints > 0)
            {
                // Constellation traces also send their X buffer, cast to float[], while other
                // traces send Y only, spaced by XFirst and XDelta.
                ConstellationTrace constellationTrace = trace as ConstellationTrace;
                //Draw display traces
                if (constellationTrace != null)
                {
                    wrapper.DrawEngine.CData[index].DataXYSet(null, (float[])trace.BufferArrayX, dataYFloat, numPoints, bufferOffset);
                }
                else
                {
                    wrapper.DrawEngine.CData[index].DataSet(dataYFloat, false, false, numPoints, bufferOffset);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the float[] overload for a NativeArray buffer; the engine
        /// receives the array's handle and length, and data is only set when the array is not
        /// empty.
        /// </summary>
        private void UpdateFloatArrayTrace(DrawEngineAdapter wrapper, int index, DisplayTrace trace, NativeArray<float> dataYFloat)
        {
            int numPoints = trace.TotalNumberOfPoints;
            int bufferOffset = trace.BufferInnerOffset;
            if (wrapper.IsAutoDecimation && (trace.TotalNumberOfPoints > LengthAfterDecimation))
            {
                double xFirst = wrapper.DrawEngine.CData[index].XFirst;
                double xDelta = wrapper.DrawEngine.CData[index].XDelta;
                double xRange = wrapper.XAxisMax - wrapper.XAxisMin;

                if (Math.Abs(xDelta) < Single.Epsilon)
                {
                    return;
                }

                GraphUtils.DecimationParameters decimationParameters = GraphUtils.GetDecimationParameters(xFirst, xDelta,
                trace.TotalNumberOfPoints, wrapper.XAxisMin, xRange);

                //Allocating memory at the first time
                if (_nativeYPosAfterDecimation == null)
                {
                    // Allocated once and kept until ReleaseResources disposes it; after that, the
                    // next decimation allocates a new one.
                    _nativeYPosAfterDecimation = new NativeArray<float>(LengthAfterDecimation);
                }
                double maxCompressionFactor;

                // in order to speed up DecimateKeepMaxMin, input array is pinned while it is being run
                int actualPointsAfterDecimation = MathUtilities.DecimateKeepMaxMin(dataYFloat,
                trace.BufferInnerOffset + Convert.ToInt32((decimationParameters.DecimationOffset / xDelta)),
                decimationParameters.ActualNumPoints, _nativeYPosAfterDecimation, 0, _nativeYPosAfterDecimation.Length,
                out maxCompressionFactor);
                maxCompressionFactor = ((maxCompressionFactor < 1) ? 1 : maxCompressionFactor);

                wrapper.DrawEngine.CData[index].XFirst += decimationParameters.DecimationOffset;
                wrapper.DrawEngine.CData[index].XDelta *= maxCompressionFactor;

                dataYFloat = _nativeYPosAfterDecimation;

                numPoints = actualPointsAfterDecimation;
                bufferOffset = 0;
            }

            // Values for numPoints, bufferOffset, and trace.DisplayRegions are passed here from the settings above.
            if (numPoints > 0 && dataYFloat.Length > 0)
            {
                ConstellationTrace constellationTrace = trace as ConstellationTrace;
                //Draw display traces
                if (constellationTrace != null)
                {
                    AssertUtil.DebugAssert("DataXYSet doesn't support NativeArray's yet. Support TBD", false);
                }
                else
                {
                    wrapper.DrawEngine.CData[index].DataSet(dataYFloat.Handle, dataYFloat.Length, false, false, numPoints, bufferOffset);
                }
            }

        }

        /// <summary>
        /// Double data is never decimated: all points from the inner offset are sent, with X values
        /// only when the trace has an X buffer, which must then be a double[].
        /// </summary>
        private void UpdateDoubleArrayTrace(DrawEngineAdapter wrapper, int index, DisplayTrace trace, double[] dataYDouble)
        {
            if (trace.BufferArrayX == null)
            {
                wrapper.DrawEngine.CData[index].DataSet(dataYDouble, false, false, trace.TotalNumberOfPoints, trace.BufferInnerOffset);
            }
            else
            {
                double[] dataXDouble = (double[])(trace.BufferArrayX);
                wrapper.DrawEngine.CData[index].DataXYSet(dataXDouble, dataYDouble, null, trace.TotalNumberOfPoints, trace.BufferInnerOffset);
            }
        }

        public void PrepareResources() { }

        /// <summary>
        /// Only the native buffer needs explicit disposal; the managed buffer is kept.
        /// </summary>
        public void ReleaseResources()
        {
            if(_nativeYPosAfterDecimation != null)
            {
                _nativeYPosAfterDecimation.Dispose();
                _nativeYPosAfterDecimation = null;
            }
        }
    }
}
