/*
 * Shows an in-band emissions RF envelope as a point-drawn trace, with the samples and their
 * spacing supplied by two abstract getters that subclasses implement. The constructor only sets
 * the result name and the marker adapter. Initialize, which the constructor does not call, adds
 * the display trace, an optional acquisition or sweep time value, the marker hook and the context
 * menus. Each Refresh runs under the data object's lock and copies the latest envelope into that
 * trace, and the Y-axis limits follow the reference level, scale per division and reference
 * position.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using System;
using System.Collections.Generic;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(InBandEmissionsEnvelopeView))]
    public abstract class InBandEmissionsEnvelopeViewModel : WaveformTraceResultViewModel
    {
        protected abstract SAListParameter<float> GetEnvelopeTrace();
        protected abstract IDoubleParameter GetSampleInterval();
        public List<Graph.BarGraphInfo> BarResults { get; set; }

        public InBandEmissionsEnvelopeViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "RfEnvelope";
            // The adapter is created here so that it exists before InitializeContextMenus reads
            // its Mode and SelectedMarker keys.
            MarkerAdapter = new InBandEmissionsMarkerAdapter(viewData);
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            // The time value is rewired only when both keys are mapped; otherwise no modifier is
            // attached.
            if (info.KeyMap.ContainsKey("XRightPopup2") && info.KeyMap.ContainsKey("MeasMethod"))
            {
                var useMaxHoldAcqTime = Values.SafeGetValue<NumericParamValue>("XRightPopup2");
                var measMethod = Data.SafeGetValue<IEnumParameter>(info.KeyMap["MeasMethod"]);
                // With measMethod listed as its dependency, the modifier binds the acquisition
                // time parameter when the measurement is gated and the sweep time parameter for
                // any other method, swapping both the label and the bound parameter.
                useMaxHoldAcqTime.Modifier = new ValueModifier<ParamValue>(pv =>
                {
                    if ((BluetoothEnums.MeasureMethod)measMethod.Value == BluetoothEnums.MeasureMethod.Gated)
                    {
                        pv.LabelFunc = SoftpanelResources.Methods.AcquisitionTime;
                        pv.SafeSwapParam(Data.SafeGet<ITimeParameter>("BTModeAcqTime"));
                    }
                    else
                    {
                        pv.LabelFunc = SoftpanelResources.Methods.SweepTime;
                        pv.SafeSwapParam(Data.SafeGet<ITimeParameter>("Sweep Time"));
                    }
                }, new object[] { measMethod });
            }

            Name.GetFunction = () => SoftpanelResources.RfEnvelope;
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.RfEnvelope);

            // UpdateTraces writes through Traces[0], so a trace must exist here before any
            // refresh.
            Traces.Add(new Graph.DisplayTrace(0));

            InitializeMarkerAdapter();
            InitializeContextMenus();
        }

        /// <summary>
        /// Overridable hook that runs after the trace is added and before the context menus are
        /// registered.
        /// </summary>
        protected virtual void InitializeMarkerAdapter()
        {
            var markers = MarkerAdapter;
        }

        protected override void Refresh()
        {
            // Holding the lock across both the base refresh and the trace copy keeps them reading
            // one consistent set of results.
            lock (DataObject.SyncRoot)
            {
                base.Refresh();
                UpdateTraces();
            }
        }

        protected void UpdateTraces()
        {
            var envelopeTrace = GetEnvelopeTrace();
            var sampleInterval = GetSampleInterval();

            // With fewer than two samples the method returns early, leaving the trace and its
            // visibility unchanged and raising no change notification.
            if (envelopeTrace.Value.Length < 2)
                return;

            Traces[0].Update(envelopeTrace.Value, 0, sampleInterval.Value, (int)envelopeTrace.Value.Length);
            Traces[0].IsVisible = true;
            
            NotifyOfPropertyChange(() => Traces);
        }

        protected override double GetYAxisMax(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData,
            IEnumParameter yRefPositionData, int numYDivision)
        {
            double yaxisMax = 0;
            var refLevel = refLevelData.Value;
            var YdivisionSpa = scalePerDivData.Value;
            // A null position parameter counts as Top. The maximum is the reference level for Top,
            // the reference plus half the divisions for Center, and the reference plus all
            // divisions for Bottom. numYDivision / 2 is integer division, so with 9 divisions at
            // 10 per division, Center gives the reference plus 40.
            var yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    yaxisMax = refLevel + YdivisionSpa * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    yaxisMax = refLevel;
                    break;
                case YRefPosition.Bottom:
                    yaxisMax = refLevel + YdivisionSpa * (numYDivision);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Max");
            }
            return yaxisMax;
        }

        protected override double GetYAxisMin(IDoubleParameter refLevelData, IDoubleParameter scalePerDivData,
            IEnumParameter yRefPositionData, int numYDivision)
        {
            double yaxisMin = 0;
            var refLevel = refLevelData.Value;
            var YdivisionSpa = scalePerDivData.Value;
            // Mirrors GetYAxisMax: with a reference of 0, 10 per division and 10 divisions, Top
            // spans -100 to 0, Center spans -50 to 50 and Bottom spans 0 to 100.
            var yRefPosition = yRefPositionData == null ? YRefPosition.Top : (YRefPosition)yRefPositionData.Value;

            switch (yRefPosition)
            {
                case YRefPosition.Center:
                    yaxisMin = refLevel - YdivisionSpa * (numYDivision / 2);
                    break;
                case YRefPosition.Top:
                    yaxisMin = refLevel - YdivisionSpa * numYDivision;
                    break;
                case YRefPosition.Bottom:
                    yaxisMin = refLevel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("yRefPosition Min");
            }
            return yaxisMin;
        }

        protected override GraphDrawType GetGraphDrawType()
        {
            return GraphDrawType.Points;
        }

        private void InitializeContextMenus()
        {
            var markerMode = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // The marker mode value binds to the marker Mode parameter array, starting at element
            // 0.
            EnumParamValue markerModeVm = new EnumParamValue(markerMode, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => {
                        // SelectedMarker is one-based, so selected marker 3 makes element 2 of the
                        // Mode array active. selectedMarkerParameter is listed as the modifier's
                        // dependency.
                        paramValue.ActiveIndex = selectedMarkerParameter.Value - 1;

                }, new object[] { selectedMarkerParameter })
            };
            AddValue(markerModeVm);

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            // All three marker mode items share markerModeVm, and each one selects its own
            // MarkerType. The peak search items below run the named marker actions through
            // ExecuteMarkerAction.
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeVm, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltapairRef), markerModeVm, MarkerType.DeltapairRef);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltapairDelta), markerModeVm, MarkerType.DeltapairDelta);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakRight, () => ExecuteMarkerAction("NextPeakRightAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.NextPeakLeft, () => ExecuteMarkerAction("NextPeakLeftAction"));
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.MinimumPeak, () => ExecuteMarkerAction("MinSearchAction"));
            ContextMenuViewModel.CreateItems();
        }
    }
}
