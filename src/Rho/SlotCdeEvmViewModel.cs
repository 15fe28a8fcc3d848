/*
 * Shows a per-slot error trace on a fixed x-axis from 0 to 15. It adds upper and optional lower
 * limit lines and two vertical lines that bracket the measured slot. Construction adds the limit
 * and slot lines, and InitializeXScaleValues adds the slot and x-center annotation strings.
 * UpdateResults reads the list parameter named by GraphInfo.TraceName into a reused buffer, feeds
 * it to the single trace, and then raises a change notification for Traces.
 */
using System.Diagnostics.CodeAnalysis;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.DemodMeasUtil;
using Keysight.XFramework.Common;
using Xsa.Presentation.Graph;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Rho
{
    using Agilent.SA.Measurements;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Presentation;
    using Keysight.SA.Data;

    internal class SlotCdeEvmViewModel : DemodErrorTraceViewModel
    {
        /// <summary>
        /// Buffer reused across updates and filled by the WcdmaCommonUtil helpers in UpdateResults.
        /// </summary>
        private double[] traceArray;
        public SlotCdeEvmViewModel(GraphViewInfo graphViewInfo, IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(graphViewInfo, viewData, parent, locator, serviceContext)
        {
            // A subclass constructor runs only after this one returns, so the exact-type check
            // leaves initialization to the subclass instead of running it on a half-built object.
            if (this.GetType() == typeof(SlotCdeEvmViewModel))
            {
                Initialize();
            }
        }
        protected void Initialize()
        {
            base.Initialize();
            AddLines();
        }
        private void AddLines()
        {
            // One limit parameter drives both lines; the lower line is its negation.
            var limit = Data.SafeGet<IDoubleParameter>(GraphInfo.LimitKey);
            AddValue(new ComputedValue<double>(Data, "UpperLimitLine", true, limit, ReferenceLevel, ScalePerDivision)
            {
                GetFunction = () => ClipLimitValue(limit.Value),
            });

            if (GraphInfo.IsLowerLimitVisible)
            {
                AddValue(new ComputedValue<double>(Data, "LowerLimitLine", true, limit, ReferenceLevel, ScalePerDivision)
                {
                    GetFunction = () => ClipLimitValue(-limit.Value),
                });
            }
            // The two slot lines sit at the offset and one past it, so an offset of 4 draws lines
            // at 4 and 5 around that slot.
            var measOffset= Data.SafeGet<IIntParameter>("Meas Offset");

            AddValue(new ComputedValue<double>(Data, "LeftSlotIndicatorLine", true, measOffset)
            {
                GetFunction = () => measOffset.Value,
            });

            AddValue(new ComputedValue<double>(Data, "RightSlotIndicatorLine", true, measOffset)
            {
                GetFunction = () => measOffset.Value + 1,
            });
        }

        /// <summary>
        /// Keeps a limit line within the visible y-range: with YAxisMax 10, a limit of 12 draws at
        /// 10.
        /// </summary>
        private double ClipLimitValue(double limit)
        {
            if (limit > GraphProperties.YAxisMax)
            {
                return GraphProperties.YAxisMax;
            }

            if (GraphProperties.YAxisMin > limit)
            {
                return GraphProperties.YAxisMin;
            }

            return limit;
        }

        protected override void AddTraces()
        {
            Traces.Add(new DisplayTrace(0)
            {
                IsVisible = true
            });
        }
        protected override void InitializeXScaleValues()
        {
            var firstSlotNumber = Data.SafeGet<IIntParameter>("First Slot Number");
            var measOffsetResult = Data.SafeGet<IDoubleParameter>(GraphInfo.XCenterAnnotationKey);
            // Slot numbers not above -999 are shown as "---" instead of a number.
            AddValue(new ComputedValue<string>(Data, "SlotAnnotation", true,  firstSlotNumber)
            {
                GetFunction = () => firstSlotNumber.Value > -999 ?
                                    SoftpanelResources.SlotSharp + firstSlotNumber.Value : SoftpanelResources.SlotSharp + " ---",
            });

            AddValue(new ComputedValue<string>(Data, "XCenterAnnotation", true,  measOffsetResult)
            {
                GetFunction = () => measOffsetResult.Value > -999 ?
                                    GraphInfo.XCenterLabelPrefix + string.Format("{0:f2}", measOffsetResult.Value) + string.Empty + GraphInfo.YScaleUnits[0] :
                                    GraphInfo.XCenterLabelPrefix + "---",
            });

            ValueConverter converter = new NumericConverter(new Units(GraphInfo.XScaleUnit), 0);
            SetMarkerXAnnotation(converter);
        }
        /// <summary>
        /// The fixed 15 divisions over 0 to 15 give one division per slot.
        /// </summary>
        protected override int GetNumberOfXAxisDivisions()
        {
            return 15;
        }
        protected override double GetXAxisMax()
        {
            return 15;
        }
        protected override double GetXAxisMin()
        {
            return 0;
        }
        /// <summary>
        /// Left empty so the x-range stays fixed at 0 to 15 whatever range is requested.
        /// </summary>
        protected override void UpdateXRangeOverride(double yStart, double yStop)
        {
        }
        protected override double GetPreviewXAxisMax()
        {
            return 15;
        }
        protected override double GetPreviewXAxisMin()
        {
            return 0;
        }
        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.TimeContinuous;
        }

        #region IMeasurement interaction
        protected override void UpdateResults()
        {
            var resultSyms = Data.SafeGet<SAListParameter<double>>(GraphInfo.TraceName);

            double? xMaxVal;
            double? delta;

            var len = resultSyms.Value.Length;
            switch (len)
            {
                // An empty result list leaves the trace unchanged and skips the change
                // notification.
                case 0:
                    return;
                // A single value is duplicated into two points with a narrower step, so it draws
                // as a short segment rather than a lone point.
                case 1:
                    xMaxVal = 0.25;
                    delta = 0.5;
                    WcdmaCommonUtil.AllocateArray(ref this.traceArray, 2);
                    for (var index = 0; index < 2; index++)
                    {
                        this.traceArray[index] = resultSyms.Value[0];
                    }
                    break;
                default:
                    xMaxVal = 0.5;
                    delta = 1.0;
                    WcdmaCommonUtil.CopyToArray(resultSyms.Value, ref this.traceArray);
                    break;
            }
            // Skips the update if neither helper has produced a buffer.
            if (this.traceArray != null)
            {
                Traces[0].Update(this.traceArray, this.traceArray.Length, int.MaxValue, xMaxVal, delta);
            }

            NotifyOfPropertyChange(() => Traces);
        }
        #endregion
    }
}
