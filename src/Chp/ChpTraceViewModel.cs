/*
 * Drives a channel-power graph window. It holds two display traces and a list of bar-graph entries
 * whose size comes from MaxResultNumber, which subclasses may raise. Initialize creates the
 * traces, the bar list and the marker context menu. UpdateResults refreshes the bars and then the
 * traces, raising a property change for each so the view redraws. Bar values are read from named
 * parameters in Data. Trace data come from the result trace array, where element 0 feeds the
 * spectrum trace and element 1 the limit line.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.LteAdvCommon;
using Agilent.SA.Measurements.MarkerDepInfos;
using Agilent.SA.Measurements.WlanEvm;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Xsa.Presentation.Utils;
using EnumUtils = Agilent.SA.Utils.EnumUtils;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Chp
{
    [View(typeof(ChpTraceView))]
    public class ChpTraceViewModel : SpectrumTraceResultViewModel
    {
        /// <summary>
        /// Entries are changed in place by UpdateBarResults, so the list reference stays the same
        /// across updates.
        /// </summary>
        public IList<BarGraphInfo> ChpBarResults { get; set; }

        /// <summary>
        /// Sets how many bar entries InitializeBarGraphInfo creates; the base shows a single bar.
        /// </summary>
        protected virtual int MaxResultNumber => 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewData">view data</param>
        /// <param name="info">info</param>
        /// <param name="parent">parent</param>
        /// <param name="locator">locator</param>
        /// <param name="serviceContext">ServiceContext instance</param>
        public ChpTraceViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent, Locator locator,
            ServiceContext serviceContext) :
            base(viewData, info, parent, locator, serviceContext)
        {
            ResultName = "Trace";
            // Initialize is protected, so a derived type skips this call here and can run it
            // itself.
            if (GetType() == typeof(ChpTraceViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);
            WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.Graph);
            Name.GetFunction = SoftpanelResources.Methods.Graph;
            // Trace 0 is the measured spectrum and trace 1 the limit line, matching the indexes
            // used by UpdateSpectrumTraceData and UpdateLimitLine.
            for (var i = 0; i < 2; i++)
                Traces.Add(new DisplayTrace(i));            
            InitializeBarGraphInfo();
            InitializeContextMenus();
        }

        /// <summary>
        /// This works only after a DependencyValue has been added under this key, as the LTE and
        /// WLAN subclasses do in InitializeBarGraphInfo.
        /// </summary>
        public DependencyValue BarGraphOnOff => (DependencyValue)Values[ChpParam.BarGraphOnOff];

        protected virtual void InitializeBarGraphInfo()
        {
            // Every entry starts visible with limits off; with MaxResultNumber 1 this is a single
            // bar.
            ChpBarResults = new List<BarGraphInfo>(MaxResultNumber);
            for (var i = 0; i < MaxResultNumber; i++)
                ChpBarResults.Add(new BarGraphInfo { Visible = true, LimitEnabled = false, ArrowMarginPercent = 1 });
        }

        private void InitializeContextMenus()
        {
            var param = Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            var selectedMarkerParameter = Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);
            // Edits the marker mode of the currently selected marker. Selected marker numbers
            // start at 1 and array indexes at 0, so marker 3 sets ActiveIndex 2.
            var markerModeValue = new EnumParamValue(param, 0, typeof(MarkerType)) {
                Modifier = new ValueModifier<ParamValue>(paramValue => paramValue.ActiveIndex = selectedMarkerParameter.Value - 1, selectedMarkerParameter)
            };
            AddValue(markerModeValue);

            // All items are registered first, and CreateItems builds the menu from them at the
            // end.
            ContextMenuViewModel.RegisterMarkerPropertiesItem();
            ContextMenuViewModel.RegisterTracePropertiesItem();
            ContextMenuViewModel.RegisterYAxisPropertiesItem();
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Normal, null),
                markerModeValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.Delta, null), markerModeValue, MarkerType.Delta);
            ContextMenuViewModel.RegisterMarkerModeItem(
                () => EnumUtils.GetGuiName(MarkerType.DeltaPair, null),
                markerModeValue, MarkerType.DeltaPair);
            // Peak search is run as a named marker action rather than through a parameter value.
            ContextMenuViewModel.RegisterMarkerPeakSearchItem(SoftpanelResources.Methods.PeakSearch, () =>
                {
                    ExecuteMarkerAction("PeakSearchAction");
                });
            ContextMenuViewModel.CreateItems();
        }

        protected override void UpdateResults()
        {
            // Bars are updated before traces, and each step raises its own change notification.
            UpdateBarResults();
            UpdateTraces();
        }

        protected virtual void UpdateBarResults()
        {
            var centerFreqParameter = Data.SafeGet<IFrequencyParameter>("Center Frequency UI");
            var integrationBWParameter = Data.SafeGet<IFrequencyParameter>("Integ BW");
            var resultParameter = Data.SafeGet<IDoubleParameter>("ChannelPowerResult");
            var barOnOffParameter = Data.SafeGet<IBooleanParameter>(ChpParam.BarGraphOnOff);
            // The base class fills only the first entry.
            var barGraphInfo = ChpBarResults[0];
            barGraphInfo.HorizontalPosition = centerFreqParameter.Value;
            barGraphInfo.ReferenceBandwidth = integrationBWParameter.Value;
            barGraphInfo.UnitString = "dBm";
            barGraphInfo.ReadoutValue = resultParameter.Value;
            // The single on/off setting drives selection, bar visibility and readout text
            // together.
            barGraphInfo.IsSelected = barOnOffParameter.Value;
            barGraphInfo.PowerLevel = resultParameter.Value;
            barGraphInfo.BarVisible = barOnOffParameter.Value;
            barGraphInfo.TextVisible = barOnOffParameter.Value;
            // Raised by hand because the entries change in place, so the list itself never signals
            // a change.
            NotifyOfPropertyChange(() => ChpBarResults);
        }

        private void UpdateTraces()
        {
            // Both update methods and Data are passed in, and the helper decides which of them
            // run.
            ChpTraceUpdateUtil.UpdateTraceUtil(UpdateSpectrumTraceData, UpdateLimitLine, Data);
            NotifyOfPropertyChange(() => Traces);
        }

        private void UpdateLimitLine()
        {
            var resultTraceArray = Data.SafeGet<SAListParameterArray<float>>(ChpParam.ResultTraceArray);
            // Uses the full length of the limit list, unlike the spectrum trace, which is cut to
            // the valid point count.
            Traces[1].Update((SAListValue)resultTraceArray[1].Value, ((SAListValue)resultTraceArray[1].Value).Length);
        }

        private void UpdateSpectrumTraceData()
        {
            var chpTrace = Measurement.GetInterface<IChpResultTrace>();
            var resultTraceArray = Data.SafeGet<SAListParameterArray<float>>(ChpParam.ResultTraceArray);

            Traces[0].LabelText = ChpTraceUpdateUtil.GetTraceAnnotationLabel(Data);
            Traces[0].IsVisible = true;
            // Only ValidNumberOfPoints points of the result list are drawn, so unused tail points
            // are not shown.
            Traces[0].Update((SAListValue)resultTraceArray[0].Value, chpTrace.ResultTraceHolder.ValidNumberOfPoints);
        }

        protected override void AddSweepAnnotationViewValue(NumericParamValue paramValue, string bafUIKey, string sweepTypeKey, string annotationKey,
            ValuesInfo info)
        {
            // The result is kept in _sweepAnnot for later use by this view model.
            _sweepAnnot = SweepPanelUtils.AddSweepAnnotationViewValue(Data, paramValue, bafUIKey, sweepTypeKey,
                annotationKey, info, this);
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
