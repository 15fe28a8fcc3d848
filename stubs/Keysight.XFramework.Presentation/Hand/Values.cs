// Plain stand-in of the host's view values, written from the project's calls (how it makes, adds, reads and writes
// them). ValueMetadataBase keeps a value's key and what is shown beside it (label, note, style, visibility, read-only
// state); ViewValueBase adds the value itself and its change event. Every kind below is one of those and differs only
// in where its value lives: a local value stores what it is given, a computed or transformed value reads and writes
// through its functions, a parameter value reads and writes the engine parameter under its key in its data
// dictionary, an action value runs its action. Setting a value raises its change (when it changes) and calls its
// OnChange; a value given dependencies (parameters, other values) raises its change when one of them changes.
// Nothing is formatted, checked or undone; modifiers are kept, not run.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>
    /// What every view value shows beside its value: its key (its name), label, note, style, visibility, read-only state
    /// and disabled message. It is a result value, so it has a label function and may have a function for its value.
    /// </summary>
    public partial class ValueMetadataBase : ResultValue
    {
        public virtual string Name => Key;
        public virtual string Label => LabelFunc?.Invoke() ?? Key;
        public virtual Func<dynamic> LabelNoteFunc { get; set; }
        public virtual string LabelNote => TextOf((object)LabelNoteFunc?.Invoke());
        public virtual string DisabledMessage => TextOf(DisabledMessageFunc is Delegate message ? message.DynamicInvoke() : (object)DisabledMessageFunc);
        public virtual string ToolTip => null;
        public virtual Func<dynamic> StyleFunc { get; set; }
        public virtual object Style => StyleFunc?.Invoke();
        public virtual VisibilityType Visibility { get; set; }
        public virtual IUiServiceProvider ServiceContext { get; set; }
        public virtual bool Undoable { get; set; }
        public event PropertyChangedEventHandler MetadataChanged;
        public virtual void RefreshMetadata() => MetadataChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Label)));

        /// <summary>A value as text (null for none).</summary>
        protected static string TextOf(object value) => value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A view value: its value is stored, or read through GetFunction when one is set. Setting a different value stores
    /// it and raises Changed; a dependency that changes raises Changed too.
    /// </summary>
    public partial class ViewValueBase : ValueMetadataBase, IViewValue, IViewValueLifecycleNotifications
    {
        private object _value;
        private bool _written;
        private Type _type;
        private PropertyChangedEventHandler _changed;

        public ViewValueBase(object key) : base(key?.ToString()) { }

        /// <summary>The function that gives the message shown while the value is disabled.</summary>
        public new virtual Func<dynamic> DisabledMessageFunc { get => base.DisabledMessageFunc as Func<dynamic>; set => base.DisabledMessageFunc = value; }

        public virtual dynamic Value { get => ReadValue(); set => WriteValue((object)value); }
        public virtual string ValueAsString { get => TextOf(ReadValue()); set => WriteValue(value); }
        public virtual Type Type { get => _type ?? ReadValue()?.GetType() ?? typeof(object); set => _type = value; }
        public virtual dynamic Converter { get; set; }

        public virtual event PropertyChangedEventHandler Changed
        {
            add
            {
                var first = _changed == null;
                _changed += value;
                if (first) OnListened();
            }
            remove => _changed -= value;
        }

        public virtual void NotifyChange() => _changed?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        public virtual void FireChanged() => NotifyChange();

        /// <summary>Whether the value was ever set.</summary>
        protected bool IsWritten => _written;

        /// <summary>The type the value was given (null when it was given none).</summary>
        protected Type GivenType => _type;

        /// <summary>Whether Changed has handlers.</summary>
        protected bool HasListeners => _changed != null;

        protected virtual object ReadValue() => GetFunction != null ? (object)GetFunction() : _value;

        /// <summary>Stores a different value, then tells of it.</summary>
        protected virtual void WriteValue(object value)
        {
            var changed = !_written || !Equals(_value, value);
            _value = value;
            _written = true;
            if (changed) OnValueWritten(value);
        }

        /// <summary>Tells of a new value: raises Changed (the kinds with an OnChange call it too).</summary>
        protected virtual void OnValueWritten(object value) => NotifyChange();

        /// <summary>Called when the first handler is added to Changed.</summary>
        protected virtual void OnListened() { }

        /// <summary>Called when one of the followed dependencies changes.</summary>
        protected virtual void OnDependencyChanged() => NotifyChange();

        /// <summary>Follows dependencies: parameters, parameter arrays, other view values and lists of them; a string names a parameter already in the data.</summary>
        protected void Follow(Agilent.SA.InstInterfaces.IDataDictionary data, IEnumerable dependencies)
        {
            if (dependencies == null) return;
            foreach (var dependency in dependencies)
            {
                switch (dependency)
                {
                    case string key when data != null && data.Contains(key): Follow(data, new[] { data[key] }); break;
                    case string _: break;
                    case IParameter parameter: parameter.ValueChanged += (s, e) => OnDependencyChanged(); break;
                    case IViewValue value: value.Changed += (s, e) => OnDependencyChanged(); break;
                    case IEnumerable list: Follow(data, list); break;
                }
            }
        }

        /// <summary>Forgets the handlers of Changed (a copy starts with none).</summary>
        protected void ForgetListeners() => _changed = null;

        ValueConverter IViewValue.Converter => (object)Converter as ValueConverter;
        void IViewValueLifecycleNotifications.Attach() { }
        void IViewValueLifecycleNotifications.Detach() { }

        /// <summary>A value as a T: itself, or converted (enum members from their number or name, numbers and text by Convert).</summary>
        protected static T To<T>(object value) => value is T typed ? typed : value == null ? default(T) : (T)ConvertTo(value, typeof(T));

        protected static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum) return value is string name ? Enum.Parse(target, name) : Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            return value;
        }
    }

    /// <summary>A value whose value is a child view model.</summary>
    public partial class ViewModelValue : LocalValue<IViewModel>
    {
    }

    /// <summary>A value read through GetFunction; it raises Changed (OnChanged) when one of its dependencies changes.</summary>
    public partial class ComputedValue<T0> : ViewValueBase
    {
        private ValueModifier<ComputedValue<string>> _modifier;

        /// <summary>A value of the data, under a key, that follows the given parameters or values (a string names a parameter of the data).</summary>
        public ComputedValue(object data, object key, object requiresSingleUpdate = null, params object[] dependentParameters) : base(key)
        {
            Data = data as Agilent.SA.InstInterfaces.IDataDictionary;
            Follow(Data, dependentParameters);
        }

        /// <summary>The same, computed by the function.</summary>
        public ComputedValue(object data, object key, Func<T0> getFunction, params object[] dependentParameters) : this(data, key, (object)null, dependentParameters) => GetFunction = getFunction;

        /// <summary>The same, with the project's other names for the flags and dependencies.</summary>
        public ComputedValue(object data, string key, bool readOnly, params IParameter[] parameters) : this(data, key, (object)null, parameters) { }

        public ComputedValue(object data, string key, bool hasDependents = false, IParameter dependents = null, bool isManipulatable = false, object[] paramKeys = null)
            : this(data, key, (object)null, dependents, paramKeys) { }

        /// <summary>A value of the data, under a key, that follows the parameter named by labelKeys.</summary>
        public ComputedValue(object data, string key, string labelKeys) : this(data, key, (object)null, labelKeys) { }

        /// <summary>A value computed by the function, following the given parameters or values.</summary>
        public ComputedValue(Func<T0> getFunction, ViewValueBase dependency, params object[] dependencies) : base(null)
        {
            GetFunction = getFunction;
            Follow(null, new object[] { dependency, dependencies });
        }

        public virtual Agilent.SA.InstInterfaces.IDataDictionary Data { get; }
        public new virtual Func<T0> GetFunction { get; set; }
        public virtual ValueModifier<ComputedValue<string>> Modifier { get => _modifier ?? (_modifier = new ValueModifier<ComputedValue<string>>()); set => _modifier = value; }

        protected override object ReadValue() => GetFunction != null ? GetFunction() : base.ReadValue();
        protected override void OnDependencyChanged() => OnChanged();
        protected virtual void OnChanged() => NotifyChange();
    }

    /// <summary>A value whose ChangedAction runs when one of its dependencies changes (and on Refresh).</summary>
    public partial class DependencyValue : ViewValueBase
    {
        /// <summary>
        /// A value of the data, under a key, that follows the given parameters or values (a string names a parameter of
        /// the data); the first may stand in place of the flag.
        /// </summary>
        public DependencyValue(object data, object key, object active = null, params object[] dependencies) : base(key)
        {
            Data = data as Agilent.SA.InstInterfaces.IDataDictionary;
            Follow(Data, active is bool || active == null ? dependencies : System.Linq.Enumerable.Concat(new[] { active }, dependencies));
        }

        /// <summary>The same, with the action to run.</summary>
        public DependencyValue(object data, object key, Action changedAction, params object[] dependencies) : this(data, key, (object)null, dependencies) => ChangedAction = changedAction;

        /// <summary>The same, with the project's other names for the flags and dependencies.</summary>
        public DependencyValue(object data, string key, bool isForced = false, bool createOnce = false, object deps = null, object dependentValues = null)
            : this(data, key, (object)null, deps, dependentValues) { }

        public virtual Agilent.SA.InstInterfaces.IDataDictionary Data { get; }
        public virtual void Refresh() => ChangedAction?.Invoke();
        protected override void OnDependencyChanged()
        {
            ChangedAction?.Invoke();
            base.OnDependencyChanged();
        }
    }

    /// <summary>A value read through GetFunction and written through SetFunction.</summary>
    public partial class TransformedValue<T0> : ViewValueBase
    {
        public TransformedValue(string name) : base(name) { }

        public new virtual Func<T0> GetFunction { get; set; }
        public virtual Action<T0> SetFunction { get; set; }

        /// <summary>Raises Changed when the given value changes.</summary>
        public virtual void AddDependents(IViewValue value) => Follow(null, new[] { value });

        protected override object ReadValue() => GetFunction != null ? GetFunction() : base.ReadValue();

        protected override void WriteValue(object value)
        {
            if (SetFunction == null)
            {
                base.WriteValue(value);
                return;
            }
            SetFunction(To<T0>(value));
            NotifyChange();
        }
    }

    /// <summary>A result shown among the values: read through GetFunction, or the value it is given.</summary>
    public partial class ResultValueEx : ViewValueBase
    {
        private ValueModifier<ResultValueEx> _modifier;
        public ResultValueEx(object key) : base(key) { }
        public virtual ValueModifier<ResultValueEx> Modifier { get => _modifier ?? (_modifier = new ValueModifier<ResultValueEx>()); set => _modifier = value; }

        protected override void OnValueWritten(object value)
        {
            base.OnValueWritten(value);
            OnChange?.Invoke();
        }
    }

    public partial class CachedResultValueEx
    {
        public CachedResultValueEx(string key) : base(key) { }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Presentation;

    /// <summary>A local value: it stores its value (its Default until set) and calls OnChange with each new value.</summary>
    public partial class LocalValue<T0> : ViewValueBase
    {
        public LocalValue(string key) : base(key) => Type = typeof(T0);

        public new virtual T0 Value { get => To<T0>(ReadValue()); set => WriteValue(value); }
        public virtual T0 Default { get; set; }
        public virtual Action<T0> OnChange { get; set; }

        protected override object ReadValue() => IsWritten || GetFunction != null ? base.ReadValue() : Default;
        protected override void WriteValue(object value) => base.WriteValue(ConvertTo(value, typeof(T0)));

        protected override void OnValueWritten(object value)
        {
            base.OnValueWritten(value);
            OnChange?.Invoke(To<T0>(value));
        }
    }

    /// <summary>A label shown among the values (it has no value of its own).</summary>
    public partial class LocalLabelEx : ViewValueBase
    {
        private ValueModifier<LocalLabelEx> _modifier;
        public LocalLabelEx(string key) : base(key) { }
        public virtual ValueModifier<LocalLabelEx> Modifier { get => _modifier ?? (_modifier = new ValueModifier<LocalLabelEx>()); set => _modifier = value; }
    }

    /// <summary>A local value with a modifier.</summary>
    public partial class LocalValueEx<T0> : LocalValue<T0>
    {
        private ValueModifier<LocalValueEx<T0>> _modifier;
        public LocalValueEx(string key) : base(key) { }
        public virtual ValueModifier<LocalValueEx<T0>> Modifier { get => _modifier ?? (_modifier = new ValueModifier<LocalValueEx<T0>>()); set => _modifier = value; }
    }

    public partial class LocalIntValue : LocalValue<int>, INumericViewValue
    {
        public LocalIntValue(string key) : base(key) { }

        Units INumericViewValue.Units => null;

        void INumericViewValue.GetValueAsString(out string valueAsString, out string unitAsString)
        {
            valueAsString = ValueAsString;
            unitAsString = string.Empty;
        }

        void INumericViewValue.Step(int steps) => Value = CalcStepFunc != null ? CalcStepFunc(Value, steps) : Value + steps;
        void INumericViewValue.StepUp() => ((INumericViewValue)this).Step(1);
        void INumericViewValue.StepDown() => ((INumericViewValue)this).Step(-1);
        void INumericViewValue.StepLeft() { }
        void INumericViewValue.StepRight() { }
    }

    /// <summary>An action shown among the values: Invoke runs its action (or its engine action).</summary>
    public partial class ActionValue : ViewValueBase
    {
        private ValueModifier<ActionValue> _modifier;

        public ActionValue(object key) : base(key) { }

        /// <summary>An action under a key, with the remote commands that run it (only kept by the host).</summary>
        public ActionValue(object valueName, object commands) : base(valueName) { }

        public ActionValue(string key, object p1, Func<string> labelFunc, Action action) : base(key)
        {
            LabelFunc = labelFunc;
            Action = action;
        }

        public ActionValue(object data, string key, Action action) : base(key) => Action = action;

        public virtual ValueModifier<ActionValue> Modifier { get => _modifier ?? (_modifier = new ValueModifier<ActionValue>()); set => _modifier = value; }

        public virtual void Invoke()
        {
            if (Action != null) Action();
            else ImmediateAction?.Invoke();
        }

        /// <summary>A copy of this action value (without the handlers of Changed).</summary>
        public virtual ActionValue Clone()
        {
            var copy = (ActionValue)MemberwiseClone();
            copy.ForgetListeners();
            return copy;
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;

    public partial class LocalActionValue : ActionValue
    {
        public LocalActionValue(string key) : base(key) { }
    }

    public partial class LocalBoolValue : LocalValue<bool>, IEnumViewValue
    {
        public LocalBoolValue(string key) : base(key) { }

        IEnumerable<EnumMemberInfo> IEnumViewValue.Values => new[] { new EnumMemberInfo(false, true, true, null), new EnumMemberInfo(true, true, true, null) };
    }

    public partial class LocalStringValue : LocalValue<string>
    {
        public LocalStringValue(object key) : base(key?.ToString()) { }
    }

    public partial class LocalStringValueEx : LocalValueEx<string>
    {
        public LocalStringValueEx(string key) : base(key) { }
    }

    public partial class LocalDoubleValue : LocalValue<double>
    {
        public LocalDoubleValue(string key) : base(key) { }
    }

    public partial class LocalDoubleValueEx : LocalValueEx<double>
    {
        public LocalDoubleValueEx(string key) : base(key) { }
    }

    /// <summary>A local enumerated value: its choices are the ones it is given.</summary>
    public partial class LocalEnumValue<T0> : LocalValue<T0>, IEnumViewValue
    {
        public LocalEnumValue(string key) : base(key) { }
        public virtual LocalEnumMembers<T0> Values { get; set; } = new LocalEnumMembers<T0>();
        IEnumerable<EnumMemberInfo> IEnumViewValue.Values => Values;
    }

    public partial class LocalEnumValueEx<T0> : LocalValueEx<T0>, IEnumViewValue
    {
        public LocalEnumValueEx(string key) : base(key) { }
        public virtual LocalEnumMembers<T0> Values { get; set; } = new LocalEnumMembers<T0>();
        IEnumerable<EnumMemberInfo> IEnumViewValue.Values => Values;
    }
}

namespace Keysight.SA.Data
{
    using Keysight.XFramework.Common;

    public partial class LocalBoolValueEx : LocalValueEx<bool>
    {
        public LocalBoolValueEx(string key) : base(key) { }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>
    /// A value shown for one engine parameter. It is made from its source (a data dictionary, a provider of one, a
    /// parameter, or a parameter array with the index of its element), its key (mapped through a key map where one is
    /// given), and for an enumeration its type or its choices; the other arguments the project passes (flags, label
    /// kinds, paired keys) are only taken. Its value is the parameter's value, read and written each time: a key the
    /// data lacks gets a plain parameter of the value's kind (as SafeGet makes one). Once OnChange is set or Changed has
    /// a handler, the value follows the parameter: each change of it calls OnChange and raises Changed.
    /// </summary>
    public partial class ParamValue : ViewValueBase
    {
        private static readonly System.Reflection.MethodInfo SafeGetMethod =
            typeof(IDataDictionary).GetMethods().First(m => m.Name == nameof(IDataDictionary.SafeGet) && m.IsGenericMethod);

        private object _source;
        private IDictionary<string, string> _keyMap;
        private object _index;
        private IEnumerable _choices;
        private IList<EnumMemberInfo> _members;
        private IParameter _followed;
        private Action _onChange;
        private ValueModifier<ParamValue> _modifier;

        public ParamValue(IDataDictionary data, string key, object keyMap = null) : this() => Bind(data, key, keyMap);

        /// <summary>A copy of another parameter value (or a value of the given parameter).</summary>
        public ParamValue(object another) : this()
        {
            if (another is ParamValue value) CopyFrom(value);
            else Bind(another);
        }

        /// <summary>The data dictionary of the value (given, or the one its provider gives now).</summary>
        public virtual IDataDictionary Data => _source as IDataDictionary ?? (_source as IUiDataProvider<IDataDictionary>)?.Data;

        /// <summary>The parameter's name in the data: the key, mapped through the key map.</summary>
        public virtual string ParameterName => Key != null && _keyMap != null && _keyMap.TryGetValue(Key, out var name) ? name : Key;

        /// <summary>The index of the element of a parameter array (given, or the one its provider gives now).</summary>
        public virtual int ActiveIndex
        {
            get => _index is int index ? index : _index is IUiDataProvider<int> provider ? provider.Data : 0;
            set
            {
                _index = value;
                Refollow();
            }
        }

        public virtual dynamic Parameter => FindParameter();
        public virtual dynamic Units { get; set; }
        public virtual bool UseParamEnabled { get; set; }
        public virtual ValueModifier<ParamValue> Modifier { get => _modifier ?? (_modifier = new ValueModifier<ParamValue>()); set => _modifier = value; }

        public virtual Action OnChange
        {
            get => _onChange;
            set
            {
                _onChange = value;
                if (value != null) Refollow();
            }
        }

        /// <summary>The choices of an enumerated value (built once: from the given choices, the enum type, or the parameter's members).</summary>
        public virtual IList<EnumMemberInfo> Values => _members ?? (_members = MakeMembers());

        /// <summary>The parameter's text when it has one, else the value as text.</summary>
        public override string ValueAsString { get => FindParameter()?.FormattedValue ?? base.ValueAsString; set => base.ValueAsString = value; }

        /// <summary>The kind of parameter the value shows (what a missing key gets).</summary>
        protected virtual Type ParameterKind => typeof(IParameter);

        /// <summary>The kind of parameter array (what a missing key gets when an index is given).</summary>
        protected virtual Type ParameterArrayKind => typeof(IParameterArray);

        /// <summary>Takes the arguments the project makes the value with, each by its kind.</summary>
        protected void Bind(params object[] args)
        {
            foreach (var arg in args)
            {
                switch (arg)
                {
                    case null: break;
                    case IDataDictionary _ when _source == null: _source = arg; break;
                    case IUiDataProvider<IDataDictionary> _ when _source == null: _source = arg; break;
                    case IParameterArray _: _source = arg; break;
                    case IParameter _ when _source == null: _source = arg; break;
                    case string _:
                    case ResourceString _: if (Key == null) Key = arg.ToString(); break;
                    case IDictionary<string, string> keyMap: _keyMap = keyMap; break;
                    case ValuesInfo info: _keyMap = info.KeyMap; break;
                    case int _:
                    case IUiDataProvider<int> _: _index = arg; break;
                    case Type type: Type = type; break;
                    case IEnumerable choices when !(arg is IParameter): _choices = choices; break;
                }
            }
            if (Key == null) Key = (_source as IParameter)?.Key ?? (_source as IParameterArray)?.Key;
        }

        /// <summary>The parameter the value shows now, or null when its source has none.</summary>
        protected virtual IParameter FindParameter()
        {
            switch (_source)
            {
                case IParameter parameter: return parameter;
                case IParameterArray array: return ElementOf(array);
            }
            var data = Data;
            var name = ParameterName;
            if (data == null || name == null) return null;
            var item = data[name];
            if (item is IParameterArray items) return ElementOf(items);
            if (item != null) return item as IParameter;
            return _index != null ? ElementOf((IParameterArray)SafeGet(data, ParameterArrayKind, name)) : MakeParameter(data, name);
        }

        /// <summary>A plain parameter of the value's kind under the name (as SafeGet makes one).</summary>
        protected virtual IParameter MakeParameter(IDataDictionary data, string name) => SafeGet(data, ParameterKind, name) as IParameter;

        protected static object SafeGet(IDataDictionary data, Type kind, string name) => SafeGetMethod.MakeGenericMethod(kind).Invoke(data, new object[] { name });

        private IParameter ElementOf(IParameterArray array) => array != null && ActiveIndex >= 0 ? array[ActiveIndex] : null;

        protected override object ReadValue() => FindParameter()?.Value;

        protected override void WriteValue(object value)
        {
            var parameter = FindParameter();
            if (parameter != null) parameter.Value = value;
        }

        protected override void OnListened() => Refollow();

        /// <summary>Follows the parameter the value shows now (once someone listens).</summary>
        protected void Refollow()
        {
            if (_followed != null) _followed.ValueChanged -= OnParameterChanged;
            _followed = null;
            if (_onChange == null && !HasListeners) return;
            _followed = FindParameter();
            if (_followed != null) _followed.ValueChanged += OnParameterChanged;
        }

        private void OnParameterChanged(object sender, EventArgs e)
        {
            OnChange?.Invoke();
            NotifyChange();
        }

        /// <summary>The choices: the given ones (keys of a label map, or a list), the members of the enum type, or the parameter's members.</summary>
        protected virtual IList<EnumMemberInfo> MakeMembers()
        {
            if (_choices != null)
            {
                return _choices.Cast<object>().Select(choice => choice is KeyValuePair<object, LabelProvider> pair
                    ? new EnumMemberInfo(pair.Key, true, true, pair.Value?.LabelFunc?.Invoke() ?? pair.Value?.Label)
                    : choice as EnumMemberInfo ?? new EnumMemberInfo(choice, true, true, null)).ToList();
            }
            if (GivenType != null && GivenType.IsEnum) return EnumMemberInfoHashtable.Of(GivenType).GetEnumMemberInfo().ToList();
            return (FindParameter() as IEnumParameter)?.Members.GetEnumMemberInfo().ToList() ?? new List<EnumMemberInfo>();
        }

        private void CopyFrom(ParamValue other)
        {
            Key = other.Key;
            _source = other._source;
            _keyMap = other._keyMap;
            _index = other._index;
            _choices = other._choices;
            Type = other.GivenType;
        }

        /// <summary>A copy of this value (without the handlers of Changed).</summary>
        public virtual ParamValue Clone()
        {
            var copy = (ParamValue)MemberwiseClone();
            copy.ForgetListeners();
            copy._followed = null;
            copy.Refollow();
            return copy;
        }

        public virtual void MarkIsVisible(bool isVisible) => IsVisible = isVisible;

        /// <summary>Shows another parameter from now on.</summary>
        public virtual void SafeSwapParam(dynamic param)
        {
            _source = (object)param ?? _source;
            _index = null;
            Refollow();
        }

        /// <summary>Shows the parameter of the kind under the key (mapped through the key map or values info) from now on.</summary>
        public virtual void SafeSwapParam<TM0>(dynamic data, dynamic key) => SafeSwapParam<TM0>(data, key, null);

        public virtual void SafeSwapParam<TM0>(dynamic data, dynamic key, dynamic keyMap)
        {
            string name = ((object)key)?.ToString();
            var map = (object)keyMap as IDictionary<string, string> ?? ((object)keyMap as ValuesInfo)?.KeyMap;
            if (name != null && map != null && map.TryGetValue(name, out var mapped)) name = mapped;
            if ((object)data is IDataDictionary dictionary && name != null) SafeSwapParam(dictionary.SafeGet<TM0>(name));
        }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Presentation;

    /// <summary>A numeric parameter's value (the other arguments are the host's display options, only taken).</summary>
    public partial class NumericParamValue : INumericViewValue
    {
        public NumericParamValue(object data, object key = null, object p2 = null, object p3 = null, object p4 = null, object p5 = null,
            bool isEditable = true, bool hasDependents = false, bool isNullable = false, bool usesHex = false, bool createMin = false,
            bool suppressRangeUnits = false, bool scpiAccuracy = false, bool hideName = false, bool allowLocalValue = false,
            bool forceOnSwap = false, bool retrieveBaseMetadata = false, int displayDecimals = -1, string label = null, bool mortalData = false)
            => Bind(data, key, p2, p3, p4, p5);

        public NumericParamValue(IDataDictionary data, string key, bool displayDecimals) => Bind(data, key);

        protected override Type ParameterKind => typeof(INumericParameter);
        protected override Type ParameterArrayKind => typeof(INumericParameterArray);

        /// <summary>Sets the label function and gives back this value.</summary>
        public virtual NumericParamValue SetLabelFunc(Func<string> labelFunc)
        {
            LabelFunc = labelFunc;
            return this;
        }

        Units INumericViewValue.Units => Units as Units ?? (Units is string units ? new Units(units) : null);

        void INumericViewValue.GetValueAsString(out string valueAsString, out string unitAsString)
        {
            valueAsString = ValueAsString;
            unitAsString = string.Empty;
        }

        void INumericViewValue.Step(int steps) => Value = Convert.ToDouble((object)Value) + steps;
        void INumericViewValue.StepUp() => ((INumericViewValue)this).Step(1);
        void INumericViewValue.StepDown() => ((INumericViewValue)this).Step(-1);
        void INumericViewValue.StepLeft() { }
        void INumericViewValue.StepRight() { }
    }

    /// <summary>An enumerated parameter's value: its choices are given, or those of its enum type or parameter.</summary>
    public partial class EnumParamValue
    {
        public EnumParamValue(object data = null, object key = null, object p2 = null, object p3 = null, object p4 = null, object p5 = null,
            object valueMap = null, object valueList = null, object labelOverrides = null, object dataDictionary = null, string keyName = null,
            object values = null, object others = null, object radioDeviceIndex = null, System.Type type = null, object enumEntries = null,
            string sharedValueName = null, string labelKey = null)
            => Bind(data, dataDictionary, key, keyName, p2, p3, p4, p5, valueMap, valueList, values, type, enumEntries);

        protected override Type ParameterKind => typeof(IEnumParameter);
        protected override Type ParameterArrayKind => typeof(IEnumParameterArray);

        IEnumerable<EnumMemberInfo> IEnumViewValue.Values => Values;

        /// <summary>A missing parameter of a known enum type gets that type's members.</summary>
        protected override IParameter MakeParameter(IDataDictionary data, string name)
        {
            if (GivenType == null || !GivenType.IsEnum) return base.MakeParameter(data, name);
            var parameter = new EnumParameter(GivenType) { Key = name };
            data[name] = parameter;
            return parameter;
        }

        /// <summary>The choice of this value (a new one is added when the value is not among them).</summary>
        public virtual EnumMemberInfo GetMemberInfo(object value)
        {
            foreach (var member in Values)
            {
                if (Equals(member.Value, value) || Equals(member.EnumValue, value)) return member;
            }
            var added = new EnumMemberInfo(value, true, true, null);
            Values.Add(added);
            return added;
        }

        /// <summary>The choices of a list of values.</summary>
        public static List<EnumMemberInfo> GenerateList(System.Collections.IEnumerable values)
        {
            var members = new List<EnumMemberInfo>();
            foreach (var value in values) members.Add(value as EnumMemberInfo ?? new EnumMemberInfo(value, true, true, null));
            return members;
        }

        public virtual void NotifyParamChange() => NotifyChange();
    }

    /// <summary>An enumerated parameter's value typed by its enum.</summary>
    public partial class EnumParamValue<T0> : EnumParamValue
    {
        public EnumParamValue(object data, object key) : base(data, key) => Type = typeof(T0);
        public EnumParamValue(IEnumParameter parameter, IEnumerable<KeyValuePair<object, Agilent.SA.Application.ResourceCatalog.LabelProvider>> labels, string key)
            : base(parameter, key, labels) => Type = typeof(T0);
    }

    /// <summary>A boolean parameter's value, shown as the two choices false and true.</summary>
    public partial class BooleanParamValue
    {
        public BooleanParamValue(object data, object key = null, object p2 = null, object p3 = null, object p4 = null, object p5 = null,
            object source = null, string paramName = null, string alias = null, object parameterMap = null)
            => Bind(data, source, key, paramName, p2, p3, p4, p5, parameterMap);

        /// <summary>A boolean parameter named in a source (a data dictionary, a provider of one, or the parameter).</summary>
        public BooleanParamValue(object source, string paramName) => Bind(source, paramName);

        protected override Type ParameterKind => typeof(IBooleanParameter);
        protected override Type ParameterArrayKind => typeof(IBooleanParameterArray);

        IEnumerable<EnumMemberInfo> IEnumViewValue.Values => Values;

        protected override IList<EnumMemberInfo> MakeMembers() => new List<EnumMemberInfo>
        {
            new EnumMemberInfo(false, true, true, FalseLabelFunc?.Invoke()),
            new EnumMemberInfo(true, true, true, TrueLabelFunc?.Invoke()),
        };
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    public partial class StringParamValue
    {
        public StringParamValue(object data, object key = null, object keyMap = null) => Bind(data, key, keyMap);
        protected override Type ParameterKind => typeof(IStringParameter);
        protected override Type ParameterArrayKind => typeof(IStringParameterArray);
    }

    /// <summary>A list parameter's value (its value is the engine's list value).</summary>
    public partial class ListParamValue
    {
        public ListParamValue(object list, object key = null) => Bind(list, key);
        protected override Type ParameterKind => typeof(IListParameter);
        protected override Type ParameterArrayKind => typeof(IListParameterArray);
    }

    /// <summary>One element of a list parameter's value, shown as a number.</summary>
    public partial class ListElementNumericParamValue
    {
        private readonly IListParameter _list;
        private readonly int _element;

        public ListElementNumericParamValue(object key, object list, int index, INumericParameter elementType) : base(list, key)
        {
            _list = list as IListParameter;
            _element = index;
        }

        protected override object ReadValue() => ListElement.Read(_list, _element);
        protected override void WriteValue(object value)
        {
            if (ListElement.Write(_list, _element, value)) NotifyChange();
        }
    }

    /// <summary>One element of a list parameter's value, shown as on/off.</summary>
    public partial class ListElementBooleanParamValue
    {
        private readonly IListParameter _list;
        private readonly int _element;

        public ListElementBooleanParamValue(string key, IListParameter list, int index, IBooleanParameter elementType) : base(list, key)
        {
            _list = list;
            _element = index;
        }

        protected override object ReadValue() => ListElement.Read(_list, _element);
        protected override void WriteValue(object value)
        {
            if (ListElement.Write(_list, _element, value)) NotifyChange();
        }
    }

    /// <summary>Reads and writes one element of a list parameter's list value (none past its end).</summary>
    internal static class ListElement
    {
        public static object Read(IListParameter list, int index) =>
            list?.Value is System.Collections.IList items && index >= 0 && index < items.Count ? items[index] :
            list?.Value is Keysight.Ccl.Api.UI.ListValue value && index >= 0 && index < value.Length ? (object)value[index] : null;

        public static bool Write(IListParameter list, int index, object element)
        {
            if (!(list?.Value is Keysight.Ccl.Api.UI.ListValue value) || index < 0 || index >= value.Length) return false;
            var array = value.ToArray();
            array.SetValue(Convert.ChangeType(element, array.GetType().GetElementType()), index);
            return true;
        }
    }
}

namespace Keysight.SA.Data
{
    using System;
    using Keysight.XFramework.Presentation;

    /// <summary>A parameter's value read through GetFunction and written through SetFunction (each given the parameter).</summary>
    public partial class TransformedParamValue<T0> : ParamValue
    {
        public TransformedParamValue(object source, object key) => Bind(source, key);
        public TransformedParamValue(object data, object key, object p2, object p3 = null) => Bind(data, key, p2, p3);

        protected override object ReadValue() => GetFunction != null ? GetFunction(FindParameter()) : base.ReadValue();

        protected override void WriteValue(object value)
        {
            if (SetFunction == null)
            {
                base.WriteValue(value);
                return;
            }
            SetFunction(FindParameter(), To<T0>(value));
            NotifyChange();
        }
    }

    public partial class TransformedEnumParamValue<T0>
    {
        public TransformedEnumParamValue(object data, string key, object autoKey, object index, object keyMap) : base(data, key, index, keyMap) { }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class ViewModelValue
    {
        public ViewModelValue(object key) : base(key?.ToString()) { }
    }

    /// <summary>A label shown among the values: its value is its text.</summary>
    public partial class LocalLabel : ViewValueBase, ILabel
    {
        public LocalLabel(object key) : base(key) { }
        string ILabel.Value { get => Label; set => LabelFunc = () => value; }
    }

    /// <summary>A setting shown with a label only (it has no key of its own).</summary>
    public partial class ConfigurationValue : ViewValueBase
    {
        public ConfigurationValue(object data) : base(null) { }
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>
    /// A table shown among the values (keyed by its name): RowCountFunction counts its rows and each column gives the
    /// cell of a row; table[row, column] reads and writes a cell. The host's editing, caching and focus are not kept.
    /// </summary>
    public partial class LocalDataTable : ViewValueBase
    {
        private IViewValue _selectedRowIndexValue;

        public LocalDataTable() : base(null) { }
        public LocalDataTable(string tableName) : base(tableName) { }

        public virtual TableColumnCollection Columns { get; } = new TableColumnCollection();
        /// <summary>Adds a column (under the bands added before it) and gives the table back for the next.</summary>
        public virtual LocalDataTable AddColumn(object column) { Columns.Add(column); return this; }
        /// <summary>The column bands (group headers), in the order added.</summary>
        public virtual List<TableBand> Bands { get; } = new List<TableBand>();
        public virtual int RowCount => RowCountFunction?.Invoke() ?? 0;

        /// <summary>The cell of a row in the named column.</summary>
        public virtual dynamic this[int row, string column]
        {
            get => Columns[column]?.GetCell(row);
            set => Columns[column]?.SetCell(row, (object)value);
        }

        /// <summary>The value that holds the selected row index.</summary>
        public virtual IViewValue SelectedRowIndexValue
        {
            get => _selectedRowIndexValue ?? (_selectedRowIndexValue = new LocalIntValue(Key + "SelectedRowIndex"));
            set => _selectedRowIndexValue = value;
        }

        public virtual int SelectedRowIndex { get => Convert.ToInt32(SelectedRowIndexValue.Value); set => SelectedRowIndexValue.Value = value; }

        /// <summary>Drops the cached rows (plain stand-in: no rows are cached).</summary>
        public virtual void Reset() { }

        /// <summary>The cell that has the focus (the first cell until one is focused).</summary>
        public virtual CellPosition CurrentCell { get; set; } = new CellPosition();

        /// <summary>Deletes rows: the first row index and the number of rows.</summary>
        public virtual Action<int, int> DeleteAction { get; set; }

        /// <summary>Commits a new row at the given index.</summary>
        public virtual Action<ITableRow, int> NewRowCommitAction { get; set; }

        /// <summary>The rows, each read through the columns when asked.</summary>
        public virtual IList<ITableRow> RowCache
        {
            get
            {
                var rows = new List<ITableRow>();
                for (var row = 0; row < RowCount; row++) rows.Add(new Row(this, row));
                return rows;
            }
        }

        /// <summary>A row of the table: its cells by column name.</summary>
        private sealed class Row : ITableRow
        {
            private readonly LocalDataTable _table;
            private readonly int _row;

            public Row(LocalDataTable table, int row)
            {
                _table = table;
                _row = row;
            }

            public dynamic this[string column] { get => _table[_row, column]; set => _table[_row, column] = value; }
            public dynamic Values => _table.Columns.OfType<TableColumnBase>().Select(column => column.GetCell(_row)).ToList();
        }
    }

    public partial class EditableLocalDataTable : LocalDataTable
    {
        public EditableLocalDataTable(string tableName) : base(tableName) { }
    }

    public partial class SortableLocalDataTable : LocalDataTable
    {
        public SortableLocalDataTable(string tableName) : base(tableName) { }
    }

    /// <summary>The columns of a table, in order, found by name.</summary>
    public class TableColumnCollection : IEnumerable<object>
    {
        private readonly List<object> _columns = new List<object>();
        public int Count => _columns.Count;
        public void Add(object column) => _columns.Add(column);
        public TableColumnBase this[string name] => _columns.OfType<TableColumnBase>().FirstOrDefault(column => column.Name == name);
        public object this[int index] => _columns[index];
        public IEnumerator<object> GetEnumerator() => _columns.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A column of a table: it gives the cell of each row. By default the cell is the element of the column's source
    /// (a list parameter, a list of parameters, or the parameter array under ParameterKeyName, else the column's name,
    /// in its data); kinds with their own functions override GetCell and SetCell.
    /// </summary>
    public partial class TableColumnBase
    {
        private readonly object _data;
        private readonly object _source;

        protected TableColumnBase(string name, object data = null, object source = null)
        {
            Name = name;
            _data = data;
            _source = source;
        }

        public virtual bool IsVisible { get; set; } = true;
        public virtual Func<string> LabelFunction { get; set; }
        public virtual dynamic ParameterKeyName { get; set; }

        /// <summary>The column's data dictionary (given, or the one its provider gives now).</summary>
        protected IDataDictionary Data => _data as IDataDictionary ?? (_data as IUiDataProvider<IDataDictionary>)?.Data;

        /// <summary>What the column shows the rows of.</summary>
        protected virtual object Source
        {
            get
            {
                if (_source != null) return _source;
                var key = ((object)ParameterKeyName)?.ToString() ?? Name;
                var data = Data;
                return data != null && key != null && data.Contains(key) ? data[key] : null;
            }
        }

        public virtual object GetCell(int row)
        {
            switch (Source)
            {
                case IListParameter list: return ListElement.Read(list, row);
                case IParameterArray array: return row >= 0 && row < array.Size ? array[row]?.Value : null;
                case IList<IParameter> parameters: return row >= 0 && row < parameters.Count ? parameters[row]?.Value : null;
                default: return null;
            }
        }

        public virtual void SetCell(int row, object value)
        {
            switch (Source)
            {
                case IListParameter list: ListElement.Write(list, row, value); break;
                case IParameterArray array when row >= 0 && row < array.Size: array[row].Value = value; break;
                case IList<IParameter> parameters when row >= 0 && row < parameters.Count: parameters[row].Value = value; break;
            }
        }
    }

    public partial class TableResultColumn
    {
        public TableResultColumn(object name) : base(name?.ToString()) { }
        public override object GetCell(int row) => GetFunction?.Invoke(row);
    }

    public partial class TableNumericColumn : TableColumnBase
    {
        public TableNumericColumn(string name) : base(name) { }
        public override object GetCell(int row) => GetFunction?.Invoke(row);
        public override void SetCell(int row, object value) => SetFunction?.Invoke(row, value);
    }

    public partial class TableBooleanColumn : TableColumnBase
    {
        public TableBooleanColumn(string name) : base(name) { }
        public virtual Func<int, bool> GetFunction { get; set; }
        public virtual Action<int, bool> SetFunction { get; set; }
        public override object GetCell(int row) => GetFunction?.Invoke(row);
        public override void SetCell(int row, object value) => SetFunction?.Invoke(row, Convert.ToBoolean(value));
    }

    /// <summary>Columns of a list parameter's elements.</summary>
    public partial class TableListFreqParameterColumn : TableColumnBase
    {
        public TableListFreqParameterColumn(string name, object data, object list) : base(name, data, list) { }
    }

    public partial class TableListAmplitudeParameterColumn : TableColumnBase
    {
        public TableListAmplitudeParameterColumn(string name, object data, object list) : base(name, data, list) { }
    }

    public partial class TableListRelativeAmplitudeParameterColumn : TableColumnBase
    {
        public TableListRelativeAmplitudeParameterColumn(string name, object data, object list) : base(name, data, list) { }
    }

    public partial class TableListIntParameterColumn : TableColumnBase
    {
        public TableListIntParameterColumn(string name, object data, IListParameter list) : base(name, data, list) { }
    }

    public partial class TableListTimeParameterColumn : TableColumnBase
    {
        public TableListTimeParameterColumn(string name, IDataDictionary data, IListParameter list) : base(name, data, list) { }
    }

    public partial class TableListStringParameterColumn : TableColumnBase
    {
        public TableListStringParameterColumn(string name, object data, SAListParameter<string> list, Func<dynamic> labelFunction) : base(name, data, list) { }
    }

    public partial class TableListNumericParameterColumn
    {
        public TableListNumericParameterColumn(string name, object data, IListParameter list) : base(name, data, list) { }

        /// <summary>The list under the key in the data its provider gives (a new element is made by parameterCreateAction).</summary>
        public TableListNumericParameterColumn(string name, object data, IUiDataProvider<IDataDictionary> provider, string key, Func<INumericParameter> parameterCreateAction)
            : base(name, provider) => ParameterKeyName = key;

        public TableListNumericParameterColumn(string name, object data, object list, Func<dynamic> parameterCreateAction) : base(name, data, list) => ParameterCreateAction = parameterCreateAction;
    }

    /// <summary>Columns of the elements of a parameter array of the data (under ParameterKeyName, else the column's name).</summary>
    public partial class TableNumericViewParameterArrayColumn : TableColumnBase
    {
        public TableNumericViewParameterArrayColumn(string name, object data) : base(name, data) { }
    }

    public partial class TableNumericViewFreqParameterArrayColumn : TableColumnBase
    {
        public TableNumericViewFreqParameterArrayColumn(string name, object data) : base(name, data) { }
    }

    public partial class TableOnOffViewParameterArrayColumn : TableColumnBase
    {
        public TableOnOffViewParameterArrayColumn(string name, object data) : base(name, data) { }
    }

    public partial class TableEnumViewParameterArrayColumn : TableColumnBase
    {
        public TableEnumViewParameterArrayColumn(string name, object data) : base(name, data) { }
    }

    public partial class TableBooleanViewParameterArrayColumn : TableColumnBase
    {
        public TableBooleanViewParameterArrayColumn(string name, object data) : base(name, data) { }
    }

    public partial class TableEnumViewParameterColumn : TableColumnBase
    {
        public TableEnumViewParameterColumn(string name, object data) : base(name, data) { }
    }

    /// <summary>Columns of a list of parameters, one per row.</summary>
    public partial class TableNumericViewParameterListColumn : TableColumnBase
    {
        public TableNumericViewParameterListColumn(string name, List<IParameter> parameters) : base(name, null, parameters) { }
    }

    public partial class TableOnOffViewParameterListColumn : TableColumnBase
    {
        public TableOnOffViewParameterListColumn(string name, List<IParameter> parameters) : base(name, null, parameters) { }
    }

    /// <summary>
    /// A column whose cells are view values: the one its cell function gives for a row, the value under the row's key
    /// in the given values, or the row's value of a given list. Its cell is that view value's value.
    /// </summary>
    public partial class ViewValueWrapperColumnBase : TableColumnBase
    {
        private readonly object _values;
        private readonly object[] _keys;

        protected ViewValueWrapperColumnBase(string name, object values = null, object[] keys = null) : base(name)
        {
            _values = values;
            _keys = keys ?? new object[0];
        }

        /// <summary>How the cell of each row shows.</summary>
        public virtual Func<int, VisibilityType> CellVisibilityFunction { get; set; }

        /// <summary>The function that gives the view value of a row.</summary>
        protected virtual Func<dynamic, dynamic> CellFunction => null;

        /// <summary>The view value of a row.</summary>
        public virtual IViewValue CellValue(int row)
        {
            if (CellFunction != null) return CellFunction(row) as IViewValue;
            if (_values is Values values) return row >= 0 && row < _keys.Length ? values[_keys[row]?.ToString()] : null;
            if (_values is IList<IViewValue> list) return row >= 0 && row < list.Count ? list[row] : null;
            return _values as IViewValue;
        }

        public override object GetCell(int row) => CellValue(row)?.Value;

        public override void SetCell(int row, object value)
        {
            var cell = CellValue(row);
            if (cell != null) cell.Value = value;
        }
    }

    public partial class ViewValueWrapperColumn : ViewValueWrapperColumnBase
    {
        public ViewValueWrapperColumn(string name, object values = null, params object[] keys) : base(name, values, keys) { }
        protected override Func<dynamic, dynamic> CellFunction => CellGetter?.ViewValueGetFunc;
    }

    public partial class ViewValueTableColumn : ViewValueWrapperColumnBase
    {
        public ViewValueTableColumn(string name) : base(name) { }
        protected override Func<dynamic, dynamic> CellFunction => GetViewValueFunc;
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The host's extended local table: the project holds it as a LocalDataTable, so it derives from one.</summary>
    public partial class LocalDataTableEx : LocalDataTable
    {
        private ValueModifier<LocalDataTableEx> _modifier;
        public LocalDataTableEx(string tableName) : base(tableName) { }
        public virtual ValueModifier<LocalDataTableEx> Modifier { get => _modifier ?? (_modifier = new ValueModifier<LocalDataTableEx>()); set => _modifier = value; }
    }
}

namespace Agilent.SA.InstInterfaces
{
    using System;
    using Keysight.XFramework.Presentation;

    public partial class NumericViewValueWrapperColumn : ViewValueWrapperColumnBase
    {
        public NumericViewValueWrapperColumn(string name, object values = null, params object[] keys) : base(name, values, keys) { }
        protected override Func<dynamic, dynamic> CellFunction => CellGetter?.ViewValueGetFunc;
    }

    public partial class EnumViewValueWrapperColumn : ViewValueWrapperColumnBase
    {
        public EnumViewValueWrapperColumn(string name, object values = null, params object[] keys) : base(name, values, keys) { }
        public EnumViewValueWrapperColumn(string name, Func<dynamic, dynamic> cellFunction) : base(name) => CellGetter = new SimpleCellGetter<Keysight.XFramework.Common.IEnumViewValue>(cellFunction);
        protected override Func<dynamic, dynamic> CellFunction => CellGetter?.ViewValueGetFunc;
    }

    public partial class SimpleCellGetter<T0>
    {
        public SimpleCellGetter(Func<dynamic, dynamic> viewValueGetFunc) => ViewValueGetFunc = viewValueGetFunc;
    }
}

namespace Keysight.SA.Data
{
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>A column of a parameter array's elements, each shown through a cell view value (CreateCellViewValue).</summary>
    public partial class TableViewParameterArrayColumn : TableColumnBase
    {
        public TableViewParameterArrayColumn(string name, IDataDictionary dataDictionary) : base(name, dataDictionary) { }

        public override object GetCell(int row) => CreateCellViewValue(row) is CellViewValue cell ? cell.ViewValue?.Value : base.GetCell(row);
    }

    /// <summary>The cell of a table column: a view value shown in the column.</summary>
    public partial class CellViewValue
    {
        public CellViewValue(object column, object viewValue)
        {
            Column = column;
            ViewValue = viewValue as IViewValue;
        }

        public virtual object Column { get; }
        public virtual IViewValue ViewValue { get; }
    }

    public partial class EnumCellViewValue
    {
        public EnumCellViewValue(object column, object viewValue) : base(column, viewValue) { }
    }
}
