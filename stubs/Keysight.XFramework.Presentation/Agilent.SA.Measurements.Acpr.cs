// <stubgen> Plain stand-in for the host's namespace Agilent.SA.Measurements.Acpr, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
namespace Agilent.SA.Measurements.Acpr
{
    public partial class AcpResultFormatter
    {
        public AcpResultFormatter(object dataDictionary, object acpResults) { }
        public virtual dynamic CarrierPsd() => default;
        public virtual string GetTotalCarrierPowerWithBW() => default;
        public virtual string GetTotalCarrierPSD() => default;
        public AcpResultFormatter() { }
    }
    public partial class DisplayType
    {
        public DisplayType() { }
    }
    public partial interface IAcpResultsGestureCallback
    {
    }
    public partial interface IAcpTraceAndNumericResults
    {
        dynamic AcpResults { get; }
        dynamic BarDataResult { get; }
    }
    public partial interface ICarrierResultsHolder
    {
    }
    public partial interface IOffsetResultsHolder
    {
        double LowerAbsPsd { get; }
        double LowerDBc { get; }
        double LowerDBm { get; }
        global::System.Collections.Generic.IList<int> LowerReferenceCarrierIndices { get; }
        double LowerRefPowerDBm { get; }
        double LowerRefPsdDBmPerHz { get; }
        double LowerRefPsdDBmPerMHz { get; }
        double LowerRelPsdInDB { get; }
        bool LowerTestPass { get; }
        double UpperAbsPsd { get; }
        double UpperDBc { get; }
        double UpperDBm { get; }
        global::System.Collections.Generic.IList<int> UpperReferenceCarrierIndices { get; }
        double UpperRefPowerDBm { get; }
        double UpperRefPsdDBmPerHz { get; }
        double UpperRefPsdDBmPerMHz { get; }
        double UpperRelPsdInDB { get; }
        bool UpperTestPass { get; }
    }
    public enum MeasurementType
    {
        FftWindowType = 0,
        MeasurementType_TotalPower = 1,
        Normal = 2,
        PsdReference = 3,
        TotalPowerReference = 4,
    }
    public partial class ResultBarDataHolder
    {
        public virtual int Index { get; set; }
        public virtual bool Visible { get; set; }
        public virtual double xPosition { get; set; }
        public ResultBarDataHolder() { }
    }
}
