/*
 * Drives the EDGE power-versus-time trace graph on top of PvtTraceResultViewModel, filling five
 * traces: the RF envelope, its max and min hold, and upper and lower limit masks. Y-axis limits
 * are derived from reference level, scale per division and reference position, and a missing
 * position counts as bottom. Marker trace numbers are remapped, and an extra annotation shows the
 * sample count and sample interval. UpdateResults pushes the measured arrays into the traces only
 * once a valid burst and an envelope trace exist, using an offset taken from the first burst start
 * point. It then raises one change notification for Traces.
 */
using System;
using System.Text;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.GpsaEngine;
using Agilent.SA.Measurements;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using PvtYRefPosition = Agilent.SA.Measurements.PvT.YRefPosition;
using Agilent.SA.Vsa;
namespace Xsa.Presentation.Pvt
{

    /// <summary>
    /// Result pane view model of pvt trace like "Pvt Trace", "Power Ramp" or something else.
    /// </summary>
    public class EdgePvtTraceResultViewModel : PvtTraceResultViewModel
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the EdgePvtTraceResultViewModel class.
        /// </summary>
        /// <param name="viewData"></param>
        /// <param name="info"></param>
        /// <param name="parent"></param>
        /// <param name="locator"></param>
        /// <param name="serviceContext"></param>
        /// <param name="graphTitleFunc"></param>
        public EdgePvtTraceResultViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext, Func<string> graphTitleFunc)
            : base(viewData, info, parent, locator, serviceContext, graphTitleFunc)
        {
            // Same exact-type guard as the constructor pattern here: derived classes must run
            // their own initialization.
            if (GetType() == typeof(EdgePvtTraceResultViewModel))
                Initialize(ValuesInfo);
        }
        #endregion

        #region PvtTraceResultViewModel overrides

        protected override int TotalTraceNum
        {
            get
            {
                // Indices 0 to 4 are the envelope, max hold, min hold, upper limit and lower limit
                // traces written in UpdateResults.
                return 5;
            }
        }

        /// <summary>
        /// implementation of the hook to calculate maximum value for Y axis.
        /// </summary>
        /// <param name="refLevel">RefLevel</param>
        /// <param name="scalePerDiv">ScalePerDiv</param>
        /// <param name="yRefPosition">YRefPosition</param>
        /// <param name="numYDivision">NumYDivision</param>
        /// <returns>maximum value for Y axis</returns>
        protected override double GetYAxisMax(IDoubleParameter refLevel, IDoubleParameter scalePerDiv, IEnumParameter yRefPosition, int numYDivision)
        {
            double yAxisMax = 0;
            // A null position parameter is treated as Bottom; a value outside the three known
            // positions throws.
            switch (null == yRefPosition ? PvtYRefPosition.Bottom : (PvtYRefPosition)yRefPosition.Value)
            {
                case PvtYRefPosition.Top:
                    // Example with reference 0, scale 10 per division and 10 divisions: Top spans
                    // 0 to 100, Center -50 to 50, Bottom -100 to 0.
                    yAxisMax = refLevel.Value + scalePerDiv.Value * numYDivision;
                    break;

                case PvtYRefPosition.Center:
                    // numYDivision / 2 is integer division, so with 9 divisions Center reaches 4
                    // divisions above the reference.
                    yAxisMax = refLevel.Value + scalePerDiv.Value * (numYDivision / 2);
                    break;

                case PvtYRefPosition.Bottom:
                    yAxisMax = refLevel.Value;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }

            return yAxisMax;
        }

        /// <summary>
        /// implementation of the hook to calculate minimum value for Y axis.
        /// </summary>
        /// <param name="refLevel">RefLevel</param>
        /// <param name="scalePerDiv">ScalePerDiv</param>
        /// <param name="yRefPosition">YRefPosition</param>
        /// <param name="numYDivision">NumYDivision</param>
        /// <returns>minimum value for Y axis</returns>
        protected override double GetYAxisMin(IDoubleParameter refLevel, IDoubleParameter scalePerDiv, IEnumParameter yRefPosition, int numYDivision)
        {
            double yAxisMin = 0;
            switch (null == yRefPosition ? PvtYRefPosition.Bottom : (PvtYRefPosition)yRefPosition.Value)
            {
                case PvtYRefPosition.Top:
                    yAxisMin = refLevel.Value;
                    break;

                case PvtYRefPosition.Center:
                    // The same integer halving as in GetYAxisMax keeps Center symmetric about the
                    // reference, e.g. 9 divisions gives reference ±4 × scale.
                    yAxisMin = refLevel.Value - scalePerDiv.Value * (numYDivision / 2);
                    break;

                case PvtYRefPosition.Bottom:
                    // Bottom puts the whole span below the reference: 0 − 10 × 10 = −100 in the
                    // example above.
                    yAxisMin = refLevel.Value - scalePerDiv.Value * numYDivision;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }

            return yAxisMin;
        }

        /// <summary>
        /// implementation of the hook to get YRefPosition.
        /// </summary>
        /// <param name="yRefPosition">YRefPosition</param>
        /// <returns></returns>
        protected override Agilent.SA.Types.YRefPosition GetYRefPosition(IEnumParameter yRefPosition)
        {
            // Translates the PvT position to the shared type. Top becomes MaxAbove, matching
            // GetYAxisMax, which places the span above the reference for Top. Anything not Center
            // or Top maps to Bottom.
            switch ((PvtYRefPosition)yRefPosition.Value)
            {
                case PvtYRefPosition.Center:
                    return Agilent.SA.Types.YRefPosition.Center;
                case PvtYRefPosition.Top:
                    return Agilent.SA.Types.YRefPosition.MaxAbove;
                case PvtYRefPosition.Bottom:
                default:
                    return Agilent.SA.Types.YRefPosition.Bottom;
            }
        }
        #endregion PvtTraceResultViewModel overrides

        /// <summary>
        /// Creates marker adapter.
        /// </summary>
        /// <param name="vd">View data.</param>
        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx vd)
        {
            var adapter = base.CreateMarkerAdapter(vd);
            // The converter permutes 0 to 4 as 0→0, 3→1, 4→2, 1→3, 2→4; any other number gives -1.
            adapter.TraceNumberConverter = n => n == 0 ? 0 : (n == 3 ? 1 : (n == 4 ? 2 : (n == 1 ? 3 : (n == 2 ? 4 : -1))));
            return adapter;
        }

        /// <summary>
        /// Adds annotation value to list.
        /// </summary>
        /// <param name="info"></param>
        protected override void AddAnnotationValue(ValuesInfo info)
        {
            base.AddAnnotationValue(info);

            IIntParameter acqPoints = Data.SafeGet<IIntParameter>("PVT_ActualAcqPoints");
            ITimeParameter timePerSample = Data.SafeGet<ITimeParameter>("PVT_SampleInterval");
            // The annotation is registered under "XRightRow2Value", with both parameters passed to
            // the ComputedValue along with its GetFunction.
            AddValue(new ComputedValue<string>(Data, "XRightRow2Value", true, acqPoints, timePerSample) { GetFunction = () => GetAcqPointsSampleIntervalAnnotation(acqPoints, timePerSample) });
        }

        private string GetAcqPointsSampleIntervalAnnotation(IIntParameter acqPoints, ITimeParameter timePerSample)
        {
            StringBuilder sb = new StringBuilder();
            // Produces "<count> samples @<interval>"; the interval text comes from the parameter's
            // own FormattedValue.
            sb.Append(acqPoints.Value);
            sb.Append(" samples @");
            sb.Append(timePerSample.FormattedValue);
            return sb.ToString();
        }

        #region Update Results

        /// <summary>
        /// Update results.
        /// </summary>
        protected override void UpdateResults()
        {
            // Without a valid burst or an envelope trace, no trace is touched and no change
            // notification is raised.
            if (!(bool)Data.SafeGet<IBooleanParameter>("PVT_GsmValidBurstFound").Value)
                return;

            if (!RFEnvelopTraceAvailable)
                return;

            // The negative of the sample interval times the first burst start point. For example,
            // 1 µs and point 50 give −50 µs, which is passed as the offset to every trace.
            double firstPointOffset = -1 * (_sampleInterval.Value * Data.SafeGet<IIntParameter>("PVT_FirstBurstStartPoint").Value);

            // The envelope length is used as the point count for all five traces, including the
            // hold and mask arrays.
            int numberOfPoints = _rfEnvelopeTrace.Value.Length;

            // RF Envelop
            Traces[0].IsVisible = true;
            Traces[0].Update(_rfEnvelopeTrace.Value, firstPointOffset, _sampleInterval.Value, numberOfPoints, numberOfPoints);

            // RF Envelop Max Hold
            Traces[1].IsVisible = _maxHoldState.Value;
            // Visibility follows the hold state alone; data is pushed only when the hold trace is
            // also available.
            if (_maxHoldState.Value && MaxHoldTraceAvailable)
                Traces[1].Update(_maxHoldTrace.Value, firstPointOffset, _sampleInterval.Value, numberOfPoints, numberOfPoints);

            // RF Envelop Min Hold
            Traces[2].IsVisible = _minHoldState.Value;
            // Same rule as max hold: the state sets visibility, and data needs both the state and
            // an available trace.
            if (_minHoldState.Value && MinHoldTraceAvailable)
                Traces[2].Update(_minHoldTrace.Value, firstPointOffset, _sampleInterval.Value, numberOfPoints, numberOfPoints);

            // Limit Mask Upper and Lower
            Traces[3].IsVisible = Traces[4].IsVisible = _limitMaskState.Value;
            Traces[3].LabelText = SoftpanelResources.UpperLimit;
            Traces[4].LabelText = SoftpanelResources.LowerLimit;
            if (_limitMaskState.Value && UpperLimitMaskTraceAvailable && LowerLimitMaskTraceAvailable)
            {
                Traces[3].Update(_upperLimitMaskTrace.Value, firstPointOffset, _sampleInterval.Value, numberOfPoints, numberOfPoints);
                Traces[4].Update(_lowerLimitMaskTrace.Value, firstPointOffset, _sampleInterval.Value, numberOfPoints, numberOfPoints);
            }

            // A single notification is raised after all trace changes.
            NotifyOfPropertyChange(() => Traces);
        }

        #endregion
    }
}
