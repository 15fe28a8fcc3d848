// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Vsa, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Vsa
{
    public partial interface IViewDataEx : global::Keysight.XFramework.Presentation.IViewData
    {
        dynamic this[string selectedIndexKey] { get; set; }
        void Detach();
        void IncludeValuesByName(dynamic p0, string[] p1);
        TM0 SafeGetCopy<TM0>(dynamic emcStandard);
        TM0 SafeGetValue<TM0>(string p0);
        dynamic TrySafeGetCopy<TM0>(string p0, out global::Keysight.XFramework.Common.EnumParamValue tAndLValue);
        bool TrySafeGetParameter(string p0, out global::Keysight.SA.Data.IEnumParameter p1);
        bool TrySafeGetValue(string p0, out dynamic p1);
        dynamic Amplitude { get; }
        dynamic BandWidth { get; }
        global::Agilent.SA.InstInterfaces.IDataDictionary Data { get; }
        dynamic Display { get; }
        global::Agilent.SA.Vsa.IViewDataEx Frequency { get; }
        dynamic InputOutput { get; }
        dynamic MeasBar { get; set; }
        dynamic MeasSetup { get; set; }
        dynamic Measurement { get; }
        dynamic Sweep { get; }
        dynamic Trace { get; set; }
        global::Agilent.SA.Vsa.IViewDataEx Trigger { get; }
        dynamic Values { get; }
        dynamic ValuesInfo { get; }
    }
}
