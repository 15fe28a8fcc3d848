// Hand-written plain stand-ins (part Params): the engine's parameter family (parameters, parameter arrays, data
// objects, the data dictionary, UI data providers), typed from the project's calls. A parameter stores its value
// and raises its events when the value is set; an array is a list of such parameters; the data dictionary stores
// objects by key. Availability checks answer "not available".
namespace Keysight.SA.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>An object of the engine's data dictionary that holds a value.</summary>
    public partial interface IDataObject
    {
        object Value { get; set; }
    }

    /// <summary>A named engine setting or result.</summary>
    public partial interface IParameter : IDataObject
    {
        string Key { get; }
        string DisplayName { get; }
        bool Enabled { get; set; }
        string FormattedValue { get; set; }
        event EventHandler ValueChanged;
        event EventHandler AfterValueChanged;
    }

    /// <summary>A parameter whose value has the type T.</summary>
    public partial interface IParameter<T> : IParameter
    {
        new T Value { get; set; }
    }

    /// <summary>A parameter shown with a unit suffix.</summary>
    public partial interface INumericParameter : IParameter
    {
        string FormattedValueSuffix { get; set; }
    }

    public partial interface IDoubleParameter : INumericParameter, IParameter<double>
    {
        new string Key { get; set; }
        double DefaultValue { get; set; }
        double PreviousValue { get; }
        double MinValue { get; }
        double MaxValue { get; }
        string FormatString { get; set; }
        string FormatValue(string formatter);
    }

    public partial interface IFrequencyParameter : IDoubleParameter
    {
        object Accuracy { get; set; }
        Keysight.Ccl.Api.UI.Precision Precision { get; set; }
    }

    public partial interface IAmplitudeParameter : IDoubleParameter
    {
        IAmplitudeUnitParameter AmplitudeUnit { get; }
        AntennaAmplitudeUnit InternalUnit { get; set; }
        double GetValue(AntennaAmplitudeUnit unit);
    }

    public partial interface IRelativeAmplitudeParameter : IDoubleParameter
    {
    }

    public partial interface ITimeParameter : IDoubleParameter
    {
    }

    public partial interface ITimeFreqParameter : IDoubleParameter
    {
        TimeFrequencyUnit InternalUnit { get; set; }
        Keysight.Ccl.Api.UI.Precision FrequencyPrecision { get; set; }
    }

    public partial interface IImpedanceParameter : IDoubleParameter
    {
        void Preset();
    }

    public partial interface IIntParameter : INumericParameter, IParameter<int>
    {
        new string Key { get; set; }
        int DefaultValue { get; set; }
        int PreviousValue { get; }
        int MinValue { get; }
        int MaxValue { get; }
    }

    public partial interface IBooleanParameter : IParameter<bool>
    {
        new string Key { get; set; }
        bool DefaultValue { get; set; }
        bool PreviousValue { get; }
        string DisabledErrorMessage { get; set; }
        event EventHandler DataTouched;
    }

    /// <summary>A parameter whose value is one member of an enumeration.</summary>
    public partial interface IEnumParameter : IParameter
    {
        new string Key { get; set; }
        object DefaultValue { get; set; }
        object PreviousValue { get; }
        EnumMemberInfoHashtable Members { get; }
        EnumMemberInfo GetEnumMemberInfo(object value);
        bool Is11ax();
    }

    public partial interface IEnumParameter<T> : IEnumParameter, IParameter<T>
    {
        new T DefaultValue { get; set; }
    }

    public partial interface IAmplitudeUnitParameter : IEnumParameter<AntennaAmplitudeUnit>
    {
        void Preset();
    }

    /// <summary>
    /// A parameter whose value is a list of values of one element parameter (the engine's list value; left
    /// dynamic here, as the list value types are not typed).
    /// </summary>
    public partial interface IListParameter : IParameter
    {
        new dynamic Value { get; set; }
        IParameter ElementType { get; }
        dynamic DefaultValue { get; }
    }

    public partial interface ISupportedInputParameter : IParameter
    {
        bool SupportsBBIQ { get; }
    }

    /// <summary>An indexed array of parameters of one kind.</summary>
    public partial interface IParameterArray : IEnumerable<IParameter>
    {
        IParameter this[int index] { get; }
        string Key { get; }
        int Size { get; set; }
    }

    public partial interface IDoubleParameterArray : INumericParameterArray
    {
        new IDoubleParameter this[int index] { get; }
    }

    public partial interface IFrequencyParameterArray : IDoubleParameterArray
    {
        new IFrequencyParameter this[int index] { get; }
    }

    public partial interface IAmplitudeParameterArray : IDoubleParameterArray
    {
        new IAmplitudeParameter this[int index] { get; }
    }

    public partial interface ITimeParameterArray : IDoubleParameterArray
    {
        new ITimeParameter this[int index] { get; }
    }

    public partial interface IMarkerYParameterArray : IDoubleParameterArray
    {
        new IMarkerYParameter this[int index] { get; }
    }

    public partial interface IIntParameterArray : INumericParameterArray
    {
        new IIntParameter this[int index] { get; }
    }

    public partial interface IBooleanParameterArray : IParameterArray
    {
        new IBooleanParameter this[int index] { get; }
        IList<IBooleanParameter> Value { get; }
    }

    public partial interface IEnumParameterArray : IParameterArray
    {
        new IEnumParameter this[int index] { get; }
        int FindIndex(object parameter);
    }

    public partial interface IEnumParameterArray<T> : IEnumParameterArray
    {
        new IEnumParameter<T> this[int index] { get; }
    }

    public partial interface IListParameterArray : IParameterArray
    {
        new IListParameter this[int index] { get; }
        IList<IListParameter> Value { get; }
    }

    /// <summary>
    /// An object of the engine's data dictionary (plain stand-in: it keeps its key and an object value; the
    /// parameters below store a typed value in its place).
    /// </summary>
    public partial class DataObject : IDataObject
    {
        private object _data;
        public virtual string Key { get; set; }
        object IDataObject.Value { get => GetData(); set => SetData(value); }
        protected virtual object GetData() => _data;
        protected virtual void SetData(object value) => _data = value;
    }

    /// <summary>
    /// The plain parameter: it stores its value (starting at the type's default) and, when the value is set,
    /// raises DataTouched, then ValueChanged and AfterValueChanged if the value changed. Its formatted value is
    /// the value as text, or the text it was last given (until the value is set again).
    /// </summary>
    public partial class DataParameter<T> : DataObject, IParameter<T>
    {
        private T _value;
        private string _formattedValue;

        public virtual T Value
        {
            get => _value;
            set
            {
                var changed = !EqualityComparer<T>.Default.Equals(_value, value);
                PreviousValue = _value;
                _value = value;
                _formattedValue = null;
                DataTouched?.Invoke(this, EventArgs.Empty);
                if (changed)
                {
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    AfterValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public virtual T DefaultValue { get; set; }
        public virtual T PreviousValue { get; protected set; }
        public virtual string DisplayName { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual string DisabledErrorMessage { get; set; }
        public virtual string FormattedValueSuffix { get; set; }
        public virtual string FormattedValue { get => _formattedValue ?? FormatText(); set => _formattedValue = value; }
        public virtual int SaveRecallType { get; set; }
        public event EventHandler ValueChanged;
        public event EventHandler AfterValueChanged;
        public event EventHandler DataTouched;

        /// <summary>The value as text, with the suffix.</summary>
        protected virtual string FormatText() => Convert.ToString(Value, CultureInfo.InvariantCulture) + FormattedValueSuffix;

        /// <summary>Sets the value back to the default value.</summary>
        public virtual void Preset() => Value = DefaultValue;

        protected override object GetData() => Value;
        protected override void SetData(object value) => Value = To<T>(value);

        /// <summary>The value as a T: itself, an enum member of its number, or a converted number.</summary>
        protected static TV To<TV>(object value)
        {
            if (value is TV typed) return typed;
            if (value == null) return default(TV);
            var type = Nullable.GetUnderlyingType(typeof(TV)) ?? typeof(TV);
            if (type.IsEnum) return (TV)Enum.ToObject(type, value);
            return (TV)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A plain parameter of double value with a range and a format.</summary>
    public partial class DoubleParameter : Parameter<SANumericUIAdapter>, IDoubleParameter
    {
        public virtual double MinValue { get; set; }
        public virtual double MaxValue { get; set; }
        public virtual bool NanAllowed { get; set; }
        public virtual string FormatString { get; set; }
        public virtual object Accuracy { get; set; }
        public virtual Keysight.Ccl.Api.UI.Precision Precision { get; set; }
        protected override string FormatText() => FormatString != null ? FormatValue(FormatString) : base.FormatText();

        /// <summary>The value formatted with a composite format ("{0:A4}Hz" gives 4 significant digits).</summary>
        public virtual string FormatValue(string formatter)
        {
            var format = Regex.Replace(formatter ?? "{0}", @"\{0:A(\d*)\}", "{0:G$1}");
            return string.Format(CultureInfo.InvariantCulture, format, Value) + FormattedValueSuffix;
        }
    }

    public partial class FrequencyParameter : DoubleParameter, IFrequencyParameter
    {
        public virtual bool DefaultEnableState { get; set; }
    }

    public partial class RelativeAmplitudeParameter : DoubleParameter, IRelativeAmplitudeParameter
    {
    }

    /// <summary>A plain amplitude parameter (it stores its value in its internal unit and converts none).</summary>
    public partial class AmplitudeParameter : AmplitudeParameterBase, IAmplitudeParameter
    {
    }

    public partial class BooleanParameter : DataParameter<bool>, IBooleanParameter
    {
    }

    /// <summary>A plain enum parameter: its members are the enum type's members, all enabled.</summary>
    public partial class EnumParameter : DataParameter<object>, IEnumParameter
    {
        public EnumParameter() : this(null) { }
        public EnumParameter(Type enumType) : this(enumType, true, null) { }
        public EnumParameter(object enumType, bool saveable) : this(enumType as Type, saveable, null) { }

        public EnumParameter(Type enumType, bool saveable, object displayNameDelegate)
        {
            Members = EnumMemberInfoHashtable.Of(enumType);
            Value = enumType != null && enumType.IsEnum ? Activator.CreateInstance(enumType) : 0;
        }

        public virtual EnumMemberInfoHashtable Members { get; }
        public virtual EnumMemberInfo GetEnumMemberInfo(object value) => Members[value];
        public virtual bool Is11ax() => Convert.ToString(Value, CultureInfo.InvariantCulture).Contains("11ax");
    }

    /// <summary>A plain list parameter: it stores the list value it is given (an empty list until then).</summary>
    public partial class ListParameter : DataParameter<object>, IListParameter, IParameter<Keysight.Ccl.Api.UI.ListValue>
    {
        public ListParameter() : this(new object[0]) { }
        protected ListParameter(Array empty) => base.Value = new Keysight.Ccl.Api.UI.ListValue(empty);

        public new virtual dynamic Value { get => base.Value; set => base.Value = (object)value; }
        public virtual IParameter ElementType { get; set; }
        public virtual int MaxLength { get; set; }
        dynamic IListParameter.DefaultValue => DefaultValue;
        Keysight.Ccl.Api.UI.ListValue IParameter<Keysight.Ccl.Api.UI.ListValue>.Value { get => base.Value as Keysight.Ccl.Api.UI.ListValue; set => base.Value = value; }
    }

    /// <summary>A plain list parameter of elements of type T: it holds an empty SA list value of T until it is given one.</summary>
    public partial class SAListParameter<T> : ListParameter
    {
        public SAListParameter() : base(new T[0]) => Value = new SAListValue<T>();
    }

    /// <summary>An action object of the engine's data dictionary (so a missing one is made like a parameter).</summary>
    public partial class ImmediateAction : DataObject
    {
    }

    /// <summary>The inputs the instrument supports (plain stand-in: baseband IQ is not available).</summary>
    public partial class SupportedInputParameter : DataParameter<object>, ISupportedInputParameter
    {
        public virtual bool SupportsBBIQ => false;
    }

    /// <summary>
    /// The plain parameter array: a list of parameters of one kind; Size sets the count, and an index past the
    /// end adds plain parameters up to it (as the data dictionary makes a missing parameter).
    /// </summary>
    public partial class ParameterArray<T> : DataObject, IParameterArray where T : class, IParameter
    {
        private readonly List<T> _items = new List<T>();
        private readonly Func<T> _create;

        public ParameterArray(Func<T> create) => _create = create;

        public virtual T this[int index]
        {
            get
            {
                if (index >= _items.Count) Size = index + 1;
                return _items[index];
            }
        }

        public virtual int Size
        {
            get => _items.Count;
            set
            {
                while (_items.Count < value) _items.Add(_create());
                if (_items.Count > value) _items.RemoveRange(value, _items.Count - value);
            }
        }

        public virtual IList<T> Value => _items;
        public virtual int FindIndex(object parameter) => _items.IndexOf(parameter as T);
        public IEnumerator<IParameter> GetEnumerator() => _items.Cast<IParameter>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        IParameter IParameterArray.this[int index] => this[index];
        protected override object GetData() => _items;
    }

    public partial class BooleanParameterArray : ParameterArray<IBooleanParameter>, IBooleanParameterArray
    {
        public BooleanParameterArray() : base(() => new BooleanParameter()) { }
    }

    public partial class DoubleParameterArray : ParameterArray<IDoubleParameter>, IDoubleParameterArray
    {
        public DoubleParameterArray() : base(() => new DoubleParameter()) { }
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class IntParameterArray : ParameterArray<IIntParameter>, IIntParameterArray
    {
        public IntParameterArray() : base(() => new IntParameter()) { }
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class TimeParameterArray : ParameterArray<ITimeParameter>, ITimeParameterArray
    {
        public TimeParameterArray() : base(() => new TimeParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class MarkerYParameterArray : ParameterArray<IMarkerYParameter>, IMarkerYParameterArray
    {
        public MarkerYParameterArray() : base(() => new MarkerYParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class SAListParameterArray<T> : ParameterArray<SAListParameter<T>>, IListParameterArray
    {
        public SAListParameterArray() : base(() => new SAListParameter<T>()) { }
        IListParameter IListParameterArray.this[int index] => this[index];
        IList<IListParameter> IListParameterArray.Value => Value.Cast<IListParameter>().ToList();
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>The members of an enum parameter by value: each an EnumMemberInfo.</summary>
    public partial class EnumMemberInfoHashtable : Hashtable
    {
        public new virtual EnumMemberInfo this[object key] { get => key == null ? null : base[key] as EnumMemberInfo; set => base[key] = value; }

        /// <summary>Adds a member with this value, enabled or not.</summary>
        public virtual void AddMember(object value, bool enabled)
        {
            base[value] = new EnumMemberInfo { EnumValue = value, Value = value, DisplayName = value.ToString(), SCPIString = value.ToString(), Enabled = enabled, IsEnabled = enabled, IsVisible = true };
        }

        /// <summary>The members, in the order of their values.</summary>
        public virtual IEnumerable<EnumMemberInfo> GetEnumMemberInfo() => Values.OfType<EnumMemberInfo>().OrderBy(m => m.EnumValue as IComparable);

        /// <summary>The members of an enum type, all enabled (none for a type that is no enum).</summary>
        public static EnumMemberInfoHashtable Of(Type enumType)
        {
            var members = new EnumMemberInfoHashtable();
            if (enumType != null && enumType.IsEnum)
            {
                foreach (var value in Enum.GetValues(enumType)) members.AddMember(value, true);
            }
            return members;
        }
    }

    /// <summary>A parameter of double value shown through the UI adapter T0.</summary>
    public partial class Parameter<T0> : DataParameter<double>
    {
    }

    public partial class TimeParameter : DoubleParameter, ITimeParameter
    {
    }

    public partial class TimeFreqParameter : DoubleParameter, ITimeFreqParameter
    {
        public virtual TimeFrequencyUnit InternalUnit { get; set; }
        public virtual Keysight.Ccl.Api.UI.Precision FrequencyPrecision { get; set; }
    }

    public partial class ImpedanceParameter : DoubleParameter, IImpedanceParameter
    {
    }

    public partial class TemperatureParameter : DoubleParameter, ITemperatureParameter
    {
    }

    public partial class SwitchableParameter : DoubleParameter, ISwitchableParameter
    {
        public virtual int ActiveParameterIndex { get; set; }
    }

    /// <summary>The common part of the amplitude parameters: the unit and the impedance they are shown in.</summary>
    public partial class AmplitudeParameterBase : DoubleParameter
    {
        public virtual IAmplitudeUnitParameter AmplitudeUnit { get; set; } = new AmplitudeUnitParameter();
        public virtual IImpedanceParameter Impedance { get; set; } = new ImpedanceParameter();
        public virtual AntennaAmplitudeUnit InternalUnit { get; set; }

        /// <summary>The value in a unit (plain stand-in: no unit conversion; the stored value).</summary>
        public virtual double GetValue(AntennaAmplitudeUnit unit) => Value;
    }

    public partial class MarkerYParameter : AmplitudeParameterBase, IMarkerYParameter
    {
        public virtual bool NoUnitTranslation { get; set; }
    }

    public partial class IntParameter : DataParameter<int>, IIntParameter
    {
        public virtual int MinValue { get; set; }
        public virtual int MaxValue { get; set; }
    }

    public partial class Int64Parameter : DataParameter<long>
    {
    }

    public partial class StringParameter : DataParameter<string>, IStringParameter
    {
    }

    public partial class DateParameter : DataParameter<DateTime>
    {
    }

    /// <summary>A plain enum parameter of the enum type T0: its members are T0's members, all enabled.</summary>
    public partial class EnumParameter<T0> : DataParameter<T0>, IEnumParameter<T0>
    {
        public EnumParameter() : this(true, null) { }
        public EnumParameter(bool saveable) : this(saveable, null) { }
        public EnumParameter(bool saveable, object displayNameDelegate) => Members = EnumMemberInfoHashtable.Of(typeof(T0));

        public virtual EnumMemberInfoHashtable Members { get; }
        public virtual EnumMemberInfo GetEnumMemberInfo(object value) => Members[value];
        public virtual bool Is11ax() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture).Contains("11ax");
        object IEnumParameter.DefaultValue { get => DefaultValue; set => DefaultValue = To<T0>(value); }
        object IEnumParameter.PreviousValue => PreviousValue;
    }

    public partial class OnOffParameter : EnumParameter<OnOffValue>, IOnOffParameter
    {
    }

    public partial class AmplitudeUnitParameter : EnumParameter<AntennaAmplitudeUnit>, IAmplitudeUnitParameter
    {
        public AmplitudeUnitParameter() { }
        public AmplitudeUnitParameter(object owner) { }
    }

    public partial class ExpRepeatParameter : EnumParameter<ExpRepeatParameter.ExpRepeat>, IExpRepeatParameter
    {
        /// <summary>How the averages are kept: an exponential average, or repeated blocks.</summary>
        public enum ExpRepeat
        {
            Exponential = 0,
            Repeat = 1,
        }
    }

    public partial class NativeSingleListParameter : ListParameter
    {
    }

    public partial interface IMarkerYParameter : IAmplitudeParameter
    {
        new IAmplitudeUnitParameter AmplitudeUnit { get; set; }
        IImpedanceParameter Impedance { get; set; }
        bool NoUnitTranslation { get; set; }
    }

    public partial interface IOnOffParameter : IEnumParameter<OnOffValue>
    {
        new OnOffValue DefaultValue { get; set; }
    }

    public partial interface IExpRepeatParameter : IEnumParameter<ExpRepeatParameter.ExpRepeat>
    {
    }

    public partial interface IStringParameter : IParameter<string>
    {
    }

    public partial interface ISwitchableParameter : IDoubleParameter
    {
        int ActiveParameterIndex { get; set; }
    }

    public partial interface ITemperatureParameter : IDoubleParameter
    {
    }

    public partial interface ITimeOfDayParameter : IParameter
    {
    }

    public partial interface IQuantityParameter : IParameter
    {
    }

    public partial interface INumericParameterArray : IParameterArray
    {
        new INumericParameter this[int index] { get; }
    }

    public partial interface IRelativeAmplitudeParameterArray : IDoubleParameterArray
    {
        new IRelativeAmplitudeParameter this[int index] { get; }
    }

    public partial interface ITimeFreqParameterArray : IDoubleParameterArray
    {
        new ITimeFreqParameter this[int index] { get; }
    }

    public partial interface ISwitchableParameterArray : IDoubleParameterArray
    {
        new ISwitchableParameter this[int index] { get; }
    }

    public partial interface IStringParameterArray : IParameterArray
    {
        new IStringParameter this[int index] { get; }
    }

    /// <summary>A plain array of parameters of any kind (its elements are object-valued parameters).</summary>
    public partial class ParameterArray : ParameterArray<IParameter>
    {
        public ParameterArray() : base(() => new DataParameter<object>()) { }
    }

    public partial class EnumParameterArray : ParameterArray<IEnumParameter>, IEnumParameterArray
    {
        public EnumParameterArray() : base(() => new EnumParameter()) { }
        public virtual EnumMemberInfoHashtable Members => Size > 0 ? this[0].Members : new EnumMemberInfoHashtable();
    }

    public partial class EnumParameterArray<T0> : ParameterArray<IEnumParameter<T0>>, IEnumParameterArray<T0>
    {
        public EnumParameterArray() : base(() => new EnumParameter<T0>()) { }
        IEnumParameter IEnumParameterArray.this[int index] => this[index];
    }

    public partial class FrequencyParameterArray : ParameterArray<IFrequencyParameter>, IFrequencyParameterArray
    {
        public FrequencyParameterArray() : base(() => new FrequencyParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class ExtendedFrequencyParameterArray : FrequencyParameterArray
    {
    }

    public partial class AmplitudeParameterArray : ParameterArray<IAmplitudeParameter>, IAmplitudeParameterArray
    {
        public AmplitudeParameterArray() : base(() => new AmplitudeParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class RelativeAmplitudeParameterArray : ParameterArray<IRelativeAmplitudeParameter>, IRelativeAmplitudeParameterArray
    {
        public RelativeAmplitudeParameterArray() : base(() => new RelativeAmplitudeParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class TimeFreqParameterArray : ParameterArray<ITimeFreqParameter>, ITimeFreqParameterArray
    {
        public TimeFreqParameterArray() : base(() => new TimeFreqParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class SwitchableParameterArray : ParameterArray<ISwitchableParameter>, ISwitchableParameterArray
    {
        public SwitchableParameterArray() : base(() => new SwitchableParameter()) { }
        IDoubleParameter IDoubleParameterArray.this[int index] => this[index];
        INumericParameter INumericParameterArray.this[int index] => this[index];
    }

    public partial class StringParameterArray : ParameterArray<IStringParameter>, IStringParameterArray
    {
        public StringParameterArray() : base(() => new StringParameter()) { }
    }

    public partial class ListParameterArray : ParameterArray<IListParameter>, IListParameterArray
    {
        public ListParameterArray() : base(() => new ListParameter()) { }
    }

    public partial class BBIQGainRangeDBmParameter
    {
        /// <summary>The reference impedance of the baseband IQ gain ranges (plain stand-in: a plain impedance parameter).</summary>
        public static IImpedanceParameter BbiqReferenceZ { get; set; } = new ImpedanceParameter();
    }

    public partial class ADemodResultUtils
    {
        /// <summary>Converts the AF spectrum trace to the display unit (plain stand-in: the trace is left as it is).</summary>
        public static void GetAfSpectrumTraceToDisplay(Agilent.SA.Types.DemodType demodType, Agilent.SA.InstInterfaces.IDataDictionary data, ref SAListParameter<float> afSpectrumY) { }
    }

    /// <summary>A provider of one fixed index.</summary>
    public partial class SimpleUiIndexProvider : Agilent.SA.InstInterfaces.IUiDataProvider<int>
    {
        public SimpleUiIndexProvider(int index) => Data = index;
        public virtual int Data { get; }
        public virtual dynamic CurrentCc => null;
        public virtual void Attach(EventHandler handler, object context) { }
        public virtual void Detach(EventHandler handler) { }
    }

    /// <summary>
    /// The plain data dictionary: it stores objects by key, and starts with what the stand-in engine puts in every
    /// measurement's dictionary (StandInEngine). SafeGet of a missing key makes a plain parameter of
    /// the asked kind under that key (a parameter interface or class of the family) or, asked for a data
    /// dictionary, a plain child dictionary; for any other type it gives the type's default. A parameter it made for
    /// a looser kind (an untyped array) is made again when a stricter kind of it is asked.
    /// </summary>
    public partial class DataDictionary : Agilent.SA.Data.IDataDictionary
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        /// <summary>The kind asked for each parameter that SafeGet made plain (a stored parameter is not in it).</summary>
        private readonly Dictionary<string, Type> _madeAs = new Dictionary<string, Type>();

        public DataDictionary(string name)
        {
            Name = name;
            StandInEngine.Seed(this);
        }

        public virtual string Name { get; }
        public virtual Agilent.SA.InstInterfaces.IDataDictionary Parent { get; set; }

        /// <summary>The object under the key; a data object stored without a key takes this one.</summary>
        public virtual object this[string key]
        {
            get => key != null && _items.TryGetValue(key, out var item) ? item : null;
            set
            {
                if (value is DataObject data && data.Key == null) data.Key = key;
                _items[key] = value;
                _madeAs.Remove(key);
            }
        }

        public virtual void Add(string key, object value) => _items.Add(key, value);
        public virtual bool Contains(string key) => key != null && _items.ContainsKey(key);
        public virtual object SafeGet(string key) => this[key];
        public virtual T SafeGetIfExists<T>(string key) => this[key] is T item ? item : default(T);

        public virtual T SafeGet<T>(string key)
        {
            var item = this[key];
            if (item is T found) return found;
            if (key == null) return default(T);
            if (item != null)
            {
                // A parameter made plain for a looser kind (an untyped array, a bare parameter) gives way to
                // one of the kind asked now, when that one is also of the kind first asked.
                var remade = _madeAs.TryGetValue(key, out var firstKind) ? MakeParameter(typeof(T)) : null;
                if (remade == null || !firstKind.IsInstanceOfType(remade)) return default(T);
                if (item is IParameterArray array && remade is IParameterArray stricter) stricter.Size = array.Size;
                remade.Key = key;
                _items[key] = remade;
                _madeAs[key] = typeof(T);
                return (T)(object)remade;
            }
            if (typeof(Agilent.SA.InstInterfaces.IDataDictionary).IsAssignableFrom(typeof(T)) && typeof(T).IsAssignableFrom(typeof(DataDictionary)))
            {
                // A missing child dictionary (a result set) is made plain and empty of results.
                var child = new DataDictionary(key) { Parent = this };
                _items[key] = child;
                return (T)(object)child;
            }
            var made = MakeParameter(typeof(T));
            if (made == null) return default(T);
            made.Key = key;
            _items[key] = made;
            _madeAs[key] = typeof(T);
            return (T)(object)made;
        }

        /// <summary>The value of the parameter under the key, or the object under it when that is a T.</summary>
        public virtual T SafeGetValue<T>(string key)
        {
            var item = this[key];
            if (item is T found) return found;
            return item is IDataObject data && data.Value is T value ? value : default(T);
        }

        public virtual void AllChangesCommitted() { }
        public virtual bool ExtTriggerPulseSetAvailable() => false;
        public virtual bool ZeroSpanDelayCompAvailable() => false;
        public virtual void ModifyList(object list, Action<dynamic> modify) => modify(list is string key ? this[key] : list);

        /// <summary>
        /// A plain parameter of the family for this type: the class itself, or for an interface IX (IX&lt;T&gt;) the
        /// class X (X&lt;T&gt;) of the family; null for any other type.
        /// </summary>
        public static DataObject MakeParameter(Type type)
        {
            if (!type.IsInterface)
            {
                return typeof(DataObject).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
                    ? (DataObject)Activator.CreateInstance(type) : null;
            }
            if (type == typeof(IParameter) || type == typeof(IDataObject)) return new DataParameter<object>();
            if (type == typeof(INumericParameter)) return new DoubleParameter();
            if (type == typeof(INumericParameterArray)) return new DoubleParameterArray();
            var definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            if (definition == typeof(IParameter<>)) return MakeParameter(typeof(DataParameter<>).MakeGenericType(type.GetGenericArguments()));
            var name = definition.Name.Substring(1);
            foreach (var ns in new[] { "Keysight.SA.Data.", "Keysight.XFramework.Presentation." })
            {
                var kind = typeof(DataDictionary).Assembly.GetType(ns + name);
                if (kind != null && type.IsGenericType) kind = kind.MakeGenericType(type.GetGenericArguments());
                if (kind != null && type.IsAssignableFrom(kind)) return MakeParameter(kind);
            }
            return null;
        }
    }
}

namespace Agilent.SA.Application.ResourceCatalog
{
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;

    /// <summary>
    /// The parameters of a data dictionary under the names a key map gives the view keys (a key the map lacks
    /// names its parameter itself).
    /// </summary>
    public partial class MappedParameter
    {
        private readonly IDataDictionary _data;
        private readonly IDictionary<string, string> _keyMap;
        private readonly ValuesInfo _info;

        public MappedParameter(IDataDictionary data, ValuesInfo info) : this(data, info?.KeyMap) => _info = info;

        public MappedParameter(IDataDictionary data, IDictionary<string, string> keyMap)
        {
            _data = data;
            _keyMap = keyMap;
        }

        /// <summary>Whether the key map has the key.</summary>
        public virtual bool ItemExists(string key) => key != null && _keyMap != null && _keyMap.ContainsKey(key);

        /// <summary>Whether the key map has the key and the values info a list of enum members for it.</summary>
        public virtual bool ItemExistsEnumTypeList(string key) => ItemExists(key) && _info != null && _info.EnumTypeLists.ContainsKey(key);

        /// <summary>Whether the key map has the key and the values info a dictionary of enum members for it.</summary>
        public virtual bool ItemExistsEnumTypeDictionary(string key) => ItemExists(key) && _info != null && _info.EnumTypeDictionary.ContainsKey(key);

        public virtual IParameter GetParameter(string key) => _data.SafeGet<IParameter>(Name(key));

        public virtual IParameterArray GetParameterArray(string key) => _data.SafeGet<IParameterArray>(Name(key));

        private string Name(string key) => ItemExists(key) ? _keyMap[key] : key;
    }
}

namespace Agilent.SA.InstInterfaces
{
    using System;

    /// <summary>
    /// Plain stand-in for the engine's platform database, the table of the instrument's hardware and licences read
    /// by key. With no instrument here every option and licence reads as absent (false), sizes as 0, lists as empty
    /// (but the FFT widths, the hardware list the code indexes: the widths the project names, up to 10 MHz).
    /// Keys are compared as strings.
    /// </summary>
    public class PlatformDatabase : System.Collections.Hashtable
    {
        private static readonly string[] Flags =
        {
            "AlignmentDataAvailable", "ARef4800Avail", "AttenAvailable", "AuxWBDIFAvailable", "DigBusWidebandAvail",
            "Electrical Atten", "EMCSupportAvail", "External2 Trigger Available", "External3 Trigger Available",
            "External4 Trigger Available", "ExtMpaGpsRfioSwitchAvailable", "FreqRefSourcesAvail", "GateSourceVideoAvail",
            "HighPowerRFIOAvailable", "IFInputOutput1Available", "IFInputOutput2Available", "IFInputOutputAvailable",
            "IsIfioAsRfio", "LINE_TRIGGER_AVAILABLE", "PreselHwExists", "PxiBackplaneTriggerAvailable",
            "RF Preselector Avail", "RFInput2_75ohm_Available", "RFInput2mmWaveAvailable", "RFInputACCoupling", "RFInputDCCoupling",
            "RFInputHeadA1Available", "RFInputHeadA2Available", "RFInputHeadA3Available", "RFInputHeadB1Available",
            "RFInputHeadB2Available", "RFInputHeadB3Available", "RFInputPowerRangingExists", "RFIOAvailable", "RFIOFDAvailable", "RFIOHDAvailable",
            "RFOutputHeadA1Available", "RFOutputHeadA2Available", "RFOutputHeadA3Available", "RFOutputHeadB1Available",
            "RFOutputHeadB2Available", "RFOutputHeadB3Available", "SignalSourceAvailable", "SingleAttenuator",
            "SourceModulationAMAvailable", "SourceModulationFMAvailable", "SourceModulationPMAvailable",
            "SteppedBucketsAvailable", "SteppedTgAvailable", "SupportPeakToMeanRatioSet", "SweptTgAvailable",
            "WBDIFAvailable", "WideZerospanAvailable", "WLAN11ahLicense", "WLAN11nLicense", "ZeroSpanAvailable",
        };

        public PlatformDatabase()
        {
            foreach (var flag in Flags) base[flag] = false;
            foreach (var size in new[] { "HyraxBand7StartFreq", "MechAttenStepSize", "PreampLowBandMaxFreq", "PreampMaxFreq" }) base[size] = 0.0;
            base["FftWidths"] = new System.Collections.Generic.List<double> { 4010, 28810, 167400, 411900, 7.99e6, 1e7 };
            base["LOMapping"] = null;
        }

        public override object this[object key]
        {
            get => base[key?.ToString()];
            set => base[key?.ToString()] = value;
        }

        public override bool Contains(object key) => base.Contains(key?.ToString());
        public override bool ContainsKey(object key) => base.ContainsKey(key?.ToString());
    }

    public partial interface IDataDictionary
    {
        void Add(string key, object value);
    }

    /// <summary>A provider of a datum the UI follows (the active carrier's data, a selected index).</summary>
    public partial interface IUiDataProvider<T0>
    {
        T0 Data { get; }
        dynamic CurrentCc { get; }
        void Attach(EventHandler handler, object context);
        void Detach(EventHandler handler);
    }

    /// <summary>A provider whose datum may be invalid (no user, no allocation selected).</summary>
    public partial interface IValidUiDataProvider<T0> : IUiDataProvider<T0>
    {
        bool IsValid { get; }
    }

    /// <summary>An index of two levels (a user and an allocation of it).</summary>
    public partial interface ITwoDimIndex
    {
        int Primary { get; }
        int Secondary { get; }
    }
}

namespace Keysight.XFramework.Common
{
    public partial class EnumMemberInfo
    {
        /// <summary>The member's SCPI name (plain stand-in: its own name).</summary>
        public virtual string SCPIString { get; set; }
    }
}

namespace Keysight.Ccl.Api.UI
{
    using System;
    using System.Collections;

    /// <summary>The engine's list value: an array of values (plain stand-in: it keeps the array it is given).</summary>
    public partial class ListValue : IEnumerable
    {
        private readonly Array _array;

        public ListValue() : this(null) { }
        public ListValue(object array) => _array = array as Array ?? new object[0];

        /// <summary>The values held (an SA list value, which is a list value too, holds its own).</summary>
        protected virtual Array Items => _array;

        public virtual dynamic this[int i] { get => Items.GetValue(i); set => Items.SetValue((object)value, i); }
        public virtual int Length => Items.Length;

        /// <summary>Copies the values into the array from its index on.</summary>
        public virtual void CopyTo(int[] array, int index) => Array.Copy(Items, 0, array, index, Items.Length);

        /// <summary>The array of the values.</summary>
        public virtual Array ToArray() => Items;

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}

namespace Agilent.SA.Types
{
    using System.Collections;

    /// <summary>Look-ups in the engine's hash tables (the platform database): the value under a key, if of the type.</summary>
    public static class HashtableExtensions
    {
        public static T SafeGet<T>(this Hashtable table, string key) => table[key] is T value ? value : default(T);

        public static T SafeGet<T>(this Hashtable table, string key, T defaultValue) => table[key] is T value ? value : defaultValue;
    }
}
