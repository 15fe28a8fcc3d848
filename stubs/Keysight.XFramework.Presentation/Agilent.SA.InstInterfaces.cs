// <stubgen> Plain stand-in for the host's namespace Agilent.SA.InstInterfaces, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.InstInterfaces
{
    public partial class EnumViewValueWrapperColumn
    {
        public virtual global::Agilent.SA.InstInterfaces.SimpleCellGetter<global::Keysight.XFramework.Common.IEnumViewValue> CellGetter { get; set; }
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
        global::Keysight.XFramework.Presentation.IMeasurementApplication ParentApplication { get; }
        global::Keysight.XFramework.Presentation.IMeasurementInfo MeasurementInfo { get; }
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
        public InstrumentServiceProvider() { }
    }
    public partial interface ITwoDimIndex
    {
    }
    public partial class MeasData
    {
        public MeasData() { }
    }
    public partial class NumericViewValueWrapperColumn
    {
        public virtual global::Agilent.SA.InstInterfaces.SimpleCellGetter<global::Keysight.XFramework.Common.INumericViewValue> CellGetter { get; set; }
        public virtual global::Keysight.XFramework.Common.ValueModifier<global::Keysight.XFramework.Presentation.ViewValueWrapperColumnBase> Modifier { get; set; }
        public NumericViewValueWrapperColumn() { }
    }
    public partial class SimpleCellGetter<T0>
    {
        public virtual global::System.Func<dynamic, dynamic> ViewValueGetFunc { get; set; }
        public SimpleCellGetter() { }
    }
    public enum TxBandCustomFreqIndex
    {
        LowerFreq = 0,
        UpperFreq = 1,
    }
    public enum TxBandType
    {
        Custom = 0,
        Standard = 1,
    }
    public partial class ViewDataSlice : global::Keysight.XFramework.ViewData
    {
        public ViewDataSlice(global::Agilent.SA.InstInterfaces.IMeasurementEx meas, int index, object info, global::Keysight.XFramework.Common.ServiceContext context) : base(meas, info, context) { Index = index; }
        public virtual int Index { get; }
        public virtual void AddAutoManualValue(dynamic p0, int index, dynamic detectorAuto) => AddElementValue("AutoManual", p0, index, null, null);
        public virtual void AddEnumValue(dynamic p0, int index, global::System.Type p2, dynamic traceType) => AddElementValue("Enum", p0, index, p2, traceType);
        public virtual void AddEnumValue(dynamic p0, int index, global::System.Type p2, dynamic type, dynamic p4) => AddElementValue("Enum", p0, index, p2, type);
        public virtual void AddNumericValue(dynamic p0, int index, dynamic dbUnits, dynamic margin, dynamic p4, dynamic p5) => AddElementValue("Numeric", p0, index, null, margin);
        public virtual void AddOnOffValue(dynamic p0, int index, dynamic limit) => AddElementValue("OnOff", p0, index, null, limit);
        public virtual void AddOnOffValue(dynamic p0, int index) => AddElementValue("OnOff", p0, index, null, null);
        public ViewDataSlice() { }
    }
}
