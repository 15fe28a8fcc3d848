/*
 * Drives a dialog page that draws trigger sources as blocks and lets the user connect one source
 * to each subsystem: trigger, gate, periodic sync and two stream mark bits. The connection can be
 * made by clicking or by dragging a connector line. Each subsystem block is kept in step with an
 * enum parameter value in both directions. Parameter Changed events call the Update methods, which
 * go through SetSource and SelectSource, and each block's SelectedSourceChanged event writes the
 * choice back to its parameter. On every layout pass, pin elements are found in the view and their
 * centres are pushed into the blocks, which rebuild their connector point lists. Pointer and touch
 * handlers use those same positions to start a drag, preview it and commit it.
 */
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;
namespace Xsa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.Misc;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;
    using Keysight.SA.Hooks;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The attribute ties this view model to TriggerSettingsPageView; the class itself holds the
    /// layout, selection and drag state for the page.
    /// </summary>
    [View(typeof(TriggerSettingsPageView))]
    public class TriggerSettingsPageVM : DialogPageViewModelEx
    {
        /// <summary>
        /// The acceptable distance for pen dragging start near a pin.
        /// </summary>
        private const double PointNearbyThreshold = 20.0;
        /// <summary>
        /// Start and end of the drag preview line, in TopGrid coordinates; the setters below
        /// rebuild PreviewConnector whenever either one moves.
        /// </summary>
        private Point _previewFrom;
        private Point _previewTo;
        private bool _isPreview;
        private double _scrollableWidth;
        /// <summary>
        /// The three support flags start from which panel view models were passed in.
        /// InitializeParamValues can later clear them when the matching view data is missing, but
        /// nothing sets them back to true.
        /// </summary>
        private bool _supportsGate;
        private bool _supportsPeriodicSync;
        private bool _supportsMarkBits;
        private IViewModel _triggerPanelViewModel;
        private IViewModel _gatePanelViewModel;
        private IViewModel _periodicSyncPanelViewModel;
        private IViewModel _streamBit1ViewModel;
        private IViewModel _streamBit2ViewModel;
        /// <summary>
        /// Shared value that names which settings panel the outer dialog shows; selection flows
        /// both ways between it and SelectedSubsys.
        /// </summary>
        private IViewValue _selectedPanelViewModelValue;
        private EnumParamValue _triggerSourceParamValue;
        private EnumParamValue _gateSourceParamValue;
        private EnumParamValue _periodicSyncSourceParamValue;
        private EnumParamValue _streamBit1ParamValue;
        private EnumParamValue _streamBit2ParamValue;
        private EnumParamValue _inputPortParamValue;
        /// <summary>
        /// The view elements below are looked up again by FindElements on activation and on every
        /// layout pass, so they can be null before the view is loaded or while a block is hidden.
        /// </summary>
        private FrameworkElement _topGrid;
        private ScrollViewer _scrollViewer;
        private FrameworkElement _triggerPin;
        private FrameworkElement _gatePin;
        private FrameworkElement _streamBit1Pin;
        private FrameworkElement _streamBit2Pin;
        private FrameworkElement _periodicSyncPin;
        private FrameworkElement _periodicOffPin;
        private PointCollection _previewConnector = new PointCollection();
        /// <summary>
        /// Pin elements of the loaded source containers. Upper pins are kept only for period
        /// providers, lower pins for every loaded source; both lists are cleared and refilled by
        /// FindElements.
        /// </summary>
        private List<FrameworkElement> _upperPins = new List<FrameworkElement>();
        private List<FrameworkElement> _lowerPins = new List<FrameworkElement>();

        /// <summary>
        /// True while a drag that began at the periodic sync off pin is in progress; in that case
        /// _draggingSource is null.
        /// </summary>
        private bool _isDraggingPSyncOff;
        /// <summary>
        /// _draggingSource and _dragTargetSubsystem hold the drag in progress; FinishDragHandling
        /// clears both after every release.
        /// </summary>
        private SourceBlock _draggingSource;
        private SubsysBlock _dragTargetSubsystem;
        /// <summary>
        /// Whole-number offset stepped by the scroll buttons and handed to the scroll viewer.
        /// </summary>
        private int _scrollOffset;
        /// <summary>
        /// Live trigger source parameter, used for each member's Enabled flag and for the
        /// EnabledChanged subscriptions.
        /// </summary>
        private IEnumParameter _triggerSource;

        /// <summary>
        /// The order of the setup calls matters. Sources and subsystem blocks must exist before the
        /// parameter values are created, because their Changed handlers call SetSource on them.
        /// ConnectSubsystems must run last, because it reads those parameter values into the
        /// blocks.
        /// </summary>
        public TriggerSettingsPageVM(
            IViewDataEx viewData,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            IViewValue selectedPanelViewModelValue,
            IViewModel triggerPanelViewModel,
            IViewModel gatePanelViewModel,
            IViewModel periodicSyncPanelViewModel,
            IViewModel streamBit1ViewModel,
            IViewModel streamBit2ViewModel)
            : base(
            viewData, parent, viewLocator, serviceContext)
        {
            Initialize();

            _selectedPanelViewModelValue = selectedPanelViewModelValue;
            _triggerPanelViewModel = triggerPanelViewModel;
            _gatePanelViewModel = gatePanelViewModel;
            _periodicSyncPanelViewModel = periodicSyncPanelViewModel;
            _streamBit1ViewModel = streamBit1ViewModel;
            _streamBit2ViewModel = streamBit2ViewModel;
            // A subsystem counts as supported when its panel view model was supplied.
            _supportsGate = _gatePanelViewModel != null;
            _supportsPeriodicSync = _periodicSyncPanelViewModel != null;
            _supportsMarkBits = _streamBit1ViewModel != null;
            _triggerSource = ViewData.Data.SafeGet<IEnumParameter>("TriggerSource");
            Name.GetFunction = SoftpanelResources.Methods.TriggerSettingsDiagram;

            InitializeSources();
            InitializeSubsystems();

            PreviewConnectorChanged += (sender, e) => NotifyOfPropertyChange(() => PreviewConnector);
            IsPreviewChanged += (sender, e) => NotifyOfPropertyChange(() => IsPreview);
            ScrollableWidthChanged += (sender, e) => NotifyOfPropertyChange(() => ScrollableWidth);
            // Pushes the panel of the newly selected subsystem into the shared value. The guard
            // skips the write when the value already matches, so a selection that started from
            // that value is not written back into it.
            SelectedSubsysChanged += (sender, e) =>
                {
                    if (_selectedPanelViewModelValue.Value != SelectedSubsys.PanelViewModel)
                    {
                        _selectedPanelViewModelValue.Value = SelectedSubsys.PanelViewModel;
                    }
                };

            // Order matters: UpdateSourceVisibility needs _inputPortParamValue and _triggerSource,
            // both set before this point.
            InitializeParamValues();
            UpdateSourceVisibility();
            ConnectSubsystems();
        }

        #region Properties

        /// <summary>
        /// Static and shared by all instances. It is set in UpdateLayoutInfo to half the trigger
        /// pin's width, so the static CreateConnector can trim line ends to the pin edge. It stays
        /// 0 until the first layout, so lines run centre to centre until then.
        /// </summary>
        internal static double PinRadius { get; private set; }

        public LocalStringValue OffLabel
        {
            get { return (LocalStringValue)Values[@"OffLabel"]; }
        }

        public SourceBlock[] Sources { get; private set; }

        /// <summary>
        /// Order is Trigger, Gate, PeriodicSync, StreamBit1, StreamBit2. HandleDrag uses a strict
        /// less-than, so when two pins are equally far from the pointer the earlier one in this
        /// order wins.
        /// </summary>
        private IEnumerable<SubsysBlock> Subsystems { get; set; }

        public Point PreviewFrom
        {
            get { return _previewFrom; }

            private set
            {
                if (_previewFrom != value)
                {
                    _previewFrom = value;
                    UpdatePreviewConnector();
                }
            }
        }

        public Point PreviewTo
        {
            get { return _previewTo; }

            private set
            {
                if (_previewTo != value)
                {
                    _previewTo = value;
                    UpdatePreviewConnector();
                }
            }
        }

        /// <summary>
        /// Uses the default straight connector, with both ends pulled in by PinRadius toward each
        /// other.
        /// </summary>
        private void UpdatePreviewConnector()
        {
            PreviewConnector = CreateConnector(PreviewFrom, PreviewTo);
        }

        /// <summary>
        /// The setter compares references, and CreateConnector always returns a new collection, so
        /// every rebuild raises PreviewConnectorChanged.
        /// </summary>
        public PointCollection PreviewConnector
        {
            get
            {
                return _previewConnector;
            }

            private set
            {
                if (_previewConnector != value)
                {
                    _previewConnector = value;
                    OnPreviewConnectorChanged();
                }
            }
        }

        /// <summary>
        /// The Changed events of this page are raised by the private setters and turned into
        /// property-change notifications in the constructor.
        /// </summary>
        public event EventHandler PreviewConnectorChanged;

        private void OnPreviewConnectorChanged()
        {
            InvokeEventHandler(PreviewConnectorChanged);
        }

        public bool IsPreview
        {
            get { return _isPreview; }

            private set
            {
                if (_isPreview != value)
                {
                    _isPreview = value;
                    OnIsPreviewChanged();
                }
            }
        }

        public event EventHandler IsPreviewChanged;

        private void OnIsPreviewChanged()
        {
            InvokeEventHandler(IsPreviewChanged);
        }

        /// <summary>
        /// Copied from the source list's scroll viewer on each layout pass.
        /// </summary>
        public double ScrollableWidth
        {
            get { return _scrollableWidth; }

            private set
            {
                if (_scrollableWidth != value)
                {
                    _scrollableWidth = value;
                    OnScrollableWidthChanged();
                }
            }
        }

        public event EventHandler ScrollableWidthChanged;

        private void OnScrollableWidthChanged()
        {
            InvokeEventHandler(ScrollableWidthChanged);
        }

        public SubsysBlock Trigger { get; private set; }

        public SubsysBlock Gate { get; private set; }

        public SubsysBlock StreamBit1 { get; private set; }

        public SubsysBlock StreamBit2 { get; private set; }

        /// <summary>
        /// PeriodicSync is the only subsystem that may have a null SelectedSource, which means off
        /// (see IsValidSource).
        /// </summary>
        public PeriodSubsys PeriodicSync { get; private set; }

        /// <summary>
        /// Set only by SelectSubsystem; it stays null until the first subsystem is selected.
        /// </summary>
        public SubsysBlock SelectedSubsys { get; private set; }

        public event EventHandler SelectedSubsysChanged;

        private void OnSelectedSubsysChanged()
        {
            InvokeEventHandler(SelectedSubsysChanged);
        }

        /// <summary>
        /// Callers pass the event's current delegate; the null check skips the call when nobody has
        /// subscribed.
        /// </summary>
        private void InvokeEventHandler(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Builds one of two fixed source lists. With protocol triggering available there are five
        /// blocks, four of them period providers. Otherwise there are eighteen blocks, and only
        /// Ext1, Ext2, RFBurst and Ext3Balanced are providers. Providers show an upper pin that can
        /// feed the periodic sync.
        /// </summary>
        private void InitializeSources()
        {
            var levelTriggerSupported = false;
            // levelTriggerSupported is true only when the trigger panel's VideoTrigger value is a
            // LevelTriggerPanelViewModel. Only the Level block receives it, and there it only
            // picks the display name.
            if (_triggerPanelViewModel is TriggerSourcePanelViewModel triggerSourcePanelViewModel &&
                triggerSourcePanelViewModel.VideoTrigger != null)
            {
                levelTriggerSupported = triggerSourcePanelViewModel.VideoTrigger.Value is
                    LevelTriggerPanelViewModel;
            }

            // The protocol list has no Period block, so PeriodicSync.PeriodicSource is null and
            // UpdateSubsystemVisibility keeps the periodic sync hidden.
            if (TriggerUtils.ProtocolTriggerAvailable(Data))
            {
                Sources = new[]
                    {
                        new SourceBlock(TriggerSource.Free, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Ext1, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.ProtocolDecoder, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.IFPower, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.IFMask, isProvider: true, levelTriggerSupported: false)
                    };
            }
            else
            {
                Sources = new[]
                    {
                        new SourceBlock(TriggerSource.Free, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Video, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Level, isProvider: false, levelTriggerSupported: levelTriggerSupported),
                        new SourceBlock(TriggerSource.Ext1, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Ext2, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.RearPanelExt3, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.RFBurst, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Period, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.RFBurstNegative, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.MTG_FIRST, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.MTG_PEAK, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.MTG_SUBFRAME, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.MTG_SLOT, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.MTG_SYMBOL, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.BandPower, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.K_Measurement, isProvider: false, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Ext3Balanced, isProvider: true, levelTriggerSupported: false),
                        new SourceBlock(TriggerSource.Frame, isProvider: false, levelTriggerSupported: false)
                    };
            }

            // One handler instance serves every block; it rebuilds connectors when a block's pin
            // position moves.
            var sourceBlockPropertyChanged = new PropertyChangedEventHandler(OnSourceItemPropertyChanged);
            foreach (var source in Sources)
            {
                source.PropertyChanged += sourceBlockPropertyChanged;
            }
        }

        private void InitializeSubsystems()
        {
            // Trigger gets no SupportedSourceValues, so IsSupportedSource accepts every source for
            // it.
            Trigger = new SubsysBlock
                {
                    DisplayName = SoftpanelResources.Trigger,
                };

            IEnumerable<TriggerSource> gateSources = null;
            object obj;
            IEnumerable<object> objs;
            // The gate source list comes from the misc items when present and enumerable. Cast
            // converts its elements lazily, on each enumeration inside IsSupportedSource.
            if (ViewData.ValuesInfo.MiscItems.TryGetValue("GateSource", out obj) &&
                (objs = obj as IEnumerable<object>) != null)
            {
                gateSources = objs.Cast<TriggerSource>();
            }

            // When the misc items give no list, the gate falls back to these six sources.
            Gate = new SubsysBlock
                {
                    DisplayName = SoftpanelResources.GateTitle,
                    SupportedSourceValues = gateSources ?? new[]
                        {
                            TriggerSource.Video,
                            TriggerSource.Ext1,
                            TriggerSource.Ext2,
                            TriggerSource.RFBurst,
                            TriggerSource.Period,
                            TriggerSource.Ext3Balanced
                        }
                };

            // Gets the Period block, or null when the list has none; PeriodSubsys uses it only to
            // decide its own visibility.
            PeriodicSync = new PeriodSubsys(Sources.FirstOrDefault(source => source.IsPeriod))
                {
                    DisplayName = SoftpanelResources.PeriodicSync,
                    SupportedSourceValues = new[]
                        {
                            TriggerSource.Ext1,
                            TriggerSource.Ext2,
                            TriggerSource.RFBurst,
                            TriggerSource.Ext3Balanced
                        }
                };

            // Both stream mark bits accept the same source set.
            StreamBit1 = new SubsysBlock
                {
                    DisplayName = SoftpanelResources.StreamMarkBit1,
                    SupportedSourceValues = StreamMarkViewData.SupportedTriggers,
                };
            StreamBit2 = new SubsysBlock
                {
                    DisplayName = SoftpanelResources.StreamMarkBit2,
                    SupportedSourceValues = StreamMarkViewData.SupportedTriggers,
                };

            Subsystems = new[] { Trigger, Gate, PeriodicSync, StreamBit1, StreamBit2 };
        }

        /// <summary>
        /// Subscribes to the EnabledChanged event of every member of the trigger source parameter.
        /// It is called on each activation and is undone by DisconnectEvents in Deactivated and in
        /// Dispose.
        /// </summary>
        private void ConnectEvents()
        {
            var dicEnum = _triggerSource.Members.GetEnumerator();
            while (dicEnum.MoveNext())
            {
                var enumMemInfo = dicEnum.Value as Keysight.XFramework.Common.EnumMemberInfo;
                enumMemInfo.EnabledChanged += OnSourceEnabledChagned;
            }
        }

        /// <summary>
        /// When any member's enabled state changes, the Trigger selection is re-read from its
        /// parameter, and each source's visibility and enabled flag are recomputed.
        /// </summary>
        private void OnSourceEnabledChagned(object sender, EventArgs e)
        {
            UpdateTriggerSource();
            UpdateSourceVisibility();
        }

        /// <summary>
        /// Reads the parameter from ViewData again before unsubscribing. It can run twice after one
        /// activation, once from Deactivated and once from Dispose.
        /// </summary>
        private void DisconnectEvents()
        {
            _triggerSource = ViewData.Data.SafeGet<IEnumParameter>("TriggerSource");
            var dicEnum = _triggerSource.Members.GetEnumerator();
            while (dicEnum.MoveNext())
            {
                var enumMemInfo = dicEnum.Value as Keysight.XFramework.Common.EnumMemberInfo;
                enumMemInfo.EnabledChanged -= OnSourceEnabledChagned;
            }
        }

        private void InitializeParamValues()
        {
            // The cast throws InvalidCastException if ViewData is not a TriggerViewData.
            var viewData = (TriggerViewData)ViewData;

            // Each parameter value follows the same pattern: get it with SafeGetCopy, hook its
            // Changed event to the matching Update method, then register it with AddValue.
            _triggerSourceParamValue = viewData.SafeGetCopy<EnumParamValue>("TriggerSource");
            _triggerSourceParamValue.Changed += (sender, e) => UpdateTriggerSource();
            AddValue(_triggerSourceParamValue);

            // Gate data falls back to the IQ gate view data. With neither present, the gate is
            // unsupported even when a gate panel was passed in.
            var gateViewData = viewData.GateViewData ?? viewData.IQGateViewData;
            if (gateViewData == null)
            {
                _supportsGate = false;
            }
            else
            {
                _gateSourceParamValue = gateViewData.SafeGetCopy<EnumParamValue>("GateSource");
                _gateSourceParamValue.Changed += (sender, e) => UpdateGateSource();
                AddValue(_gateSourceParamValue);
            }

            if (viewData.PeriodicSyncViewData == null)
            {
                _supportsPeriodicSync = false;
            }
            else
            {
                // This parameter holds PeriodTrigSyncSource values rather than TriggerSource
                // values, which is why ToTriggerSource and ToPeriodTrigSyncSource exist.
                _periodicSyncSourceParamValue = viewData.PeriodicSyncViewData.SafeGetCopy<EnumParamValue>("Periodic Timer Sync Source");
                _periodicSyncSourceParamValue.Changed += (sender, e) => UpdatePeriodicSyncSource();
                AddValue(_periodicSyncSourceParamValue);
            }

            if (viewData.StreamMarkViewData == null)
            {
                _supportsMarkBits = false;
            }
            else
            {
                // The two mark bits are read from the same StreamMarkViewData under separate
                // names, and each feeds its own block.
                _streamBit1ParamValue = viewData.StreamMarkViewData.Values.SafeGetCopy<EnumParamValue>("Digital Bus Mark 1");
                _streamBit1ParamValue.Changed += (sender, args) => UpdateStreamBit1();
                _streamBit2ParamValue = viewData.StreamMarkViewData.Values.SafeGetCopy<EnumParamValue>("Digital Bus Mark 2");
                _streamBit2ParamValue.Changed += (sender, args) => UpdateStreamBit2();
                AddValue(_streamBit1ParamValue);
                AddValue(_streamBit2ParamValue);
            }

            // The Input Port value is built from the live parameter and then fetched back from
            // Values by name. Its changes re-filter both the visible sources and the visible
            // subsystems.
            AddValue(new EnumParamValue(Data.SafeGet<IEnumParameter>("Input Port")));
            _inputPortParamValue = Values.SafeGetValue<EnumParamValue>("Input Port");
            _inputPortParamValue.Changed += (sender, e) =>
            {
                UpdateSourceVisibility();
                UpdateSubsystemVisibility();
            };

            // Backs the OffLabel property used by the view.
            var offLabel = new LocalStringValue("OffLabel") { LabelFunc = SoftpanelResources.Methods.Off };
            AddValue(offLabel);

            var sourceLabel = new LocalStringValue("SourceLabel") { LabelFunc = SoftpanelResources.Methods.TriggerGateSources };
            AddValue(sourceLabel);

            // When the shared panel value changes from outside, the subsystem whose panel matches
            // is selected.
            _selectedPanelViewModelValue.Changed += (sender, e) => UpdateSelectedSubsys();
        }

        /// <summary>
        /// For each supported subsystem, this attaches the panel, subscribes the write-back, and
        /// then reads the current parameter into the block. The first read does not write back for
        /// ordinary blocks, because SelectedSource skips its change event when there was no
        /// previous source.
        /// </summary>
        private void ConnectSubsystems()
        {
            Trigger.PanelViewModel = _triggerPanelViewModel;
            Trigger.SelectedSourceChanged += (sender, e) =>
                {
                    // Trigger.SelectedSource is not null here. SelectSource rejects a null source
                    // for any subsystem except PeriodicSync, so the event only fires with a real
                    // source.
                    _triggerSourceParamValue.Value = Trigger.SelectedSource.Value;
                };
            UpdateTriggerSource();

            if (_supportsGate)
            {
                Gate.PanelViewModel = _gatePanelViewModel;
                Gate.SelectedSourceChanged += (sender, e) =>
                    {
                        _gateSourceParamValue.Value = Gate.SelectedSource.Value;
                    };
                UpdateGateSource();
            }

            if (_supportsPeriodicSync)
            {
                PeriodicSync.PanelViewModel = _periodicSyncPanelViewModel;
                PeriodicSync.SelectedSourceChanged += (sender, e) =>
                    {
                        // No source maps to Off. Otherwise the value is converted, so Ext2 gives
                        // PeriodTrigSyncSource.Ext2, and a value outside the mapping gives Off.
                        var syncSource = PeriodicSync.SelectedSource == null ? PeriodTrigSyncSource.Off
                            : ToPeriodTrigSyncSource(PeriodicSync.SelectedSource.Value);
                        _periodicSyncSourceParamValue.Value = syncSource;
                    };
                UpdatePeriodicSyncSource();
            }

            if (_supportsMarkBits)
            {
                StreamBit1.PanelViewModel = _streamBit1ViewModel;
                StreamBit1.SelectedSourceChanged += (sender, args) =>
                    {
                        _streamBit1ParamValue.Value = StreamBit1.SelectedSource.Value;
                    };
                StreamBit2.PanelViewModel = _streamBit2ViewModel;
                StreamBit2.SelectedSourceChanged += (sender, args) =>
                    {
                        _streamBit2ParamValue.Value = StreamBit2.SelectedSource.Value;
                    };
                UpdateStreamBit1();
                UpdateStreamBit2();
            }

            // Selection runs before visibility. Blocks start with IsVisible true, so
            // SelectSubsystem accepts any of them here. UpdateSubsystemVisibility then moves the
            // selection to Trigger if the periodic sync turns out to be hidden.
            UpdateSelectedSubsys();
            UpdateSubsystemVisibility();
            
        }

        #endregion

        #region Lifetime

        /// <summary>
        /// The event subscription, element lookup and click bindings are all redone on every
        /// activation.
        /// </summary>
        protected override void Activated(object view)
        {
            base.Activated(view);

            ConnectEvents();

            var realView = view as Keysight.XFramework.Controls.View;
            if (realView != null)
            {
                // Pin fields are looked up before the click handlers are bound to the named
                // blocks.
                FindElements();
                BindingHelper.BindEvent(realView, @"SourceItemsControl", Keysight.XFramework.Controls.Infrastructure.BlockBase.ClickEvent, new RoutedEventHandler(SourceItemsControl_Click));
                BindingHelper.BindEvent(realView, @"Trigger", Keysight.XFramework.Controls.Infrastructure.BlockBase.ClickEvent, new RoutedEventHandler(Trigger_Click));
                BindingHelper.BindEvent(realView, @"Gate", Keysight.XFramework.Controls.Infrastructure.BlockBase.ClickEvent, new RoutedEventHandler(Gate_Click));
                BindingHelper.BindEvent(realView, @"StreamBit1", Keysight.XFramework.Controls.Infrastructure.BlockBase.ClickEvent, new RoutedEventHandler(Stream1_Click));
                BindingHelper.BindEvent(realView, @"StreamBit2", Keysight.XFramework.Controls.Infrastructure.BlockBase.ClickEvent, new RoutedEventHandler(Stream2_Click));
            }
        }

        protected override void Deactivated(object view)
        {
            base.Deactivated(view);
            DisconnectEvents();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                DisconnectEvents();
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Turns the waiting-for-trigger popup off while this page is open; Closing turns it back
        /// on, whatever the dialog result. The handler is found through GetPopupEventHandler.
        /// </summary>
        public override void Opening()
        {
            base.Opening();

            var popupEventHandler = this.GetPopupEventHandler();
            popupEventHandler.WaitingForTriggerPopupEnabled = false;
        }

        public override void Closing(DialogButtons result)
        {
            base.Closing(result);
            var popupEventHandler = this.GetPopupEventHandler();
            popupEventHandler.WaitingForTriggerPopupEnabled = true;
        }

        #endregion

        /// <summary>
        /// A source is visible only when the current input port supports it and the measurement's
        /// support level is both visible and enabled. IsEnabled mirrors the member's Enabled flag
        /// in the live parameter. SelectSubsystem later overwrites IsEnabled with its own validity
        /// check, so whichever of the two ran last decides the flag.
        /// </summary>
        private void UpdateSourceVisibility()
        {
            var inputValue = (SignalInput)_inputPortParamValue.Value;
            foreach (var source in Sources)
            {
                var levelTriggerSupportLevel =
                    TriggerUtils.MeasurementSupportsTriggerSource(Data, source.Value);
                source.IsVisible = TriggerUtils.InputSupportsTriggerSource(inputValue, source.Value) &&
                                       TriggerUtils.IsVisibleForMeasurement(levelTriggerSupportLevel) &&
                                       TriggerUtils.IsEnabledForMeasurement(levelTriggerSupportLevel);
                source.IsEnabled = _triggerSource.GetEnumMemberInfo(source.Value).Enabled;
                // RearPanelExt3 overrides the result above. It is shown only when the member list
                // of the TriggerSource value in ViewData contains RearPanelExt3.
                if (source.Value == TriggerSource.RearPanelExt3)
                {
                    bool color = false;
                    var triggerSource = ViewData.SafeGetValue<EnumParamValue>("TriggerSource");

                    foreach (Keysight.XFramework.Common.EnumMemberInfo setInValue in triggerSource.Values)
                    {
                        TriggerSource value = (TriggerSource)setInValue.Value;
                        if (value == TriggerSource.RearPanelExt3)
                        {
                            color = true;
                        }
                    }

                    source.IsVisible = color;
                }
            }
        }

        /// <summary>
        /// The periodic sync also needs a Period block that is itself visible. If it is hidden
        /// while selected, the selection moves to Trigger, which is never hidden here.
        /// </summary>
        private void UpdateSubsystemVisibility()
        {
            Gate.IsVisible = _supportsGate;
            PeriodicSync.IsVisible = _supportsPeriodicSync && PeriodicSync.PeriodicSource != null &&
                PeriodicSync.PeriodicSource.IsVisible;
            StreamBit1.IsVisible = _supportsMarkBits;
            StreamBit2.IsVisible = _supportsMarkBits;

            if (!PeriodicSync.IsVisible && PeriodicSync.IsSelected)
            {
                SelectSubsystem(Trigger);
            }
        }

        /// <summary>
        /// The parameter holds a boxed enum, which is cast to TriggerSource before the block
        /// lookup.
        /// </summary>
        private void UpdateTriggerSource()
        {
            SetSource(Trigger, (TriggerSource)_triggerSourceParamValue.Value);
        }

        private void UpdateGateSource()
        {
            if (!_supportsGate)
            {
                return;
            }
            SetSource(Gate, (TriggerSource)_gateSourceParamValue.Value);
        }

        /// <summary>
        /// ToTriggerSource returns Free for Off and for any unmapped value, and Free is treated
        /// here as no source. For example, Off becomes Free, which calls SelectSource with null,
        /// which clears PeriodicSync.SelectedSource, so its connector is drawn from the off pin.
        /// </summary>
        private void UpdatePeriodicSyncSource()
        {
            if (!_supportsPeriodicSync)
            {
                return;
            }
            var source = ToTriggerSource((PeriodTrigSyncSource)_periodicSyncSourceParamValue.Value);
            if (source == TriggerSource.Free)
            {
                SelectSource(null, PeriodicSync);
            }
            else
            {
                SetSource(PeriodicSync, source);
            }
        }

        private void UpdateStreamBit1()
        {
            if (!_supportsMarkBits)
            {
                return;
            }
            SetSource(StreamBit1, (TriggerSource)_streamBit1ParamValue.Value);
        }

        private void UpdateStreamBit2()
        {
            if (!_supportsMarkBits)
            {
                return;
            }
            SetSource(StreamBit2, (TriggerSource)_streamBit2ParamValue.Value);
        }

        /// <summary>
        /// Compares the shared value with each panel by reference, in Trigger, Gate, PeriodicSync,
        /// StreamBit1, StreamBit2 order. The support flags stop an unsupported subsystem's null
        /// panel from matching. A value that matches no panel leaves the selection as it is.
        /// </summary>
        private void UpdateSelectedSubsys()
        {
            var value = _selectedPanelViewModelValue.Value;
            if (value == _triggerPanelViewModel)
            {
                SelectSubsystem(Trigger);
            }
            else if (_supportsGate && value == _gatePanelViewModel)
            {
                SelectSubsystem(Gate);
            }
            else if (_supportsPeriodicSync && value == _periodicSyncPanelViewModel)
            {
                SelectSubsystem(PeriodicSync);
            }
            else if (_supportsMarkBits && value == _streamBit1ViewModel)
            {
                SelectSubsystem(StreamBit1);
            }
            else if (_supportsMarkBits && value == _streamBit2ViewModel)
            {
                SelectSubsystem(StreamBit2);
            }
        }

        /// <summary>
        /// UpperPin moves matter only to the periodic sync, which draws from its source's upper
        /// pin. LowerPin moves rebuild every other subsystem currently connected to that block,
        /// since one source can feed several of them at once.
        /// </summary>
        private void OnSourceItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UpperPin" && sender == PeriodicSync.SelectedSource)
            {
                PeriodicSync.UpdateConnector();
            }
            else if (e.PropertyName == "LowerPin")
            {
                if (sender == Trigger.SelectedSource)
                {
                    Trigger.UpdateConnector();
                }

                if (sender == Gate.SelectedSource)
                {
                    Gate.UpdateConnector();
                }

                if (sender == StreamBit1.SelectedSource)
                {
                    StreamBit1.UpdateConnector();
                }

                if (sender == StreamBit2.SelectedSource)
                {
                    StreamBit2.UpdateConnector();
                }
            }
        }

        private void SetSource(SubsysBlock subsystem, TriggerSource value)
        {
            // A parameter value with no block in Sources, for example Video when the
            // protocol-trigger source list is in use, leaves the selection as it was.
            var sourceBlock = Sources.FirstOrDefault(source => source.Value == value);
            if (sourceBlock == null)
            {
                return;
            }
            // The subsystem is passed explicitly, so SelectSource does not fall back to
            // SelectedSubsys.
            SelectSource(sourceBlock, subsystem);
        }

        /// <summary>
        /// Makes the given block the only selected subsystem. It then highlights that block's
        /// source, and enables only the sources the block accepts; for example, with the gate's
        /// default list, the Free block is disabled.
        /// </summary>
        private void SelectSubsystem(SubsysBlock subsystemToSelect)
        {
            if (subsystemToSelect == null)
            {
                throw new ArgumentNullException();
            }
            // if it is already selected, or if it is not visible, don't select
            if (SelectedSubsys == subsystemToSelect || !subsystemToSelect.IsVisible)
            {
                return;
            }

            foreach (var subsystem in Subsystems)
            {
                subsystem.IsSelected = subsystemToSelect == subsystem;
            }

            // First cannot fail here, because the loop above has just flagged exactly one block
            // and every caller passes one of the five blocks in Subsystems.
            var selectedSource = Subsystems.First(subsystem => subsystem.IsSelected).SelectedSource;
            foreach (var source in Sources)
            {
                source.IsSelected = selectedSource == source;
                source.IsEnabled = IsValidSource(source, subsystemToSelect);
            }

            SelectSource(selectedSource, subsystemToSelect);
            // SelectedSubsys is assigned only after the source flags are updated. The change event
            // then pushes the panel into the shared value.
            SelectedSubsys = subsystemToSelect;

            OnSelectedSubsysChanged();
        }

        /// <summary>
        /// A null subsystem means the selected one. An invalid pairing is ignored. The source
        /// highlight moves only when the target is the selected subsystem, so dragging onto another
        /// subsystem changes its connection without moving the highlight.
        /// </summary>
        private void SelectSource(SourceBlock sourceToSelect, SubsysBlock subsystem = null)
        {
            if (subsystem == null)
            {
                subsystem = SelectedSubsys;
            }

            if (!IsValidSource(sourceToSelect, subsystem)) // Invalid source
            {
                return;
            }

            if (subsystem == SelectedSubsys)
            {
                foreach (var source in Sources)
                {
                    source.IsSelected = sourceToSelect == source;
                }
            }
            subsystem.SelectedSource = sourceToSelect;
        }

        private void SetPeriodicSyncOff()
        {
            if (PeriodicSync.IsSelected)
            {
                SelectSource(null);
            }
        }

        #region LayoutInfo

        /// <summary>
        /// Runs on every layout pass: elements are found again and all pin positions are
        /// recomputed, so connectors follow resizing and scrolling.
        /// </summary>
        [Binding]
        private void TopGrid_LayoutUpdated()
        {
            UpdateLayoutInfo();
        }

        /// <summary>
        /// Pins of hidden subsystems are set to null, which GetPinPosition places far off the grid.
        /// Source containers that are not generated or not loaded are skipped, so the pin lists
        /// hold only loaded sources.
        /// </summary>
        private void FindElements()
        {
            if (View == null)
            {
                return;
            }

            _topGrid = View.FindName(@"TopGrid") as FrameworkElement;

            _triggerPin = Trigger.IsVisible ? FindSubsysPin(View.FindName(@"Trigger") as Keysight.XFramework.Controls.ContentBlock) : null;
            _gatePin = Gate.IsVisible ? FindSubsysPin(View.FindName(@"Gate") as Keysight.XFramework.Controls.ContentBlock) : null;
            _streamBit1Pin = StreamBit1.IsVisible ? FindSubsysPin(View.FindName(@"StreamBit1") as Keysight.XFramework.Controls.ContentBlock) : null;
            _streamBit2Pin = StreamBit2.IsVisible ? FindSubsysPin(View.FindName(@"StreamBit2") as Keysight.XFramework.Controls.ContentBlock) : null;

            var itemsControl = View.FindName(@"SourceItemsControl") as ItemsControl;
            // The scroll viewer sits inside the items control's template under the part name
            // PART_Scroll.
            _scrollViewer = itemsControl.Template.FindName(@"PART_Scroll", itemsControl) as ScrollViewer;

            // Reset first, so both stay null when the Period block is absent or not loaded.
            _periodicSyncPin = null;
            _periodicOffPin = null;

            _upperPins.Clear();
            _lowerPins.Clear();
            foreach (SourceBlock source in Sources)
            {
                var container = itemsControl.ItemContainerGenerator.ContainerFromItem(source);
                ContentPresenter sourceElement =
                    container == null ? null : FindVisualChild<ContentPresenter>(container);
                if (sourceElement != null && sourceElement.IsLoaded)
                {
                    // The Period block's template hosts the periodic sync subsystem pin and the
                    // off pin.
                    if (source.IsPeriod)
                    {
                        _periodicSyncPin =
                            FindSubsysPin(sourceElement.ContentTemplate.FindName(@"PART_PSyncSubsys", sourceElement) as Keysight.XFramework.Controls.ContentBlock) as
                            FrameworkElement;
                        _periodicOffPin =
                            sourceElement.ContentTemplate.FindName(@"PART_POffPin", sourceElement) as FrameworkElement;
                    }

                    if (source.IsPeriodProvider)
                    {
                        _upperPins.Add(
                            sourceElement.ContentTemplate.FindName(@"PART_UpperPin", sourceElement) as FrameworkElement);
                    }

                    _lowerPins.Add(
                        sourceElement.ContentTemplate.FindName(@"PART_LowerPin", sourceElement) as FrameworkElement);
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its own children, and the
        /// first match is returned. The result is null when no descendant matches.
        /// </summary>
        private ChildType FindVisualChild<ChildType>(DependencyObject obj)
            where ChildType : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);
                var ele = child as ChildType;
                if (ele != null)
                {
                    return ele;
                }
                ele = FindVisualChild<ChildType>(child);
                if (ele != null)
                {
                    return ele;
                }
            }
            
            return default(ChildType);
        }

        /// <summary>
        /// Returns null when the block's content presenter has not been created yet.
        /// </summary>
        private FrameworkElement FindSubsysPin(Keysight.XFramework.Controls.ContentBlock control)
        {
            var presenter = control.ContentPresenter;
            if (presenter == null)
            {
                return null;
            }
            return presenter.ContentTemplate.FindName(@"PART_Pin", presenter) as FrameworkElement;
        }

        private void UpdateLayoutInfo()
        {
            if (View == null)
            {
                return;
            }

            FindElements();

            // Needs the trigger pin to have been found. For example, a pin 12 wide gives a radius
            // of 6.
            PinRadius = _triggerPin.ActualWidth / 2.0;
            foreach (var _upperPin in _upperPins)
            {
                // A pin's DataContext is its source block, so the position lands on the right
                // block. The setter then raises PropertyChanged, which reaches
                // OnSourceItemPropertyChanged.
                SetSourcePin(_upperPin, (item, p) => item.UpperPin = p);
            }

            foreach (var _lowerPin in _lowerPins)
            {
                SetSourcePin(_lowerPin, (item, p) => item.LowerPin = p);
            }

            // Each Pin setter rebuilds its subsystem's connector when the position changes.
            Trigger.Pin = GetPinPosition(_triggerPin);
            Gate.Pin = GetPinPosition(_gatePin);
            StreamBit1.Pin = GetPinPosition(_streamBit1Pin);
            StreamBit2.Pin = GetPinPosition(_streamBit2Pin);
            PeriodicSync.Pin = GetPinPosition(_periodicSyncPin);
            PeriodicSync.OffPin = GetPinPosition(_periodicOffPin);
            ScrollableWidth = _scrollViewer.ScrollableWidth;
        }

        private void SetSourcePin(FrameworkElement pin, Action<SourceBlock, Point> setAction)
        {
            var block = pin == null ? null : pin.DataContext as SourceBlock;

            if (block != null)
            {
                setAction(block, GetPinPosition(pin));
            }
        }

        /// <summary>
        /// Returns the element's centre in TopGrid coordinates; for example, a 12 by 12 pin at
        /// offset (100,40) gives (106,46). A missing pin gives (-1000,-1000), far outside the grid,
        /// so a pointer inside the grid is never near it.
        /// </summary>
        private Point GetPinPosition(FrameworkElement pin)
        {
            if (pin != null)
            {
                var point = new Point(pin.ActualWidth / 2, pin.ActualHeight / 2);
                return pin.TranslatePoint(point, _topGrid);
            }
            return new Point(-1000, -1000);
        }

        #endregion

        #region Source/Subsys Selection

        /// <summary>
        /// The click is routed up from the source list, and the clicked element's name decides the
        /// action. PART_Source selects that block as the source of the current subsystem.
        /// PART_Subsys selects the periodic sync subsystem. Any other name is ignored.
        /// </summary>
        private void SourceItemsControl_Click(object sender, RoutedEventArgs e)
        {
            FrameworkElement originalSource = null;
            if (e != null)
            {
                originalSource = e.OriginalSource as FrameworkElement;
            }

            if (originalSource != null)
            {
                if (string.Equals(originalSource.Name, @"PART_Source"))
                {
                    // Source block clicked.
                    var block = originalSource.DataContext as SourceBlock;
                    if (block != null)
                    {
                        SelectSource(block);
                    }
                }
                else if (string.Equals(originalSource.Name, @"PART_Subsys"))
                {
                    // Subsystem block clicked.
                    SelectSubsystem(PeriodicSync);
                }
            }
        }

        private void Trigger_Click(object sender, RoutedEventArgs e)
        {
            SelectSubsystem(Trigger);
        }

        private void Gate_Click(object sender, RoutedEventArgs e)
        {
            SelectSubsystem(Gate);
        }

        private void Stream1_Click(object sender, RoutedEventArgs e)
        {
            SelectSubsystem(StreamBit1);
        }

        private void Stream2_Click(object sender, RoutedEventArgs e)
        {
            SelectSubsystem(StreamBit2);
        }
        #endregion

        #region Drag Control

        /// <summary>
        /// Captures the mouse, unless it is already captured or a touch is, so moves outside the
        /// grid still reach the drag logic until the button is released.
        /// </summary>
        [Binding]
        private void TopGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var point = e.GetPosition(_topGrid);
            if (!_topGrid.IsMouseCaptured && _topGrid.TouchesCaptured.Count() == 0)
            {
                _topGrid.CaptureMouse();
            }
            StartDragHandling(point);
        }

        /// <summary>
        /// A touch position is given relative to RefElement. It is translated into TopGrid
        /// coordinates so it can be compared with the pin positions.
        /// </summary>
        [Binding]
        private void TopGrid_Starting(object sender, RoutedEventArgs e)
        {
            var args = e as TouchPositionRoutedEventArgs;
            var pointIn = new Point(args.Position.X, args.Position.Y);
            var point = args.RefElement.TranslatePoint(pointIn, _topGrid);
            StartDragHandling(point);
        }

        /// <summary>
        /// Checks, in priority order, the lower pin of a visible source, then the upper pin of a
        /// visible period provider, then the periodic sync off pin. For example, a pointer at
        /// (105,210) and a lower pin at (100,200) differ by 5 and 10, both under 20, so that source
        /// is dragged.
        /// </summary>
        private void StartDragHandling(Point pointerPosition)
        {
            var source = Sources.FirstOrDefault(s => s.IsVisible && IsNear(s.LowerPin, pointerPosition));
            var providerSource = Sources.FirstOrDefault(s => s.IsVisible &&
                s.IsPeriodProvider && IsNear(s.UpperPin, pointerPosition));

            if (source != null)
            {
                PreviewFrom = source.LowerPin;
                _draggingSource = source;
                _dragTargetSubsystem = null;
            }
            else if (providerSource != null)
            {
                PreviewFrom = providerSource.UpperPin;
                _draggingSource = providerSource;
                _dragTargetSubsystem = null;
            }
            else
            {
                // Even when the pointer is not near the off pin, the target is set to
                // PeriodicSync. No drag flag is set in that case, so FinishDragHandling does
                // nothing with it and clears it.
                _isDraggingPSyncOff = IsNear(PeriodicSync.OffPin, pointerPosition);
                if (_isDraggingPSyncOff)
                {
                    PreviewFrom = PeriodicSync.OffPin;
                }
                _draggingSource = null;
                _dragTargetSubsystem = PeriodicSync;
            }
        }

        /// <summary>
        /// Drag updates happen only while the left button is held.
        /// </summary>
        [Binding]
        private void TopGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                var point = e.GetPosition(_topGrid);
                HandleDrag(point);
            }
        }

        [Binding]
        private void TopGrid_Pan(object sender, RoutedEventArgs e)
        {
            var args = e as TouchDataRoutedEventArgs;
            var pointIn = new Point(args.Data.MainPoint.X, args.Data.MainPoint.Y);
            var point = args.RefElement.TranslatePoint(pointIn, _topGrid);
            HandleDrag(point);
        }

        /// <summary>
        /// Picks the nearest subsystem pin that accepts the dragged source. A null source, meaning
        /// a drag from the off pin, is valid only for PeriodicSync. If no subsystem is valid, the
        /// target becomes null and PreviewTo keeps its last value.
        /// </summary>
        private void HandleDrag(Point pointerPosition)
        {
            if (_draggingSource != null || _isDraggingPSyncOff)
            {
                IsPreview = true;

                _dragTargetSubsystem = null;
                var nearest = double.PositiveInfinity;
                var distance = 0.0;
                foreach (var subsys in Subsystems)
                {
                    if (IsValidSource(_draggingSource, subsys))
                    {
                        // Subtracting points gives a vector whose Length is the straight-line
                        // distance. For example, a pin at (300,50) and a pointer at (260,80) give
                        // a vector of (40,-30) and a distance of 50.
                        distance = (subsys.Pin - pointerPosition).Length;
                        if (distance < nearest)
                        {
                            nearest = distance;
                            _dragTargetSubsystem = subsys;
                        }
                    }
                }

                if (_dragTargetSubsystem != null)
                {
                    PreviewTo = _dragTargetSubsystem.Pin;
                }
            }
        }

        /// <summary>
        /// The drag is finished before the capture taken in MouseLeftButtonDown is released.
        /// </summary>
        [Binding]
        private void TopGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            FinishDragHandling();
            _topGrid.ReleaseMouseCapture();
            
        }

        [Binding]
        private void TopGrid_Finished(object sender, RoutedEventArgs e)
        {
            FinishDragHandling();
        }

        /// <summary>
        /// Commits only when a drag was active and found a target, through SelectSource, which
        /// validates the pairing and writes it back through SelectedSourceChanged. The preview and
        /// all drag state are cleared every time, so a plain click also resets them.
        /// </summary>
        private void FinishDragHandling()
        {
            if (_draggingSource != null || _isDraggingPSyncOff)
            {
                if (_dragTargetSubsystem != null)
                {
                    SelectSource(_draggingSource, _dragTargetSubsystem);
                }
            }
            IsPreview = false;
            _draggingSource = null;
            _dragTargetSubsystem = null;
            _isDraggingPSyncOff = false;
        }

        #endregion

        #region Scroll Control

        [Binding]
        private void ScrollLeftControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ScrollLeft();
        }

        [Binding]
        private void ScrollLeftControl_SingleTap()
        {
            ScrollLeft();
        }

        /// <summary>
        /// Each press moves the stored whole-number offset by one and reapplies it. SetScrollOffset
        /// does nothing until FindElements has found the scroll viewer.
        /// </summary>
        private void ScrollLeft()
        {
            _scrollOffset--;
            SetScrollOffset(_scrollOffset);
        }

        [Binding]
        private void ScrollRightControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ScrollRight();
        }

        [Binding]
        private void ScrollRightControl_SingleTap()
        {
            ScrollRight();
        }

        private void ScrollRight()
        {
            _scrollOffset++;
            SetScrollOffset(_scrollOffset);
        }

        private void SetScrollOffset(double offset)
        {
            if (_scrollViewer != null)
            {
                _scrollViewer.ScrollToHorizontalOffset(offset);
            }
        }

        #endregion

        /// <summary>
        /// A null subsystem means the selected one. A null source means off and is accepted only
        /// for PeriodicSync. Any other source is checked against the subsystem's supported list.
        /// </summary>
        private bool IsValidSource(SourceBlock source, SubsysBlock subsystem = null)
        {
            if (subsystem == null)
            {
                subsystem = SelectedSubsys;
            }
            return source == null ? subsystem == PeriodicSync : subsystem.IsSupportedSource(source);
        }

        /// <summary>
        /// Equal end points give an empty collection. When the ends share an X or a Y, a corner
        /// would fall on an end, so the connector is drawn straight. This also keeps GetPinEndPoint
        /// from ever getting two equal points.
        /// </summary>
        private static PointCollection CreateConnector(
            Point from,
            Point to,
            ConnectorType type = ConnectorType.Straight)
        {
            var points = new PointCollection();
            if (from == to)
            {
                return points;
            }

            if (from.X == to.X || from.Y == to.Y)
            {
                type = ConnectorType.Straight;
            }

            switch (type)
            {
                // Horizontal first, then vertical: the corner is at (to.X, from.Y), and each end
                // is trimmed toward the corner.
                case ConnectorType.XCorner:
                    var connector1 = new Point(to.X, from.Y);
                    points.Add(GetPinEndPoint(from, connector1, PinRadius));
                    points.Add(connector1);
                    points.Add(GetPinEndPoint(to, connector1, PinRadius));
                    break;
                // Vertical first, then horizontal: the corner is at (from.X, to.Y). The periodic
                // sync uses this shape from a source's upper pin.
                case ConnectorType.YCorner:
                    var connector2 = new Point(from.X, to.Y);
                    points.Add(GetPinEndPoint(from, connector2, PinRadius));
                    points.Add(connector2);
                    points.Add(GetPinEndPoint(to, connector2, PinRadius));
                    break;
                // Straight line: from (0,0) to (30,40) with radius 5 gives the points (3,4) and
                // (27,36).
                default:
                    points.Add(GetPinEndPoint(from, to, PinRadius));
                    points.Add(GetPinEndPoint(to, from, PinRadius));
                    break;
            }

            return points;
        }

        /// <summary>
        /// Moves r units from the pin toward the target along the unit vector, which is the point
        /// where the line meets the pin's edge.
        /// </summary>
        private static Point GetPinEndPoint(Point pin, Point target, double r)
        {
            var vector = target - pin;
            vector.Normalize();
            return pin + vector * r;
        }

        // Return true if point1 is less than threshold distance to point2, otherwise false
        private static bool IsNear(Point point1, Point point2)
        {
            // Each axis is compared separately, so the accepted area is a 40 by 40 square centred
            // on point2. An offset of (15,15) is near even though its distance is about 21. The
            // test is strict, so a difference of exactly 20 is rejected.
            var deltaX = Math.Abs(point1.X - point2.X);
            var deltaY = Math.Abs(point1.Y - point2.Y);

            return deltaX < PointNearbyThreshold && deltaY < PointNearbyThreshold;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first ancestor that implements
        /// IPopupEventHandlers, or null when none does.
        /// </summary>
        private IPopupEventHandlers GetPopupEventHandler()
        {
            for (IViewModel parent = this.Parent;
                parent != null;
                parent = parent.Parent)
            {
                var host = parent as IPopupEventHandlers;
                if (host != null)
                {
                    return host;
                }
            }
            return null;
        }

        /// <summary>
        /// Off, and any value not listed, map to Free, which UpdatePeriodicSyncSource treats as no
        /// source.
        /// </summary>
        private static TriggerSource ToTriggerSource(PeriodTrigSyncSource source)
        {
            switch (source)
            {
                case PeriodTrigSyncSource.Ext1:
                    return TriggerSource.Ext1;
                case PeriodTrigSyncSource.Ext2:
                    return TriggerSource.Ext2;
                case PeriodTrigSyncSource.RFBurst:
                    return TriggerSource.RFBurst;
                case PeriodTrigSyncSource.RearPanelExt3:
                    return TriggerSource.RearPanelExt3;
                case PeriodTrigSyncSource.Unbalanced3:
                    return TriggerSource.Ext3Unbalanced;
                case PeriodTrigSyncSource.Ext3Balanced:
                    return TriggerSource.Ext3Balanced;
                default:
                    return TriggerSource.Free;
            }
        }

        /// <summary>
        /// Reverses the six mappings above; any other source maps to Off.
        /// </summary>
        private static PeriodTrigSyncSource ToPeriodTrigSyncSource(TriggerSource source)
        {
            switch (source)
            {
                case TriggerSource.Ext1:
                    return PeriodTrigSyncSource.Ext1;
                case TriggerSource.Ext2:
                    return PeriodTrigSyncSource.Ext2;
                case TriggerSource.RFBurst:
                    return PeriodTrigSyncSource.RFBurst;
                case TriggerSource.RearPanelExt3:
                    return PeriodTrigSyncSource.RearPanelExt3;
                case TriggerSource.Ext3Unbalanced:
                    return PeriodTrigSyncSource.Unbalanced3;
                case TriggerSource.Ext3Balanced:
                    return PeriodTrigSyncSource.Ext3Balanced;
                default:
                    return PeriodTrigSyncSource.Off;
            }
        }

        /// <summary>
        /// One source drawn in the list. Its pins are written from layout, and its flags drive
        /// highlighting, enabling and visibility. Each setter raises PropertyChanged only on a real
        /// change, using the caller's property name.
        /// </summary>
        public class SourceBlock : INotifyPropertyChanged
        {
            private Point _lowerPin;
            private Point _upperPin;
            private bool _isSelected;
            private bool _isEnabled = true;
            private bool _isVisible = true;

            /// <summary>
            /// Only providers have their upper pin collected by FindElements, so only they can
            /// start a drag from the upper pin.
            /// </summary>
            public bool IsPeriodProvider { get; private set; }

            public bool IsPeriod { get { return Value == TriggerSource.Period; } }

            public string DisplayName { get; private set; }

            /// <summary>
            /// The Trigger, Gate and stream bit connectors start at this pin.
            /// </summary>
            public Point LowerPin
            {
                get { return _lowerPin; }
                set
                {
                    if (_lowerPin != value)
                    {
                        _lowerPin = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// The periodic sync connector starts at this pin.
            /// </summary>
            public Point UpperPin
            {
                get { return _upperPin; }
                set
                {
                    if (_upperPin != value)
                    {
                        _upperPin = value;
                        OnPropertyChanged();
                    }
                }
            }

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        OnPropertyChanged();
                    }
                }
            }

            public bool IsEnabled
            {
                get { return _isEnabled; }
                set
                {
                    if (_isEnabled != value)
                    {
                        _isEnabled = value;
                        OnPropertyChanged();
                    }
                }
            }

            public bool IsVisible
            {
                get { return _isVisible; }
                set
                {
                    if (_isVisible != value)
                    {
                        _isVisible = value;
                        OnPropertyChanged();
                    }
                }
            }

            public TriggerSource Value { get; private set; }

            /// <summary>
            /// Ext1, Ext2 and RearPanelExt3 use fixed resource names. Level uses its resource name
            /// only when level triggering is supported. Every other value takes its GUI name from
            /// EnumUtils.
            /// </summary>
            public SourceBlock(
                TriggerSource source,
                bool isProvider = false,
                bool levelTriggerSupported = false)
            {
                IsPeriodProvider = isProvider;
                switch (source)
                {
                    case TriggerSource.Ext1:
                        DisplayName = SoftpanelResources.Ext1;
                        break;
                    case TriggerSource.Ext2:
                        DisplayName = SoftpanelResources.Ext2;
                        break;
                    case TriggerSource.RearPanelExt3:
                        DisplayName = SoftpanelResources.Ext3;
                        break;
                    case TriggerSource.Level:
                        if (levelTriggerSupported) {
                            DisplayName = SoftpanelResources.Level;
                        }
                        else {
                            DisplayName = EnumUtils.GetGuiName(source);
                        }
                        break;
                    default:
                        DisplayName = EnumUtils.GetGuiName(source);
                        break;
                }
                Value = source;
            }

            /// <summary>
            /// The braces make the name easy to tell apart in debugger and log output.
            /// </summary>
            public override string ToString()
            {
                return "{" + DisplayName + "}";
            }

            #region Notification

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged([CallerMemberName] string propertyName = @"")
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
        }

        /// <summary>
        /// Types of pen connector lines.
        /// </summary>
        public enum ConnectorType
        {
            /// <summary>
            /// Straight lines
            /// </summary>
            Straight,
            /// <summary>
            /// X corner connector
            /// </summary>
            XCorner,
            /// <summary>
            /// Y corner connector
            /// </summary>
            YCorner,
        }

        /// <summary>
        /// One subsystem drawn on the page, with its own pin, selected source and connector line.
        /// PanelViewModel and SupportedSourceValues are set by the page during setup.
        /// </summary>
        public class SubsysBlock : INotifyPropertyChanged
        {
            private bool _isSelected;
            private bool _isVisible = true;
            private string _displayName;
            private SourceBlock _selectedSource;
            private Point _pin;
            private PointCollection _connector = new PointCollection();

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        OnPropertyChanged();
                    }
                }
            }

            public bool IsVisible
            {
                get { return _isVisible; }
                set
                {
                    if (_isVisible != value)
                    {
                        _isVisible = value;
                        OnPropertyChanged();
                    }
                }
            }

            public string DisplayName
            {
                get { return _displayName; }
                set
                {
                    if (_displayName != value)
                    {
                        _displayName = value;
                        OnPropertyChanged();
                    }
                }
            }

            /// <summary>
            /// The setter compares references, and CreateConnector always builds a new collection,
            /// so each rebuild raises a change.
            /// </summary>
            public PointCollection Connector
            {
                get { return _connector; }
                protected set
                {
                    if (_connector != value)
                    {
                        _connector = value;
                        OnPropertyChanged();
                    }
                }
            }

            public SourceBlock SelectedSource
            {
                get { return _selectedSource; }
                set
                {
                    var oldSource = _selectedSource;
                    if (_selectedSource != value)
                    {
                        _selectedSource = value;
                        // The connector is rebuilt before the change event, so listeners already
                        // see the new line.
                        UpdateConnector();
                        // Except for the periodic sync, where no source means off, the change
                        // event is raised only when a previous source existed, so the first
                        // assignment during setup does not write back to the parameter it was
                        // just read from.
                        if (oldSource != null || this is PeriodSubsys)
                        {
                            OnSelectedSourceChanged();
                        }
                    }
                }
            }

            /// <summary>
            /// Set from UpdateLayoutInfo; a change rebuilds the connector.
            /// </summary>
            public Point Pin
            {
                get { return _pin; }
                set
                {
                    if (_pin != value)
                    {
                        _pin = value;
                        UpdateConnector();
                    }
                }
            }

            /// <summary>
            /// Null means every source is accepted.
            /// </summary>
            internal IEnumerable<TriggerSource> SupportedSourceValues { get; set; }

            /// <summary>
            /// Stays null for subsystems that are not supported.
            /// </summary>
            internal IViewModel PanelViewModel { get; set; }

            internal event EventHandler SelectedSourceChanged;

            private void OnSelectedSourceChanged()
            {
                var handler = SelectedSourceChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// With no source, the previous connector is left as it is.
            /// </summary>
            internal virtual void UpdateConnector()
            {
                if (SelectedSource == null)
                {
                    return;
                }
                Connector = CreateConnector(SelectedSource.LowerPin, Pin);
            }

            /// <summary>
            /// Contains walks the list, and it re-runs the lazy conversion when the list came from
            /// the gate misc items.
            /// </summary>
            internal bool IsSupportedSource(SourceBlock source)
            {
                return SupportedSourceValues == null || SupportedSourceValues.Contains(source.Value);
            }

            public override string ToString()
            {
                return "{" + DisplayName + "}";
            }

            #region Notification

            public event PropertyChangedEventHandler PropertyChanged;

            protected void OnPropertyChanged([CallerMemberName] string propertyName = @"")
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
        }

        /// <summary>
        /// Periodic sync subsystem, whose null source means off. Its connector then runs from the
        /// off pin inside the Period block instead of from a source.
        /// </summary>
        public class PeriodSubsys : SubsysBlock
        {
            public SourceBlock PeriodicSource { get; private set; }

            private Point _offPin;

            /// <summary>
            /// Set from UpdateLayoutInfo. Changing it rebuilds the connector, which matters only
            /// while no source is selected.
            /// </summary>
            public Point OffPin
            {
                get { return _offPin; }
                set
                {
                    if (_offPin != value)
                    {
                        _offPin = value;
                        UpdateConnector();
                    }
                }
            }

            /// <summary>
            /// periodicSource may be null; the page then keeps this subsystem hidden.
            /// </summary>
            public PeriodSubsys(SourceBlock periodicSource)
            {
                PeriodicSource = periodicSource;
            }

            /// <summary>
            /// With no source, a straight line runs from the off pin to this pin. Otherwise a
            /// vertical-first line runs from the source's upper pin, so a source at (50,100)
            /// feeding a pin at (200,20) turns at (50,20).
            /// </summary>
            internal override void UpdateConnector()
            {
                if (SelectedSource == null)
                {
                    Connector = CreateConnector(OffPin, Pin);
                }
                else
                {
                    Connector = CreateConnector(SelectedSource.UpperPin, Pin, ConnectorType.YCorner);
                }
            }
        }
    }
}
