// Hand-written plain stand-ins (core): the host framework's and engine's types that nearly every part of the
// project uses, typed from the project's calls so that its code binds statically and runs on plain objects.
namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>How a locator token is made (plain stand-in: the flags are only carried).</summary>
    [Flags]
    public enum LocatorTokenFlags
    {
        None = 0,
        AddWidgetsChild = 1 << 0,
        CancelReuseCurrent = 1 << 1,
        Common = 1 << 2,
        CreateToken = 1 << 3,
        CreateUniqueFromParent = 1 << 4,
        CreateWhenNeeded = 1 << 5,
        Default = 1 << 6,
        DefaultToInstance = 1 << 7,
        DoNotCreate = 1 << 8,
        Dynamic = 1 << 9,
        ExtendsLeaf = 1 << 10,
        Hidden = 1 << 11,
        Indexed = 1 << 12,
        InfoArea = 1 << 13,
        InstanceToken = 1 << 14,
        InstantiateCatalogData = 1 << 15,
        Invariant = 1 << 16,
        IsShared = 1 << 17,
        KeepChildLocator = 1 << 18,
        KeepTokenConnectionsBeforRefresh = 1 << 19,
        MeasBar = 1 << 20,
        Named = 1 << 21,
        NoCompression = 1 << 22,
        NoFlags = 1 << 23,
        NotInheritable = 1 << 24,
        Permanent = 1 << 25,
        ReplaceExisting = 1 << 26,
        Root = 1 << 27,
        Routed = 1 << 28,
        SearchUp = 1 << 29,
        Shared = 1 << 30,
        ShowSettingsOnly = 1 << 31,
        Singleton = 1 << 32,
        Temporary = 1 << 33,
        Transient = 1 << 34,
        Unique = 1 << 35,
        UniqueInstance = 1 << 36,
        VolatileRoot = 1 << 37,
    }

    /// <summary>A path of names that places a view model in the host's view tree.</summary>
    public partial class Locator
    {
        public static Locator Empty { get; } = new Locator();
        public Locator() { }
        public Locator(Locator parent, string name, LocatorTokenFlags flags = LocatorTokenFlags.None)
        {
            Parent = parent;
            LeafTokenName = name;
            Flags = flags;
        }
        public virtual Locator Parent { get; }
        public virtual string LeafTokenName { get; set; }
        public virtual LocatorTokenFlags Flags { get; }
        public virtual Locator CreateChild(string name, LocatorTokenFlags flags = LocatorTokenFlags.None) => new Locator(this, name, flags);
        public virtual Locator CreateChild(string name, int flags) => CreateChild(name, (LocatorTokenFlags)flags);
        public virtual Locator Ancestor(int generations) => generations <= 0 || Parent == null ? this : Parent.Ancestor(generations - 1);
        public override string ToString() => Parent == null ? LeafTokenName ?? string.Empty : Parent + "/" + LeafTokenName;
    }

    /// <summary>The services the host hands to its plug-ins, by type (the system settings among them).</summary>
    public partial class ServiceContext
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        public ServiceContext() => Set<ISystemSettingsService>(new StandInSystemSettingsService());
        public virtual void Set<T>(T service) => _services[typeof(T)] = service;
        public virtual T Get<T>() => _services.TryGetValue(typeof(T), out var service) ? (T)service : default(T);
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;

    /// <summary>The name label of a view model: a fixed value, or a function that gives it.</summary>
    public partial class NameValue
    {
        private string _value;
        public NameValue() { }
        public virtual Func<string> GetFunction { get; set; }
        public virtual string Value { get => GetFunction != null ? GetFunction() : _value; set => _value = value; }
        public virtual string ValueAsString { get => Value; set => Value = value; }
        public event EventHandler Changed;
        public virtual void FireChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;

    /// <summary>A node of the host's view model tree.</summary>
    public partial interface IViewModel
    {
        IViewModel Parent { get; }
        Locator ViewLocator { get; }
        List<IViewModel> ChildViewModels { get; }
        ViewModelDescription Description { get; }
        bool IsNavigable { get; }
        NameValue Name { get; }
        void Activate();
        void ReParent(IViewModel parent, Locator locator);
        void Dispose();
    }

    /// <summary>
    /// The common base of the host's view models: it keeps the view data, parent, locator and services it is
    /// made with, the values it shows and the children it is given, and it tells its views of a property changed.
    /// </summary>
    public partial class ViewModelBase : Screen, IViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        public ViewModelBase() { }

        public ViewModelBase(object viewData, object parent, object viewLocator, object serviceContext)
        {
            ViewData = viewData as IViewDataEx;
            Parent = parent as IViewModel;
            ViewLocator = viewLocator as Locator;
            ServiceContext = serviceContext as ServiceContext;
            // A panel built from the measurement itself (not a view data) reads that measurement's data; a page built
            // from a data dictionary reads that one.
            Measurement = ViewData != null ? ViewData.Measurement : viewData as IMeasurementEx;
            Data = ViewData != null ? ViewData.Data : Measurement?.DataDictionary ?? (viewData as IDataDictionary);
            (StandInNavigationService.Of(ServiceContext) as StandInNavigationService)?.Add(this);
        }

        public virtual NameValue Name { get; set; } = new NameValue();
        public virtual IViewModel Parent { get; set; }
        public virtual Locator ViewLocator { get; set; }
        public virtual IViewDataEx ViewData { get; set; }
        public virtual IDataDictionary Data { get; set; }
        public virtual IMeasurementEx Measurement { get; set; }
        public virtual Values Values { get; set; } = new Values();
        public virtual Units Units { get; set; }
        public virtual List<IViewModel> ChildViewModels { get; set; } = new List<IViewModel>();
        public virtual DialogKind Kind { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual ViewModelDescription Description => new ViewModelDescription(ViewLocator?.LeafTokenName);
        public virtual bool IsNavigable { get; set; } = true;
        private dynamic _navigationService;

        /// <summary>The host's navigation service: the one in the view model's services (see StandInNavigationService).</summary>
        public virtual dynamic NavigationService
        {
            get => _navigationService ?? (_navigationService = StandInNavigationService.Of(ServiceContext) ?? new StandInNavigationService());
            set => _navigationService = value;
        }
        public virtual IDialogService DialogService { get; set; }
        private dynamic _dispatcher;
        private readonly System.Threading.Thread _thread = System.Threading.Thread.CurrentThread;
        /// <summary>The WPF dispatcher of the thread that built the view model (the host's UI thread), taken on first use,
        /// also from another thread (WPF's dispatcher needs Windows).</summary>
        public virtual dynamic Dispatcher { get => _dispatcher ?? (_dispatcher = System.Windows.Threading.Dispatcher.FromThread(_thread)); set => _dispatcher = value; }

        /// <summary>Adds a child view model once (or again, when duplicates are allowed); the other options only steer the host's views.</summary>
        public virtual void AddChild(IViewModel child, bool option1 = false, bool option2 = false, bool allowDuplicates = false,
            bool isTab = false, bool addToDisplayTree = true, bool updateParent = true, bool ownsParentsRemember = false,
            bool isIncludedInSoftkeys = true, bool addToVisualTree = true, bool defaultLeaf = false, bool isVisible = true,
            bool dispose = true, bool showTabStrip = false, bool addToListView = true, bool addToResultView = true,
            bool addBare = false, bool isReadOnly = false)
        {
            if (child != null && (allowDuplicates || !ChildViewModels.Contains(child)))
            {
                ChildViewModels.Add(child);
            }
        }

        /// <summary>Makes a child of type T with this view model's view data, locator and services, and adds it.</summary>
        public virtual T AddChild<T>(string locatorName, bool option = false) where T : class
        {
            var child = (T)Activator.CreateInstance(typeof(T), ViewData, this, ViewLocator?.CreateChild(locatorName), ServiceContext);
            AddChild(child as IViewModel);
            return child;
        }

        public virtual void AddValue(object value) => Values.Add(value);

        public virtual void AddValue(string key, object value) => Values.Add(key, value as IViewValue);

        public virtual T GetService<T>() => ServiceContext != null ? ServiceContext.Get<T>() : default(T);

        /// <summary>Raised when the view model tells of a change of one of its properties (NotifyOfPropertyChange).</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void NotifyOfPropertyChange(string propertyName) =>
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

        public virtual void NotifyOfPropertyChange<T>(Expression<Func<T>> property) =>
            NotifyOfPropertyChange(((property.Body as UnaryExpression)?.Operand as MemberExpression ?? property.Body as MemberExpression)?.Member.Name);

        public virtual void ReParent(IViewModel parent, Locator locator)
        {
            Parent = parent;
            ViewLocator = locator;
        }

        /// <summary>Activates the view model: the host then hands it the view it shows for it (null until one is attached).</summary>
        public virtual void Activate()
        {
            IsActive = true;
            Activated(View);
        }

        /// <summary>The view model's hook when the host activates it with its view.</summary>
        protected virtual void Activated(object view) { }

        /// <summary>The view model's hook when the host deactivates it.</summary>
        protected virtual void Deactivated(object view) { }

        public virtual void Dispose() { }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.XFramework.Common;

    /// <summary>
    /// The host's navigation service (plain stand-in): one for each host's services, made on first use. It knows the
    /// view models made with those services, finds one by its locator's path, and keeps the dialog opened and the
    /// view model and results selected; nothing is shown.
    /// </summary>
    public class StandInNavigationService : INavigationService
    {
        private readonly List<IViewModel> _viewModels = new List<IViewModel>();

        /// <summary>The navigation service of the services, a stand-in put there on first use; none without services.</summary>
        public static INavigationService Of(ServiceContext services)
        {
            if (services == null) return null;
            var navigation = services.Get<INavigationService>();
            if (navigation == null)
            {
                navigation = new StandInNavigationService();
                services.Set(navigation);
            }
            return navigation;
        }

        /// <summary>Takes note of a view model made with this service's services.</summary>
        public virtual void Add(IViewModel viewModel) => _viewModels.Add(viewModel);

        /// <summary>The last made view model whose locator has the locator's path, else null.</summary>
        public virtual IViewModel GetViewModel(object locator) =>
            locator == null ? null : _viewModels.LastOrDefault(model => model.ViewLocator != null && model.ViewLocator.ToString() == locator.ToString());

        public virtual dynamic SelectedResult { get; set; }
        private dynamic _selectedResultSet;
        private ResultSetViewModel _emptyResultSet;

        /// <summary>
        /// The result set shown: the one selected, else the first one made with these services (the measurement's layout),
        /// else (a measurement that makes none) the host's own empty one.
        /// </summary>
        public virtual dynamic SelectedResultSet
        {
            get => _selectedResultSet ?? _viewModels.OfType<ResultSetViewModel>().FirstOrDefault() ?? (_emptyResultSet ?? (_emptyResultSet = new ResultSetViewModelEx()));
            set => _selectedResultSet = value;
        }
        public virtual dynamic CurrentDialog { get; set; }
        public virtual dynamic CurrentMainPanel { get; set; }

        /// <summary>The view model last navigated to.</summary>
        public virtual IViewModel Selected { get; set; }

        public virtual void Select(IViewModel viewModel, object p1 = null) => Selected = viewModel;

        /// <summary>Opens the dialog: it becomes the current dialog.</summary>
        public virtual void OpenDialog(object dialog) => CurrentDialog = dialog;
    }
}

namespace Agilent.SA.InstInterfaces
{
    using System;

    /// <summary>The engine's named data objects (parameters, results) of a measurement.</summary>
    public partial interface IDataDictionary
    {
        string Name { get; }
        IDataDictionary Parent { get; }
        object this[string key] { get; set; }
        bool Contains(string key);
        T SafeGet<T>(string key);
        object SafeGet(string key);
        T SafeGetValue<T>(string key);
        T SafeGetIfExists<T>(string key);
        void AllChangesCommitted();
        bool ExtTriggerPulseSetAvailable();
        bool ZeroSpanDelayCompAvailable();
        void ModifyList(object list, Action<dynamic> modify);
    }
}

namespace Keysight.XFramework.Common
{
    using System;

    /// <summary>
    /// A catalogue entry (resource text or engine name) that the project reads both as a string and as a
    /// label function. The stand-in catalogues hold their own key: no text is invented.
    /// </summary>
    public sealed class ResourceString
    {
        private readonly string _key;
        public ResourceString(string key) { _key = key; }
        public static implicit operator ResourceString(string key) => new ResourceString(key);
        public static implicit operator string(ResourceString entry) => entry?._key;
        public static implicit operator Func<string>(ResourceString entry) => () => entry?._key;
        public static implicit operator Func<object>(ResourceString entry) => () => entry?._key;
        public override string ToString() => _key;
        /// <summary>An entry of a catalogue array: the key of the element.</summary>
        public string this[int index] => _key + index;
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;

    /// <summary>
    /// Runs an action on a value when it is attached, and again whenever one of the given trigger values
    /// changes (plain stand-in: the actions run on Attach; the triggers are only kept).
    /// </summary>
    public partial class ValueModifier<T>
    {
        private readonly List<Action<T>> _actions = new List<Action<T>>();
        private readonly List<object> _triggers = new List<object>();

        public ValueModifier(Action<T> modify, params object[] triggers) => AddAction(modify, triggers);

        public ValueModifier(IDataDictionary data, Action<T> modify, params object[] triggers) : this(modify, triggers) => Data = data;

        public virtual IDataDictionary Data { get; }
        public virtual IReadOnlyList<object> Triggers => _triggers;

        public virtual void AddAction(Action<T> action, params object[] triggers)
        {
            if (action != null) _actions.Add(action);
            if (triggers != null) _triggers.AddRange(triggers);
        }

        public virtual void Attach(T value)
        {
            foreach (var action in _actions) action(value);
        }

        public virtual void Detach() { }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>A map of value keys to settings; adding a key again replaces its setting.</summary>
    public class InfoMap<TValue> : Dictionary<string, TValue>
    {
        public InfoMap() { }
        public InfoMap(IDictionary<string, TValue> other) : base(other) { }
        public new void Add(string key, TValue value) => this[key] = value;
    }

    /// <summary>How a view data builds its values: key map, visibility, read-only state, units, labels.</summary>
    public partial class ValuesInfo
    {
        public static ValuesInfo Empty => new ValuesInfo();
        public virtual InfoMap<string> KeyMap { get; private set; } = new InfoMap<string>();
        public virtual InfoMap<object> MiscItems { get; private set; } = new InfoMap<object>();
        public virtual InfoMap<bool> ReadOnlyState { get; private set; } = new InfoMap<bool>();
        public virtual InfoMap<bool> VisibleState { get; private set; } = new InfoMap<bool>();
        public virtual InfoMap<dynamic> Units { get; private set; } = new InfoMap<dynamic>();
        public virtual InfoMap<Dictionary<object, Agilent.SA.Application.ResourceCatalog.LabelProvider>> EnumTypeDictionary { get; private set; } = new InfoMap<Dictionary<object, Agilent.SA.Application.ResourceCatalog.LabelProvider>>();
        public virtual InfoMap<List<object>> EnumTypeLists { get; private set; } = new InfoMap<List<object>>();
        public virtual InfoMap<Type> EnumTypes { get; private set; } = new InfoMap<Type>();
        public virtual List<string> ExcludeKeys { get; private set; } = new List<string>();
        public virtual InfoMap<dynamic> ViewModels { get; private set; } = new InfoMap<dynamic>();
        public virtual InfoMap<dynamic> Callbacks { get; private set; } = new InfoMap<dynamic>();
        public virtual InfoMap<Func<string>> LabelFuncs { get; private set; } = new InfoMap<Func<string>>();

        public virtual void AddSigIdVisibleState(bool visible) => VisibleState.Add("SigIdVisible", visible);

        public virtual ValuesInfo Clone() => new ValuesInfo
        {
            KeyMap = new InfoMap<string>(KeyMap),
            MiscItems = new InfoMap<object>(MiscItems),
            ReadOnlyState = new InfoMap<bool>(ReadOnlyState),
            VisibleState = new InfoMap<bool>(VisibleState),
            Units = new InfoMap<dynamic>(Units),
            EnumTypeDictionary = new InfoMap<Dictionary<object, Agilent.SA.Application.ResourceCatalog.LabelProvider>>(EnumTypeDictionary),
            EnumTypeLists = new InfoMap<List<object>>(EnumTypeLists),
            EnumTypes = new InfoMap<Type>(EnumTypes),
            ExcludeKeys = new List<string>(ExcludeKeys),
            ViewModels = new InfoMap<dynamic>(ViewModels),
            Callbacks = new InfoMap<dynamic>(Callbacks),
            LabelFuncs = new InfoMap<Func<string>>(LabelFuncs),
        };
    }
}

namespace Xsa
{
    /// <summary>The host's parameter and dialog names, which the project names unqualified inside Xsa.* (each holds its own key).</summary>
    public partial class Names
    {
        public static global::Keysight.XFramework.Common.ResourceString ACPresetState { get; set; } = "ACPresetState";
        public static global::Keysight.XFramework.Common.ResourceString ActualAcqTime { get; set; } = "ActualAcqTime";
        public static global::Keysight.XFramework.Common.ResourceString AnalogOutPresetState { get; set; } = "AnalogOutPresetState";
        public static global::Keysight.XFramework.Common.ResourceString BasicConfig { get; set; } = "BasicConfig";
        public static global::Keysight.XFramework.Common.ResourceString BluetoothPacketType { get; set; } = "BluetoothPacketType";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchLength { get; set; } = "BurstSearchLength";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchState { get; set; } = "BurstSearchState";
        public static global::Keysight.XFramework.Common.ResourceString BurstSearchThreshold { get; set; } = "BurstSearchThreshold";
        public static global::Keysight.XFramework.Common.ResourceString CisprPreset { get; set; } = "CisprPreset";
        public static global::Keysight.XFramework.Common.ResourceString ClockErrorTestUnit { get; set; } = "ClockErrorTestUnit";
        public static global::Keysight.XFramework.Common.ResourceString CommandConfig { get; set; } = "CommandConfig";
        public static global::Keysight.XFramework.Common.ResourceString CurrentWindow { get; set; } = "CurrentWindow";
        public static global::Keysight.XFramework.Common.ResourceString DeviationAccuracyLimit { get; set; } = "DeviationAccuracyLimit";
        public static global::Keysight.XFramework.Common.ResourceString DigitalDemodPresetTo { get; set; } = "DigitalDemodPresetTo";
        public static global::Keysight.XFramework.Common.ResourceString EmcStandardPresetTo { get; set; } = "EmcStandardPresetTo";
        public static global::Keysight.XFramework.Common.ResourceString ErrorReport { get; set; } = "ErrorReport";
        public static global::Keysight.XFramework.Common.ResourceString EvmCalcStartIndexInSymbol { get; set; } = "EvmCalcStartIndexInSymbol";
        public static global::Keysight.XFramework.Common.ResourceString EyeTraceInterval { get; set; } = "EyeTraceInterval";
        public static global::Keysight.XFramework.Common.ResourceString FilterAlpha { get; set; } = "FilterAlpha";
        public static global::Keysight.XFramework.Common.ResourceString FilterBT { get; set; } = "FilterBT";
        public static global::Keysight.XFramework.Common.ResourceString FreqErrorTestUnit { get; set; } = "FreqErrorTestUnit";
        public static global::Keysight.XFramework.Common.ResourceString FskDeviationRefAuto { get; set; } = "FskDeviationRefAuto";
        public static global::Keysight.XFramework.Common.ResourceString IDNResponse { get; set; } = "IDNResponse";
        public static global::Keysight.XFramework.Common.ResourceString Is97d98dBandClass { get; set; } = "Is97d98dBandClass";
        public static global::Keysight.XFramework.Common.ResourceString IsLimitTestOn { get; set; } = "IsLimitTestOn";
        public static global::Keysight.XFramework.Common.ResourceString KSKTolerance { get; set; } = "KSKTolerance";
        public static global::Keysight.XFramework.Common.ResourceString KSKToleranceState { get; set; } = "KSKToleranceState";
        public static global::Keysight.XFramework.Common.ResourceString LegacyAttOffset { get; set; } = "LegacyAttOffset";
        public static global::Keysight.XFramework.Common.ResourceString LegacyFreqLimits { get; set; } = "LegacyFreqLimits";
        public static global::Keysight.XFramework.Common.ResourceString LegacySweepTime { get; set; } = "LegacySweepTime";
        public static global::Keysight.XFramework.Common.ResourceString MeasFilterType { get; set; } = "MeasFilterType";
        public static global::Keysight.XFramework.Common.ResourceString MeasInterval { get; set; } = "MeasInterval";
        public static string MeasStd { get; set; } = "MeasStd";
        public static global::Keysight.XFramework.Common.ResourceString ModulationFormat { get; set; } = "ModulationFormat";
        public static global::Keysight.XFramework.Common.ResourceString ModulationFormatDialog { get; set; } = "ModulationFormatDialog";
        public static global::Keysight.XFramework.Common.ResourceString NFSysLOFreqMode { get; set; } = "NFSysLOFreqMode";
        public static string NoiseFigureIFFixedFreqMultiStage { get; set; } = "NoiseFigureIFFixedFreqMultiStage";
        public static global::Keysight.XFramework.Common.ResourceString NoiseFigureLOFixedFreqMultiStage { get; set; } = "NoiseFigureLOFixedFreqMultiStage";
        public static global::Keysight.XFramework.Common.ResourceString NoTerminatorCommandsState { get; set; } = "NoTerminatorCommandsState";
        public static global::Keysight.XFramework.Common.ResourceString PointsPerSymbol { get; set; } = "PointsPerSymbol";
        public static global::Keysight.XFramework.Common.ResourceString RadioSettings { get; set; } = "RadioSettings";
        public static global::Keysight.XFramework.Common.ResourceString RefFilterType { get; set; } = "RefFilterType";
        public static global::Keysight.XFramework.Common.ResourceString ResetMaxHoldOnFreqChange { get; set; } = "ResetMaxHoldOnFreqChange";
        public static global::Keysight.XFramework.Common.ResourceString ResetMaxHoldTime { get; set; } = "ResetMaxHoldTime";
        public static global::Keysight.XFramework.Common.ResourceString RlbcLimitSwpTime { get; set; } = "RlbcLimitSwpTime";
        public static global::Keysight.XFramework.Common.ResourceString RmsClockErrorAvgLimitInHz { get; set; } = "RmsClockErrorAvgLimitInHz";
        public static global::Keysight.XFramework.Common.ResourceString RmsClockErrorAvgLimitInPpm { get; set; } = "RmsClockErrorAvgLimitInPpm";
        public static global::Keysight.XFramework.Common.ResourceString RmsEvmAvgLimit { get; set; } = "RmsEvmAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString RmsFreqErrorAvgLimitInHz { get; set; } = "RmsFreqErrorAvgLimitInHz";
        public static global::Keysight.XFramework.Common.ResourceString RmsFreqErrorAvgLimitInPpm { get; set; } = "RmsFreqErrorAvgLimitInPpm";
        public static global::Keysight.XFramework.Common.ResourceString RmsOffsetEvmAvgLimit { get; set; } = "RmsOffsetEvmAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString SymbolRate { get; set; } = "SymbolRate";
        public static global::Keysight.XFramework.Common.ResourceString SyncPattern { get; set; } = "SyncPattern";
        public static global::Keysight.XFramework.Common.ResourceString SyncSearchOffset { get; set; } = "SyncSearchOffset";
        public static global::Keysight.XFramework.Common.ResourceString SyncSearchState { get; set; } = "SyncSearchState";
        public static global::Keysight.XFramework.Common.ResourceString TxPowerAvgLimit { get; set; } = "TxPowerAvgLimit";
        public static global::Keysight.XFramework.Common.ResourceString WLANRadioStd { get; set; } = "WLANRadioStd";
        public static global::Keysight.XFramework.Common.ResourceString XAxisUnit { get; set; } = "XAxisUnit";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv { get; set; } = "XScalePerDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
    }
}

namespace Keysight.XFramework.Common
{
    /// <summary>Gives the display text of an enum value.</summary>
    public delegate string GetEnumString(System.Enum value);
}

namespace Keysight.XFramework.Presentation
{
    public delegate void XYTableActionDelegate(LocalDataTable.TableCollectionChangedNotifier notifier, System.Collections.Generic.List<double> xValues, System.Collections.Generic.List<double> yValues, int selected, double currentXValue, double currentYValue, Keysight.XFramework.Common.LocalValue<LocalDataTable> table, int selectedColumnIndex);
    public delegate void TouchPositionRoutedEventHandler(object sender, TouchPositionRoutedEventArgs e);
    public delegate void FrontPanelKeyPressEventHandler(object sender, System.Windows.RoutedEventArgs e);
}

namespace Keysight.SA.Data
{
    public enum ResultMarkerModeEnum
    {
        Off = 0,
        Polar = 1,
        PolarDelta = 2,
    }
}

namespace Keysight.XFramework.Presentation
{
    public enum IFPathMode
    {
        Normal = 0,
        MBDIF25 = 1,
        MBDIF40 = 2,
        WbdifAux10MHz = 3,
        MBDIF255 = 4,
        MBDIF510 = 5,
        Wide = 6,
        WideExt = 7,
        SAIQBOut = 8,
        External = 9,
    }
}

namespace Agilent.SA.Measurements
{
    using System.Collections;
    using Agilent.SA.InstInterfaces;

    /// <summary>
    /// Which IF paths the instrument has. Plain stand-in: with no instrument hardware here, no optional IF path,
    /// filter or feature is available.
    /// </summary>
    public static class IFPathStateHelpers
    {
        public static bool IsArbitrarySampleRateAvailable => false;
        public static bool IsAdcDitherAvailable => false;
        public static bool IsChannelFilterAvailable => false;
        public static bool IsIFGainOffsetAvailable => false;
        public static bool IsHWVectorAverageAvailable => false;
        public static bool IsChannelFilterActive(IDataDictionary data) => false;
        public static bool Is40MHzPathOrWBPathAvailable(IDataDictionary data) => false;
        public static bool IsWBDIF2100MHz(Hashtable platformDatabase) => false;
        public static bool IsMBDIF25MHzBwAvailable(Hashtable platformDatabase) => false;
        public static bool IsMBDIF40MHzBwAvailable(Hashtable platformDatabase) => false;
        public static bool IsWBDIF85MHz(Hashtable platformDatabase) => false;
        public static bool IsWBDIF125MHz(Hashtable platformDatabase) => false;
        public static bool IsWBDIF255MHz(IDataDictionary data) => false;
        public static bool IsWBDIF510MHz(IDataDictionary data) => false;
        public static bool IsWBPathExtended(IDataDictionary data) => false;
        public static string SettingConflict_FeatureNotAvailInNarrowBand() => "SettingConflict_FeatureNotAvailInNarrowBand";
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Globalization;

    /// <summary>Which culture a value converter formats and parses with.</summary>
    public enum ValueConverterCulture
    {
        Invariant = 0,
        Current,
        CurrentCulture,
        CurrentCultureIgnoreCase,
        CurrentRegion,
        CurrentUI,
        Default,
        ControlSourceCulture,
        Gui,
        Module,
        NativeCulture,
        None,
        Numeric,
        Presentation,
        ScpiCulture,
        SystemCulture,
        UI,
        Ui,
        UserInterface,
    }

    public static class ValueConverterCultureExtensions
    {
        /// <summary>The invariant culture for the instrument's own (SCPI, numeric) forms, the current one otherwise.</summary>
        public static IFormatProvider ToFormatProvider(this ValueConverterCulture culture)
        {
            switch (culture)
            {
                case ValueConverterCulture.Invariant:
                case ValueConverterCulture.ScpiCulture:
                case ValueConverterCulture.Numeric:
                case ValueConverterCulture.None:
                    return CultureInfo.InvariantCulture;
                default:
                    return CultureInfo.CurrentCulture;
            }
        }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.XFramework.Presentation;

    /// <summary>The values a view data or view model shows, by key, in the order they were added.</summary>
    public partial class Values : ViewValueCollection, IEnumerable<IViewValue>
    {
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();

        public Values() { }

        public virtual int Count => _items.Count;
        public virtual ICollection<string> Keys => _items.Select(item => item.Key).ToList();

        /// <summary>The values with their keys, in the order they were added.</summary>
        public virtual IReadOnlyList<KeyValuePair<string, object>> Entries => _items.ToList();

        public virtual IViewValue this[string key]
        {
            get => _items.FirstOrDefault(item => item.Key == key).Value as IViewValue;
            set => Add(key, value);
        }

        /// <summary>Adds a value under its own key (a parameter value's key, else its position); null adds nothing.</summary>
        public virtual void Add(object value)
        {
            if (value != null) Add(KeyOf(value) ?? "#" + _items.Count, value);
        }

        public virtual void Add(string key, object value)
        {
            Remove(key);
            _items.Add(new KeyValuePair<string, object>(key, value));
        }

        public virtual void AddRange(IEnumerable<object> values)
        {
            foreach (var value in values) Add(value);
        }

        public virtual void AddAction(string key, Func<string> labelFunc, Action action) =>
            Add(key, new ActionValue(key) { LabelFunc = labelFunc, Action = action });

        public virtual bool ContainsKey(string key) => _items.Any(item => item.Key == key);
        public virtual bool Contains(object value) => _items.Any(item => Equals(item.Value, value));
        public virtual void Remove(string key) => _items.RemoveAll(item => item.Key == key);
        public virtual void Clear() => _items.Clear();
        public virtual void ForEach(Action<dynamic> action) => _items.ToList().ForEach(item => action(item.Value));
        public virtual T SafeGetValue<T>(string key) => _items.FirstOrDefault(item => item.Key == key).Value is T value ? value : default(T);
        public virtual T SafeGetCopy<T>(string key) => SafeGetValue<T>(key);

        public virtual bool TrySafeGetValue<T>(string key, out T value)
        {
            value = SafeGetValue<T>(key);
            return value != null;
        }

        public virtual void Attach() { }
        public virtual void Detach() { }

        public IEnumerator<IViewValue> GetEnumerator() => _items.Select(item => item.Value).OfType<IViewValue>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private static string KeyOf(object value) => (value as ValueMetadataBase)?.Key;
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.XFramework.Common;

    public partial interface IViewData
    {
        Values Values { get; }
    }
}

namespace Agilent.SA.Vsa
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The data behind a panel or a screen: the measurement's data, the values built from it, and the parts.</summary>
    public partial interface IViewDataEx : IViewData
    {
        IViewValue this[string key] { get; set; }
        IDataDictionary Data { get; }
        IMeasurementEx Measurement { get; }
        ValuesInfo ValuesInfo { get; }
        IViewDataEx Frequency { get; }
        IViewDataEx Amplitude { get; }
        IViewDataEx BandWidth { get; }
        IViewDataEx Display { get; }
        IViewDataEx InputOutput { get; }
        IViewDataEx Sweep { get; }
        IViewDataEx Trigger { get; }
        IViewDataEx MeasBar { get; set; }
        IViewDataEx MeasSetup { get; set; }
        IViewDataEx Trace { get; set; }
        T SafeGetValue<T>(string key);
        T SafeGetCopy<T>(string key);
        bool TrySafeGetValue<T>(string key, out T value);
        bool TrySafeGetParameter<T>(string key, out T parameter);
        void IncludeValuesByName(object target, string[] names);
        void Detach();
    }
}

namespace Keysight.XFramework
{
    using System.Linq;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Vsa;
    using Keysight.XFramework.Common;

    /// <summary>
    /// The host's base of all view data: it keeps the measurement, its data dictionary, the build settings and the
    /// values that Initialize adds; GetInitialized runs Initialize once.
    /// </summary>
    public partial class ViewData : IViewDataEx
    {
        private bool _initialized;

        public ViewData() : this(null, null, null) { }

        public ViewData(object meas, object info, ServiceContext context)
        {
            Measurement = meas as IMeasurementEx;
            ValuesInfo = info as ValuesInfo ?? new ValuesInfo();
            ServiceContext = context;
            Data = Measurement?.DataDictionary;
        }

        public virtual Values Values { get; set; } = new Values();
        public virtual IViewDataEx Frequency { get; set; }
        public virtual IViewDataEx Amplitude { get; set; }
        public virtual IViewDataEx BandWidth { get; set; }
        public virtual IViewDataEx Display { get; set; }
        public virtual IViewDataEx InputOutput { get; set; }
        public virtual IViewDataEx Sweep { get; set; }
        public virtual IViewDataEx Trigger { get; set; }
        public virtual IViewDataEx MeasBar { get; set; }
        public virtual ViewData MeasSetup { get; set; }
        public virtual IViewDataEx Trace { get; set; }
        IViewDataEx IViewDataEx.MeasSetup { get => MeasSetup; set => MeasSetup = (ViewData)value; }

        /// <summary>The value under the key, its own or else the first of its parts' (sub-view data) that has one.</summary>
        public virtual IViewValue this[string key]
        {
            get => Values[key] as IViewValue ?? ViewDataCollection.Select(part => part?[key]).FirstOrDefault(value => value != null);
            set => Values[key] = value;
        }

        protected virtual void Initialize() { }

        protected ServiceContext _serviceContext { get => ServiceContext; set => ServiceContext = value; }

        /// <summary>Runs Initialize the first time and gives back this view data.</summary>
        public virtual dynamic GetInitialized()
        {
            if (!_initialized)
            {
                _initialized = true;
                Initialize();
            }
            return this;
        }

        public virtual T GetInitialized<T>() => (T)(object)GetInitialized();
        public virtual T SafeGetValue<T>(string key) => Values.ContainsKey(key) ? Values.SafeGetValue<T>(key) : this[key] is T value ? value : default(T);
        public virtual T SafeGetCopy<T>(string key) => SafeGetValue<T>(key);
        public virtual bool TrySafeGetValue<T>(string key, out T value) => (value = SafeGetValue<T>(key)) != null;
        public virtual bool TrySafeGetCopy<T>(string key, out T value) => Values.TrySafeGetValue(key, out value);

        public virtual bool TrySafeGetParameter<T>(string key, out T parameter)
        {
            parameter = Data != null && Data.Contains(key) ? Data.SafeGet<T>(key) : default(T);
            return parameter != null;
        }

        public virtual void IncludeValuesByName(object target, string[] names) => Keysight.XFramework.Presentation.ValueUtils.Include(target, this, names);
        public virtual void Detach() => Values.Detach();
    }
}

namespace Keysight.XFramework.Common
{
    using System.Collections.Generic;

    public partial interface IViewValue
    {
        string Name { get; }
        bool IsReadOnly { get; }
        bool IsVisible { get; }
        string Label { get; }
        string LabelNote { get; }
        string DisabledMessage { get; }
        string ToolTip { get; }
        object Style { get; }
        event System.ComponentModel.PropertyChangedEventHandler MetadataChanged;
    }

    public partial interface IEnumViewValue : IViewValue
    {
        IEnumerable<EnumMemberInfo> Values { get; }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IViewValueLifecycleNotifications
    {
        void RefreshMetadata();
    }
}

namespace Agilent.SA.Measurements.VSA
{
    public enum MarkerType
    {
        Off = 0,
        Normal = 1,
        Delta = 2,
        Fixed = 3,
    }
}

namespace Xsa.Measurement.Core
{
    /// <summary>What the measurement supports.</summary>
    public partial interface IMeasConfig
    {
        bool SupportAmpcor { get; }
    }
}

namespace Agilent.SA.Measurements.WlanEvm
{
    public enum IfGainState
    {
        Auto = 0,
        Manual = 1,
        Low = 2,
        High = 3,
        Other = 4,
    }
}

namespace Agilent.SA.Instrument.Shared.Utils
{
    /// <summary>Baseband I/Q probe facts (plain stand-in: with no probe attached, none is active, differential or special).</summary>
    public static class BbiqCalUtils
    {
        public static System.Windows.Media.Imaging.BitmapImage BitmapToBitmapImage(object bitmap) => bitmap as System.Windows.Media.Imaging.BitmapImage ?? new System.Windows.Media.Imaging.BitmapImage();
        public static bool IsActiveProbe(object probe) => false;
        public static bool IsDifferentialProbe(object probe) => false;
        public static bool IsSpecialProbeModel(object probe) => false;
    }
}

namespace Keysight.XFramework.Presentation
{
    public enum IFFilterShape
    {
        Gaussian = 0,
        RootCosine = 1,
    }

    public enum IDNResponseModeEnum
    {
        Default = 0,
        UserData = 1,
    }
}

namespace Keysight.SA.Data
{
    public enum MarkerTypeEnum
    {
        Off = 0,
        Normal = 1,
        Delta = 2,
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>A node of a cascading selection list: a value, its label and its child nodes.</summary>
    public partial class XCascadingListNode : IEnumerable<XCascadingListNode>
    {
        private readonly List<XCascadingListNode> _children = new List<XCascadingListNode>();

        public XCascadingListNode(object data = null, Func<string> labelFunction = null, object @params = null)
        {
            Data = data;
            LabelFunction = labelFunction;
            Params = @params;
        }

        public virtual object Data { get; }
        public virtual Func<string> LabelFunction { get; set; }
        public virtual object Params { get; }
        public virtual int Count => _children.Count;
        public virtual IReadOnlyList<XCascadingListNode> Children => _children;
        public virtual void Add(XCascadingListNode child) => _children.Add(child);
        public IEnumerator<XCascadingListNode> GetEnumerator() => _children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ValueModifier<T>
    {
        public ValueModifier() { }
        public ValueModifier(Func<T, object> modify, params object[] triggers) : this(value => { modify(value); }, triggers) { }
    }
}

namespace Keysight.SA.Data
{
    using System;

    public partial class EnumLabelProvider
    {
        public EnumLabelProvider() { }
        public EnumLabelProvider(object value, Func<Enum, string> enumLabelFunc)
        {
            Value = value;
            EnumToLabelFunc = enumLabelFunc;
        }

        public EnumLabelProvider(object value, Func<string> labelFunc = null)
        {
            Value = value;
            LabelFunc = labelFunc;
        }
        public virtual object Value { get; }
        public virtual Func<string> LabelFunc { get; }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class MaximumBandPower
    {
        public enum RowIndex
        {
            MaximumBandPower = 0,
            MaximumBandPowerMinus1M = 1,
            MaximumBandPowerPlus1M = 2,
            NumberOfChannelWithException = 3,
        }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections;
    using System.Linq;

    /// <summary>Copies an engine result (any sequence of numbers) into a typed array.</summary>
    public static class ArrayCopy
    {
        public static T[] ToArray<T>(object source, T[] fallback)
        {
            if (source is T[] same) return (T[])same.Clone();
            if (source is IEnumerable items) return items.Cast<object>().Select(item => (T)Convert.ChangeType(item, typeof(T))).ToArray();
            return fallback;
        }
    }
}

namespace Keysight.SA.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>A fixed-length buffer of engine trace points.</summary>
    public partial class SpannedArray<T> : IList<T>
    {
        private readonly T[] _items;
        public SpannedArray() : this(0) { }
        public SpannedArray(int length) => _items = new T[length];
        public virtual int Length => _items.Length;
        public virtual T this[int index] { get => _items[index]; set => _items[index] = value; }
        public int Count => _items.Length;
        public bool IsReadOnly => false;
        public int IndexOf(T item) => Array.IndexOf(_items, item);
        public bool Contains(T item) => IndexOf(item) >= 0;
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        void ICollection<T>.Add(T item) => throw new NotSupportedException();
        void ICollection<T>.Clear() => Array.Clear(_items, 0, _items.Length);
        bool ICollection<T>.Remove(T item) => throw new NotSupportedException();
        void IList<T>.Insert(int index, T item) => throw new NotSupportedException();
        void IList<T>.RemoveAt(int index) => throw new NotSupportedException();
    }
}

namespace Agilent.SA.Measurements.DemodMeasUtil
{
    using Keysight.SA.Data;

    public partial class WcdmaCommonUtil
    {
        public static void AllocateArray<T>(ref SpannedArray<T> x, int num) => x = new SpannedArray<T>(num);
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A result slot that shows another result view model, chosen when the slot is selected.</summary>
    public partial class ProxyResultViewModel
    {
        public ProxyResultViewModel() { }
        public ProxyResultViewModel(object viewData, object parent, object viewLocator, object serviceContext)
            : base(viewData as Agilent.SA.Vsa.IViewDataEx, parent, viewLocator as Keysight.XFramework.Common.Locator, serviceContext) { }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>One unit a value can be entered or shown in.</summary>
    public class UnitInfo
    {
        public UnitInfo(string unitString) { UnitString = unitString; }
        public string UnitString { get; }
        /// <summary>The factor from this unit to the base unit (1 for every unit that a plain list names).</summary>
        public double Multiplier { get; } = 1.0;
        public override string ToString() => UnitString;
    }

    /// <summary>The units a value offers, parsed from a comma-separated list of unit strings.</summary>
    public partial class Units : IEnumerable<UnitInfo>
    {
        private readonly List<UnitInfo> _units = new List<UnitInfo>();

        public Units() { }

        public Units(string units, params string[] more)
        {
            foreach (var unit in new[] { units }.Concat(more ?? new string[0]).Where(u => u != null).SelectMany(u => u.Split(',')))
            {
                _units.Add(new UnitInfo(unit.Trim()));
            }
        }

        public static Units NoUnits => new Units();
        public static Units Hz => new Units("Hz");
        public static Units dBm => new Units("dBm");

        public static Units ParseWithoutSemantics(params string[] terminations) => new Units(string.Join(",", terminations));

        public virtual int Count => _units.Count;
        public virtual UnitInfo this[int index] { get => _units[index]; set => _units[index] = value; }

        public static implicit operator Units(string units) => new Units(units);
        public static implicit operator string(Units units) => units == null ? null : string.Join(",", units._units.Select(u => u.UnitString));
        public override string ToString() => this;

        public IEnumerator<UnitInfo> GetEnumerator() => _units.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Keysight.XFramework
{
    using System;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public partial class ViewData
    {
        /// <summary>
        /// Adds a plain value of the given kind for a key (or a parameter) unless the build settings exclude the key:
        /// what the host's Add*Value methods add, without the host's formatting and coupling.
        /// </summary>
        protected virtual void AddPlainValue(string kind, object key)
        {
            var parameter = key as Keysight.SA.Data.IParameter;
            var name = key as string ?? (key as ValueMetadataBase)?.Key ?? parameter?.Key ?? key?.ToString();
            if (name == null || ValuesInfo.ExcludeKeys.Contains(name)) return;
            var source = (object)parameter ?? Data;
            if (kind == "ImmediateAction") { Values.Add(name, new ActionValue(name) { ImmediateAction = Data?.SafeGet<Keysight.SA.Data.ImmediateAction>(name) }); return; }
            ParamValue value;
            switch (kind)
            {
                case "Numeric": value = new NumericParamValue(source, name, ValuesInfo.KeyMap); break;
                case "Enum":
                case "EnumAction": value = new EnumParamValue(source, name, ValuesInfo.KeyMap); break;
                case "Boolean":
                case "OnOff":
                case "AutoManual": value = new BooleanParamValue(source, name, ValuesInfo.KeyMap); break;
                default: value = new ParamValue(Data, name, ValuesInfo.KeyMap); break;
            }
            if (ValuesInfo.VisibleState.TryGetValue(name, out var visible)) value.IsVisible = visible;
            Values.Add(name, value);
        }

        public virtual void AddNumericValue(object key, Units units = null, Func<string> labelFunc = null, Func<string> noteFunc = null, object p4 = null, object converter = null, object valueConverter = null)
        {
            AddPlainValue("Numeric", key);
            if (Values[key as string ?? string.Empty] is NumericParamValue value)
            {
                value.Units = units;
                value.LabelFunc = labelFunc;
                value.LabelNoteFunc = noteFunc;
            }
        }

        public virtual void AddNumericValue(object key, Func<string> labelFunc) => AddNumericValue(key, null, labelFunc);

        public virtual void AddNumericValue(object parameter, int index, Units units, Func<string> labelFunc = null, object p4 = null, object p5 = null) =>
            AddElementValue("Numeric", parameter, index, null, labelFunc);
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    using Keysight.XFramework.Common;

    public partial class SoftpanelResources
    {
        public partial class Methods
        {
            public static ResourceString Repeat { get; set; } = "Repeat";
            public static ResourceString FreqConversion { get; set; } = "FreqConversion";
            public static ResourceString Exponential { get; set; } = "Exponential";
        }
    }
}

namespace Agilent.SA.Application
{
    /// <summary>The host's message texts by key (a stand-in catalogue: each message is its own key).</summary>
    public static class ApplicationResourceHelper
    {
        public static string GetMessage(string key) => key;
        public static object GetResourceManager(object key) => null;
    }
}

namespace Agilent.SA.InstInterfaces
{
    public partial interface IDisplaySyncRoot
    {
        System.DateTime TimeStamp { get; }
    }
}

namespace Agilent.SA.InstInterfaces
{
    using System.Xml.Linq;

    public static class XElementExtensions
    {
        /// <summary>The value of the named attribute, or the default when the element lacks it.</summary>
        public static string GetAttributeValueOrDefault(this XElement element, string name, string defaultValue = null) =>
            element?.Attribute(name)?.Value ?? defaultValue;
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The handlers of an engine notification whose argument is one of the project's own types, which a stand-in cannot
    /// name: `+=` and `-=` take any method, and Raise calls them with the engine's argument.
    /// </summary>
    public sealed class HandlerList
    {
        private readonly List<Delegate> _handlers = new List<Delegate>();
        public static HandlerList operator +(HandlerList list, Delegate handler) { list = list ?? new HandlerList(); list._handlers.Add(handler); return list; }
        public static HandlerList operator -(HandlerList list, Delegate handler) { list?._handlers.Remove(handler); return list; }
        public void Raise(params object[] args) { foreach (var handler in _handlers.ToArray()) handler.DynamicInvoke(args); }
    }
}

namespace Agilent.SA.GPSA
{
    public partial class SpectrogramResultData
    {
        /// <summary>Raised with the new palette when the user changes it.</summary>
        public virtual Keysight.XFramework.Common.HandlerList PaletteChanged { get; set; } = new Keysight.XFramework.Common.HandlerList();
    }
}

namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>The draw engine's pens and brushes (plain: a new GDI+ pen or brush for each request).</summary>
    public static class PenBrushFontFactory
    {
        public static Pen GetPen(Color color, float width, DashStyle dashStyle) => new Pen(color, width) { DashStyle = dashStyle };
        public static SolidBrush GetSolidBrush(Color color) => new SolidBrush(color);
    }
}


namespace Keysight.XFramework.Presentation
{
    /// <summary>How the host describes a view model: the name it was placed under.</summary>
    public class ViewModelDescription
    {
        public ViewModelDescription(string name) => Name = name;
        public string Name { get; }
    }
}

namespace Agilent.SA.Measurements.FrequencyScan
{
    public partial class NameStrings
    {
        public static class DisplayLine
        {
            public static string DisplayLineValue { get; } = "DisplayLineValue";
            public static string DisplayLineState { get; } = "DisplayLineState";
        }
    }
}

namespace Keysight.XFramework.Common
{
    public static class ViewValueExtensions
    {
        /// <summary>The view value as the kind the caller knows it is (null when it is another kind).</summary>
        public static T As<T>(this IViewValue value) where T : class => value as T;

        /// <summary>Asks a value that keeps metadata to read it again.</summary>
        public static void RefreshMetadata(this IViewValue value) => (value as Keysight.XFramework.Presentation.IViewValueLifecycleNotifications)?.RefreshMetadata();
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial interface IDialogService
    {
        void Show(object content);
        void Show(object content, object placement, object p2, bool p3, object p4);
        void ShowDialog(XMessageBox message);
        void SuppressAllOverlays(bool suppress);
    }
}

namespace Agilent.SA.Measurements.LogPlot
{
    /// <summary>The log plot limit parameters that are kept per limit line (each name is its own key).</summary>
    public static class Parameters
    {
        public static string LimitType { get; } = "LimitType";
        public static string TestState { get; } = "TestState";
        public static string YAxisFixedOrRelToRL { get; } = "YAxisFixedOrRelToRL";
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A view value that the host hands its UI services.</summary>
    public partial interface IViewValueServices
    {
        IUiServiceProvider ServiceContext { get; set; }
    }

    public partial interface IViewValueLifecycleNotifications : IViewValueServices
    {
    }
}

namespace Keysight.XFramework.Common
{
    using Keysight.XFramework.Presentation;

    public partial interface IViewValue
    {
        VisibilityType Visibility { get; }
    }

    public partial interface INumericViewValue
    {
        Units Units { get; }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The application a measurement runs in.</summary>
    public partial interface IMeasurementApplication
    {
        void RestartMeas();
    }
}

namespace Keysight.SA.Data
{
    public partial class ImmediateAction
    {
        /// <summary>Runs the engine action: calls its callback, when one is set.</summary>
        public virtual void Invoke() => ((System.Delegate)CallbackDelegate)?.DynamicInvoke();
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    public partial class LabelProvider
    {
        public LabelProvider(System.Func<string> labelFunc) => LabelFunc = labelFunc;
    }
}

namespace Agilent.SA.InstInterfaces
{
    using System;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>The engine's service locator (plain stand-in: it answers with the plain host services below).</summary>
    public partial class InstrumentServiceProvider
    {
        private static readonly object[] Services = { new StandInHostServices() };

        public static T GetService<T>() => Services.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Plain stand-in for the services of the host program that loads this plug-in: it runs changes at once with no
    /// undo history, writes messages to the trace, and names no instrument model.
    /// </summary>
    public partial class StandInHostServices : IMessageService, Keysight.XFramework.Presentation.ISystemApplication, Keysight.SA.Data.IUndoRedoManager, Keysight.XFramework.Presentation.ISystemDataService
    {
        public string Model => string.Empty;

        /// <summary>The system's data dictionary (with the platform database the stand-in engine puts in every dictionary).</summary>
        public dynamic DataDictionary { get; } = new Keysight.XFramework.Presentation.DataDictionary("System");

        public event EventHandler UndoRedoListsChanged;

        public void TransactChange(dynamic startName, Func<dynamic> labelFunc, Action changeAction, bool p3) => Run(changeAction);
        public void TransactChange(Func<string> transactionNameFunc, Action p1) => Run(p1);
        public void TransactChange(dynamic p0, Action traceTypeCallback) => Run(traceTypeCallback);
        public void TransactChange(dynamic itemName, Func<dynamic> labelFunc, Action changeAction) => Run(changeAction);

        private void Run(Action change)
        {
            change?.Invoke();
            UndoRedoListsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void PostAdvisoryMsg(string p0) => Trace.WriteLine(p0);
        public void PostErrorMsg(dynamic data_out_of_range, dynamic errorMessage) => Trace.WriteLine((object)errorMessage);
        public void PostErrorMsg(dynamic settingsConflict, dynamic p1, dynamic diskAccessBlocked, object[] p3) => Trace.WriteLine((object)p1);
        public void PostWarningMsgGuiOnly(dynamic missingParameter, string p1) => Trace.WriteLine(p1);
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The host's licence server (plain stand-in: it always refuses).</summary>
    public partial class LicenseHandlerHelper
    {
        public static StandInLicenseServer GetLicenseHandler() => new StandInLicenseServer();
    }

    /// <summary>
    /// Plain stand-in for the licence server: every licence it is asked for reads as not licensed, and no
    /// waveform multi-pack licence is installed.
    /// </summary>
    public class StandInLicenseServer : ILicenseHandler, ILogicalLicenseHandler
    {
        public ILogicalLicenseInfo GetLicenseInfo(string p0) => p0 == "WaveformMultiPackLicenses" ? null : new RefusedLicense();

        private sealed class RefusedLicense : ILogicalLicenseInfo
        {
            public dynamic State => false;
        }
    }
}
