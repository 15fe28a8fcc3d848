// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.LteAdvEvm, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.LteAdvEvm
{
    public partial interface ILteAdvUserDataProviders
    {
        global::Agilent.SA.InstInterfaces.IUiDataProvider<int> ActiveCcIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IUiDataProvider<global::Agilent.SA.InstInterfaces.IDataDictionary> ActiveCcProvider { get; }
        global::Agilent.SA.InstInterfaces.IUiDataProvider<int> ActiveTraceIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> DlAutoUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> DlNBIoTAutoUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> DlNBIoTUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> DlUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<global::Agilent.SA.InstInterfaces.ITwoDimIndex> PuschNBIoTAllocProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> UlAutoUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> UlNBIoTAutoUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> UlNBIoTUserIndexProvider { get; }
        global::Agilent.SA.InstInterfaces.IValidUiDataProvider<int> UlUserIndexProvider { get; }
    }
    public partial interface ILteAdvUserMappingGetter
    {
        dynamic GetUserMapping(int p0);
        dynamic GetUserMapping();
    }
    public partial interface ILteaMeasurementDisplay
    {
        void AddCallTraces(dynamic p0);
        bool CheckConnection(global::Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl drawEngine, int traceIndex0);
        bool CheckConnectionDemod(dynamic drawEngine, int p1);
        int CheckLTENBIoTOnlyTrace(string result);
        void ConnectDemodDrawEngineCtlEvents();
        void ConnectDisplayOnly(global::System.Collections.Generic.List<global::Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl> p0);
        void ConnectDisplayOnlyDemod(global::System.Collections.Generic.List<global::Agilent.SA.Graph.DrawEngine.Wpf.DrawEngineCtl> p0);
        void ConnectDrawEngineCtlEvents(int traceIndex0);
        void OnDisplayEnabled(dynamic p0, global::Keysight.XFramework.Presentation.DisplayEnableEventArgs p1);
        void ProcessMeasurement();
        void ReleaseDemodWpfResources();
        void ReleaseWpfResources();
        bool ActiveDemodDialogTrace { get; set; }
        bool CanDebug { get; }
        global::Agilent.SA.InstInterfaces.IDataDictionary DataDictionary { get; }
        dynamic DrawEngineStateDemod { get; }
        dynamic DrawEngineStates { get; }
        bool IsSingleMode { get; }
        dynamic Markers { get; }
        global::System.Action OnPresettedAction { get; set; }
        global::System.Action OnPresettingAction { get; set; }
        dynamic Traces { get; }
    }
}
