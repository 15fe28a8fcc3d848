using System.Collections.Generic;
using Agilent.SA.GPSA;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// View-model of the swept SA measurement: the base panels, meas bar, block diagram and menu
    /// tree, with the swept trace, spectrogram, gate, marker table and peak table results. FSP and
    /// RLBC derive from it and replace the view data, results, meas bar and meas setup panel
    /// through the virtual steps.
    /// </summary>
    public class SweptSAViewModel : SweptSABaseViewModel
    {
        public SweptSAViewModel(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            if (GetType() == typeof(SweptSAViewModel))
            {
                Initialize();
            }
        }

        /// <summary>
        /// The view data comes first, as the panels and results are built on it; the user views
        /// are recalled last, after every result view exists.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            int totalTraceNum = (int)Data["NUM_TRACES"];

            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.KeyMap.Add("MkrtoFreqKeyVisibleBool", "SelectedMarkerIsTime");

            ViewData = CreateSweptSaViewData();

            AddHardkeyPanels(valuesInfo, totalTraceNum);
            AddResults(Measurement);
            AddMeasBar(Measurement);
            AddBlockDiagram();
            AddMenuTree(Measurement);

            RecallUserViewState();
            InitializeUserViews();
        }

        /// <summary>
        /// Returns the measurement's view data, already initialized.
        /// </summary>
        protected virtual MeasurementViewData CreateSweptSaViewData()
        {
            return new SweptSaViewData(Measurement, ServiceContext).GetInitialized();
        }

        /// <summary>
        /// Adds the swept trace and the result sets built on it: Normal, Spectrogram, Gate, Marker
        /// Table and Peak Table.
        /// </summary>
        protected virtual void AddResults(IMeasurementEx measurement)
        {
            ValuesInfo info = new ValuesInfo();
            info.KeyMap.Add("ViewCenterFreq", "Center Frequency UI");
            info.KeyMap.Add("ViewSpan", "Span");
            info.KeyMap.Add("ReferenceLevel", "YRefValue");
            info.KeyMap.Add("ScalePerDivision", "YScalePerDiv");
            info.KeyMap.Add("Rbw", "Resolution Band Width");
            info.KeyMap.Add("SweepTime", "Sweep Time");
            info.KeyMap.Add("SweepTimeAuto", "Sweep Time Auto");
            info.KeyMap.Add("SweepPoints", "Sweep Points");
            info.KeyMap.Add("SweepType", "Sweep Type");
            info.KeyMap.Add("YAxisUnit", "Y Axis Unit");
            info.KeyMap.Add("InputZ", "Impedance");
            info.KeyMap.Add("YScaleType", "Y Scale Type");
            info.ViewModels.Add("MeasDisplayVM", _measDisplayVM);

            _sweptResult = new SweptResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("SweptTraceResult"), ServiceContext);
            AddChild(_sweptResult);
            _spectrogramResult = new SpectrogramResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("SpectrogramResult"), ServiceContext, _sweptResult, StoredGramType.Gram);
            AddChild(_spectrogramResult);
            GateResultViewModel gateResult = new GateResultViewModel(ViewData, info, this,
                ViewLocator.CreateChild("GateTraceResult"), ServiceContext);
            AddChild(gateResult);
            _markerTable = new MarkerTableViewModel(new GpsaMarkerAdapter(ViewData, null), ViewData, info, this,
                ViewLocator.CreateChild("MarkerTableResult"), ServiceContext);
            AddChild(_markerTable);
            PeakTableViewModel peakTable = new PeakTableViewModel(ViewData, this,
                ViewLocator.CreateChild("PeakTableResult"), ServiceContext);
            AddChild(peakTable);

            _sweptTraceView = new SingleResultMetricsViewModel(ViewData, this,
                ViewLocator.CreateChild("Normal"), ServiceContext);
            _sweptTraceView.SetName("Normal");
            _sweptTraceView.SetResults(new List<ResultViewModelEx> { _sweptResult });
            AddResultView(_sweptTraceView);

            _spectrogramView = new SpectrogramViewModel(ViewData, this,
                ViewLocator.CreateChild("Spectrogram"), ServiceContext);
            _spectrogramView.SetSize(0.5, 0.5);
            _spectrogramView.SetName("Spectrogram");
            _spectrogramView.SetResults(new List<ResultViewModelEx> { _sweptResult, _spectrogramResult });
            AddResultView(_spectrogramView);

            GateViewModel gateView = new GateViewModel(ViewData, info, this,
                ViewLocator.CreateChild("Gate"), ServiceContext);
            gateView.SetName("Gate");
            gateView.SetResults(new List<ResultViewModelEx> { gateResult });
            AddResultView(gateView);

            DualHorizontalResultViewModel markerTableView = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("MarkerTable"), ServiceContext);
            markerTableView.SetSize(5, 3);
            markerTableView.ResultSetName = "Marker Table";
            markerTableView.SetResults(new List<ResultViewModelEx> { _sweptResult, _markerTable });
            AddResultView(markerTableView);

            DualVerticalResultViewModel peakTableView = new DualVerticalResultViewModel(ViewData, this,
                ViewLocator.CreateChild("PeakTable"), ServiceContext);
            peakTableView.SetSize(2, 5);
            peakTableView.ResultSetName = "Peak Table";
            peakTableView.SetResults(new List<ResultViewModelEx> { peakTable, _sweptResult });
            AddResultView(peakTableView);

            // The colour adjust page redraws its bar from the swept trace's palette.
            _measDisplayVM.ColorAdjustDialogViewModel.ColorAdjustPageViewModel.ResultView = _sweptResult;
        }
    }
}
