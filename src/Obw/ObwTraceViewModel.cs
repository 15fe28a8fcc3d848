/*
 * Drives the OBW graph: one spectrum trace plus two bar overlays, one for the occupied bandwidth
 * range and one for the x dB bandwidth boundaries. Initialize creates the trace and one entry in
 * each bar list, then registers the marker context menu. On each view update, UpdateResults
 * refreshes the bars first and then the trace, and each step raises a property change so the view
 * redraws. The x dB bar reuses the frequency offset found while placing the OBW bar, so both shift
 * alike.
 */
using System.Collections.Generic;

using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.OccupiedBW;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Obw
{
    [View(typeof(ObwTraceView))]
    public class ObwTraceViewModel : SpectrumTraceResultViewModel
    {
        public IList<BarGraphInfo> BarResults { get; private set; }
        public IList<BarGraphInfo> XdBBwBoundariesResults { get; private set; }

        public ObwTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Initialize runs only for this exact type; a derived type skips it here and must call
            // it itself.
            if (this.GetType() == typeof(ObwTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;

            // This is the only trace; UpdateTrace writes to Traces[0].
            Traces.Add(new DisplayTrace(0) { IsVisible = true });

            // Each bar list holds exactly one entry, which the update methods address by index 0.
            // This one starts with its bar and text turned off.
            BarResults = new List<BarGraphInfo>(1);
            BarResults.Add(new BarGraphInfo { Visible = true, IsSelected = false, LimitEnabled = false, TextVisible = false, BarVisible = false, ArrowMarginPercent = 1 });

            XdBBwBoundariesResults = new List<BarGraphInfo>(1);
            // Created as XdBBwBoundariesGraphInfo so the later as-cast finds XdB and
            // VerticalPosition; its starting visibility comes from the "x dB Boundaries"
            // parameter.
            XdBBwBoundariesResults.Add(new XdBBwBoundariesGraphInfo { Visible = IsXdBBwBoundariesOn, IsSelected = false, LimitEnabled = false, TextVisible = true, BarVisible = false, ArrowMarginPercent = 1 });

            InitializeContextMenus();
        }

        private void InitializeContextMenus()            
        {
            IParameterArray markerModeParamArray = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            IIntParameter selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            // Starts at index 0 of the marker mode array. The modifier, tied to the selected
            // marker parameter, sets ActiveIndex to that value minus 1, so selected marker 3 edits
            // index 2.
            var markerModeParamValue = new EnumParamValue(markerModeParamArray, 0, typeof(MarkerDepInfos.MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>(paramValue => { paramValue.ActiveIndex = selectedMarkerParameter.Value - 1; },
                  selectedMarkerParameter)
            };

            AddValue(markerModeParamValue); 

            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.Normal), markerModeParamValue, MarkerDepInfos.MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.Delta), markerModeParamValue, MarkerDepInfos.MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerDepInfos.MarkerType.TimeCorrelatedDelta), markerModeParamValue, MarkerDepInfos.MarkerType.TimeCorrelatedDelta);
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () => ExecuteMarkerAction("PeakSearchAction"));
            // Comes after every Register call, so the menu is built from all the items above.
            ContextMenuViewModel.CreateItems();
        }

        /// <summary>
        ///     Gets called when the view updates.
        /// </summary>
        protected override void UpdateResults()
        {
            UpdateBar();
            UpdateTrace();
        }

        /// <summary>
        /// Update the trace 
        /// </summary>
        protected void UpdateTrace()
        {
            // The delta trace holder gives how many trace points are valid, and only that count is
            // passed to the trace update.
            var hlr = Measurement.GetInterface<IDeltaTraceHolder>();
            // Only the first entry of the array is drawn.
            SAListParameterArray<float> floatValues = Data.SafeGet<SAListParameterArray<float>>("ResultTraceArray");
            Traces[0].LabelText = ObwTraceUpdateUtil.GetTraceAnnotationLabel(Data);
            Traces[0].Update((SAListValue)floatValues[0].Value, hlr.ValidNumberOfPoints);
            NotifyOfPropertyChange(() => Traces);
        }

        /// <summary>
        /// Update the marker, limit line and limit test 
        /// </summary>
        protected void UpdateBar()
        {
            // In preview mode neither bar moves, since the x dB bar is updated only from here.
            if (IsPreviewMode)
                return;

            BarGraphInfo barGraphInfo = BarResults[0];
            double offset = 0;

            // Without a "Frequency Offset" parameter the offset stays 0. With one, both bar
            // centers shift by it: a center of 1.0e9 with an offset of 1.0e7 is drawn at 1.01e9.
            if (Data.Contains("Frequency Offset"))
            {
                offset = Data.SafeGet<IDoubleParameter>("Frequency Offset").Value;
            }
            barGraphInfo.HorizontalPosition = Data.SafeGet<IDoubleParameter>("CenterOfOBWRange").Value + offset;
            barGraphInfo.ReferenceBandwidth = Data.SafeGet<IDoubleParameter>("OccupiedBWResult").Value;

            NotifyOfPropertyChange(() => BarResults);
            UpdateXdBBwBoundariesBar(offset);
        }

        /// <summary>
        /// Updates the xdb bar.
        /// </summary>
        private void UpdateXdBBwBoundariesBar(double offset)
        {
            var barInfo = XdBBwBoundariesResults[0] as XdBBwBoundariesGraphInfo;
            barInfo.HorizontalPosition = Data.SafeGet<IDoubleParameter>("CenterOfXdBRange").Value + offset;
            barInfo.ReferenceBandwidth = Data.SafeGet<IDoubleParameter>("XdbBandwidthResult").Value;
            barInfo.VerticalPosition = Data.SafeGet<IAmplitudeParameter>("MaxPower").Value;
            barInfo.XdB = Data.SafeGet<IDoubleParameter>("x DB").Value;
            // Visibility is re-read on every update, so turning x dB Boundaries off hides the bar
            // at the next refresh.
            barInfo.Visible = IsXdBBwBoundariesOn;
            NotifyOfPropertyChange(() => XdBBwBoundariesResults);
        }

        private bool IsXdBBwBoundariesOn
        {
            get
            {
                return Data.SafeGet<IBooleanParameter>("x dB Boundaries").Value;
            }
        }

        protected override void AddSweepAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string sweepTypeKey, string annotationKey, ValuesInfo info)
        {
            // Delegates to SweepPanelUtils and keeps the returned annotation in _sweepAnnot.
            _sweepAnnot = SweepPanelUtils.AddSweepAnnotationViewValue(Data, paramValue, bafUIKey, sweepTypeKey, annotationKey, info, this);
        }

        protected override void AddSweepPointViewValue(string sweepPointKey)
        {
            SweepPanelUtils.AddSweepPointViewValue(Data, sweepPointKey, this);
        }

        protected override bool IsFftMode(IEnumParameter sweepType)
        {
            return SweepPanelUtils.IsFftMode(sweepType);
        }
    }
}
