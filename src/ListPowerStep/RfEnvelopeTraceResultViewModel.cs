/*
 * Drives the RF envelope graph: one time-domain power trace with a gray bar overlay for each
 * enabled bar slot. The constructor passes the static key map from InitValuesInfo to the base and
 * calls Initialize only for this exact type. Initialize adds the single display trace, allocates a
 * fixed 5000-slot bar cache and fetches the bar state, bar start and bar width parameters. On each
 * UpdateResults the visible bar list is rebuilt from those parameters, then the trace samples are
 * pushed, and each step raises a property change. Y-axis limits come from the reference level,
 * scale per division and reference position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Agilent.SA.Graph;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Model;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.ListPowerStep
{

    [View(typeof(RfEnvelopeTraceResultView))]
    public class RfEnvelopeTraceResultViewModel : WaveformTraceResultViewModel
    {
        /// <summary>
        /// Bar cache indexed like the bar state array; a slot is created the first time its bar is
        /// enabled and then reused, so a toggled bar keeps the same object.
        /// </summary>
        private BarGraphInfo[] _barGraph;
        private IBooleanParameterArray _barStateArray;
        private ITimeParameterArray _barXStartArray;
        private ITimeParameter _barWidth;

        #region Constructor

        public RfEnvelopeTraceResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, InitValuesInfo(), parent, locator, serviceContext)
        {
            
            // ListPowerStep has its own result names
            ResultName = "RfEnvelope";
            // A subclass skips Initialize here and must call it itself; otherwise Traces stays
            // empty and the bar fields stay null when UpdateResults runs.
            if (GetType() == typeof(RfEnvelopeTraceResultViewModel))
            {
                Initialize(ValuesInfo);
            }
        }

        #endregion

        #region Data Fields

        /// <summary>
        /// Rebuilt on every update and holds only the bars whose state is true.
        /// </summary>
        public List<BarGraphInfo> BarResults { get; set; }
        #endregion
        #region Public methods

        protected void Initialize (ValuesInfo info)
        {
            base.Initialize(info);
            // Trace index 0 is the one UpdateTraces writes to, so it has to exist before the first
            // update.
            Traces.Add(new DisplayTrace(0));
            
            Name.GetFunction = () => 
                {
                    return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RfEnvelope;
                };

            BarResults = new List<BarGraphInfo>();
            // The loop in UpdateBarResults reads the state and start arrays at every index from 0
            // to 4999, so both parameter arrays must hold at least 5000 entries.
            _barGraph = new BarGraphInfo[5000];

            _barStateArray = Data.SafeGet<IBooleanParameterArray>(DataNames.LPS_BarStateArray);
            _barXStartArray = Data.SafeGet<ITimeParameterArray>(DataNames.LPS_BarXStartArray);
            _barWidth = Data.SafeGet<ITimeParameter>(DataNames.LPS_BarWidth);

            WindowTitle.LabelFunc = () => GetWindowTitle(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RfEnvelope);
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.RfEnvelope;
         
        }

        /// <summary>
        /// Returns no marker adapter for this graph.
        /// </summary>
        protected override MarkerAdapter CreateMarkerAdapter(IViewDataEx viewData)
        {
            return null;
        }

        /// <summary>
        /// Static because it is called in the constructor's base initializer, before any instance
        /// member can be used.
        /// </summary>
        protected static ValuesInfo InitValuesInfo()
        {
            var info = new ValuesInfo();


            info.KeyMap.Add(KnownViewItemKeys.XScaleRef, DataNames.LPS_XRefLevel_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XScalePerDiv, DataNames.LPS_XScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XScaleRefPos, DataNames.LPS_XRefPosition_RfEnv);

            // The IF bandwidth fills left row 2 and left popup 2, both labeled IFBW.
            info.KeyMap.Add(KnownViewItemKeys.XLeftRow2Value, DataNames.LPS_InfoBw);
            info.KeyMap.Add(KnownViewItemKeys.XLeftPopup1, DataNames.LPS_XRefLevel_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XLeftPopup2, DataNames.LPS_InfoBw);
            info.LabelFuncs.Add(KnownViewItemKeys.XLeftRow2Value, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IFBW);
            info.LabelFuncs.Add(KnownViewItemKeys.XLeftPopup2, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.IFBW);

            info.KeyMap.Add(KnownViewItemKeys.XCenterRow1Value, DataNames.LPS_XScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XCenterPopup1, DataNames.LPS_XScalePerDiv_RfEnv);

            // The right row pairs the capture time, labeled as measurement time, with the actual
            // number of acquired points.
            info.KeyMap.Add(KnownViewItemKeys.XRightRow2_1Value, DataNames.LPS_CaptureTime);
            info.LabelFuncs.Add(KnownViewItemKeys.XRightRow2_1Value, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasTime);
            info.KeyMap.Add(KnownViewItemKeys.XRightRow2_2Value, DataNames.LPS_ActualAcqPoints);
            info.KeyMap.Add(KnownViewItemKeys.XRightPopup1, DataNames.LPS_XScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.XRightPopup2, DataNames.LPS_CaptureTime);

            info.KeyMap.Add(KnownViewItemKeys.ReferenceLevel, DataNames.LPS_YRefLevel_RfEnv);
            // The reference level accepts only dBm, and dBm is the only entry in the Y-axis unit
            // list below.
            info.Units.Add(KnownViewItemKeys.ReferenceLevel, UnitTerminations.DbmOnlyUnits);
            info.KeyMap.Add(KnownViewItemKeys.ScalePerDivision, DataNames.LPS_YScalePerDiv_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.YRefPosition, DataNames.LPS_YRefPosition_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.YAutoScaling, DataNames.LPS_YAutoScale_RfEnv);
            info.KeyMap.Add(KnownViewItemKeys.InputZ, DataNames.Impedance);

            var values = new List<object> { YRefPosition.Top, YRefPosition.Middle, YRefPosition.Bottom };
            info.EnumTypes.Add(KnownViewItemKeys.YRefPosition, typeof(YRefPosition));
            info.EnumTypeLists.Add(KnownViewItemKeys.YRefPosition, values);

            var yUnitValues = new List<object> { Keysight.SA.Data.AntennaAmplitudeUnit.Dbm };
            info.EnumTypes.Add(KnownViewItemKeys.YAxisUnit, typeof(Keysight.SA.Data.AntennaAmplitudeUnit));
            info.EnumTypeLists.Add(KnownViewItemKeys.YAxisUnit, yUnitValues);

            // Maps each YRefPosition value to the GridPosition of the same name, stored in
            // MiscItems under XREFPOS_MAP_KEY.
            var valueMap = new Dictionary<int, int> { { (int)YRefPosition.Top, (int)GridPosition.Top }, { (int)YRefPosition.Middle, (int)GridPosition.Middle },
                { (int)YRefPosition.Bottom, (int)GridPosition.Bottom } };
            info.MiscItems[XREFPOS_MAP_KEY] = valueMap;

            return info;
        }

        protected override void UpdateResults()
        {
            // Bars are refreshed before the trace, and each step raises its own change
            // notification.
            UpdateBarResults(BarResults);
            UpdateTraces();
        }

        private void UpdateBarResults(IList<BarGraphInfo> bars)
        {
            bars.Clear();
            // Every visible bar gets the current top of the Y axis as its power level, so it
            // reaches the top of the plot.
            var yAxisMax = GetYAxisMax();
            for (var i = 0; i < _barGraph.Length; i++)
            {
                // If array is changed to visible, add bar and update value as needed
                // If visible, update value as needed 
                // If hidden, update visibility 
                if (_barStateArray[i].Value)
                {
                    // A slot is created on its first enabled update with a gray color at alpha
                    // 128, so the trace stays visible through the bar.
                    if (_barGraph[i] == null)
                    {
                        _barGraph[i] = new BarGraphInfo
                        {
                            UnitString = string.Empty,
                            ReadoutValue = 0.0,
                            ArrowMarginPercent = 0,
                            LimitEnabled = false,
                            LimitValue = 0.0,
                            IsSelected = false,
                            ArrowVisible = false,
                            LineVisible = false,
                            BarColor = Color.FromArgb(128, 128, 128, 128)
                        };
                    }
                    _barGraph[i].Visible = _barStateArray[i].Value;
                    var barOffset = _barXStartArray[i].Value;
                    // The bar is centered on its slot: a start of 10 µs and a width of 4 µs place
                    // it at 12 µs.
                    _barGraph[i].HorizontalPosition = barOffset + (_barWidth.Value * 0.5);
                    _barGraph[i].ReferenceBandwidth = _barWidth.Value;
                    _barGraph[i].PowerLevel = yAxisMax;
                    bars.Add(_barGraph[i]);
                }
                else if (_barGraph[i] != null)
                {
                    // A disabled bar keeps its cached object, is marked hidden and is left out of
                    // the list.
                    _barGraph[i].Visible = _barStateArray[i].Value;
                }
            }
            // The caller passes BarResults, a List, so this cast gives back the same list
            // instance.
            BarResults = bars as List<BarGraphInfo>;
            NotifyOfPropertyChange(() => BarResults);
        }
        private void UpdateTraces()
        {
            var trace = Data.SafeGet<SAListParameter<float>>(DataNames.LPS_RfEnvelopeTrace);
            var sampleInterval = Data.SafeGet<ITimeParameter>(DataNames.LPS_SampleInterval).Value;

            // With fewer than two samples the trace is left as it was and no change is raised.
            if (trace.Value.Length < 2)
            {
                //expected that the data is not available
                return;
            }

            // The whole sample array is passed along with the sample interval read from
            // LPS_SampleInterval.
            Traces[0].Update(trace.Value, 0, sampleInterval, trace.Value.Length);
            Traces[0].IsVisible = true;
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// A null position counts as Top, and numYDivision / 2 uses integer division. With a
        /// reference of -10 dBm, 10 dB/div and 10 divisions: Top gives -10, Middle gives -10 + 10*5
        /// = 40, and Bottom gives -10 + 100 = 90.
        /// </summary>
        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMax = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            var yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Middle:
                    yAxisMax = refLevel + (scalePerDiv * (numYDivision / 2));
                    break;
                case YRefPosition.Top:
                    yAxisMax = refLevel;
                    break;
                case YRefPosition.Bottom:
                    yAxisMax = refLevel + (scalePerDiv * numYDivision);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return yAxisMax;
        }

        /// <summary>
        /// This mirrors GetYAxisMax. With the same -10 dBm, 10 dB/div and 10 divisions: Top gives
        /// -110, Middle gives -60, and Bottom gives -10, so Top and Bottom each span 100 dB.
        /// </summary>
        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData, IEnumParameter yRefPositionData, int numYDivision)
        {
            double yAxisMin = 0;
            double refLevel = refLevelData.Value;
            double scalePerDiv = scalePerDivData.Value;
            var yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;
            switch (yRefPosition)
            {
                case YRefPosition.Middle:
                    yAxisMin = refLevel - (scalePerDiv * (numYDivision / 2));
                    break;
                case YRefPosition.Top:
                    yAxisMin = refLevel - (scalePerDiv * numYDivision);
                    break;
                case YRefPosition.Bottom:
                    yAxisMin = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return yAxisMin;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            // The trace is drawn as a continuous line.
            return GraphDrawType.Cont;
        }
        #endregion
    }
}
