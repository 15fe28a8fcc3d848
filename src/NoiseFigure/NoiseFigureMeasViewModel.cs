/*
 * Builds and wires the view model tree for one measurement. Initialize creates the view data, then
 * the hardkey panels, the results and result sets, the measurement bar and the block diagram. It
 * then connects a dialog display to the measurement and recalls the saved view state. AddResults
 * makes seven split graph results and seven meter results over the same seven trace data types,
 * plus an overlaid graph, a table, a settings display and three marker tables, and groups them
 * into six result sets. Selection-change overrides and callbacks registered on the Amplitude and
 * Trace value info then switch which results are navigable and which parameter values are visible.
 * A dependency on the marker Y-type parameter swaps the marker table shown through a proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Graph.DrawEngine;
using Agilent.SA.Application.ResourceCatalog;
using System.Windows.Threading;
using Agilent.SA.Measurements;
using Agilent.SA.Types;
using Agilent.SA.Graph.DrawEngine.Wpf;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.GpsaEngine;              // for Instrument Shared Action
using Agilent.SA.Instrument.Shared;       // Marker stuff
using Xsa.Presentation;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Measurements.MarkerDepInfos;

namespace Xsa.Presentation.NoiseFigure
{
    /// <summary>
    /// Owns every child view model of the measurement, and the private fields keep the ones that
    /// later selection changes have to reach. Setup is not done by field initializers: it happens
    /// only through Initialize.
    /// </summary>
    public class NoiseFigureMeasViewModel : MeasurementViewModelBaseEx
    {
        /// <summary>
        /// Holds the string keys passed to ViewLocator.CreateChild, so each child view model gets
        /// its own locator name. Changing a value changes that child's locator path.
        /// </summary>
        public class NfigResultNames
        {
            /// <summary>
            /// These seven names label the split graph results created in AddResults, one per trace
            /// data type.
            /// </summary>
            public static readonly string Nfig = "Noise Figure";
            public static readonly string Gain = "Gain";
            public static readonly string Nfac = "Noise Factor";
            public static readonly string Yfac = "Y-Factor";
            public static readonly string Teff = "T effective";
            public static readonly string Phot = "P hot";
            public static readonly string Pcold = "P cold";

            /// <summary>
            /// The "(Meter)" suffix keeps the seven meter results apart from the split results of
            /// the same trace data type, so all fourteen locator children are distinct.
            /// </summary>
            public static readonly string NfigMeter = "Noise Figure (Meter)";
            public static readonly string GainMeter = "Gain (Meter)";
            public static readonly string NfacMeter = "Noise Factor (Meter)";
            public static readonly string YfacMeter = "Y-Factor (Meter)";
            public static readonly string TeffMeter = "T effective (Meter)";
            public static readonly string PhotMeter = "P hot (Meter)";
            public static readonly string PcoldMeter = "P cold (Meter)";

            /// <summary>
            /// These keys name single results that are shared between result sets: the overlaid
            /// graph, the table, the settings display, the marker tables and the proxy.
            /// </summary>
            public static readonly string OverlayTraces = "OverlayTraces";
            public static readonly string Table = "Table";
            public static readonly string SettingsDisplay = "SettingsDisplay";
            public static readonly string MarkerTable = "Marker Table";
            public static readonly string MarkerTableOverlay = "Marker Table (Overlay)";
            public static readonly string MarkerTableOverlaySplitView = "Marker Table (Overlay) Split View";
            public static readonly string MarkerTableProxy = "Marker Table Proxy";
            
            /// <summary>
            /// These keys name the six result sets registered with AddResultView at the end of
            /// AddResults.
            /// </summary>
            public static readonly string SplitGraphView = "SplitGraphView";
            public static readonly string OverlaidTracesView = "OverlaidTracesView";
            public static readonly string TableView = "TableView";
            public static readonly string MeterView = "MeterView";
            public static readonly string MarkerTableForSplitGraphView = "MarkerTableForSplitGraphView";
            public static readonly string MarkerTableForOverlaidTracesView = "MarkerTableForOverlaidTracesView";
        }

        /// <summary>
        /// Created and connected in Initialize and disconnected in Dispose. Dispose calls it
        /// without a null check, so it has to exist once Initialize has run.
        /// </summary>
        private NFDialogDisplay _dialogDisplay;
        /// <summary>
        /// Kept as fields so that UpdateResultNavigable can turn all seven split results navigable
        /// or not navigable together when the selected result set changes.
        /// </summary>
        private SplitTraceResultViewModel _nfigGraphResult, _gainGraphResult, _nfacGraphResult, _yfacGraphResult, _teffGraphResult, _photGraphResult, _pcoldGraphResult;
        /// <summary>
        /// The meter counterparts of the split results. Their navigability is switched in the same
        /// place, but it follows the meter view instead.
        /// </summary>
        private MeterTraceResultViewModel _nfigMeterResult, _gainMeterResult, _nfacMeterResult, _yfacMeterResult, _teffMeterResult, _photMeterResult, _pcoldMeterResult;
        /// <summary>
        /// Acts as the marker table of the split-with-marker-table result set. Its ViewModelValue
        /// is reassigned by the marker compatibility dependency set up in Initialize.
        /// </summary>
        private ProxyResultViewModel _markerTableProxyVm;
        /// <summary>
        /// Single-marker table that the proxy shows when the marker Y-type parameter is anything
        /// other than Off.
        /// </summary>
        private SimpleMarkerTableViewModel _SimpleMarkerTableViewModel;
        /// <summary>
        /// Dual-result marker table that the proxy shows when the marker Y-type parameter is Off.
        /// </summary>
        private OverlaidTracesMarkerTableViewModel _DualRstMarkerTableVmForSplit;

        /// <summary>
        /// The constructor passes everything to the base class. The type check means only an exact
        /// instance of this class runs Initialize here. A derived type gets no setup from this
        /// constructor, and Initialize being protected lets that type call it itself.
        /// </summary>
        public NoiseFigureMeasViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(meas, parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(NoiseFigureMeasViewModel))
            {
                Initialize();
            }            
        }

        /// <summary>
        /// The order of these steps matters. ViewData must be assigned before any Add method runs,
        /// because each of them reads it. AddResults must run before the marker compatibility
        /// dependency is added, because its action reads the proxy and both marker table fields.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();

            // Turns off edit mode in the base class for this measurement.
            EditModeSupported = false;

            // Builds the view data over the measurement with a fresh ValuesInfo. The ValuesInfo
            // then collects the table editor managers and callbacks that the later Add methods
            // register.
            ViewData = new NoiseFigureMeasViewData(this.Measurement, new ValuesInfo(), ServiceContext).GetInitialized();
            // The TimeSpan arguments are days, hours, minutes, seconds and milliseconds, so
            // Interval becomes 25 milliseconds.
            Interval = new TimeSpan(0, 0, 0, 0, 25);

            // Hardkey panels go in first, because AddAmplitudeHardkeyPanel and
            // AddTraceDetHardkeyPanel register the callbacks that the visibility methods further
            // down depend on.
            AddHardKeys();
            AddResults();
            AddMeasBar();
            AddBlockDiagram();

			// Assembles the dialog display from the measurement's dialog helper plus three
			// adapters. The message box and progress bar adapters both run through this view
			// model's Dispatcher and DialogService. ConnectEvents is paired with DisconnectEvents
			// in Dispose.
			INFDialogHelper dialogHelper = (INFDialogHelper)Measurement.GetInterface<INFDialogHelper>();
			INFMsgBoxAdapter MsgBox = new SassiMsgBoxAdapter(Measurement, Dispatcher, DialogService);
            INFProgressBarAdapter ProgressBar = new SassiProgressBarAdapter(this.Dispatcher, this.DialogService);
            INfDialogFactory dialogFactory = new SassiDialogFactory(Measurement, ServiceContext);
            _dialogDisplay = new NFDialogDisplay(dialogHelper, dialogFactory, MsgBox, ProgressBar);
            _dialogDisplay.ConnectEvents();

            // Runs only after every result and result set has been added, so the recalled state
            // applies to a complete view model tree.
            RecallUserViewState();

            // Fetches the marker Y-type on/off parameter. The same parameter name is registered as
            // the marker compatibility softkey in CreateMarkerSettingsFactory.
            IOnOffParameter markerCompatibility = Data.SafeGet<IOnOffParameter>(NameStrings.MarkerYType);

            // Whenever the parameter changes, the proxy is pointed at one of the two marker
            // tables. For example, Off selects the dual-result table and On selects the simple
            // single-marker table. The cast to ResultViewModel gives both branches of the
            // conditional a common type.
            AddValue(new DependencyValue(Data, "MarkerCompatibilityDep", markerCompatibility)
            {
                ChangedAction = () =>
                {
                    // No swap happens while View is null. AddResults never assigns the proxy's
                    // value, so before the first change with a view attached, the proxy shows
                    // nothing that this class set.
                    if (View != null)
                    {
                        _markerTableProxyVm.ViewModelValue.Value = (markerCompatibility.Value == (OnOffValue.Off) ? (ResultViewModel)_DualRstMarkerTableVmForSplit : _SimpleMarkerTableViewModel);
                    }
                }
            });
		}

        /// <summary>
        /// Events are disconnected only on an explicit dispose. Finalizer-driven calls skip
        /// straight to the base class.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _dialogDisplay.DisconnectEvents();
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Creates every result view model and then the result sets that arrange them. The split
        /// results, the overlaid graph, the shared settings display and the proxy must all exist
        /// before the result sets that reference them are built. This is why the result sets come
        /// last.
        /// </summary>
        private void AddResults()
        {
            // Collects all seven split results. The same list goes to both split result set
            // constructors, while SetResults on those sets receives only three entries.
            var splitGraphResults = new List<NfigTraceResultViewModelBase>();
            #region Init Results to GraphResultSet
            // Each split result gets a ValuesInfo made for its trace data type. It also receives
            // the same type as its last argument, and that type is read back as ResultType in
            // UpdateTraceDataParam.
            _nfigGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigLogRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Nfig), ServiceContext, NFTraceDataType.NfigLogRatio);
            this.AddChild(_nfigGraphResult);
            splitGraphResults.Add(_nfigGraphResult);

            // Same pattern for the gain trace data type. Only this result and the first one are
            // passed to SetResults of the split result sets.
            _gainGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigGainLogRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Gain), ServiceContext, NFTraceDataType.NfigGainLogRatio);
            this.AddChild(_gainGraphResult);
            splitGraphResults.Add(_gainGraphResult);

            // The remaining five split results are added as children and to the list, but are not
            // passed to any SetResults call.
            _nfacGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigFactorRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Nfac), ServiceContext, NFTraceDataType.NfigFactorRatio);
            this.AddChild(_nfacGraphResult);
            splitGraphResults.Add(_nfacGraphResult);

            _yfacGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigYFactorRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Yfac), ServiceContext, NFTraceDataType.NfigYFactorRatio);
            this.AddChild(_yfacGraphResult);
            splitGraphResults.Add(_yfacGraphResult);

            _teffGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigTEffRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Teff), ServiceContext, NFTraceDataType.NfigTEffRatio);
            this.AddChild(_teffGraphResult);
            splitGraphResults.Add(_teffGraphResult);
            

            _photGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigHotPowerRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Phot), ServiceContext, NFTraceDataType.NfigHotPowerRatio);
            this.AddChild(_photGraphResult);
            splitGraphResults.Add(_photGraphResult);

            _pcoldGraphResult = new SplitTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(NFTraceDataType.NfigColdPowerRatio), this,
                ViewLocator.CreateChild(NfigResultNames.Pcold), ServiceContext, NFTraceDataType.NfigColdPowerRatio);
            this.AddChild(_pcoldGraphResult);
            splitGraphResults.Add(_pcoldGraphResult);
            #endregion Init Results to GraphResultSet

            // One settings display instance is shared by all six result sets. It is made
            // non-navigable so that result navigation skips it.
            SettingsDisplayViewModel settingsDisplayVm = new SettingsDisplayViewModel
                (ViewData, this, ViewLocator.CreateChild(NfigResultNames.SettingsDisplay), ServiceContext);
            AddChild(settingsDisplayVm);
            settingsDisplayVm.Navigable.Value = false;

            // Init Overlaid graph
            var overlayTraceGraphResult = new OverlaidTracesResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForResult(Data), this,
                ViewLocator.CreateChild(NfigResultNames.OverlayTraces), ServiceContext);
            // Unlike the split results, the overlaid graph builds its ValuesInfo from the whole
            // data dictionary rather than a single trace data type. This same instance feeds both
            // dual-result marker adapters below.
            AddChild(overlayTraceGraphResult);
            overlayTraceGraphResult.Navigable.Value = false;

            // Init Table
            var tableResult = new TableResultViewModel(
                ViewData, this, ViewLocator.CreateChild(NfigResultNames.Table), ServiceContext);
            // The table result is non-navigable, and UpdateShowResultSelection also hides result
            // selection while it is the selected result.
            AddChild(tableResult);
            tableResult.Navigable.Value = false;

            // Collects the seven meter results for the meter result set constructor, mirroring the
            // split list.
            var meterResults = new List<NfigTraceResultViewModelBase>();
            #region Init Results to MeterResultSet
            // Meter results get their ValuesInfo from CreateValuesInfoForMeterResult, the meter
            // variant of the split results' factory, but keep the same trace data types.
            _nfigMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigLogRatio), this,
                ViewLocator.CreateChild(NfigResultNames.NfigMeter), ServiceContext, NFTraceDataType.NfigLogRatio);
            this.AddChild(_nfigMeterResult);
            meterResults.Add(_nfigMeterResult);

            _gainMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigGainLogRatio), this,
                ViewLocator.CreateChild(NfigResultNames.GainMeter), ServiceContext, NFTraceDataType.NfigGainLogRatio);
            this.AddChild(_gainMeterResult);
            meterResults.Add(_gainMeterResult);

            _nfacMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigFactorRatio), this,
                ViewLocator.CreateChild(NfigResultNames.NfacMeter), ServiceContext, NFTraceDataType.NfigFactorRatio);
            this.AddChild(_nfacMeterResult);
            meterResults.Add(_nfacMeterResult);

            _yfacMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigYFactorRatio), this,
                ViewLocator.CreateChild(NfigResultNames.YfacMeter), ServiceContext, NFTraceDataType.NfigYFactorRatio);
            this.AddChild(_yfacMeterResult);
            meterResults.Add(_yfacMeterResult);

            _teffMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigTEffRatio), this,
                ViewLocator.CreateChild(NfigResultNames.TeffMeter), ServiceContext, NFTraceDataType.NfigTEffRatio);
            this.AddChild(_teffMeterResult);
            meterResults.Add(_teffMeterResult);

            _photMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigHotPowerRatio), this,
                ViewLocator.CreateChild(NfigResultNames.PhotMeter), ServiceContext, NFTraceDataType.NfigHotPowerRatio);
            this.AddChild(_photMeterResult);
            meterResults.Add(_photMeterResult);

            _pcoldMeterResult = new MeterTraceResultViewModel(
                ViewData, NfigAmplitudeUtil.CreateValuesInfoForMeterResult(NFTraceDataType.NfigColdPowerRatio), this,
                ViewLocator.CreateChild(NfigResultNames.PcoldMeter), ServiceContext, NFTraceDataType.NfigColdPowerRatio);
            this.AddChild(_pcoldMeterResult);
            meterResults.Add(_pcoldMeterResult);
            #endregion Init Results to MeterResultSet

            // init MarkerTables for Overlaid Traces view(full-screen of Split Traces view)
            var resultMarksVM = new OverlaidTracesMarkerTableViewModel(
                new NfigDualResultsMarkerAdapter(ViewData, overlayTraceGraphResult), ViewData, null, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTableOverlay), ServiceContext);
            // This dual-result table is the fixed marker table of the overlaid-with-marker-table
            // result set. It is never handed to the proxy.
            resultMarksVM.WindowTitle.LabelFunc = () => SoftpanelResources.MarkerTable;
            AddChild(resultMarksVM);
            resultMarksVM.Navigable.Value = false;

            // init MarkerTables (only one marker) for Overlaid Traces view in Split View
            _SimpleMarkerTableViewModel = new SimpleMarkerTableViewModel(
                new NfigMarkerAdapter(ViewData, null), ViewData, null, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTable), ServiceContext);
            // Single-marker table whose adapter is given no graph result. The proxy shows it
            // whenever the marker Y-type is not Off.
            _SimpleMarkerTableViewModel.WindowTitle.LabelFunc = () => SoftpanelResources.MarkerTable;
            AddChild(_SimpleMarkerTableViewModel);
            _SimpleMarkerTableViewModel.Navigable.Value = false;

            // init MarkerTables for Split Traces view
            _DualRstMarkerTableVmForSplit = new OverlaidTracesMarkerTableViewModel(
                new NfigDualResultsMarkerAdapter(ViewData, overlayTraceGraphResult), ViewData, null, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTableOverlaySplitView), ServiceContext);
            // A second instance of the same dual-result table type over the same overlaid graph,
            // with its own locator name. It is stored in a field because the marker compatibility
            // dependency swaps it into the proxy.
            _DualRstMarkerTableVmForSplit.WindowTitle.LabelFunc = () => SoftpanelResources.MarkerTable;
            AddChild(_DualRstMarkerTableVmForSplit);
            _DualRstMarkerTableVmForSplit.Navigable.Value = false;

            // for 4U !!!
            bool isFourUKB = false;
            // A missing front panel service is tolerated and treated like any layout other than
            // "4U".
            IFrontPanelService frontPanelService = InstrumentServiceProvider.GetService<IFrontPanelService>();
            if (frontPanelService != null && frontPanelService.KeyboardLayout == "4U")
            {
                isFourUKB = true;
            }
            // With the "4U" layout the widths are 6.5 and 13, otherwise 8 and 16. The overlaid
            // width is therefore always twice the split width.
            double splitResultWidth = isFourUKB ? 6.5 : 8;
            double overlaidResultWidth = isFourUKB ? 13 : 16;

            //
            // Initialize the GraphResultSetViewModel (Split Graph) and add results.
            #region Init GraphResultSet for Split Traces view
            var graphResultSet = new SplitGraphResultSetViewModel(ViewData, splitGraphResults, this,
                ViewLocator.CreateChild(NfigResultNames.SplitGraphView), ServiceContext);
            // The split result set receives the same value for both size arguments. The other
            // result sets get a single value.
            graphResultSet.SetSize(splitResultWidth, splitResultWidth);
            graphResultSet.ResultSetName = "NoiseFigureGraph";
            // Only the first two split results and the settings display are passed here, even
            // though the constructor received all seven split results.
            graphResultSet.SetResults(new List<ResultViewModelEx>()
            {
                _nfigGraphResult, _gainGraphResult, settingsDisplayVm
            });
            AddResultView(graphResultSet);
            #endregion Init GraphResultSet 

            // Create OverlatTracesResultSet
            #region Init ResultSet for Overlaid Traces view
            var overlayTracesResultSet = new OverlaidTracesResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild(NfigResultNames.OverlaidTracesView), ServiceContext);
            // The overlaid, table and meter result sets all use the wider overlaid width.
            overlayTracesResultSet.SetSize(overlaidResultWidth);
            overlayTracesResultSet.ResultSetName = "NoiseFigureOverlay";

            overlayTracesResultSet.SetResults(new List<ResultViewModelEx>()
            {
                overlayTraceGraphResult,  settingsDisplayVm
            });
            AddResultView(overlayTracesResultSet);
            #endregion

            // Create tableResultSet
            #region Init ResultSet for Table view
            var tableResultSet = new DualHorizontalResultViewModel(ViewData, this,
                ViewLocator.CreateChild(NfigResultNames.TableView), ServiceContext);
            // This result set is named through SetName, with a fixed display name function, rather
            // than through the ResultSetName property used by the graph sets.
            tableResultSet.SetSize(overlaidResultWidth);
            tableResultSet.SetName("NoiseFigureTable");
            // The display name is a fixed string returned on every call, not a resource lookup.
            tableResultSet.Name.GetFunction = () => "Table View";
            tableResultSet.SetResults(new List<ResultViewModelEx>()
            {
                tableResult,  settingsDisplayVm
            });
            AddResultView(tableResultSet);
            #endregion

            // Create MeterResultSet
            #region Init MeterResultSet
            var meterResultSet = new MeterResultSetViewModel(ViewData, meterResults, this,
               ViewLocator.CreateChild(NfigResultNames.MeterView), ServiceContext);
            // The meter result set receives all seven meter results in its constructor but only
            // the first one plus settings in SetResults, following the split set's pattern.
            meterResultSet.SetSize(overlaidResultWidth);
            meterResultSet.SetName("NoiseFigureMeter");
            meterResultSet.Name.GetFunction = () => "Meter View";
            // The Name function below likewise returns a fixed "Meter View" string.
            meterResultSet.SetResults(new List<ResultViewModelEx>()
            {
                _nfigMeterResult, settingsDisplayVm
            });
            AddResultView(meterResultSet);
            #endregion

            // proxy needed to show the correct MarkerTable based on the Split/Overlaid view of the ResultSet
            _markerTableProxyVm = new ProxyResultViewModel(ViewData, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTableProxy), ServiceContext);
            // The title and name come from the same marker table resource that the real marker
            // tables use for their titles.
            _markerTableProxyVm.WindowTitle.LabelFunc = () => SoftpanelResources.MarkerTable;
            _markerTableProxyVm.Name.GetFunction = SoftpanelResources.Methods.MarkerTable;
            // The proxy itself is not navigable. UpdateShowResultSelection also turns off result
            // selection while a ProxyResultViewModel is the selected result.
            _markerTableProxyVm.Navigable.Value = false;
            AddChild(_markerTableProxyVm);
            
            //
            // Create ResultSetForSplit traces- added "MarkerTablePanel"
            #region Init ResultSetForSplit traces- added "MarkerTablePanel"
            var resultSetForSplit = new SplitGraphMarkerTableResultSetViewModel(ViewData, splitGraphResults, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTableForSplitGraphView), ServiceContext);
            // The split-with-marker-table set gets the proxy, so its marker table follows the
            // marker Y-type parameter. The overlaid-with-marker-table set below is given a fixed
            // table instead.
            resultSetForSplit.MarkerTable.Value = _markerTableProxyVm;
            resultSetForSplit.ResultSetName = "NoiseFigureGraph+MarkerTable";
            // Same three results as the plain split result set. The two split sets differ only in
            // the marker table panel.
            resultSetForSplit.SetResults(new List<ResultViewModelEx>()
            {
                _nfigGraphResult, _gainGraphResult, settingsDisplayVm
            });
            AddResultView(resultSetForSplit);
            #endregion Init ResultSetForSplit traces - added "MarkerTableWindow"

            // Create OverlatTracesResultSetWithMarkerTablePanel
            #region Init Overlaid ResultSetWithMarkerTablePanel
            var overlayTracesResultSetWithMarkerTablePanel = new OverlaidTracesMarkerTableResultSetViewModel(ViewData, this,
                ViewLocator.CreateChild(NfigResultNames.MarkerTableForOverlaidTracesView), ServiceContext);
            // Bound directly to the first dual-result table, so the marker Y-type setting has no
            // effect on this set's table.
            overlayTracesResultSetWithMarkerTablePanel.MarkerTable.Value = resultMarksVM;
            overlayTracesResultSetWithMarkerTablePanel.ResultSetName = "NoiseFigureOverlay+MarkerTable";

            overlayTracesResultSetWithMarkerTablePanel.SetResults(new List<ResultViewModelEx>()
            {
                overlayTraceGraphResult, settingsDisplayVm
            });
            // Last of the six result sets registered through AddResultView.
            AddResultView(overlayTracesResultSetWithMarkerTablePanel);
            #endregion
        }

        private void AddMeasBar()
        {
            // Adds the measurement bar, built on the shared view data.
            var viewModel = new NfigMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext);
            this.AddChild(viewModel);
        }

        /// <summary>
        /// Adds the nine hardkey panels in the listed order, then an input/output panel that needs
        /// no setup of its own.
        /// </summary>
        private void AddHardKeys()
        {
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddBwHardkeyPanel();
            AddTriggerPanel();
            AddSweepPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMarkerHardkeyPanel();

            InputOutputHardkeyPanelViewModel vm = new InputOutputHardkeyPanelViewModel(ViewData, 
                this, ViewLocator.CreateChild("InputOutput"), ServiceContext);
            AddChild(vm);
        }

        /// <summary>
        /// Registers a table editor manager before building the frequency panel.
        /// </summary>
        private void AddFrequencyHardkeyPanel()
        {
            // (Freq, if needed) add the  FrequencyTable Editor that is saved into the meas.ValueInfo.MiscItems of
            // the IViewData - we can use this table across different parts of the UI and also allow the DAE to access it.
            var tableEditorResultManager = new TableEditorResultManager(ViewData);
            // This manager is reachable only through this string key, so any reader must use
            // exactly the same key.
            ViewData.ValuesInfo.MiscItems.Add("freqTableEditorResultManager", tableEditorResultManager);

            // The panel is built on the frequency part of the view data, not the whole view data.
            var viewModel = new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext);
            AddChild(viewModel);
        }

        /// <summary>
        /// Builds the Y-scale view model and registers the result-change callback before the
        /// amplitude panel is created.
        /// </summary>
        private void AddAmplitudeHardkeyPanel()
        {
            // Add the YScaleVM for the AmplitudeHardkeyPanel - added to the ValueInfo.CustomItems
            var yScaleVM = new NfigAmplitudeYScaleViewModel(((AmplitudeViewData)(ViewData.Amplitude)).YScale, this, ViewLocator.CreateChild("YScale"), ServiceContext);
            ViewData.Amplitude.ValuesInfo.MiscItems.Add("AmplitudeYScaleVM", yScaleVM);
            // The explicit cast turns the method group into an Action<IViewModel> delegate, the
            // form in which the callback is stored under "ResultSetOrResultChanged".
            ViewData.Amplitude.ValuesInfo.Callbacks.Add("ResultSetOrResultChanged", (Action<IViewModel>)OnYScaleResultSetOrResultChanged);

            var viewModel = new AmplitudeHardkeyPanelViewModel(ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext);
            AddChild(viewModel);
        }

        private void AddBwHardkeyPanel()
        {
            // Bandwidth panel over the bandwidth part of the view data.
            var viewModel = new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext);
            AddChild(viewModel);
        }

        private void AddTriggerPanel()
        {
            // The trigger panel is a blank panel built from the measurement rather than the view
            // data. Its title comes from the trigger resource method.
            var viewModel = new BlankHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trigger"), ServiceContext, () => SoftpanelResources.Methods.Trigger());
            AddChild(viewModel);
        }

        private void AddSweepPanel()
        {
            // Sweep panel over the sweep part of the view data.
            var viewModel = new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext);
            AddChild(viewModel);
        }

        private void AddMeasSetupHardkeyPanel()
        {
            // (Limits) add the "LimitTable" Editor that is saved into the meas.ValueInfo.MiscItems of
            // the IViewData - we can use this table across different parts of the UI and also allow the DAE to access it.
            var limitResultManager = new TableEditorResultManager(ViewData);
            // Each of the three table editor managers is a separate instance over the same view
            // data, told apart only by its key.
            ViewData.ValuesInfo.MiscItems.Add("limitTableEditorResultManager", limitResultManager);

            // (Calibration) add ENR table
            var enrResultManager = new TableEditorResultManager(ViewData);
            // ENR table manager, registered under its own key next to the limit table.
            ViewData.ValuesInfo.MiscItems.Add("enrTableEditorResultManager", enrResultManager);

            // (Calibration) add Loss table
            var lossResultManager = new TableEditorResultManager(ViewData);
            // Loss table manager, the third of the keyed entries added here.
            ViewData.ValuesInfo.MiscItems.Add("lossTableEditorResultManager", lossResultManager);

            // Created only after all three managers are registered in the value info.
            var measSetupHardKeyVM = new MeasSetupHardkeyPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext);
            AddChild(measSetupHardKeyVM);
        }

        private void AddTraceDetHardkeyPanel()
        {
            // Registers the trace callback under the same key name as the amplitude callback, but
            // in the trace value info, so each panel has its own handler.
            ViewData.Trace.ValuesInfo.Callbacks.Add("ResultSetOrResultChanged", (Action<IViewModel>)OnTraceControlResultSetOrResultChanged);

            // Trace panel over the trace part of the view data.
            var viewModel = new NfigTraceHardkeyPanelViewModel(ViewData.Trace, this, ViewLocator.CreateChild("Trace"), ServiceContext);
            AddChild(viewModel);
        }

        private void AddDisplayHardkeyPanel()
        {
            // A separate ValuesInfo for the display panel's sub-panels, kept apart from the view
            // data's own value info.
            var subPanelValueInfo = new ValuesInfo();

            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(subPanelValueInfo, false, true);

            // Format
            SettingsPanelViewModelEx formatVm = new NfigFormatPanelViewModel(
                ViewData.Display,
                this, ViewLocator.CreateChild("Format"), ServiceContext);
            // The sub-panel view models are found by these keys: "MeasDisplayVM" for format and
            // "NfigResultTableVM" for the result table.
            subPanelValueInfo.ViewModels.Add("MeasDisplayVM", formatVm);

            // Result Table
            SettingsPanelViewModelEx resultTableVm = new NfigResultTablePanelViewModel(
               ViewData.Display,
               this, ViewLocator.CreateChild("ResultTable"), ServiceContext);
            subPanelValueInfo.ViewModels.Add("NfigResultTableVM", resultTableVm);

            // The display panel receives the sub-panel value info next to the display view data.
            var hardKeyPanelVM = new NfigDisplayHardkeyPanelViewModel(ViewData.Display, subPanelValueInfo, this, ViewLocator.CreateChild("Display"), ServiceContext);
            AddChild(hardKeyPanelVM);

            // Screen Annotations State - here, we include "affects=true" so the Pop-up Input Request buttons react to a
            // change in this parameter; normally (without "true") a simple dependency would not issue notifications for
            // affected items.
            var screenAnnotation = (IBooleanParameter)Data.SafeGet<IParameter>("ScreenAnnotState");
            // The cast throws InvalidCastException if "ScreenAnnotState" is not a boolean
            // parameter.
            DependencyValue depMaker = new DependencyValue(Data, "ScreenAnnotationDependency", true, screenAnnotation);
            // On each change, the annotation state is copied to the currently selected result set.
            // Selections that are not ResultSetViewModel instances, including null, are left
            // untouched.
            depMaker.ChangedAction = () =>
            {
                ResultSetViewModel resultSet = this.NavigationService.SelectedResultSet as ResultSetViewModel;
                if (resultSet != null)
                {
                    resultSet.AnnotationEnabled.Value = screenAnnotation.Value;
                }
            };

            AddValue(depMaker);
        }

        private void AddMarkerHardkeyPanel()
        {
            // Setup each of hard-key panels of the marker category inside its own factory.
            MarkerSettingsPanelFactory markerSettingsFactory = CreateMarkerSettingsFactory();
            MarkerPeakSearchPanelFactory markerPeakSearchFactory = CreateMarkerPeakSearchFactory();
            MarkerPeakSearchConfigPanelFactory peakSearchConfigFactory = CreatePeakSearchConfigFactory();
            MarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory();

            MarkerPanelFactoryBase[] factories = 
                {markerSettingsFactory, markerPeakSearchFactory, peakSearchConfigFactory, markerPropertiesFactory };

            // Set up the main maker panel - but don't add it yet.
            var markerHardKeyPanelVM = new MarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext,
                                                         factories, "SelectedMarker", "MarkerState", 4);
            // Sets the marker trace brush function before the panel is added as a child.
            markerHardKeyPanelVM.SetDefaultMarkerTraceBrushFunc();
            AddChild(markerHardKeyPanelVM);
            // The peak search panel is created by the marker panel but added as its own separate
            // child under "PeakSearch".
            AddChild(markerHardKeyPanelVM.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));
        }

        /// <summary>
        /// Registers the marker settings softkeys against data dictionary parameter and action
        /// names, each given as a string key.
        /// </summary>
        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            // Set up the Marker Settings panel, establishing connections for each softkey.
            var factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false);
            // Offers three marker modes. ZoomIn is also passed again as the second argument of the
            // registration.
            var markerModeParams = new List<object>()
            {
                MarkerType.Normal, MarkerType.Pair, MarkerType.ZoomIn
            };
            factory.RegisterMarkerModeKey("MarkerTypeEnum", markerModeParams, 
                MarkerType.ZoomIn);

            // The marker table key uses the shared name constant, while the other keys use literal
            // strings.
            factory.RegisterMarkerTableKey(NameStrings.MarkerTable);
            factory.RegisterMarkerXKey("MarkerXValue");
            factory.RegisterAllMarkerOffKey("AllOffAction");
            factory.RegisterZeroDeltaKey("ZeroDeltaAction");
            factory.RegisterMarkerCouplingKey("CoupleMarkers");
            // The same marker Y-type parameter that drives the marker table proxy in Initialize.
            factory.RegisterMarkerCompatibilityKey(NameStrings.MarkerYType);
           
            return factory;
        }

        /// <summary>
        /// Builds a measurement-specific peak search factory and returns it as its base type, so
        /// the caller treats it like the other factories.
        /// </summary>
        private MarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            // Set up MarkerPeakSearch panel
            var factory = new NfigMarkerPeakSearchPanelFactory(Measurement.DataDictionary);
            factory.RegisterMarkerXKey("MarkerXValue");
            factory.RegisterPeakSearchKey("PeakSearchAction");
            factory.RegisterNextPeakKey("NextPeakAction");
            factory.RegisterNextPeakRightKey("NextPeakRightAction");
            factory.RegisterNextPeakLeftKey("NextPeakLeftAction");
            factory.RegisterMinimumPeakKey("MinSearchAction");
            factory.RegisterPeakToPeakSearchKey("PeakToPeakAction");
            // The reset-delta key uses the same "ZeroDeltaAction" name as the zero-delta key in
            // the settings factory.
            factory.RegisterDeltaMarkerResetDeltaKey("ZeroDeltaAction");
            // Continuous peak search is registered through a method that only the specific factory
            // type provides.
            factory.RegisterNfigContinuousPeakSearchKey(NameStrings.ContinuousPkSearch);
            return factory;
        }

        private MarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            // Registers the reference marker, marker trace and marker X keys.
            MarkerPropertiesPanelFactory factory = new MarkerPropertiesPanelFactory(Measurement.DataDictionary);
            factory.RegisterReferenceMarkerKey("ReferenceTo");
            // The two trace choices, Upper and Lower, use the same enum that
            // OnTraceControlResultSetOrResultChanged compares against when it reads the selected
            // trace.
            var traceOptions = new List<object>() { NoiseFigureEnums.MarkerTraceEnum.Upper, NoiseFigureEnums.MarkerTraceEnum.Lower };
            factory.RegisterMarkerTraceKey("MarkerTraceEnum", traceOptions, true, false);
            factory.RegisterMarkerXKey("MarkerXValue");
            return factory;
        }

        private MarkerPeakSearchConfigPanelFactory CreatePeakSearchConfigFactory()
        {
            MarkerPeakSearchConfigPanelFactory factory = new MarkerPeakSearchConfigPanelFactory(Measurement.DataDictionary);
            // Offers three peak search types, registered together with their enum type.
            var peakSearchOptions = new List<object>()
            { PeakSearchType.HighPeak, PeakSearchType.LowPeak, PeakSearchType.NoiseLimit};

            factory.RegisterPeakSearchModeKey(NameStrings.PeakSearchType, peakSearchOptions, typeof(PeakSearchType));
            return factory;
        }

        private void AddBlockDiagram()
        {
            // Adds the block diagram selector with four flags, all set to true.
            var viewModel = new SweptBlockDiagramSelector
                (ViewData, this, ViewLocator.CreateChild("BlockDiagram"), ServiceContext, true, true, true, true);
            AddChild(viewModel);
        }

        /// <summary>
        /// The parameter switch runs before the visibility update, so visibility is set on the
        /// parameters that result from the switch.
        /// </summary>
        private void OnYScaleResultSetOrResultChanged(IViewModel viewModel)
        {
            SwitchYScaleParams();
            ToggleYScaleParamValuesVisibility();
        }

        private void SwitchYScaleParams()
        {
            // Both casts throw InvalidCastException if the amplitude or Y-scale view data is of
            // another type. The switch itself is delegated to the Y-scale view data.
            var _ampViewData = (AmplitudeViewData)(ViewData.Amplitude);
            var _yScale = (NfigAmpYScaleViewData)(_ampViewData.YScale);
            _yScale.SwitchYScaleParams();
        }

        private void ToggleYScaleParamValuesVisibility()
        {
            // Chooses visibility from the selected result's type. A split result shows all but the
            // trace prompt. The overlaid graph shows all five. A meter result hides the trace
            // prompt and the Y reference position. Any other selection, including null, hides all
            // five.
            IViewModel selectedResult = this.NavigationService.SelectedResult;

            bool Trace1Prompt, refLvlVisible, perDivVisible, yRefPosVisible, autoScaleVisible;

            // The is checks also match subclasses, so a subclass of a listed result type takes
            // that branch.
            if (selectedResult is SplitTraceResultViewModel)
            {
                Trace1Prompt = false;
                refLvlVisible = true;
                perDivVisible = true;
                yRefPosVisible = true;
                autoScaleVisible = true;
            }
            else if (selectedResult is OverlaidTracesResultViewModel)
            {
                Trace1Prompt = true;
                refLvlVisible = true;
                perDivVisible = true;
                yRefPosVisible = true;
                autoScaleVisible = true;
            }
            else if (selectedResult is MeterTraceResultViewModel)
            {
                Trace1Prompt = false;
                refLvlVisible = true;
                perDivVisible = true;
                yRefPosVisible = false;
                autoScaleVisible = true;
            }
            else
            {
                Trace1Prompt = false;
                refLvlVisible = false;
                perDivVisible = false;
                yRefPosVisible = false;
                autoScaleVisible = false;
            }

            // The trace prompt is looked up in the amplitude view data, while the other four are
            // looked up by name on the whole view data. Each cast throws InvalidCastException if
            // the entry is not a ParamValue.
            var Trace1PromptParamVal = (ParamValue)ViewData.Amplitude[NameStrings.SelectedTrace];
            var refLvlParamVal = (ParamValue)ViewData["ReferenceLevel"];
            var perDivParamVal = (ParamValue)ViewData["ScalePerDivision"];
            var yRefPosParamVal = (ParamValue)ViewData["YRefPosition"];
            var autoScaleParamVal = (ParamValue)ViewData["YAutoScaling"];

            Trace1PromptParamVal.IsVisible = Trace1Prompt;
            refLvlParamVal.IsVisible = refLvlVisible;
            perDivParamVal.IsVisible = perDivVisible;
            yRefPosParamVal.IsVisible = yRefPosVisible;
            autoScaleParamVal.IsVisible = autoScaleVisible;
        }

        // Keeping this function in case it needs adjusting later on
        private void OnTraceControlResultSetOrResultChanged(IViewModel viewModel)
        {
            // Sets trace panel visibility from the selected result. Only one of the Trace1, Trace2
            // and strip chart blank entries can be visible at a time, and with no recognised
            // result none of them is.
            IViewModel selectedResult = this.NavigationService.SelectedResult;

            // Used only for the AllTracesOn action below, separately from the branch flags.
            bool isSplitTraceResult = selectedResult is SplitTraceResultViewModel;
            bool trace1ViewBlankVisible, trace2ViewBlankVisible, stripChartTraceViewBlankVisible, traceCommandVisible;
            if (selectedResult is SplitTraceResultViewModel) // split
            {
                SplitTraceResultViewModel splitTraceResult = (SplitTraceResultViewModel)selectedResult;
                // For a split result, the upper trace shows Trace1ViewBlank and any other trace
                // shows Trace2ViewBlank.
                trace1ViewBlankVisible = splitTraceResult.IsUpperTrace;
                trace2ViewBlankVisible = !trace1ViewBlankVisible;
                stripChartTraceViewBlankVisible = false;
                traceCommandVisible = false;
            }
            else if (selectedResult is OverlaidTracesResultViewModel) // overlaid on full screen
            {
                // In the overlaid view the choice follows the SelectedTrace parameter. Upper shows
                // Trace1ViewBlank, and any other value shows Trace2ViewBlank.
                IEnumParameter selectedTrace = Data.SafeGet<IEnumParameter>(NameStrings.SelectedTrace);
                trace1ViewBlankVisible = ((NoiseFigureEnums.MarkerTraceEnum)selectedTrace.Value == NoiseFigureEnums.MarkerTraceEnum.Upper);
                trace2ViewBlankVisible = !trace1ViewBlankVisible;
                stripChartTraceViewBlankVisible = false;
                traceCommandVisible = true;
            }
            else if (selectedResult is MeterTraceResultViewModel) // meter
            {
                // Only the strip chart entry is shown for meter results.
                trace1ViewBlankVisible = false;
                trace2ViewBlankVisible = false;
                stripChartTraceViewBlankVisible = true;
                traceCommandVisible = false;
            }
            else
            {
                trace1ViewBlankVisible = false;
                trace2ViewBlankVisible = false;
                stripChartTraceViewBlankVisible = false;
                traceCommandVisible = false;
            }

            // Each cast throws InvalidCastException if the named trace entry has a different type.
            // The last entry is an action, not a parameter.
            var selectedParamVal = (ParamValue)ViewData.Trace[NameStrings.SelectedTrace];
            var trace1ViewBlankParamVal = (TraceModeParamValue)ViewData.Trace["Trace1ViewBlank"];
            var trace2ViewBlankParamVal = (TraceModeParamValue)ViewData.Trace["Trace2ViewBlank"];
            var stripChartTraceViewBlankParamVal = (TraceModeParamValue)ViewData.Trace["StripChartTraceViewBlank"];
            var tracecommandParamVal = (ActionValue)ViewData.Trace["AllTracesOn"];

            // The two flags are set in opposite ways. In the overlaid view the SelectedTrace entry
            // is visible and AllTracesOn is hidden. For a split result, AllTracesOn is visible and
            // SelectedTrace is hidden.
            selectedParamVal.IsVisible = traceCommandVisible;
            trace1ViewBlankParamVal.IsVisible = trace1ViewBlankVisible;
            trace2ViewBlankParamVal.IsVisible = trace2ViewBlankVisible;
            stripChartTraceViewBlankParamVal.IsVisible = stripChartTraceViewBlankVisible;
            tracecommandParamVal.IsVisible = isSplitTraceResult;

        }

        /// <summary>
        /// Supplies the measurement-specific save view model in place of the base one, built on the
        /// shared view data.
        /// </summary>
        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new NfigSaveViewModel(this.ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>
        /// Same for recall, so save and recall both go through measurement-specific view models.
        /// </summary>
        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            return new NfigRecallViewModel(this.ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        /// <summary>
        /// The base handling runs first. Navigability is then recomputed before result selection is
        /// updated, because selection visibility depends on the result selected in the new set.
        /// </summary>
        protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultSetChanged(e);
            UpdateResultNavigable(e);
            UpdateShowResultSelection();

        }

        /// <summary>
        /// A result change inside the same set leaves navigability unchanged and only updates
        /// result selection visibility.
        /// </summary>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            UpdateShowResultSelection();
        }

        private void UpdateResultNavigable(SelectionChangeInfo e)
        {
            // The is checks also match subclasses. For example, a meter view makes the seven meter
            // results navigable and the seven split results not navigable. A table or overlaid
            // view makes all fourteen non-navigable.
            bool isSplitView = this.NavigationService.GetViewModel(e.Selection) is SplitGraphResultSetViewModel;
            bool isMeterView = this.NavigationService.GetViewModel(e.Selection) is MeterResultSetViewModel;

            _nfigGraphResult.Navigable.Value = isSplitView;
            _gainGraphResult.Navigable.Value = isSplitView;
            _nfacGraphResult.Navigable.Value = isSplitView;
            _yfacGraphResult.Navigable.Value = isSplitView;
            _teffGraphResult.Navigable.Value = isSplitView;
            _photGraphResult.Navigable.Value = isSplitView;
            _pcoldGraphResult.Navigable.Value = isSplitView;

            _nfigMeterResult.Navigable.Value = isMeterView;
            _gainMeterResult.Navigable.Value = isMeterView;
            _nfacMeterResult.Navigable.Value = isMeterView;
            _yfacMeterResult.Navigable.Value = isMeterView;
            _teffMeterResult.Navigable.Value = isMeterView;
            _photMeterResult.Navigable.Value = isMeterView;
            _pcoldMeterResult.Navigable.Value = isMeterView;
        }

        private void UpdateShowResultSelection()
        {
            // Result selection is hidden for the simple marker table, the table result and the
            // proxy, including their subclasses. It is shown for anything else, including the
            // dual-result marker tables and a null selection.
            IViewModel selectedResult = this.NavigationService.SelectedResult;

            if (selectedResult is SimpleMarkerTableViewModel || 
                selectedResult is TableResultViewModel ||
                selectedResult is ProxyResultViewModel)
            {
                this.ShowResultSelection.Value = false;
            }
            else 
            {
                this.ShowResultSelection.Value = true;
            }
        }

        /// <summary>
        /// Sets the trace data parameter to the ResultType of the navigable split result whose Name
        /// matches the given string. Split results are navigable only in the split view, so
        /// elsewhere nothing matches and the parameter is left unchanged. If several match, the
        /// last one in child order wins.
        /// </summary>
        public void UpdateTraceDataParam(IEnumParameter traceDataParam, string result)
        {
            var triggerResults = ChildViewModels.Where(m => m is SplitTraceResultViewModel && m.IsNavigable);

            foreach (var r in triggerResults)
            {
                if (r.Name.Value == result)
                {
                    NFTraceDataType resultType = ((SplitTraceResultViewModel)r).ResultType;
                    traceDataParam.Value = resultType;
                }
            }
        }
    }
}
