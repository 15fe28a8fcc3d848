/*
 * Builds and drives the LTE EVM measurement screen: one trace result view model per trace slot,
 * plus a marker table view model that can swap into any trace's pane. These are placed into
 * result-set layouts described by bracket texts keyed by display layout. Initialize binds
 * measurement parameters, creates the view data and watches the display layout parameter; a change
 * to that parameter re-lays the selected result set and re-places the traces. Trace and table view
 * models call back into DataChangedCallback to trade panes, and recent-layout events fill blank
 * panes with the first unused trace. The display connects only after both MeasurementSelected and
 * AllResultsActive have happened, in either order, and MeasurementUnselected resets that state so
 * the next selection connects again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.LteAdvEvm;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.XFUiFramework.DockManager;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using Units = Keysight.XFramework.Common.Units;
using System.Windows.Controls;
using MarkerMode = Agilent.SA.Types.MarkerMode;


namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// Derived types must override CreateEvmViewData and call Initialize during their own
    /// construction, because the constructor only calls Initialize when the runtime type is exactly
    /// this abstract type.
    /// </summary>
    public abstract class LteEvmViewModel : EvmViewModel
    {
        /// <summary>
        /// Maps each display layout to the bracket text handed to SetLayoutFromText; it is filled
        /// in Initialize and read by DispLayout_ValueChanged and AddViewModel, so selecting a
        /// layout with no entry throws KeyNotFoundException.
        /// </summary>
        private Dictionary<DisplayLayoutType, string> _layoutTable;

        /// <summary>
        /// Marker table view model that trades panes with trace view models; it shares one marker
        /// adapter with every trace.
        /// </summary>
        protected LteMarkerTableViewModel _mkrTableResult;
        /// <summary>
        /// LTE display interface of the measurement; when it is null, SelectedCC, LinkType and
        /// CarrierNumber fall back to CC1, Downlink and 1.
        /// </summary>
        private ILteaMeasurementDisplay _lteaMeasDisp;

        //初始化完成
        bool _traceInitialized;

        /// <summary>
        /// Set by MeasurementSelected and cleared by MeasurementUnselected; AllResultsActive
        /// connects the display only while it is true.
        /// </summary>
        bool _measurementSelected;


        /// <summary>
        /// Display layout parameter watched through a DependencyValue; its value picks the text in
        /// _layoutTable.
        /// </summary>
        private IEnumParameter _dispLayout;
        /// <summary>
        /// Preset view parameter; InViewSwitch looks its value up in _viewNames.
        /// </summary>
        private IEnumParameter _presetView;
        /// <summary>
        /// Marker table on/off parameter; it is set to true when the table takes a trace pane and
        /// to false when the table gives the pane back.
        /// </summary>
        private IBooleanParameter _markerTable;

        private IEnumParameter _cc4AllWindows;

        //此处为了preset的时候不去进行display layout的设置
        protected bool _inPresetting;
        /// <summary>
        /// True only while base.Activated runs, so DispLayout_ValueChanged ignores layout changes
        /// raised during activation.
        /// </summary>
        protected bool _inActivated;

        private const string MARKER_TABLE = "Marker Table";
        /// <summary>
        /// Locator child names; each trace slot is named VSA_TRACE plus a 1-based number, so slot 0
        /// becomes "Window 1".
        /// </summary>
        private const string VSA_TRACE = "Window ";

        private readonly int _currentHashCode;

        /// <summary>
        /// Pane and layout node where DataChangedCallback last placed the marker table.
        /// </summary>
        private UndockablePaneViewModel _markerTableUPVM;
        private TreeLayoutDescriptorNode _markerTableTDN;

        /// <summary>
        /// One trace view model per trace slot, indexed by zero-based trace index; AddViewModel
        /// fills every slot, and ConnectDisplay and AddMarkerHardkeyPanel dereference each one.
        /// </summary>
        protected LteTraceResultViewModel[] _traceVms = new LteTraceResultViewModel[VsaMeasurementSuper.MAX_NUM_TRACE_COUNT];
        protected View[] _traceVsDemod = new View[2];

        /// <summary>
        /// Serialises the layout edits made by DispLayout_ValueChanged, DataChangedCallback and
        /// OnLayoutChanged, which all walk or change the same selected result set.
        /// </summary>
        private object _evmUiLock = new Object();

        /// <summary>
        /// Display name of each preset view; InViewSwitch compares these with the active view name,
        /// and the Basic entry names the result set built in AddViewModel.
        /// </summary>
        protected Dictionary<ViewPresets, string> _viewNames = new Dictionary<ViewPresets, string>();

        public Dictionary<DisplayLayoutType, string> LayoutTable
        {
            get { return _layoutTable; }
        }

        public LteTraceResultViewModel[] TraceVms
        {
            get { return _traceVms; }
        }
        public View[] TraceVsDemod
        {
            get { return _traceVsDemod; }
            set { _traceVsDemod = value; }
        }
        public LteAdvComponentCarrier SelectedCC
        {
            get
            {
                if (_lteaMeasDisp == null)
                    return LteAdvComponentCarrier.CC1;

                // Reads the selected component carrier from the measurement's data dictionary on
                // every get and casts the enum parameter's raw value.
                return (LteAdvComponentCarrier)((IDataObject)_lteaMeasDisp.DataDictionary.SafeGet<IEnumParameter>("LteAdvEvmSelectedComponentCarrier")).Value;
            }
        }

        public LteLinkType LinkType
        {
            get
            {
                if (_lteaMeasDisp == null)
                    return LteLinkType.Downlink;

                // Read on every get, like SelectedCC; DataChangedCallback uses it to choose
                // between downlink and uplink result parameters.
                return (LteLinkType)((IDataObject)_lteaMeasDisp.DataDictionary.SafeGet<IEnumParameter>("DemodLTELinkType")).Value;
            }
        }

        public int CarrierNumber
        {
            get
            {
                // The carrier count is read from the data dictionary as an int; with no display
                // interface, 1 is returned.
                if (_lteaMeasDisp == null)
                    return 1;
                else
                    return _lteaMeasDisp.DataDictionary.SafeGetValue<int>("NumComponentCarriers");
            }
        }

        /// <summary>
        /// 当前Layout
        /// </summary>
        public DisplayLayoutType CurrentLayout
        {
            // Casts the parameter's raw value, so Initialize must have bound _dispLayout before
            // this property is read.
            get { return (DisplayLayoutType)((IDataObject)_dispLayout).Value; }
        }

        public bool InViewSwitch
        {
            // True when the view named by the preset differs, ignoring case, from the active view
            // name. For example, preset MeasSummary maps to "Meas Summary", so an active view
            // "meas summary" yields false. A preset value that is not among the six added in
            // Initialize throws KeyNotFoundException.
            get { return string.Compare(_viewNames[(ViewPresets)((IDataObject)_presetView).Value], ((IParameter<string>)_activeViewNameParam).Value, true) != 0; }
        }

        public LteEvmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {
            _currentHashCode = GetHashCode();
            // GetType returns the runtime type, and because this class is abstract that type is
            // always a derived one; a derived class therefore has to call Initialize itself.
            if (GetType() == typeof(LteEvmViewModel))
                Initialize();
        }

        protected void Initialize()
        {
            _layoutTable = new Dictionary<DisplayLayoutType, string>();

            // Each text nests V and H groups around [L] leaves, and its leaf count matches the
            // number of traces its case in DispLayout_ValueChanged places. For example,
            // ThreeWindows has two H groups of two leaves, four leaves in all, and four traces are
            // placed.
            _layoutTable.Add(DisplayLayoutType.ThreeWindows, "[ V [ H [L] [L]] [ H [L] [L]]]");
            _layoutTable.Add(DisplayLayoutType.SixWindows, "[ V [ H [L] [L] [L]] [ H [L] [L] [L]]]");
            _layoutTable.Add(DisplayLayoutType.EightWindows, "[ V [ H [L] [L]] [ H [L] [L]] [ H [L] [L]]]");

            // Flat texts are a single V group whose leaves take a single index; for example,
            // FourWindows has three leaves, which receive traces 0 to 2.
            _layoutTable.Add(DisplayLayoutType.SingleWindow, "[ V [L]]");
            _layoutTable.Add(DisplayLayoutType.TwoWindows, "[ V [L] [L]]");
            _layoutTable.Add(DisplayLayoutType.FourWindows, "[ V [L] [L] [L]]");
            _layoutTable.Add(DisplayLayoutType.FiveWindows, "[ V [L] [L] [L] [L]]");
            _layoutTable.Add(DisplayLayoutType.SixWindows1x6, "[ V [L] [L] [L] [L] [L] [L]]");

            // Fetched first, because SelectedCC, LinkType, the preset hooks and the marker units
            // modifier all go through this interface.
            _lteaMeasDisp = Measurement.GetInterface<ILteaMeasurementDisplay>();

            // Parameters are looked up by name in the measurement data; CurrentLayout,
            // InViewSwitch and the marker table swap depend on these bindings.
            _dispLayout = Data.SafeGet<IEnumParameter>(NameStringMeas.DisplayLayout);
            _presetView = Data.SafeGet<IEnumParameter>("DemodLTEPresetView");
            _markerTable = Data.SafeGet<IBooleanParameter>(NameStringMarker.MarkerTable);
            _cc4AllWindows = Data.SafeGet<IEnumParameter>("CcForAllTraces");

            _viewNames.Add(ViewPresets.Basic, "Basic");
            _viewNames.Add(ViewPresets.MeasSummary, "Meas Summary");
            _viewNames.Add(ViewPresets.RbSlotMeas, "RB Slot Meas");
            _viewNames.Add(ViewPresets.SubcarrierMeas, "Subcarrier Meas");
            _viewNames.Add(ViewPresets.MimoSummary, "MIMO Summary");
            _viewNames.Add(ViewPresets.CrossCarrierSummary, "Cross Carriers Summary");
            // The UsingExtGainBtsMs item, set to true, goes in the ValuesInfo handed to the
            // derived CreateEvmViewData.
            ValuesInfo valuesInfo = new ValuesInfo();
            valuesInfo.MiscItems.Add("UsingExtGainBtsMs", true);
            // ViewData is set before base.Initialize; AddViewModel, the hardkey panel builders and
            // the marker factories all read it.
            ViewData = this.CreateEvmViewData(Measurement, valuesInfo, ServiceContext);

            base.Initialize();

            // Watches the DisplayLayout parameter so that each change of its value runs
            // DispLayout_ValueChanged; the marker table parameter is watched the same way below.
            DependencyValue dvTestLayout = new DependencyValue(this.Measurement.DataDictionary, NameStringMeas.DisplayLayout + "DependencyValue", NameStringMeas.DisplayLayout);
            dvTestLayout.ChangedAction = DispLayout_ValueChanged;
            this.AddValue(dvTestLayout);

            DependencyValue dvTestMkrTable = new DependencyValue(this.Measurement.DataDictionary, NameStringMarker.MarkerTable + "DependencyValue", NameStringMarker.MarkerTable);
            dvTestMkrTable.ChangedAction = MarkerTable_ValueChanged;
            this.AddValue(dvTestMkrTable);

            ShowResultSelection.Value = true;
            this.RecallUserViewState();
        }

        private void DispLayout_ValueChanged()
        {
            // Changes raised while activating, while a preset runs, or while the preset view and
            // the active view disagree are ignored, and the layout is left as it is.
            if (_inActivated)
                return;

            if (_inPresetting || InViewSwitch)
                return;

            lock (_evmUiLock)
            {
                ResultSetViewModel curRSVM = CurrentResultSetViewMode;

                // Only the result set that is the active view is re-laid; any other selected set
                // keeps its layout.
                if (curRSVM.ResultSetName != ((IParameter<string>)_activeViewNameParam).Value)
                    return;
                
                // Throws KeyNotFoundException if the current layout has no entry in _layoutTable.
                curRSVM.SetLayoutFromText(_layoutTable[CurrentLayout]);

                //此处需要Layout改变后重新添加Result
                switch (CurrentLayout)
                {
                    // In two-level texts the first index picks the H group and the second picks
                    // the leaf inside it, as the ranges used in these cases show. So traces 0 and
                    // 1 go to leaf 0 of the first and second groups, and traces 2 and 3 go to leaf
                    // 1 of each.
                    case DisplayLayoutType.ThreeWindows:
                        curRSVM.SetResultByIndex(_traceVms[0], "0, 0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1, 0");

                        curRSVM.SetResultByIndex(_traceVms[2], "0, 1");
                        curRSVM.SetResultByIndex(_traceVms[3], "1, 1");
                        break;
                    case DisplayLayoutType.SixWindows:
                        // Two H groups of three leaves: the first index runs from 0 to 1 and the
                        // second from 0 to 2, giving six traces.
                        curRSVM.SetResultByIndex(_traceVms[0], "0, 0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1, 0");

                        curRSVM.SetResultByIndex(_traceVms[2], "0, 1");
                        curRSVM.SetResultByIndex(_traceVms[3], "1, 1");

                        curRSVM.SetResultByIndex(_traceVms[4], "0, 2");
                        curRSVM.SetResultByIndex(_traceVms[5], "1, 2");
                        break;
                    case DisplayLayoutType.EightWindows:
                        // Three H groups of two leaves: the first index runs from 0 to 2 and the
                        // second from 0 to 1, giving six traces.
                        curRSVM.SetResultByIndex(_traceVms[0], "0, 0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1, 0");
                        curRSVM.SetResultByIndex(_traceVms[2], "2, 0");

                        curRSVM.SetResultByIndex(_traceVms[3], "0, 1");
                        curRSVM.SetResultByIndex(_traceVms[4], "1, 1");
                        curRSVM.SetResultByIndex(_traceVms[5], "2, 1");
                        break;
                    case DisplayLayoutType.SingleWindow:
                        // A single leaf is addressed with an empty index.
                        curRSVM.SetResultByIndex(_traceVms[0], string.Empty);
                        break;
                    case DisplayLayoutType.TwoWindows:
                        curRSVM.SetResultByIndex(_traceVms[0], "0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1");
                        break;
                    case DisplayLayoutType.FourWindows:
                        curRSVM.SetResultByIndex(_traceVms[0], "0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1");
                        curRSVM.SetResultByIndex(_traceVms[2], "2");
                        break;
                    case DisplayLayoutType.FiveWindows:
                        curRSVM.SetResultByIndex(_traceVms[0], "0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1");
                        curRSVM.SetResultByIndex(_traceVms[2], "2");
                        curRSVM.SetResultByIndex(_traceVms[3], "3");
                        break;
                    case DisplayLayoutType.SixWindows1x6:
                        curRSVM.SetResultByIndex(_traceVms[0], "0");
                        curRSVM.SetResultByIndex(_traceVms[1], "1");
                        curRSVM.SetResultByIndex(_traceVms[2], "2");
                        curRSVM.SetResultByIndex(_traceVms[3], "3");
                        curRSVM.SetResultByIndex(_traceVms[4], "4");
                        curRSVM.SetResultByIndex(_traceVms[5], "5");
                        break;
                }

                // A layout change made here does not leave the result set marked dirty.
                if (curRSVM.IsDirty.Value)
                    curRSVM.IsDirty.Value = false;
            }
        }

        public bool IsMarkerTableOn()
        {
            // True when some pane below the root of the selected result set holds the marker table
            // with a created view.
            return IsEveryDrawEngineConnected(CheckWindowType.MarkerTableSelected);
        }

        private void DataChangedCallback(IViewModel vmCaller, object traceName)
        {
            // Swaps the marker table with a trace pane. Trace and marker table view models call
            // this through the delegate set in AddViewModel. When traceName is not null, it is the
            // result the returning trace should show.
            lock (_evmUiLock)
            {
                ResultSetViewModel curRSVM = CurrentResultSetViewMode;
                if (curRSVM == null)
                    return;

                // Depth-first walk with a stack. Children are pushed in order, so the last child
                // of a node is visited first, and the first matching pane found wins.
                TreeLayoutDescriptorNode tdn = curRSVM.GetLayoutRootNode();
                Stack<TreeLayoutDescriptorNode> stTdn = new Stack<TreeLayoutDescriptorNode>();
                stTdn.Push(tdn);

                // Table hidden: the caller's pane is found and the caller is replaced there by the
                // marker table.
                if (IsMarkerTableOn() == false)
                {
                    while (stTdn.Count > 0)
                    {
                        tdn = stTdn.Pop();
                        if (tdn.Content != null)
                        {
                            UndockablePaneViewModel upvm = tdn.Content as UndockablePaneViewModel;
                            // vmCaller is cast to a trace view model here, so in this branch the
                            // caller must be a trace.
                            string callerName = ((LteTraceResultViewModel)vmCaller).Name.Value;
                            // A pane matches when its title equals the caller's name or ends with
                            // it, which lets titles that carry a prefix still match.
                            if (callerName == upvm.Title.Value || upvm.Title.Value.EndsWith(callerName))
                            {
                                curRSVM.ChangeResult(vmCaller, _mkrTableResult);
                                _markerTableUPVM = upvm;
                                // The parameter records that the table is now shown, and the pane
                                // and node are kept in fields.
                                _markerTable.Value = true;
                                _markerTableTDN = tdn;
                                break;
                            }
                        }
                        else
                        {
                            int count = tdn.Children.Count;
                            for (int i = 0; i < count; i++)
                                stTdn.Push(tdn.Children[i]);
                        }
                    }
                }
                else
                {
                    // Table shown: only the table itself can give its pane back, and only when
                    // some trace slot is unused.
                    if (vmCaller != _mkrTableResult)
                        return;

                    // First trace index not present in the selected result set, or -1. For
                    // example, with traces 0, 1 and 2 placed and the table in trace 3's pane, the
                    // index is 3, so trace 3 returns.
                    int windowIndex = GetNewWindowIndex();
                    if (windowIndex == -1)
                        return;

                    while (stTdn.Count > 0)
                    {
                        tdn = stTdn.Pop();
                        if (tdn.Content != null)
                        {
                            UndockablePaneViewModel upvm = tdn.Content as UndockablePaneViewModel;
                            if (upvm.Title.Value == _mkrTableResult.Name.Value || upvm.Title.Value.EndsWith(_mkrTableResult.Name.Value))
                            {
                                LteTraceResultViewModel lteTraceResultViewModel = _traceVms[windowIndex];
                                curRSVM.ChangeResult(_mkrTableResult, lteTraceResultViewModel);
                                _markerTable.Value = false;

                                // The link type decides which result parameter is set on the
                                // returning trace and which default the table's own result is
                                // reset to: SubframeChannels for downlink, FdControlledSubframes
                                // for uplink.
                                if (this.LinkType == LteLinkType.Downlink)
                                {
                                    // traceName must be a value of the matching downlink or uplink
                                    // result enum, because it is cast to that enum.
                                    if (traceName != null)
                                        ((ParamValue)((ILteTraceResultViewModel)lteTraceResultViewModel).DlTraceData).Value = (LteAdvEvmDownlinkResult)traceName;
                                    ((ParamValue)_mkrTableResult.DlTraceData).Value = LteAdvEvmDownlinkResult.SubframeChannels;
                                }
                                else
                                {
                                    if (traceName != null)
                                        ((ParamValue)((ILteTraceResultViewModel)lteTraceResultViewModel).UlTraceData).Value = (LteAdvEvmUplinkResult)traceName;
                                    ((ParamValue)_mkrTableResult.UlTraceData).Value = LteAdvEvmUplinkResult.FdControlledSubframes;
                                }
                                break;
                            }
                        }
                        else
                        {
                            int count = tdn.Children.Count;
                            for (int i = 0; i < count; i++)
                                stTdn.Push(tdn.Children[i]);
                        }
                    }
                }
            }
        }

        public IStringParameter TraceNameParameter(int index = 0)
        {
            // Returns the trace data name parameter of a zero-based slot; the key uses a 1-based
            // number, so index 0 reads trace 1.
            string keyStr = TraceStateFactory.KeyTrc(NameStringTrace.DataName, index + 1, ""); 
            return _lteaMeasDisp.DataDictionary.SafeGet<IStringParameter>(keyStr);
        }

        /// <summary>
        /// Selects which test IsEveryDrawEngineConnected applies while it walks the layout tree.
        /// </summary>
        public enum CheckWindowType
        {
            EveryDrawEngineConnected = 0,
            SpesificDrawEngineConnected,
            MarkerTableSelected,
        }

        /// <summary>
        /// CheckWindowType=EveryDrawEngineConnected时，所有Window的DrawEngine都Connect
        /// CheckWindowType=SpesificDrawEngineConnected时，index指定的Window的DrawEngine已Connect
        /// CheckWindowType=MarkerTableSelected时，是否选中了Marker Table
        /// </summary>
        /// <param name="cwt"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected bool IsEveryDrawEngineConnected(CheckWindowType cwt = CheckWindowType.EveryDrawEngineConnected, int index = 0)
        {
            // The root is checked first: a root that holds content but has no view fails every
            // check, including the table check.
            ResultSetViewModel curRSVM = CurrentResultSetViewMode;
            TreeLayoutDescriptorNode tdn = curRSVM.GetLayoutRootNode();
            if (tdn.Content != null && ((Screen)curRSVM.GetResultViewModel(tdn)).View == null)
                return false;

            Stack<TreeLayoutDescriptorNode> stTdn = new Stack<TreeLayoutDescriptorNode>();
            stTdn.Push(tdn);

            // The walk tests only child nodes, so the root's content is never tested by type. A
            // single-pane layout with a viewed root returns true for the connection checks and
            // false for the table check.
            while (stTdn.Count > 0)
            {
                tdn = stTdn.Pop();
                if (tdn.Children.Count > 0)
                {
                    foreach (TreeLayoutDescriptorNode tchild in tdn.Children)
                    {
                        switch (cwt)
                        {
                            case CheckWindowType.EveryDrawEngineConnected:
                                {
                                    // Only trace panes count here; a marker table pane with no
                                    // view does not fail this check.
                                    if (tchild.Content != null && curRSVM.GetResultViewModel(tchild) is LteTraceResultViewModel && ((Screen)curRSVM.GetResultViewModel(tchild)).View == null)
                                        return false;
                                }
                                break;
                            case CheckWindowType.SpesificDrawEngineConnected:
                                {
                                    // Only the trace whose zero-based TraceIndex0 equals index is
                                    // tested.
                                    if (tchild.Content != null && curRSVM.GetResultViewModel(tchild) is LteTraceResultViewModel && ((LteTraceResultViewModel)curRSVM.GetResultViewModel(tchild)).TraceIndex0 == index && ((Screen)curRSVM.GetResultViewModel(tchild)).View == null)
                                        return false;
                                }
                                break;
                            case CheckWindowType.MarkerTableSelected:
                                {
                                    // Returns at the first marker table pane that has a view.
                                    if (tchild.Content != null && curRSVM.GetResultViewModel(tchild) is LteMarkerTableViewModel && ((Screen)curRSVM.GetResultViewModel(tchild)).View != null)
                                        return true;
                                }
                                break;
                        }
                        // Every child is pushed whether or not it has content, so nested groups
                        // are reached.
                        stTdn.Push(tchild);
                    }
                }
            }

            // When the walk finds nothing, the connection checks pass and the table check reports
            // that no table is shown.
            return CheckWindowType.MarkerTableSelected != cwt;
        }

        protected virtual MeasurementViewData CreateEvmViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
        {
            // Initialize calls this method, so every derived class that calls Initialize must
            // override it.
            throw new InvalidOperationException();
        }

        protected override void OnLayoutChanged(object sender, LayoutEventArgs e)
        {
            base.OnLayoutChanged(sender, e);

            // Only a recent-layouts change fills blank panes through the parameterless
            // OnLayoutChanged; other layout changes go to the base handler alone.
            if (e.LayoutChange == LayoutChange.RecentLayouts)
                OnLayoutChanged();
        }

        private ResultSetViewModel CurrentResultSetViewMode
        {
            get
            {
                // The navigation service's selected result set, cast to ResultSetViewModel; a null
                // selection gives null.
                return (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
            }
        }

        private Tuple<bool[], int, ResultViewModel, bool> GetSubViewModelStates()
        {
            // Scans the selected result set once and returns a tuple of four things: which trace
            // indices are placed, the first unplaced index or -1, a blank placeholder result, and
            // whether the marker table is present. Returns null when no result set is selected.
            ResultSetViewModel curRSVM = CurrentResultSetViewMode;
            if (curRSVM == null)
                return null;

            ResultViewModel subVmPalceHolder = null;
            bool[] isResultActive = new bool[VsaMeasurementSuper.MAX_NUM_TRACE_COUNT];

            int newWindowIndex = -1;
            bool isMktable = false;

            foreach (ResultViewModel rvm in curRSVM.Results)
            {
                // When several blank results exist, the last one seen is kept as the placeholder.
                if (rvm is BlankResultViewModel)
                    subVmPalceHolder = rvm;
                else
                {
                    ILteTraceResultViewModel traceRvm = rvm as ILteTraceResultViewModel;
                    if (traceRvm != null)
                        isResultActive[traceRvm.TraceIndex0] = true;
                    else
                    {
                        LteMarkerTableViewModel mktableRvm = rvm as LteMarkerTableViewModel;
                        if (mktableRvm != null)
                            isMktable = true;
                    }
                }
            }

            // For example, with traces 0, 1 and 3 placed, index 2 is chosen; when every slot is
            // placed, the index stays -1.
            for (int windowIndex = 0; windowIndex < VsaMeasurementSuper.MAX_NUM_TRACE_COUNT; windowIndex++)
            {
                if (isResultActive[windowIndex] == false)
                {
                    newWindowIndex = windowIndex;
                    break;
                }
            }

            return new Tuple<bool[], int, ResultViewModel, bool>(isResultActive, newWindowIndex, subVmPalceHolder, isMktable);
        }

        private int GetNewWindowIndex()
        {
            // Only the free index is used; -1 also covers the case where no result set is
            // selected.
            Tuple<bool[], int, ResultViewModel, bool> subViewModelStates = GetSubViewModelStates();
            if (subViewModelStates == null)
                return -1;

            return subViewModelStates.Item2;
        }

        protected void OnLayoutChanged()
        {
            // Fills a blank pane of the selected result set with the first unplaced trace. When
            // every trace is already placed, the marker table goes in instead, unless it is
            // already present, in which case the blank pane stays.
            lock (_evmUiLock)
            {
                Tuple<bool[], int, ResultViewModel, bool> subViewModelStates = GetSubViewModelStates();
                if (subViewModelStates == null)
                    return;

                var isResultActive = subViewModelStates.Item1;
                var newWindowIndex = subViewModelStates.Item2;
                var subVmPalceHolder = subViewModelStates.Item3;
                var isMktable = subViewModelStates.Item4;

                if (subVmPalceHolder == null)
                    return;

                if (newWindowIndex >= 0)
                    CurrentResultSetViewMode.ChangeResult(subVmPalceHolder, _traceVms[newWindowIndex]);
                else
                {
                    if (isMktable == false)
                        CurrentResultSetViewMode.ChangeResult(subVmPalceHolder, _mkrTableResult);
                }
            }
        }

        private void MarkerTable_ValueChanged()
        {
        }

        protected override void Activated(object view)
        {
            // The flag brackets base.Activated, so DispLayout_ValueChanged returns early for any
            // change made during activation.
            _inActivated = true;

            base.Activated(view);

            _inActivated = false;
        }

        public override void MeasurementSelected()
        {
            base.MeasurementSelected();

            _measurementSelected = true;

            // Hooks the preset callbacks that raise and lower _inPresetting, so
            // DispLayout_ValueChanged skips layout changes made during a preset.
            _lteaMeasDisp.OnPresettingAction = OnPresettingAction;
            _lteaMeasDisp.OnPresettedAction = OnPresettedAction;

            // The display connects once, and only after the measurement is selected and all
            // results are active; AllResultsActive covers the order where results become active
            // after selection.
            if (_traceInitialized == false)
            {
                if (this.AllResultActive == true)
                {
                    ConnectDisplay();
                    _traceInitialized = true;
                }
            }
        }

        private void ConnectDisplay() //连接Display.
        {
            // When debugging is enabled, logs one line with the screen name, its hash code, its
            // selection state and a list with one entry per trace slot. Each entry is the draw
            // engine's hash code, or NA when the slot has no trace view or no draw engine. For
            // example, three slots where the second lacks a view give "x, NA, y".
            if (_lteaMeasDisp.CanDebug)
            {
                string threadIdStr = "";
                for (int index = 0; index < VsaMeasurementSuper.MAX_NUM_TRACE_COUNT; index++)
                {
                    if (_traceVms[index] != null && ((Screen)_traceVms[index]).View != null
                        && ((Screen)_traceVms[index]).View is LteTraceResultView)
                    {
                        LteTraceResultView view = ((Screen)_traceVms[index]).View as LteTraceResultView;
                        if (threadIdStr == "")
                        {
                            if (view.TraceControl != null && view.TraceControl.DrawEngine != null)
                                threadIdStr = view.TraceControl.DrawEngine.GetHashCode().ToString();
                            else
                                threadIdStr = "NA";
                        }
                        else
                        {
                            if (view.TraceControl != null && view.TraceControl.DrawEngine != null)
                                threadIdStr = threadIdStr + ", " + view.TraceControl.DrawEngine.GetHashCode().ToString();
                            else
                                threadIdStr = threadIdStr + ", " + "NA";
                        }
                    }
                    else
                    {
                        if (threadIdStr == "")
                            threadIdStr = "NA";
                        else
                            threadIdStr = threadIdStr + ", " + "NA";
                    }
                }

                _lteaMeasDisp.AddCallTraces("EVM Actived. Screen : " + this.Name.ValueAsString + "\t" + GetHashCode().ToString() + "\t" + (IsMeasurementSelected ? "Selected" : "Unselected") + "\t" + threadIdStr);
            }

            // Connects and retitles every slot, so AddViewModel must have filled each slot of
            // _traceVms before this runs.
            for (int index = 0; index < VsaMeasurementSuper.MAX_NUM_TRACE_COUNT; index++)
            {
                _traceVms[index].ConnectDisplayOnly();
                _traceVms[index].NotifyWindowTitleChanged();
            }
        }

        protected override void AllResultsActive()
        {
            // Same check as in MeasurementSelected, mirrored for the order where all results
            // become active after selection.
            if (_traceInitialized == false)
            {
                if (_measurementSelected == true)
                {
                    ConnectDisplay();
                    _traceInitialized = true;
                }
            }
        }

        private void OnPresettingAction()
        {
            _inPresetting = true;
        }
        private void OnPresettedAction()
        {
            _inPresetting = false;
        }

        public override void MeasurementUnselected()
        {
            // Callbacks are detached and both flags are cleared before base.MeasurementUnselected,
            // so the next selection connects the display again.
            _lteaMeasDisp.OnPresettingAction = null;
            _lteaMeasDisp.OnPresettedAction = null;
            _lteaMeasDisp.ReleaseWpfResources();
            _traceInitialized = false;
            _measurementSelected = false;

            base.MeasurementUnselected();
        }

        /// <summary>
        /// Builds one trace view model per trace slot ("Window 1" on), all sharing one marker
        /// adapter, and the marker table that can take a trace's pane. The Basic view shows the
        /// first four traces in two rows of two panes, as the layout handler places them.
        /// </summary>
        protected override void AddViewModel()
        {
            // One adapter is shared by every trace and by the marker table, so they all work on
            // the same markers.
            var markerAdapter = new LteEvmMarkerAdapter(ViewData);
            for (int index = 0; index < VsaMeasurementSuper.MAX_NUM_TRACE_COUNT; index++)
            {
                _traceVms[index] = new LteTraceResultViewModel(ViewData, new ValuesInfo(), this,
                    ViewLocator.CreateChild(VSA_TRACE + (index + 1)), ServiceContext, index, markerAdapter)
                {
                    // Both delegates route requests from the trace back to this class:
                    // DataChangedCallback swaps panes, and IsMarkerTableOn reports whether the
                    // table is shown.
                    DataChangedCallback = DataChangedCallback,
                    IsMarkerTableOn = IsMarkerTableOn,
                };
                AddChild(_traceVms[index]);
            }

            // The table gets the same DataChangedCallback, so it can hand its pane back to a free
            // trace.
            _mkrTableResult = new LteMarkerTableViewModel(markerAdapter, ViewData, new ValuesInfo(), this,
                ViewLocator.CreateChild(MARKER_TABLE), ServiceContext)
            {
                DataChangedCallback = DataChangedCallback,
            };
            AddChild(_mkrTableResult);

            var resultSet = new ResultSetViewModelEx(ViewData, this, ViewLocator.CreateChild(_viewNames[ViewPresets.Basic]), ServiceContext);
            resultSet.ResultSetName = _viewNames[ViewPresets.Basic];
            // The Basic result set uses the ThreeWindows text and the same index placement that
            // DispLayout_ValueChanged applies for that layout.
            resultSet.SetLayoutFromText(_layoutTable[DisplayLayoutType.ThreeWindows]);
            resultSet.SetResultByIndex(_traceVms[0], "0, 0");
            resultSet.SetResultByIndex(_traceVms[1], "1, 0");
            resultSet.SetResultByIndex(_traceVms[2], "0, 1");
            resultSet.SetResultByIndex(_traceVms[3], "1, 1");
            AddResultView(resultSet);
        }

        protected override void AddMeasBar()
        {
            AddChild(new LteEvmMeasBarViewModel(ViewData, this, ViewLocator.CreateChild("MeasBar"), ServiceContext));
        }

        protected override void AddHardkeyPanels()
        {
            // Each panel is added as a child in this order; marker panels are built by the
            // overridden AddMarkerHardkeyPanel.
            AddFrequencyHardkeyPanel();
            AddAmplitudeHardkeyPanel();
            AddSweepHardkeyPanel();
            AddBwHardkeyPanel();
            AddDisplayHardkeyPanel();
            AddMeasSetupHardkeyPanel();
            AddTraceDetectorHardkeyPanel();
            AddMarkerHardkeyPanel();
            AddTriggerHardkeyPanel();
            AddInputOutputHardkeyPanel();
        }

        private void AddFrequencyHardkeyPanel()
        {
            AddChild(new FrequencyHardkeyPanelViewModel(ViewData.Frequency, this, ViewLocator.CreateChild("Frequency"), ServiceContext));
        }

        protected void AddAmplitudeHardkeyPanel()
        {
            AddChild(new LteAmpdHkPanelViewModel(Measurement, ViewData.Amplitude, this, ViewLocator.CreateChild("Amplitude"), ServiceContext));
        }

        protected void AddSweepHardkeyPanel()
        {
            SettingsPanelViewModelEx panelVm = new LteXScalePanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("XScale"), ServiceContext);
            // The X scale panel is stored in the sweep values for the softtab instead of being
            // added as a child.
            ViewData.Sweep.ValuesInfo.ViewModels.Add("SweepXScaleVM", panelVm);    // for Softtab    

            AddChild(new SweepHardkeyPanelViewModel(ViewData.Sweep, this, ViewLocator.CreateChild("Sweep"), ServiceContext));
        }

        private void AddBwHardkeyPanel()
        {
            AddChild(new BwHardkeyPanelViewModel(ViewData.BandWidth, this, ViewLocator.CreateChild("Bandwidth"), ServiceContext));
        }

        protected override void AddMarkerHardkeyPanel()
        {
            LteMarkerMarkersPanelFactory markerMarkersFactory = CreateMarkerMarkersFactory();
            MarkerSettingsPanelFactory markerSettingsFactory = CreateMarkerSettingsFactory();
            LteMarkerPropertiesPanelFactory markerPropertiesFactory = CreateMarkerPropertiesFactory();
            LteMarkerBandFunctionsPanelFactory markerFunctionFactory = CreateMarkerFunctionFactory();
            LteMarkerPeakSearchPanelFactory markerPeakSearchFactory = CreateMarkerPeakSearchFactory();
            LteMarkerToPanelFactory markerToFactory = CreateMarkerToFactory();

            // The order of factories in this array is the order handed to the markers panel; 12 is
            // the marker count, also used for band span visibility below.
            MarkerPanelFactoryBase[] factories = { markerMarkersFactory, markerSettingsFactory, markerPeakSearchFactory, markerPropertiesFactory, markerFunctionFactory, markerToFactory };
            LteEvmMarkersHardkeyPanelViewModel markersHardkeyPanelViewModel =
                new LteEvmMarkersHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Marker"), ServiceContext, factories, NameStringMarker.SelectedMarker, NameStringMarker.MarkerState, 12);

            AddChild(markersHardkeyPanelViewModel);
            // The peak search panel is created by the markers panel view model rather than by a
            // separate factory.
            AddChild(markersHardkeyPanelViewModel.CreatePeakSearchHardkeyPanelViewModel(ViewLocator.CreateChild("PeakSearch")));

            // Band span, left and right key visibility is set up for noise bands across the same
            // 12 markers.
            MarkerUIDependencyUtilities.SetupBandSpanRightLeftVisiblity(MarkerBandType.Noise, 12, markerFunctionFactory);

            List<IViewValue> lteResultViewValues = new List<IViewValue>();
            // Every slot of _traceVms must be filled with a view model that has DlTraceData and
            // UlTraceData values, or building this list throws.
            for (int index = 0; index < _traceVms.Count(); index++)
            {
                lteResultViewValues.Add(_traceVms[index].Values["DlTraceData"]);
                lteResultViewValues.Add(_traceVms[index].Values["UlTraceData"]);
            }

            // Marker numbers run from 1 to TotalMarkerNumber.
            for (int index = 1; index <= markersHardkeyPanelViewModel.TotalMarkerNumber; index++)
            {
                List<IViewValue> markerXList = markersHardkeyPanelViewModel.GetMarkerViewValuesList(index, "MarkerX");
                IViewValue markerMode = markersHardkeyPanelViewModel.GetMarkerViewValue(index, "MarkerModeEnum");
                IViewValue markerWindow = markersHardkeyPanelViewModel.GetMarkerViewValue(index, "MarkerTraceIntNumber");

                foreach (IViewValue markerXVV in markerXList)
                {
                    NumericParamValue paramValue = (NumericParamValue)markerXVV;
                    // The modifier reruns whenever the marker mode, the marker's window or any
                    // trace's downlink or uplink result changes, because all of these are passed
                    // as dependencies.
                    paramValue.Modifier = new ValueModifier<ParamValue>(pv =>
                       {
                           // Marker X is read-only while the marker is off.
                           pv.IsReadOnly = (MarkerMode)markerMode.Value == MarkerMode.Off;

                           // The marker window value is used directly as the 1-based trace number
                           // in the key, unlike TraceNameParameter, which adds 1 to a zero-based
                           // index.
                           string traceName = ((IParameter<string>)_lteaMeasDisp.DataDictionary.SafeGet<IStringParameter>(TraceStateFactory.KeyTrc(NameStringTrace.DataName, (int)markerWindow.Value, ""))).Value;
                           // Names are upper-cased before testing, and the spectrum test comes
                           // first. A name such as "CC1 Spectrum vs Time" gets frequency units,
                           // "CC2 Time" gets time units, and any name not starting with CC gets no
                           // units.
                           if (traceName.ToUpper().StartsWith("CC") && traceName.ToUpper().Contains("SPECTRUM"))
                               ((NumericParamValue)pv).Units = Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);
                           else if (traceName.ToUpper().StartsWith("CC") && traceName.ToUpper().Contains("TIME"))
                               ((NumericParamValue)pv).Units = Units.ParseWithoutSemantics(UnitTerminations.TimeTerminations);
                           else
                               ((NumericParamValue)pv).Units = Units.NoUnits;

                       }, markerMode, markerWindow, lteResultViewValues.ToArray());
                }
            }
        }

        protected virtual void AddDisplayHardkeyPanel(bool isVisibleTraceAnnot = false, bool isReadonlyTraceAnnot = true)
        {
            ValuesInfo info = new ValuesInfo();
            // Default display keys come first, then the EVM layout key, which maps to the LTE
            // display panel used as its softtab.
            DisplayHardkeyPanelViewModel.AddDefaultKeyMap(info, isVisibleTraceAnnot, isReadonlyTraceAnnot);

            info.KeyMap.Add("EvmMeasDisplayLayout", "EvmMeasDisplayLayout");
            LteDisplayPanelViewModel lteDispVm = new LteDisplayPanelViewModel(Measurement, this, ViewLocator.CreateChild("MeasDisplay"), ServiceContext);
            info.ViewModels.Add("EvmMeasDisplayLayout", lteDispVm);   // for Softtab

            AddChild(new DisplayHardkeyPanelViewModel(ViewData.Display, info, this, ViewLocator.CreateChild("Display"), ServiceContext));
        }

        protected void AddMeasSetupHardkeyPanel()
        {
            AddChild(new LteEvmSetupHkPanelViewModel(ViewData.MeasSetup, this, ViewLocator.CreateChild("MeasSetup"), ServiceContext));
        }

        private void AddTraceDetectorHardkeyPanel()
        {
            AddChild(new LteEvmTraceHkPanelViewModel(ViewData, this, ViewLocator.CreateChild("Trace"), ServiceContext));
        }

        protected void AddTriggerHardkeyPanel()
        {
            AddChild(new TriggerHardkeyPanelViewModel(ViewData.Trigger, this, ViewLocator.CreateChild("Trigger"), ServiceContext));
        }

        protected void AddInputOutputHardkeyPanel()
        {
            AddChild(new InputOutputHardkeyPanelViewModel(ViewData, this, ViewLocator.CreateChild("InputOutput"), ServiceContext));
        }

        private LteMarkerMarkersPanelFactory CreateMarkerMarkersFactory()
        {
            LteMarkerMarkersPanelFactory factory = new LteMarkerMarkersPanelFactory(Measurement.GetInterface<ILteaMeasurementDisplay>());
            Func<string> markerX = SoftpanelResources.Methods.MarkerX;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterMarkerZKey();
            factory.RegisterMarkerYKey();
            factory.RegisterMarkerYImagKey();
            factory.RegisterZeroDeltaKey();
            factory.RegisterMarkerModeKey();

            return factory;
        }

        private MarkerSettingsPanelFactory CreateMarkerSettingsFactory()
        {
            MarkerSettingsPanelFactory factory = new MarkerSettingsPanelFactory(Measurement.DataDictionary, false); // no Band Mode
            List<object> markerModeList = new List<object>();
            markerModeList.Add(MarkerMode.Normal);
            markerModeList.Add(MarkerMode.Delta);
            markerModeList.Add(MarkerMode.Fixed);
            markerModeList.Add(MarkerMode.Off);
            Func<string> markerX = SoftpanelResources.Methods.MarkerX;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterAllMarkerOffKey(NameStringMarker.AllOffMarker);  //VSASL-2723 [HW Config] All Meas need "All Markers Off"
            factory.RegisterMarkerCouplingKey(NameStringMarker.MarkerCouple);
            return factory;
        }

        private LteMarkerPropertiesPanelFactory CreateMarkerPropertiesFactory()
        {
            LteMarkerPropertiesPanelFactory factory = new LteMarkerPropertiesPanelFactory(this.Measurement.DataDictionary);
            Func<string> markerX = SoftpanelResources.Methods.MarkerX;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterReferenceMarkerKey(NameStringMarker.MarkerRef);
            // The marker trace key labels its entries as windows, using the window format.
            factory.RegisterMarkerTraceKey(NameStringMarker.MarkerTraceNum, null, SoftpanelResources.Methods.MarkerWindow, SoftpanelResources.WindowFormat);       
            factory.RegisterComplexFormatKey();
            factory.RegisterMarkerCountKey();
            return factory;
        }

        private LteMarkerBandFunctionsPanelFactory CreateMarkerFunctionFactory()
        {
            LteMarkerBandFunctionsPanelFactory factory = new LteMarkerBandFunctionsPanelFactory(this.Measurement.DataDictionary);
            // The band functions panel labels its marker X key as band center.
            Func<string> markerX = SoftpanelResources.Methods.BandCenter;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterBandFunctionKey();
            factory.RegisterBandSpanKey(NameStringMarker.MarkerBandSpan);
            factory.RegisterBandLeftKey(NameStringMarker.MarkerBandLeft);
            factory.RegisterBandRightKey(NameStringMarker.MarkerBandRight);
            factory.RegisterCalcKeys();
            return factory;
        }

        private LteMarkerPeakSearchPanelFactory CreateMarkerPeakSearchFactory()
        {
            LteMarkerPeakSearchPanelFactory factory = new LteMarkerPeakSearchPanelFactory(Measurement.GetInterface<ILteaMeasurementDisplay>());
            Func<string> markerX = SoftpanelResources.Methods.MarkerX;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterPeakSearchKey(NameStringMarker.MarkerMovePeak);
            // Next higher and next lower peak are custom immediate-action keys, each with its own
            // name and label.
            factory.RegisterCustomImmediateActionKey(NameStringMarker.MarkerMoveHigher, "NextPeakHigher", SoftpanelResources.Methods.NextPeakHigher);
            factory.RegisterCustomImmediateActionKey(NameStringMarker.MarkerMoveLower, "NextPeakLower", SoftpanelResources.Methods.NextPeakLower);
            factory.RegisterNextPeakLeftKey(NameStringMarker.MarkerMoveLeft);
            factory.RegisterNextPeakRightKey(NameStringMarker.MarkerMoveRight);
            factory.RegisterMinimumPeakKey(NameStringMarker.MarkerMoveMin);
            factory.RegisterMarkerToCFAndToRefKeys();
            // Continuous peak search is tied to the marker mode parameter as well as to track
            // peak.
            factory.RegisterContiunuousPeakSearchKey(NameStringMarker.MarkerTrackPeak, NameStringMarker.MarkerMode);
            return factory;
        }

        private LteMarkerToPanelFactory CreateMarkerToFactory()
        {
            LteMarkerToPanelFactory factory = new LteMarkerToPanelFactory(Measurement.GetInterface<ILteaMeasurementDisplay>());
            Func<string> markerX = SoftpanelResources.Methods.MarkerX;
            factory.RegisterMarkerXKey(NameStringMarker.MarkerXScpi, markerX);
            factory.RegisterKeys();
            return factory;
        }

        protected override Xsa.Presentation.SaveRecall.RecallViewModel CreateRecallViewModel(string childName)
        {
            // Save and recall use LTE-specific view models built on the shared ViewData.
            return new LteRecallViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        protected override Xsa.Presentation.SaveRecall.SaveViewModel CreateSaveViewModel(string childName)
        {
            return new LteEvmSaveViewModel(ViewData, this, ViewLocator.CreateChild(childName), ServiceContext);
        }

        internal void ExportWindowResultSelection(int windowIndex, XElement element)
        {
            XElement result = element;
            // Only user-defined result sets are exported. Each adds one ViewContent element, with
            // ViewName and Result attributes for the given window index, and all of them are
            // appended to element.
            var resultSets = ResultSets.Where(resultSet => resultSet.IsUserDefined.Value)
                .Select(resultSet =>
                {
                    var resultSetName = resultSet.Name.Value;
                    var newElement = new XElement("ViewContent");
                    newElement.Add(new XAttribute("ViewName", resultSetName));
                    newElement.Add(new XAttribute("Result", GetWindowResultSelection(resultSetName, windowIndex)));
                    return newElement;
                }).ToArray();

            result.Add(resultSets);
        }

        internal void ImportWindowResultSelection(int windowIndex, XElement element)
        {
            // Reads only the direct children whose local name is ViewContent, ignoring namespaces,
            // and passes their ViewName and Result attributes on for the given window.
            element.Elements().Where(childElement => childElement.Name.LocalName == "ViewContent")
                .ForEach(childElement => { SetWindowResultSelection(childElement.GetAttributeValueOrDefault("ViewName"), windowIndex, childElement.GetAttributeValueOrDefault("Result")); });
        }

        private void SetWindowResultSelection(string resultSetName, int windowIndex, string value)
        {
        }

        private string GetWindowResultSelection(string resultSetName, int windowIndex)
        {
            return "No Data";
        }
    }
}
