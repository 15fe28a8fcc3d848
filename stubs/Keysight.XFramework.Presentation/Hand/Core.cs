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
        public virtual Locator Ancestor(int generations) => generations <= 0 || Parent == null ? this : Parent.Ancestor(generations - 1);
        public override string ToString() => Parent == null ? LeafTokenName ?? string.Empty : Parent + "/" + LeafTokenName;
    }

    /// <summary>The services the host hands to its plug-ins, by type.</summary>
    public partial class ServiceContext
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        public ServiceContext() { }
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
        object Description { get; }
        void ReParent(IViewModel parent, Locator locator);
        void Dispose();
    }

    /// <summary>
    /// The common base of the host's view models: it keeps the view data, parent, locator and services it is
    /// made with, the values it shows and the children it is given.
    /// </summary>
    public partial class ViewModelBase : Screen, IViewModel
    {
        public ViewModelBase() { }

        public ViewModelBase(object viewData, object parent, object viewLocator, object serviceContext)
        {
            ViewData = viewData as IViewDataEx;
            Parent = parent as IViewModel;
            ViewLocator = viewLocator as Locator;
            ServiceContext = serviceContext as ServiceContext;
            Data = ViewData?.Data;
            Measurement = ViewData?.Measurement;
        }

        public virtual NameValue Name { get; set; } = new NameValue();
        public virtual IViewModel Parent { get; set; }
        public virtual Locator ViewLocator { get; set; }
        public new virtual ServiceContext ServiceContext { get; set; }
        public virtual IViewDataEx ViewData { get; set; }
        public virtual IDataDictionary Data { get; set; }
        public virtual IMeasurementEx Measurement { get; set; }
        public virtual Values Values { get; set; } = new Values();
        public virtual Units Units { get; set; }
        public virtual List<IViewModel> ChildViewModels { get; set; } = new List<IViewModel>();
        public virtual DialogKind Kind { get; set; }
        public virtual bool IsActive { get; set; }
        public virtual object Description { get; set; }
        public virtual dynamic NavigationService { get; set; }
        public virtual dynamic DialogService { get; set; }
        public virtual dynamic Dispatcher { get; set; }
        public new virtual dynamic View { get; set; }

        public virtual void AddChild(IViewModel child) => AddChild(child, false);

        public virtual void AddChild(IViewModel child, bool option)
        {
            if (child != null && !ChildViewModels.Contains(child))
            {
                ChildViewModels.Add(child);
            }
        }

        public virtual void AddChild(IViewModel child, bool option1, bool option2) => AddChild(child, option1);

        public virtual void AddValue(object value) => Values.Add(value);

        public virtual void AddValue(string key, object value) => Values.Add(key, value as IViewValue);

        public virtual T GetService<T>() => ServiceContext != null ? ServiceContext.Get<T>() : default(T);

        public virtual void NotifyOfPropertyChange(string propertyName) { }

        public virtual void NotifyOfPropertyChange<T>(Expression<Func<T>> property) { }

        public virtual void ReParent(IViewModel parent, Locator locator)
        {
            Parent = parent;
            ViewLocator = locator;
        }

        public virtual void Dispose() { }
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
        void ModifyList(dynamic list, Action<dynamic> modify);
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
