// <stubgen> Plain stand-in for the host's namespace Agilent.SA.InstInterfaces, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.InstInterfaces
{
    public partial class ApplicationResourceHelper
    {
        public static dynamic GetMessage(dynamic sTR_D_e_l_t_a__Source_Not_Equal_Zero) => default;
        public static dynamic GetResourceManager(dynamic diskAccessBlocked) => default;
        public ApplicationResourceHelper() { }
    }
    public partial class EnumViewValueWrapperColumn
    {
        public EnumViewValueWrapperColumn(string p0, global::System.Func<dynamic, dynamic> p1) { }
        public EnumViewValueWrapperColumn(string uiName, object values, object nameStr) { }
        public EnumViewValueWrapperColumn(string p0) { }
        public EnumViewValueWrapperColumn(string p0, object mbsfnConfig) { }
        public EnumViewValueWrapperColumn(string p0, object values, string p2, string p3, string p4, string p5) { }
        public EnumViewValueWrapperColumn(string p0, global::Keysight.XFramework.Common.Values values, string p2, string p3) { }
        public virtual global::Agilent.SA.InstInterfaces.SimpleCellGetter<global::Keysight.XFramework.Common.IEnumViewValue> CellGetter { get; set; }
        public virtual global::System.Func<string> LabelFunction { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ViewValueWrapperColumnBase> Modifier { get; set; }
        public EnumViewValueWrapperColumn() { }
    }
    public partial class GraphIds
    {
        public GraphIds() { }
    }
    public partial interface IApplicationInfo
    {
        dynamic ScpiName { get; }
    }
    public partial interface IDisplaySyncRoot
    {
        void UpdateTimeStamp();
    }
    public partial interface IFrontPanelService
    {
        string KeyboardLayout { get; }
    }
    public partial interface IMeasurementEx
    {
        TM0 GetInterface<TM0>();
        global::Agilent.SA.InstInterfaces.IDataDictionary DataDictionary { get; }
        dynamic MeasurementInfo { get; }
    }
    public partial interface IMessageService
    {
        void PostAdvisoryMsg(string p0);
        void PostErrorMsg(dynamic data_out_of_range, dynamic errorMessage);
        void PostErrorMsg(dynamic settingsConflict, dynamic p1, dynamic diskAccessBlocked, object[] p3);
        void PostWarningMsgGuiOnly(dynamic missingParameter, string p1);
    }
    public partial class InstrumentServiceProvider
    {
        public static TM0 GetService<TM0>() => default;
        public InstrumentServiceProvider() { }
    }
    public partial interface ITwoDimIndex
    {
    }
    public partial interface IUiDataProvider<T0>
    {
        void Attach(global::System.EventHandler p0, dynamic p1);
        void Detach(global::System.EventHandler activeCcProviderDataChanged);
        dynamic CurrentCc { get; }
        global::Agilent.SA.InstInterfaces.IDataDictionary Data { get; }
    }
    public partial interface IValidUiDataProvider<T0>
    {
        dynamic Data { get; }
        bool IsValid { get; }
    }
    public partial class MeasData
    {
        public MeasData() { }
    }
    public partial class NumericViewValueWrapperColumn
    {
        public NumericViewValueWrapperColumn(string p0) { }
        public NumericViewValueWrapperColumn(string p0, global::Keysight.XFramework.Common.INumericViewValue pdcch) { }
        public NumericViewValueWrapperColumn(string p0, object values, object strDemodPuschArrayRbStart) { }
        public NumericViewValueWrapperColumn(string p0, object values, string p2, string p3, string p4, string p5, string p6) { }
        public NumericViewValueWrapperColumn(string p0, object values, string p2, string p3, string p4) { }
        public NumericViewValueWrapperColumn(string p0, object values, string p2, string p3, string p4, string p5, string p6, string p7) { }
        public virtual global::Agilent.SA.InstInterfaces.SimpleCellGetter<global::Keysight.XFramework.Common.INumericViewValue> CellGetter { get; set; }
        public virtual global::System.Func<string> LabelFunction { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ViewValueWrapperColumnBase> Modifier { get; set; }
        public NumericViewValueWrapperColumn() { }
    }
    public partial class SimpleCellGetter<T0>
    {
        public SimpleCellGetter(global::System.Func<dynamic, dynamic> p0) { }
        public virtual global::System.Func<dynamic, dynamic> ViewValueGetFunc { get; set; }
        public SimpleCellGetter() { }
    }
    public partial class TxBandCustomFreqIndex
    {
        public static dynamic LowerFreq { get; set; }
        public static dynamic UpperFreq { get; set; }
        public TxBandCustomFreqIndex() { }
    }
    public partial class TxBandType
    {
        public static dynamic Custom { get; set; }
        public static dynamic Standard { get; set; }
        public TxBandType() { }
    }
    public partial class ViewDataSlice : global::Agilent.SA.Vsa.IViewDataEx
    {
        public ViewDataSlice(global::Agilent.SA.InstInterfaces.IMeasurementEx meas, int index, object info, global::Keysight.XFramework.Common.ServiceContext context) { }
        public virtual void AddAutoManualValue(dynamic p0, int index, dynamic detectorAuto) { }
        public virtual void AddEnumValue(dynamic p0, int index, global::System.Type p2, dynamic traceType) { }
        public virtual void AddEnumValue(dynamic p0, int index, global::System.Type p2, dynamic type, dynamic p4) { }
        public virtual void AddNumericValue(dynamic p0, int index, dynamic dbUnits, dynamic margin, dynamic p4, dynamic p5) { }
        public virtual void AddOnOffValue(dynamic p0, int index, dynamic limit, dynamic p3, dynamic p4) { }
        public virtual void AddOnOffValue(dynamic p0, int index, dynamic limit) { }
        public virtual void AddOnOffValue(dynamic p0, int index) { }
        public virtual void AddValue(dynamic viewblank) { }
        public virtual dynamic Data { get; set; }
        public virtual global::Agilent.SA.InstInterfaces.IMeasurementEx Measurement { get; set; }
        public ViewDataSlice() { }
        global::Agilent.SA.InstInterfaces.IDataDictionary global::Agilent.SA.Vsa.IViewDataEx.Data { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Measurement { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.ValuesInfo { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.this[string selectedIndexKey] { get => default; set { } }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Values { get => default; }
        TM0 global::Agilent.SA.Vsa.IViewDataEx.SafeGetCopy<TM0>(dynamic emcStandard) { return default; }
        bool global::Agilent.SA.Vsa.IViewDataEx.TrySafeGetParameter(string p0, out global::Keysight.SA.Data.IEnumParameter p1) { p1 = default; return default; }
        bool global::Agilent.SA.Vsa.IViewDataEx.TrySafeGetValue(string p0, out dynamic p1) { p1 = default; return default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.TrySafeGetCopy<TM0>(string p0, out global::Keysight.XFramework.Common.EnumParamValue tAndLValue) { tAndLValue = default; return default; }
        void global::Agilent.SA.Vsa.IViewDataEx.Detach() { }
        TM0 global::Agilent.SA.Vsa.IViewDataEx.SafeGetValue<TM0>(string p0) { return default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.MeasSetup { get => default; set { } }
        global::Agilent.SA.Vsa.IViewDataEx global::Agilent.SA.Vsa.IViewDataEx.Frequency { get => default; }
        void global::Agilent.SA.Vsa.IViewDataEx.IncludeValuesByName(dynamic p0, string[] p1) { }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Amplitude { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Display { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.BandWidth { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Sweep { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.Trace { get => default; set { } }
        global::Agilent.SA.Vsa.IViewDataEx global::Agilent.SA.Vsa.IViewDataEx.Trigger { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.InputOutput { get => default; }
        dynamic global::Agilent.SA.Vsa.IViewDataEx.MeasBar { get => default; set { } }
        dynamic global::Keysight.XFramework.Presentation.IViewData.Values { get => default; }
    }
}
