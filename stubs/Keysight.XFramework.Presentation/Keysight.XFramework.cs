// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Keysight.XFramework
{
    public partial class Interpreter
    {
        public Interpreter() { }
        public partial class SetAction
        {
            public SetAction() { }
        }
    }
    public partial class ViewData : global::Agilent.SA.Vsa.IViewDataEx
    {
        protected virtual void AddMeasStandard(global::Agilent.SA.InstInterfaces.IMeasurementEx meas, global::Keysight.XFramework.Common.ValuesInfo info, global::Keysight.XFramework.Common.ServiceContext context) { }
        protected virtual void AddSelectedTraceValue(global::Keysight.XFramework.Common.ValuesInfo info) { }
        public virtual global::Agilent.SA.InstInterfaces.IDataDictionary Data { get; set; }
        public virtual global::System.Collections.Generic.List<global::Agilent.SA.Vsa.IViewDataEx> ViewDataCollection { get; set; } = new global::System.Collections.Generic.List<global::Agilent.SA.Vsa.IViewDataEx>();
        public virtual void AddAutoManualValue(dynamic sweepTimeAnnotAuto) { AddPlainValue("AutoManual", sweepTimeAnnotAuto); }
        public virtual void AddAutoManualValue(dynamic resultLengthInAuto, global::System.Func<string> internalPreampAuto) { AddPlainValue("AutoManual", resultLengthInAuto); }
        public virtual void AddBooleanValue(string p0) { AddPlainValue("Boolean", p0); }
        public virtual void AddBooleanValue(string p0, global::System.Func<dynamic> p1, global::System.Func<dynamic> p2) { AddPlainValue("Boolean", p0); }
        public virtual void AddBooleanValue(string p0, dynamic evmResultIQOffset, global::System.Func<dynamic> on, global::System.Func<dynamic> off) { AddPlainValue("Boolean", p0); }
        public virtual void AddBooleanValue(string p0, dynamic reverseSweepCapable) { AddPlainValue("Boolean", p0); }
        public virtual void AddEnumActionValue(global::Keysight.SA.Data.IEnumParameter emcStandard, string p1, global::System.Type p2, dynamic cisprA, dynamic cISPRA, dynamic cISPRASupp, global::System.Action onRangePresetClick, bool p7) { AddPlainValue("EnumAction", emcStandard); }
        public virtual void AddEnumActionValue(global::Keysight.SA.Data.IEnumParameter lmhChannel, string p1, global::System.Type p2, dynamic hIGH, global::System.Func<dynamic> bTChannelLow) { AddPlainValue("EnumAction", lmhChannel); }
        public virtual void AddEnumValue(dynamic idnModel, global::System.Type p1, global::System.Func<string> differential) { AddPlainValue("Enum", idnModel); if (Values[(string)idnModel?.ToString()] is global::Keysight.XFramework.Presentation.ResultValue value) value.LabelFunc = differential; }
        public virtual void AddEnumValue(string p0, global::System.Type p1, global::System.Func<dynamic> p2, dynamic p3) { AddPlainValue("Enum", p0); }
        public virtual void AddEnumValue(dynamic scanSequence, global::System.Type p1, global::System.Func<string> parameterSet, global::System.Func<string> labelFuncNotes, dynamic info) { AddPlainValue("Enum", scanSequence); }
        public virtual void AddEnumValue(dynamic p0, global::System.Type p1, global::System.Action p2) { AddPlainValue("Enum", p0); }
        public virtual void AddEnumValue(string p0, global::System.Type p1) { AddPlainValue("Enum", p0); }
        public virtual void AddEnumValue(dynamic p0, dynamic p1, dynamic sweptIfGainLabelFunc) { AddPlainValue("Enum", p0); }
        public virtual void AddImmediateActionValue(string p0, dynamic freqToSignal, global::System.Func<string> replaceInBracket, dynamic valuesInfo) { AddPlainValue("ImmediateAction", p0); if (Values[p0] is global::Keysight.XFramework.Common.ActionValue value) { value.LabelFunc = freqToSignal; value.LabelNoteFunc = replaceInBracket; } }
        public virtual void AddImmediateActionValue(string p0, global::System.Func<dynamic> measPreset) { AddPlainValue("ImmediateAction", p0); }
        public virtual void AddManualMode() { }
        public virtual void AddOnOffValue(dynamic autoRangeAttenProtection, global::System.Func<string> limitMask) { AddPlainValue("OnOff", autoRangeAttenProtection); LabelPlainValue((object)autoRangeAttenProtection, limitMask); }
        public virtual void AddOnOffValue(string p0, dynamic rFOutputPresetOff, dynamic info) { AddPlainValue("OnOff", p0); }
        public virtual void AddOnOffValue(dynamic ch3, dynamic globalEMCStd, dynamic showReference, dynamic valuesInfo) { if (globalEMCStd is int index) AddElementValue("OnOff", (object)ch3, index, null, (object)showReference); else { AddPlainValue("OnOff", ch3); LabelPlainValue((object)ch3, (object)globalEMCStd); } }
        public virtual void AddOnOffValue(string p0) { AddPlainValue("OnOff", p0); }
        public virtual void AddOnOffValue(dynamic p0, global::System.Action p1) { AddPlainValue("OnOff", p0); }
        public virtual void AddOnOffValue(dynamic eqFilterState, dynamic equalizerTitle) { AddPlainValue("OnOff", eqFilterState); }
        public virtual void AddSelectedPowerMeter() { }
        public virtual void AddSignalPathConfigValues() { }
        public virtual void AddUndoRedoActionValue(string p0, global::System.Func<string> f1, dynamic p2, dynamic valuesInfo) { }
        public virtual void AddValue(dynamic item) { Values.Add((object)item); }
        public virtual void AddValue(dynamic id, dynamic value) { if ((object)id is global::Agilent.SA.InstInterfaces.IDataDictionary data) AddPlainValue(data[(string)value] is global::Keysight.SA.Data.IBooleanParameter ? "Boolean" : "Plain", (string)value); else Values.Add(((object)id)?.ToString(), (object)value); }
        public virtual void ApplyOffsetToLimitTable() { }
        public virtual void ExtendBool(string p0, dynamic ulNBIoTUserPuschActiveArray, bool p2, bool p3, dynamic p4, global::Keysight.XFramework.Common.BooleanParamValue p5) { }
        public virtual void ExtendEnum<TM0>(string p0, dynamic ulNBIoTUserRuTonesArray, dynamic p2, global::Keysight.XFramework.Common.BooleanParamValue p3) { }
        public virtual void ExtendEnum<TM0>(string p0, dynamic optionalNumCount, bool p2) { }
        public virtual void ExtendEnumWithModifier<TM0>(string p0, global::System.Action<dynamic> p1, dynamic ulNBIoTUserPuschDmrsIncludeArray, dynamic p3, global::Keysight.XFramework.Common.BooleanParamValue p4) { }
        public virtual void ExtendEnumWithModifier<TM0>(string p0, global::System.Action<dynamic> p1, dynamic numNrsPorts) { }
        public virtual void ExtendIntArray<TM0>(string p0, string p1, dynamic puschNBIoTGroupHoppingSeq, dynamic p3, dynamic p4, dynamic p5) { }
        public virtual void ExtendIntArray<TM0>(string p0, string p1, dynamic optionalNumCount, global::System.Action<dynamic> p3) { }
        public virtual void ExtendIntFormatArray(string p0, string pucchFormat, string prefix, string p3) { }
        public virtual void ExtendNumeric(string p0, dynamic channelCount) { }
        public virtual TM0 GetParameter<TM0>(string name) => Data != null ? Data.SafeGet<TM0>(ValuesInfo.KeyMap.TryGetValue(name, out var key) ? key : name) : default;
        public virtual void InitAction(string p0, string p1, global::System.Action p2, global::System.Action<dynamic> p3) { }
        public virtual dynamic InitBoolean(string p0, dynamic p1, dynamic p2, bool active, bool p4, bool p5) => default;
        public virtual void InitBoolean(string p0, string p1, dynamic p2, bool active, bool p4, bool p5, global::System.Action<dynamic> p6) { }
        public virtual void InitEnum<TM0>(string p0, dynamic ulNBIoTAutoPuschTimeDomainSymbol, dynamic p2, dynamic p3) { }
        public virtual void InitEnum<TM0>(string p0, string prefix) { }
        public virtual void InitEnumArray<TM0>(string p0, string p1, global::System.Func<dynamic, dynamic> p2, global::System.Func<dynamic, dynamic> p3) { }
        public virtual void InitNumberArray<TM0>(string p0, string prefix, bool p2, bool p3, bool p4, bool p5) { }
        public virtual void InitNumberIndexArray<TM0>(string p0, string prefix, bool p2, bool p3) { }
        public virtual void InitNumberPublic<TM0>(string p0, global::Keysight.XFramework.Common.BooleanParamValue p1, global::Keysight.XFramework.Common.EnumParamValue p2, global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> p3) { }
        public virtual void InitNumeric(string p0, string p1, int p2, int p3, bool p4) { }
        public virtual void InitNumericIndexArray<TM0>(string p0, string p1, int p2, int p3, bool p4) { }
        public virtual void InitSummaryTable(string p0, global::System.Func<dynamic> p1, global::System.Action p2, global::System.Action<dynamic> p3, global::System.Func<dynamic, dynamic> p4) { }
        public virtual void InitUserTable(string p0, global::System.Func<dynamic> p1, global::System.Func<dynamic, dynamic> p2, global::System.Func<dynamic, dynamic> p3, global::System.Func<dynamic, dynamic> p4, global::System.Func<dynamic, dynamic> p5, global::System.Func<dynamic, dynamic> p6, global::System.Func<dynamic, dynamic> p7) { }
        public virtual void InitVariants(string p0, string p1, dynamic p2, dynamic p3, global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> p4, bool p5) { }
        public virtual void Merge(dynamic globalSetup, dynamic p1, dynamic sweepExcludedList1) { var excluded = (sweepExcludedList1 as global::System.Collections.Generic.IEnumerable<string>) ?? new string[0]; if (!(globalSetup is ViewData other)) return; other.GetInitialized(); foreach (var key in other.Values.Keys) { if (global::System.Linq.Enumerable.Contains(excluded, key)) continue; if (key.StartsWith("#")) Values.Add(other.Values.SafeGetValue<object>(key)); else Values.Add(key, other.Values.SafeGetValue<object>(key)); } }
        public virtual void Merge(dynamic settings) { Merge(settings, null, null); }
        public virtual string StreamingList(int index, object parameter) => parameter + index.ToString();
        public virtual dynamic UiUpdate() => default;
        public virtual bool ValuesInfoExcludes(string p0) => default;
        public virtual bool ValuesInfoKeymapContains(string p0) => default;
        public virtual dynamic _Values { get => Values; set => Values = value; }
        public virtual dynamic AmpCorUtil { get; set; }
        public virtual dynamic AveragingTab { get; set; }
        public virtual dynamic ConnectionExpertUtil { get; set; }
        public virtual dynamic DigitalDemodPresetTo { get; set; } = (string)global::Agilent.SA.Names.DigitalDemodPresetTo;
        public virtual dynamic ExtDeviceIndex { get; set; }
        public virtual dynamic ExtDeviceVisaAddressList { get; set; }
        public virtual dynamic files { get; set; }
        public virtual dynamic FmtFeature { get; set; }
        public virtual dynamic GlobalSettingsTab { get; set; }
        public virtual dynamic LimitTestState { get; set; }
        public virtual dynamic LimitUiFunctionality { get; set; }
        public virtual dynamic MeasSettingsTab { get; set; }
        public virtual global::Agilent.SA.InstInterfaces.IMeasurementEx Measurement { get; set; }
        public virtual dynamic NrsPower { get; set; }
        public virtual dynamic OnOptimizeEvm { get; set; }
        public virtual dynamic PresetType { get; set; }
        public virtual dynamic PucchOLSN { get; set; }
        public virtual global::Agilent.SA.Types.RadioStandard RadioStandard { get; set; }
        public virtual dynamic RowCount_SubFrameOnly { get; set; }
        public virtual dynamic ScaleLimitXAxis { get; set; }
        public virtual global::Keysight.XFramework.Common.ServiceContext ServiceContext { get; set; }
        public virtual dynamic TouchSettingTab { get; set; }
        public virtual global::Keysight.XFramework.Common.Units Units { get; set; }
        public virtual dynamic UserProfile { get; set; }
        public virtual global::Keysight.XFramework.Common.ValuesInfo ValuesInfo { get; set; }
        public virtual dynamic VmaLimitUiFunctionality { get; set; }
    }
}
