using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Keysight.Ccl.Api.UI;

using Xsa.Presentation.Graph;
using Xsa.Presentation.Common;
using Xsa.Presentation.Common.Graphs;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [ViewAttribute(typeof(CdpBarGraphMsView))]
    internal class CdpBarGraphMsViewModel : CdpBarGraphViewModelBase
    {
        #region GestureHandlerForQ

        /// <summary>
        /// Gesture callback for the Q grid that routes Y-range changes to UpdateYRangeQ and
        /// forwards gesture start/finish bookkeeping to the owning view model.
        /// </summary>
        public class GestureHandlerForQ : TraceGestureHandler
        {
            private readonly CdpBarGraphMsViewModel _viewModel;

            public GestureHandlerForQ(CdpBarGraphMsViewModel viewModel) : base(viewModel)
            {
                this._viewModel = viewModel;
            }

            /// <summary>
            /// Clears preview mode first, then applies the final range through the Q path together
            /// with the gesture's undo/redo info.
            /// </summary>
            public override void UpdateYRange(double yStart, double yStop, GestureUndoRedoInfo info)
            {
                _viewModel.IsPreviewMode = false;
                _viewModel.UpdateYRangeQ(yStart, yStop, info);
            }

            /// <summary>
            /// Called by TouchableGridForQ at gesture start so ReportInterimGestureResult and the
            /// preview axis limits switch to Q behaviour until LowerFlagToIdentifyQGesture runs.
            /// </summary>
            public void RaiseFlagToIdentifyQGesture()
            {
                _viewModel.IsQGesture = true;
            }

            public void LowerFlagToIdentifyQGesture()
            {
                _viewModel.IsQGesture = false;
            }

            public void RegisterYScaleValue()
            {
                _viewModel.RegisterYScaleValue();
            }

            public void ResetOffset()
            {
                _viewModel.ResetOffset();
            }
        }

        #endregion

        #region Members for handling gestrue

        private GestureHandlerForQ _gestureHandlerForQGraph;

        /// <summary>
        /// TouchableGridForQ casts its Callback back to GestureHandlerForQ, so that cast only
        /// succeeds if the grid's callback is this object.
        /// </summary>
        public IGridGestureCallback GridGestureCallbackForQGraph
        {
            get { return _gestureHandlerForQGraph; }
        }

        /// <summary>
        /// True only between StartGestureHandling and FinishGestureHandling of a TouchableGridForQ.
        /// </summary>
        private bool IsQGesture { get; set; }

        #endregion

        public const int BASE_CODE_LENGTH_UPLINK = 256;
        /// <summary>
        /// Passed as the maximum code level to CalcBarValue and used as each trace's BarBase.
        /// </summary>
        public const int MAX_CODE_LEVEL_UPLINK = 8;

        public CdpBarGraphMsViewModel(GraphViewInfo graphInfo, IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(graphInfo, viewData, info, parent, locator, serviceContext)
        {
            // Only the exact type initializes here; a derived type's constructor skips this call,
            // so initialization does not run before the derived constructor body.
            if (GetType() == typeof(CdpBarGraphMsViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            // Base setup runs first. The I/Q labels, the two traces and the Q handler are then
            // added.
            base.Initialize(info);

            this.AddValue(new LocalStringValueEx("I") { Value = SoftpanelResources.Methods.I() });
            this.AddValue(new LocalStringValueEx("Q") { Value = SoftpanelResources.Methods.Q() });

            for (int ch = 0; ch < 2; ch++)
            {
                Traces.Add(new BarTrace(ch));
            }

            _gestureHandlerForQGraph = new GestureHandlerForQ(this);
        }

        protected override void InitializeXScaleValues()
        {
            base.InitializeXScaleValues();
            IParameter scrambleCode = Data.SafeGet<IParameter>("Scramble Code");
            // The annotation text is the ScrambleCode resource prefix followed by the parameter's
            // current value, read each time GetFunction runs.
            this.AddValue(new ComputedValue<String>(Data, "XCodeAnnotation", true, scrambleCode) { GetFunction = () => SoftpanelResources.ScrambleCode + scrambleCode.Value });
            this.AddValue(new NumericParamValue(Data, "Scramble Code", null, true) { LabelFunc = SoftpanelResources.Methods.ScrambleCode, Units = Units.NoUnits });
        }

        protected override void ReportInterimGestureResult()
        {
            // Outside a Q gesture the base class handles the interim preview; during one, the
            // preview range is applied to the Q graph's settings instead.
            if (!IsQGesture)
            {
                base.ReportInterimGestureResult();
                return;
            }

            var previewRange = PreviewYRange;
            // With no preview range there is nothing to apply, so the method returns silently.
            if (previewRange != null)
            {
                UpdateYRangeQ(previewRange.Start, previewRange.Stop, previewRange.GestureUndoRedoInfo);
            }
        }

        private void UpdateYRangeQ(double yStart, double yStop, GestureUndoRedoInfo undoRedoInfo)
        {
            // The change runs through TryTransactChange with the gesture's undo/redo info, so the
            // reference level and scale updates are made together.
            TryTransactChange(undoRedoInfo, () => UpdateYRangeOverrideQ(yStart, yStop));
        }

        private void UpdateYRangeOverrideQ(double yStart, double yStop)
        {
            // Worked example: PrimaryRefLevel 0, yStart -100, PrimaryScalePerDiv 10 and 10
            // divisions give 0 - (-100) - 100 = 0.
            ReferenceLevel.Value = PrimaryRefLevel - yStart - PrimaryScalePerDiv * GetNumberOfYAxisDivisions();
            // The span is always split over 10 divisions, for example yStart -100 and yStop 0 give
            // 10 per division.
            double newScalePerDivision = (yStop - yStart) / 10.0;
            double oldScalePerDivision = ScalePerDivision.Value;
            // Scale is only rewritten when it changes by more than 0.1 percent; old 10 and new
            // 10.005 differ by 0.05 percent and are skipped.
            if (Math.Abs(oldScalePerDivision - newScalePerDivision) / oldScalePerDivision > 0.001)
            {
                ScalePerDivision.Value = newScalePerDivision;
            }
            
            // The offset is the negated top of the range, which matches the mirrored Q axis. The
            // change is raised explicitly.
            MarkerYOffset = -yStop;
            NotifyOfPropertyChange(() => MarkerYOffset);
        }

        protected override double GetPreviewYAxisMin()
        {
            // Q limits are the base limits swapped and negated, so a base range of -100 to 0
            // previews as 0 to 100.
            if (!IsQGesture)
                return base.GetPreviewYAxisMin();
            return -base.GetPreviewYAxisMax();
        }

        protected override double GetPreviewYAxisMax()
        {
            if (!IsQGesture)
                return base.GetPreviewYAxisMax();
            return -base.GetPreviewYAxisMin();
        }

        public LocalStringValueEx I
        {
            get { return (LocalStringValueEx)Values["I"]; }
        }

        public LocalStringValueEx Q
        {
            get { return (LocalStringValueEx)Values["Q"]; }
        }

        public ComputedValue<String> XCodeAnnotation
        {
            get { return (ComputedValue<String>)Values["XCodeAnnotation"]; }
        }
        public NumericParamValue ScrambleCode
        {
            get { return (NumericParamValue)Values["Scramble Code"]; }
        }

        protected override void UpdateResults()
        {
            // These are filled through ref by AllocateArray and TraceToDrawdata.
            short[] Iw = null;
            short[] Qw = null;
            int[] Ic = null;
            int[] Qc = null;

            double[] Iu = null;
            double[] Qu = null;

            SAListValue<double> symbolWidths = GraphInfo.SymbolWidthTrace.Value;

            // When composite mode is off, every colour index below is 0.
            bool isLateralInversion = this.SresCodeSpanComposite;

            var stateResult = GraphInfo.ActiveStateTrace.Value;

            // Fewer than 512 state entries leave the traces as they were.
            if (stateResult.Length < 2 * BASE_CODE_LENGTH_UPLINK)
            {
                return;
            }

            // Both arrays are read up to index 2*traceSize-1, so the symbol widths must cover
            // every state entry.
            if (symbolWidths.Length < stateResult.Length)
            {
                return;
            }

            int traceSize = stateResult.Length / 2;
            WcdmaCommonUtil.AllocateArray(ref Iw, traceSize);
            WcdmaCommonUtil.AllocateArray(ref Qw, traceSize);
            WcdmaCommonUtil.AllocateArray(ref Ic, traceSize);
            WcdmaCommonUtil.AllocateArray(ref Qc, traceSize);

            for (int idx = 0; idx < traceSize; idx++)
            {
                Iw[idx] = WcdmaCommonUtil.CalcBarValue(MAX_CODE_LEVEL_UPLINK, Convert.ToInt32(symbolWidths[2 * idx]));
                Qw[idx] = WcdmaCommonUtil.CalcBarValue(MAX_CODE_LEVEL_UPLINK, Convert.ToInt32(symbolWidths[2 * idx + 1]));

                Ic[idx] = isLateralInversion ? Convert.ToInt32(stateResult[2 * idx]) : 0;
                Qc[idx] = isLateralInversion ? Convert.ToInt32(stateResult[2 * idx + 1]) : 0;
            }

            BarTrace barTraceI = (BarTrace)Traces[0];

            barTraceI.BarWidth = Iw;
            barTraceI.BarBase = MAX_CODE_LEVEL_UPLINK;
            barTraceI.BarToColors = Ic;

            BarTrace barTraceQ = (BarTrace)Traces[1];

            barTraceQ.BarWidth = Qw;
            barTraceQ.BarBase = MAX_CODE_LEVEL_UPLINK;
            barTraceQ.BarToColors = Qc;

            // The two conversions differ only in the boolean flag, which produces the I (true) and
            // Q (false) draw data from the same Cdx trace using 10 divisions.
            CdpTraceUpdateUtil.TraceToDrawdata(GraphInfo.CdxTrace.Value, ref Iu, 10, ScalePerDivision.Value, ReferenceLevel.Value, true, BASE_CODE_LENGTH_UPLINK);
            CdpTraceUpdateUtil.TraceToDrawdata(GraphInfo.CdxTrace.Value, ref Qu, 10, ScalePerDivision.Value, ReferenceLevel.Value, false, BASE_CODE_LENGTH_UPLINK);

            // The full draw-data length is passed, and each trace becomes visible once it has been
            // updated.
            barTraceI.Update(Iu, Iu.Length, Int32.MaxValue, 0.0, 1.0);
            barTraceI.IsVisible = true;
            barTraceQ.Update(Qu, Qu.Length, Int32.MaxValue, 0.0, 1.0);
            barTraceQ.IsVisible = true;

            // A single notification is raised after both traces are updated.
            NotifyOfPropertyChange(() => Traces);
        }
    }
}
