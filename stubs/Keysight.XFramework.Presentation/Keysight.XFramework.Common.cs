// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Common, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework.Common
{
    public partial class AccessLevelType
    {
        public AccessLevelType() { }
    }
    public partial class ActionValue : global::Keysight.XFramework.Presentation.ViewValueBase, global::Keysight.XFramework.Common.IViewValue
    {
        public virtual global::System.Action Action { get; set; }
        public virtual global::Keysight.SA.Data.ImmediateAction ImmediateAction { get; set; }
        public ActionValue() { }
    }
    public partial class AppQuery
    {
        public AppQuery() { }
    }
    public partial class BooleanParamValue : global::Keysight.XFramework.Presentation.ParamValue, global::Keysight.XFramework.Common.IEnumViewValue, global::Keysight.XFramework.Common.IViewValue
    {
        public virtual string Documentation { get; set; }
        public virtual global::System.Func<string> FalseLabelFunc { get; set; }
        public virtual dynamic InitLabelType { get; set; }
        public virtual string SCPI { get; set; }
        public virtual global::System.Func<string> TrueLabelFunc { get; set; }
        public virtual global::System.Action TrueLabelNoteFunc { get; set; }
        public BooleanParamValue() { }
    }
    public enum BoolLabelType
    {
        Action = 0,
        All = 1,
        AreaStatus = 2,
        AsIs = 3,
        Auto = 4,
        AUTO_MAN = 5,
        AutoMan = 6,
        AUTOMAN = 7,
        AutoManual = 8,
        AutoOff = 9,
        AutoPeak = 10,
        AutoRange = 11,
        AutoSelection = 12,
        AutoValue = 13,
        Boolean = 14,
        BoolLabel = 15,
        ButtonBefore = 16,
        ButtonState = 17,
        Check = 18,
        Checkbox = 19,
        CheckBox = 20,
        CheckBoxAfter = 21,
        CheckboxAndLabel = 22,
        CheckBoxBefore = 23,
        CheckboxOnly = 24,
        CheckBoxTrueFalse = 25,
        CheckOrRadio = 26,
        CmdAlways = 27,
        Condition = 28,
        ContinuousMode = 29,
        Corrections = 30,
        CurrentState = 31,
        CurrValueUsingOnOff = 32,
        Custom = 33,
        Default = 34,
        Disabled = 35,
        Enable = 36,
        Enabled = 37,
        Enabled_0_1 = 38,
        EnableDisable = 39,
        EnableOrDisable = 40,
        Expanded = 41,
        Format = 42,
        Full = 43,
        Generic = 44,
        Grid = 45,
        Hidden = 46,
        HorizontalWithBoolName = 47,
        IsTrue = 48,
        Label = 49,
        LabelAndIsChecked = 50,
        LabelOff = 51,
        LabelOnly = 52,
        LabelOnlyWithSymbol = 53,
        LabelOnOff = 54,
        LeftLabel = 55,
        LiteralTrueFalse = 56,
        Man = 57,
        ManAuto = 58,
        NeitherLabels = 59,
        NewValue = 60,
        NoLabel = 61,
        NoLabelWithErrorSymbol = 62,
        None = 63,
        NonNull = 64,
        NoOnOff = 65,
        Normal = 66,
        NotResolutionBandwidth = 67,
        Off = 68,
        Off_On = 69,
        OFF_ON = 70,
        OffAuto = 71,
        OffOn = 72,
        OFFON = 73,
        OffOnText = 74,
        On = 75,
        ON_OFF = 76,
        On0Off1 = 77,
        OneZero = 78,
        OnOff = 79,
        ONOFF = 80,
        OnOff_1_0 = 81,
        OnOff_Pressed = 82,
        OnOffAndYesNo = 83,
        OnOffLabel = 84,
        OnOffSimple = 85,
        OnOffTermination = 86,
        OnOffText = 87,
        OnOffType = 88,
        OnOffValue = 89,
        OnOn = 90,
        OnOrOff = 91,
        OnState = 92,
        OrigYesNo = 93,
        ParamValue = 94,
        Pass = 95,
        PresentAbsent = 96,
        RadioButton = 97,
        RbwVbw = 98,
        Replace = 99,
        ReverseLabelProvider = 100,
        Selected = 101,
        Selection = 102,
        SelectUnselect = 103,
        Short = 104,
        Shortened = 105,
        ShortTru = 106,
        State = 107,
        Swap = 108,
        SwitchState = 109,
        Text = 110,
        Toggle = 111,
        ToggleButton = 112,
        TopLabel = 113,
        True_False = 114,
        TrueFalse = 115,
        TRUEFALSE = 116,
        TurnOnOff = 117,
        UiDisplay2 = 118,
        Unlabeled = 119,
        UseDependent = 120,
        UseNameAndTrueFalse = 121,
        UserDefined = 122,
        UseTrueFalse = 123,
        ValueRequiresState = 124,
        Verbose = 125,
        Visibility = 126,
        Without = 127,
        WithSwitcher = 128,
        XControl = 129,
        YesNo = 130,
        YESNO = 131,
    }
    public partial class CdpDemodBitsUtils
    {
        public static dynamic BitToDigitString(int iBit) => default;
        public static int GetBitsPerSlotMS(int codeLevel, global::Keysight.XFramework.Common.DemodIqBranchType iqPart, global::Agilent.SA.Measurements.CodeDomainWcdma.DemodModSchemeType modScheme) => default;
        public CdpDemodBitsUtils() { }
        public partial class BitPositionTableDpcch
        {
            public BitPositionTableDpcch(int slotFormat, int pilotBits) { }
            public virtual int fbiBits { get; set; }
            public virtual int tfciBits { get; set; }
            public virtual dynamic tpcBits { get; set; }
            public BitPositionTableDpcch() { }
        }
        public partial class BitPositionTableDpch
        {
            public BitPositionTableDpch(int codeLevel, int p1) { }
            public virtual dynamic bitsPerSlot { get; set; }
            public virtual dynamic data1Bits { get; set; }
            public virtual dynamic tfciBits { get; set; }
            public virtual dynamic tpcBits { get; set; }
            public BitPositionTableDpch() { }
        }
    }
    public partial class ColorConverter
    {
        public ColorConverter() { }
    }
    public enum DemodIqBranchType
    {
        Both = 0,
        BphaseBranch = 1,
        BphaseQbranch = 2,
        I = 3,
        I_Plus_Q = 4,
        IBranch = 5,
        IqCombined = 6,
        Q = 7,
        QBranch = 8,
    }
    public partial class DiagOut
    {
        public DiagOut() { }
    }
    public partial class DisplayNameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ChipPowerComposite { get; set; } = "ChipPowerComposite";
        public static global::Keysight.XFramework.Common.ResourceString CodeDomainComposite { get; set; } = "CodeDomainComposite";
        public static global::Keysight.XFramework.Common.ResourceString CodeDomainCompositeSymbolRate { get; set; } = "CodeDomainCompositeSymbolRate";
        public static string CodeDomainError { get; set; } = "CodeDomainError";
        public static string CodeDomainPower1 { get; set; } = "CodeDomainPower1";
        public static string CodeDomainPower4 { get; set; } = "CodeDomainPower4";
        public static global::Keysight.XFramework.Common.ResourceString CodeSpan { get; set; } = "CodeSpan";
        public static global::Keysight.XFramework.Common.ResourceString EvmInSymbol { get; set; } = "EvmInSymbol";
        public static global::Keysight.XFramework.Common.ResourceString Expand { get; set; } = "Expand";
        public static global::Keysight.XFramework.Common.ResourceString MagErrorInSymbol { get; set; } = "MagErrorInSymbol";
        public static string PhaseErrorInSymbol { get; set; } = "PhaseErrorInSymbol";
        public static global::Keysight.XFramework.Common.ResourceString StartCodeNumber { get; set; } = "StartCodeNumber";
        public static global::Keysight.XFramework.Common.ResourceString StopCodeNumber { get; set; } = "StopCodeNumber";
        public static string SymbolPower1 { get; set; } = "SymbolPower1";
        public static string SymbolPower2 { get; set; } = "SymbolPower2";
        public static global::Keysight.XFramework.Common.ResourceString XScaleAuto { get; set; } = "XScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString XScaleDiv { get; set; } = "XScaleDiv";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRef { get; set; } = "XScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString XScaleRefPos { get; set; } = "XScaleRefPos";
        public static global::Keysight.XFramework.Common.ResourceString YScaleAuto { get; set; } = "YScaleAuto";
        public static global::Keysight.XFramework.Common.ResourceString YScaleDiv { get; set; } = "YScaleDiv";
        public static global::Keysight.XFramework.Common.ResourceString YScaleRef { get; set; } = "YScaleRef";
        public static global::Keysight.XFramework.Common.ResourceString YScaleRefPos { get; set; } = "YScaleRefPos";
        public DisplayNameStrings() { }
    }
    public partial class EdgeEvmMarkerDataHandler
    {
        public virtual double GetAnnotationYandZValue(int p0, bool p1) => default;
        public virtual double GetMarkerAbsXPosition(int index) => default;
        public virtual double GetMarkerAbsYPosition(int index) => default;
        public EdgeEvmMarkerDataHandler() { }
    }
    public partial class EdgeEvmMeasurement
    {
        public override dynamic MarkerDataHandler { get; set; } = new global::Keysight.XFramework.Common.EdgeEvmMarkerDataHandler();
        public EdgeEvmMeasurement(string name) : base(name) { }
    }
    public partial class EMINameStrings
    {
        public static global::Keysight.XFramework.Common.ResourceString ScaleType { get; set; } = "ScaleType";
        public EMINameStrings() { }
    }
    public partial class EnumMemberInfo
    {
        public EnumMemberInfo(object trace1, bool p1, bool p2, string empty) : this(trace1, p1, p2) { DisplayName = empty ?? DisplayName; }
        public EnumMemberInfo(global::Agilent.SA.Types.TraceViewBlank active, bool p1, bool p2) : this((object)active, p1, p2) { }
        public EnumMemberInfo(object lOG, bool perference) : this(lOG, true, true) { }
        private EnumMemberInfo(object value, bool enabled, bool visible) { Value = value; EnumValue = value; DisplayName = value?.ToString(); SCPIString = value?.ToString(); Enabled = enabled; IsEnabled = enabled; IsVisible = visible; }
        public virtual event global::System.EventHandler EnabledChanged;
        public virtual dynamic DisabledErrorMessage { get; set; }
        public virtual dynamic DisabledErrorMsg { get; set; }
        public virtual dynamic Enabled { get; set; }
        public virtual bool IsEnabled { get; set; }
        public virtual bool IsVisible { get; set; }
        public virtual int Order { get; set; }
        public virtual dynamic Value { get; set; }
        public EnumMemberInfo() { }
    }
    public partial class EnumParamValue : global::Keysight.XFramework.Presentation.ParamValue, global::Keysight.XFramework.Common.IEnumViewValue, global::Keysight.XFramework.Common.IViewValue, global::Keysight.XFramework.Presentation.IParamValueEx
    {
        public virtual bool RecordDependentChanges { get; set; }
        public EnumParamValue() { }
    }
    public partial class EnumParamValue<T0>
    {
        public EnumParamValue() { }
    }
    public partial class FrequencyConverter : global::Keysight.XFramework.Common.ValueConverter
    {
        public virtual string ConvertToString(dynamic value, dynamic module) => default;
        public virtual int Precision { get; set; }
        public FrequencyConverter() { }
    }
    public enum HostingEnviroment
    {
        Default = 0,
        PhysicalHost = 1,
    }
    public partial interface IDiagnosticsService
    {
    }
    public partial interface IEnumViewValue
    {
        object Value { get; set; }
    }
    public partial class InputValue
    {
        public InputValue() { }
    }
    public partial interface INumericViewValue
    {
        void GetValueAsString(out string valueAsString, out string unitAsString);
        void Step(int steps);
        void StepDown();
        void StepLeft();
        void StepRight();
        void StepUp();
        object Value { get; set; }
    }
    public partial interface ISystemSettingsService
    {
        dynamic GetSetting(string p0, dynamic @default);
    }
    public partial interface IValue
    {
    }
    public partial interface IViewIterator
    {
    }
    public partial interface IViewValue
    {
        event global::System.ComponentModel.PropertyChangedEventHandler Changed;
        global::Keysight.XFramework.Common.ValueConverter Converter { get; }
        global::System.Type Type { get; }
        object Value { get; set; }
        string ValueAsString { get; set; }
    }
    public partial class KeyNames
    {
        public static string CenterFrequency { get; set; } = "CenterFrequency";
        public static string CenterFrequencyStep { get; set; } = "CenterFrequencyStep";
        public static string CenterFrequencyStepState { get; set; } = "CenterFrequencyStepState";
        public static string CenterFrequencyUI { get; set; } = "CenterFrequencyUI";
        public static string ContinuousMode { get; set; } = "ContinuousMode";
        public static string Dialog { get; set; } = "Dialog";
        public static string ExtGainDb { get; set; } = "ExtGainDb";
        public static string Global { get; set; } = "Global";
        public static string IfGainState { get; set; } = "IfGainState";
        public static string MechanicalAtten { get; set; } = "MechanicalAtten";
        public static string MechanicalAttenWithoutAuto { get; set; } = "MechanicalAttenWithoutAuto";
        public static string NfeAnnotation { get; set; } = "NfeAnnotation";
        public static string Pause { get; set; } = "Pause";
        public static string Restart { get; set; } = "Restart";
        public static string Span { get; set; } = "Span";
        public static string SweepMeasure { get; set; } = "SweepMeasure";
        public KeyNames() { }
    }
    public partial class LocalIntValue
    {
        public virtual global::System.Func<int, int, int> CalcStepFunc { get; set; }
        public virtual global::Keysight.XFramework.Presentation.DoubleRange Range { get; set; }
        public LocalIntValue() { }
    }
    public partial class LocalLabelEx
    {
        public LocalLabelEx() { }
    }
    public partial class LocalValue<T0>
    {
        public LocalValue() { }
    }
    public partial class LocalValueEx<T0>
    {
        public LocalValueEx() { }
    }
    public partial class MarkerSettingsDiagramImage
    {
        public static dynamic FixedSelected { get; set; }
        public static dynamic FixedUnselected { get; set; }
        public static global::Keysight.XFramework.Common.MarkerSettingsDiagramImage None { get; set; }
        public static dynamic NormalSelected { get; set; }
        public static dynamic NormalUnselected { get; set; }
        public MarkerSettingsDiagramImage() { }
    }
    public partial class master
    {
        public master() { }
    }
    public enum MeasControl
    {
        MarkedSignals = 0,
    }
    public enum MeasType
    {
        Danl = 0,
        FullFrameMod = 1,
        ModAndSwitching = 2,
        Modulation = 3,
        NarrowBand = 4,
        PhaseNoise = 5,
        Switching = 6,
        Wideband = 7,
    }
    public partial class MeasurementViewData : global::Keysight.XFramework.ViewData
    {
        protected virtual global::Keysight.XFramework.ViewData CreateMeasSetupViewData(global::Keysight.XFramework.Common.ValuesInfo info) => default;
        protected virtual global::Keysight.XFramework.Common.ValuesInfo CreateSweepInfo() => default;
        public MeasurementViewData(global::Agilent.SA.InstInterfaces.IMeasurementEx meas, object info, global::Keysight.XFramework.Common.ServiceContext serviceContext) : base(meas, info, serviceContext) { }
        public virtual void AddBooleanValue(dynamic maxPersistence, dynamic p1, dynamic infinite, dynamic finite) { AddPlainValue("Boolean", maxPersistence); }
        public virtual void AddBooleanValue(string p0) { AddPlainValue("Boolean", p0); }
        public virtual void AddEnumValue(dynamic rtsaColorPalette, global::System.Type p1, dynamic colorPalettes1Line) { AddPlainValue("Enum", rtsaColorPalette); }
        public virtual void AddImmediateActionValue(dynamic powergramAutoAdjustHuePosition, dynamic autoAdjustHuePosition) { AddPlainValue("ImmediateAction", powergramAutoAdjustHuePosition); }
        public virtual void AddNumericValue(dynamic powergramHue, dynamic noUnits, dynamic referenceHue) { AddPlainValue("Numeric", powergramHue); }
        public virtual void AddNumericValue(dynamic powergramRefHuePosition, dynamic noUnits, dynamic referenceHuePosn, dynamic converter) { AddPlainValue("Numeric", powergramRefHuePosition); }
        public virtual void AddOnOffValue(string p0, dynamic rangeTable) { AddPlainValue("OnOff", p0); }
        public virtual void AddTriggerSourcesAndCheckBbiq(dynamic info, global::System.Collections.Generic.List<object> triggerSourceListWithVideo) { ((global::Keysight.XFramework.Common.ValuesInfo)info).MiscItems.Add("TriggerSource", triggerSourceListWithVideo); }
        public static dynamic CurrentPosition { get; set; }
        public static dynamic DeviceSelectionDependency { get; set; }
        public static dynamic GateState { get; set; }
        public static dynamic LongPulseTableResultArray { get; set; }
        public static dynamic PlaybackStart { get; set; }
        public static dynamic PlaybackStop { get; set; }
        public static dynamic PlaybackXRefPosition { get; set; }
        public static dynamic PlaybackXRefValue { get; set; }
        public static dynamic PlaybackXScalePerDiv { get; set; }
        public static dynamic PlaybackYRefPosition { get; set; }
        public static dynamic PlaybackYRefValueArray { get; set; }
        public static dynamic PlaybackYScalePerDivArray { get; set; }
        public static dynamic RecordLength { get; set; }
        public virtual dynamic TxPowerMeas { get; set; }
        public static string UsingExtGainBtsMs { get; } = "UsingExtGainBtsMs";
        public static dynamic WindowLength { get; set; }
        public MeasurementViewData() { }
    }
    public partial class MemberValue
    {
        public MemberValue() { }
    }
    public partial class NameStringApp
    {
        public static global::Keysight.XFramework.Common.ResourceString DispInTrace { get; set; } = "DispInTrace";
        public static string ImportRegNum { get; set; } = "ImportRegNum";
        public static global::Keysight.XFramework.Common.ResourceString IncludeTraceHdr { get; set; } = "IncludeTraceHdr";
        public NameStringApp() { }
    }
    public partial class NameStringDisplay
    {
        public static global::Keysight.XFramework.Common.ResourceString ViewType { get; set; } = "ViewType";
        public static global::Keysight.XFramework.Common.ResourceString XAutoScale_PhaseErr { get; set; } = "XAutoScale_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString XAutoScale_RFEnv { get; set; } = "XAutoScale_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString XRefPosition_PhaseErr { get; set; } = "XRefPosition_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString XRefPosition_RFEnv { get; set; } = "XRefPosition_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString XRefValue_PhaseErr { get; set; } = "XRefValue_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString XRefValue_RFEnv { get; set; } = "XRefValue_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv_PhaseErr { get; set; } = "XScalePerDiv_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString XScalePerDiv_RFEnv { get; set; } = "XScalePerDiv_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString YAutoScale_PhaseErr { get; set; } = "YAutoScale_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString YAutoScale_RFEnv { get; set; } = "YAutoScale_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosition_PhaseErr { get; set; } = "YRefPosition_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString YRefPosition_RFEnv { get; set; } = "YRefPosition_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString YRefValue_PhaseErr { get; set; } = "YRefValue_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString YRefValue_RFEnv { get; set; } = "YRefValue_RFEnv";
        public static global::Keysight.XFramework.Common.ResourceString YScalePerDiv_PhaseErr { get; set; } = "YScalePerDiv_PhaseErr";
        public static global::Keysight.XFramework.Common.ResourceString YScalePerDiv_RFEnv { get; set; } = "YScalePerDiv_RFEnv";
        public NameStringDisplay() { }
    }
    public partial class NumericConverter : global::Keysight.XFramework.Common.ValueConverter
    {
        public NumericConverter(object symbolsUnits) { Units = symbolsUnits as global::Keysight.XFramework.Common.Units; }
        public virtual object ConvertFromString(string value, global::System.Type type, global::Keysight.XFramework.Common.ValueConverterCulture culture, object parameter) => default;
        public override dynamic ConvertToString(dynamic value) => ConvertToString((object)value, default(global::Keysight.XFramework.Common.ValueConverterCulture), null);
        public virtual string ConvertToString(double value, dynamic currentCultureIgnoreCase) => ConvertToString(value);
        public virtual string ConvertToString(object value, global::Keysight.XFramework.Common.ValueConverterCulture culture, object parameter) =>
            value is global::System.IConvertible number && !(value is string) ? ConvertToString(global::System.Convert.ToDouble(number, global::System.Globalization.CultureInfo.InvariantCulture)) : value?.ToString();
        /// <summary>The number with the converter's precision (all its digits without one) and its first unit; no unit prefix is chosen.</summary>
        public virtual string ConvertToString(double value) =>
            value.ToString(Precision is int digits ? "F" + digits : "G", global::System.Globalization.CultureInfo.InvariantCulture)
            + (Units != null && Units.Count > 0 ? " " + Units[0].UnitString : string.Empty);
        public virtual dynamic Precision { get; set; }
        public NumericConverter() { }
    }
    public partial class NumericParamValue : global::Keysight.XFramework.Presentation.ParamValue, global::Keysight.XFramework.Common.INumericViewValue, global::Keysight.XFramework.Common.IViewValue
    {
        public virtual dynamic FormatString { get; set; }
        public virtual bool IgnoreClippingMessage { get; set; }
        public virtual bool PromptUnits { get; set; }
        public NumericParamValue() { }
    }
    public partial class NumericParser
    {
        public static double Parse(string value, global::Keysight.XFramework.Common.Units convertUnits, global::Keysight.XFramework.Common.ValueConverterCulture culture) => double.Parse(global::System.Text.RegularExpressions.Regex.Match(value.Trim(), @"^[-+]?\d*\.?\d+").Value, global::System.Globalization.CultureInfo.InvariantCulture);
        public static void ParseUnits(string value, global::Keysight.XFramework.Common.ValueConverterCulture culture, out string unit) { unit = global::System.Text.RegularExpressions.Regex.Replace(value.Trim(), @"^[-+]?\d*\.?\d+", "").Trim(); }
        public NumericParser() { }
    }
    [global::System.AttributeUsage(global::System.AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public partial class OpenListParameterAttribute : global::System.Attribute
    {
        public OpenListParameterAttribute() { }
    }
    public partial class PhaseNoiseOptimizationUtils
    {
        public PhaseNoiseOptimizationUtils(object data) { }
        public virtual dynamic ConstructPhaseNoiseOptimizationEntries(dynamic data) => global::System.Linq.Enumerable.ToDictionary((global::Keysight.XFramework.Presentation.PhNoiseOptSetting[])global::System.Enum.GetValues(typeof(global::Keysight.XFramework.Presentation.PhNoiseOptSetting)), setting => (object)(int)setting, setting => new global::Agilent.SA.Application.ResourceCatalog.LabelProvider(() => setting.ToString()));
        public static dynamic GetPhaseNoiseOptAutoValue(dynamic data) => new global::Keysight.XFramework.Common.BooleanParamValue((object)data, "Phase Noise Opt Auto");
        public static dynamic GetPhaseNoiseOptValue(dynamic data) => new global::Keysight.XFramework.Common.EnumParamValue((object)data, "Phase Noise Opt");
        public PhaseNoiseOptimizationUtils() { }
    }
    public enum RtsaMaskEnum
    {
        FMT = 0,
    }
    public enum TraceTimeUnit
    {
        Seconds = 0,
        Symbol = 1,
        Symbols = 2,
    }
    public partial class UnitTerminations
    {
        public static global::Keysight.XFramework.Common.Units DbmOnlyUnits { get; } = new global::Keysight.XFramework.Common.Units("DbmOnlyUnits");
        public static global::Keysight.XFramework.Common.Units DbUnits { get; } = new global::Keysight.XFramework.Common.Units("DbUnits");
        public static global::Keysight.XFramework.Common.Units FrequencyUnits { get; } = new global::Keysight.XFramework.Common.Units("FrequencyUnits");
        public static global::Keysight.XFramework.Common.Units TimeUnits { get; } = new global::Keysight.XFramework.Common.Units("TimeUnits");
        public static string[] AmplitudeTerminations { get; } = { "AmplitudeTerminations" };
        public static global::Keysight.XFramework.Common.Units AmplitudeUnits { get; } = new global::Keysight.XFramework.Common.Units("AmplitudeUnits");
        public static string[] BitsTerminations { get; } = { "BitsTerminations" };
        public static global::Keysight.XFramework.Common.Units BitsUnits { get; } = new global::Keysight.XFramework.Common.Units("BitsUnits");
        public static string[] DbAmTerminations { get; } = { "DbAmTerminations" };
        public static global::Keysight.XFramework.Common.Units DbAmUnits { get; } = new global::Keysight.XFramework.Common.Units("DbAmUnits");
        public static string[] DbcPerHzTerminations { get; } = { "DbcPerHzTerminations" };
        public static global::Keysight.XFramework.Common.Units DbcPerHzUnits { get; } = new global::Keysight.XFramework.Common.Units("DbcPerHzUnits");
        public static global::Keysight.XFramework.Common.Units DbcUnits { get; } = new global::Keysight.XFramework.Common.Units("DbcUnits");
        public static string[] DbDegreeTerminations { get; } = { "DbDegreeTerminations" };
        public static global::Keysight.XFramework.Common.Units DbDegreeUnits { get; } = new global::Keysight.XFramework.Common.Units("DbDegreeUnits");
        public static string[] DbHzTerminations { get; } = { "DbHzTerminations" };
        public static global::Keysight.XFramework.Common.Units DbHzUnits { get; } = new global::Keysight.XFramework.Common.Units("DbHzUnits");
        public static string DbmOnlyTermination { get; } = "DbmOnlyTermination";
        public static string DbmTermination { get; } = "DbmTermination";
        public static global::Keysight.XFramework.Common.Units DbmUnits { get; } = new global::Keysight.XFramework.Common.Units("DbmUnits");
        public static string[] DbRadianTerminations { get; } = { "DbRadianTerminations" };
        public static global::Keysight.XFramework.Common.Units DbRadianUnits { get; } = new global::Keysight.XFramework.Common.Units("DbRadianUnits");
        public static string[] DbTermination { get; } = { "DbTermination" };
        public static string[] DegreeTerminations { get; } = { "DegreeTerminations" };
        public static global::Keysight.XFramework.Common.Units DegreeUnits { get; } = new global::Keysight.XFramework.Common.Units("DegreeUnits");
        public static string[] FrequencyTerminations { get; } = { "FrequencyTerminations" };
        public static global::Keysight.XFramework.Common.Units ImpedanceUnits { get; } = new global::Keysight.XFramework.Common.Units("ImpedanceUnits");
        public static string MilliAmpereTermination { get; } = "MilliAmpereTermination";
        public static string[] PercentTerminations { get; } = { "PercentTerminations" };
        public static global::Keysight.XFramework.Common.Units PercentUnits { get; } = new global::Keysight.XFramework.Common.Units("PercentUnits");
        public static global::Keysight.XFramework.Common.Units PpmUnits { get; } = new global::Keysight.XFramework.Common.Units("PpmUnits");
        public static string[] RadianTerminations { get; } = { "RadianTerminations" };
        public static global::Keysight.XFramework.Common.Units RadianUnits { get; } = new global::Keysight.XFramework.Common.Units("RadianUnits");
        public static global::Keysight.XFramework.Common.Units SamplesUnits { get; } = new global::Keysight.XFramework.Common.Units("SamplesUnits");
        public static global::Keysight.XFramework.Common.Units SubcarriersUnits { get; } = new global::Keysight.XFramework.Common.Units("SubcarriersUnits");
        public static string SymbolRateTerms { get; } = "SymbolRateTerms";
        public static string[] SymbolsTerminations { get; } = { "SymbolsTerminations" };
        public static global::Keysight.XFramework.Common.Units SymbolsUnits { get; } = new global::Keysight.XFramework.Common.Units("SymbolsUnits");
        public static global::Keysight.XFramework.Common.Units TemperatureUnits { get; } = new global::Keysight.XFramework.Common.Units("TemperatureUnits");
        public static string[] TimeTerminations { get; } = { "TimeTerminations" };
        public static string VoltTermination { get; } = "VoltTermination";
        public static global::Keysight.XFramework.Common.Units VoltUnits { get; } = new global::Keysight.XFramework.Common.Units("VoltUnits");
        public UnitTerminations() { }
    }
    public partial class Utility
    {
        public Utility() { }
    }
    public partial class ValueConverter
    {
        public virtual object ConvertFromString(string value, global::System.Type p1) => default;
        public virtual object ConvertFromString(string value, global::System.Type type, global::Keysight.XFramework.Common.ValueConverterCulture culture, object parameter) => default;
        /// <summary>The value as text (plain: its invariant text).</summary>
        public virtual dynamic ConvertToString(dynamic value) => global::System.Convert.ToString((object)value, global::System.Globalization.CultureInfo.InvariantCulture);
        public virtual dynamic ConvertToString(dynamic channelBW, dynamic @default, dynamic p2) => ConvertToString((object)channelBW);
        public virtual dynamic ConvertToString(dynamic value, dynamic module) => ConvertToString((object)value);
        public ValueConverter() { }
    }
    public enum ValueConverterFormatFlag
    {
        DisableUnits = 0,
        MeasurementUiValue = 1,
        None = 2,
        Value = 3,
    }
    public partial class ValueRange
    {
        public ValueRange(double xMin, double xMax, double yMin, double yMax) { }
        public virtual dynamic XMax { get; set; }
        public virtual dynamic XMin { get; set; }
        public virtual dynamic YMax { get; set; }
        public virtual dynamic YMin { get; set; }
        public ValueRange() { }
    }
    public partial class ValuesInfo
    {
        public static dynamic SelectedTrace { get; set; }
        public static dynamic TriggerDelay { get; set; }
        public static dynamic TriggerDelayState { get; set; }
        public static dynamic TriggerLevel { get; set; }
        public static dynamic TriggerSlope { get; set; }
        public static dynamic ZeroSpanDelayComp { get; set; }
        public ValuesInfo() { }
    }
    public partial class ViewDataCollection
    {
        public static void Add(dynamic atten) { }
        public static bool Contains(global::Agilent.SA.Vsa.IViewDataEx viewData) => default;
        public static void Remove(global::Agilent.SA.Vsa.IViewDataEx p0) { }
        public ViewDataCollection() { }
    }
    public partial class ViewValueAccess
    {
        public ViewValueAccess() { }
    }
    public partial class WcdmaEnums
    {
        /// <summary>The engine's Y reference positions, as the W-CDMA family's own enum holds them.</summary>
        public static class YRefPosition
        {
            public const global::Agilent.SA.Measurements.WcdmaEnums.YRefPosition Bottom = global::Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Bottom, Center = global::Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Center, Top = global::Agilent.SA.Measurements.WcdmaEnums.YRefPosition.Top;
        }
        public WcdmaEnums() { }
        public partial class DemodSyncTypeMs
        {
            public static global::Keysight.XFramework.Common.WcdmaEnums.DemodSyncTypeMs Prach { get; set; }
            public DemodSyncTypeMs() { }
        }
        public enum VecConstlnEnum
        {
            LinePoints = 0,
            Points = 1,
        }
    }
    public partial class XCascadingListNode
    {
        public virtual dynamic AddEnumNodes(dynamic demodEVMMeas, dynamic demodMERMeas, dynamic demodPilotMERMeas, dynamic demodErrorVectorSpec, dynamic demodChannelFreqResp) => default;
        public virtual dynamic AddEnumNodes(dynamic demodLTETestModelErrSummary, dynamic demodPssTiming, dynamic demodSssTiming, dynamic demodTxTiming, dynamic demodChanEstTapsFd, dynamic demodNeighbor, dynamic demodSrsTimeCharact, dynamic demodLtePscConstDiagram, dynamic demodLteSscConstDiagram, dynamic demodLtePdschConstDiagram, dynamic demodECTMeas) => default;
        public virtual dynamic AddEnumNodes(dynamic reportTableL1Id, dynamic reportTableUeC, dynamic reportTableNcell, dynamic reportFtlTable, dynamic reportPucchID, dynamic reportPucchIDSummarized) => default;
        public virtual dynamic AddEnumNodes(global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodCrsTiming, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodTxTiming, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsEvmDefineSubcarrierBW, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsEvmEqual, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsEvmPow, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsEvmSubcarrier, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsResult, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsTimeCharact, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodSrsPower, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodFemtoConstDiag, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodFemtoChanEst, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodFemtoChanPower, global::Agilent.SA.Measurements.LteAdvEvmUplinkResult demodFemtoAckNackConst) => default;
        public virtual bool IsSelected { get; set; }
        public virtual bool IsVisibleFallback { get; set; }
    }
    public partial class XCascadingListNodeParams
    {
        public XCascadingListNodeParams(global::System.Collections.Generic.List<global::System.Func<string>> p0, global::Keysight.XFramework.Common.EnumParamValue radioStd) { }
        public XCascadingListNodeParams(global::System.Func<string>[] additionalHeaders) { }
        public XCascadingListNodeParams() { }
    }
}
