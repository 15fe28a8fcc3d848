// Hand-written plain stand-in (engine, part spectrum screens): the result holders of the spectrum measurements that
// the screens read through an engine interface rather than the data dictionary, each keeping what a caller gives it
// (nothing before a result): a result trace's holder (the count of its valid points; a monitor spectrum measurement
// holds one per result trace), the zero-span gate trace's holder (the measurement's), and an ACP carrier's, offset's
// and reference carrier's results (the measurement's ACP results holder lists them).
namespace Keysight.XFramework.Presentation
{
    /// <summary>A result trace's holder (plain stand-in: it keeps the count of valid points it is given, 0 until then).</summary>
    public class DeltaTraceHolder : IDeltaTraceHolder
    {
        public virtual int ValidNumberOfPoints { get; set; }
    }
}

namespace Agilent.SA.Measurements
{
    /// <summary>
    /// The zero-span gate trace's holder (plain stand-in: it keeps the traces and counts it is given; no points, no
    /// unseen trace until then).
    /// </summary>
    public class ZeroSpanTraceHolder : IZeroSpanTraceHolder
    {
        public virtual dynamic DataAmount { get; set; } = 0;
        public virtual bool EnableUnseenTrace { get; set; }
        public virtual dynamic NumberOfValidPoints { get; set; } = 0;
        public virtual dynamic Trace { get; set; } = new float[0];
        public virtual dynamic UnseenTrace { get; set; } = new float[0];
    }
}

namespace Agilent.SA.Measurements.Acpr
{
    using System.Collections.Generic;

    /// <summary>An ACP carrier's results (plain stand-in: it keeps the power and densities it is given).</summary>
    public class CarrierResultsHolder : ICarrierResultsHolder
    {
        public virtual double ResultPower { get; set; }
        public virtual double PsdInDbmPerHz { get; set; }
        public virtual double PsdInDbmPerMHz { get; set; }
    }

    /// <summary>An ACP reference carrier's results (plain stand-in: it keeps the carrier index, power and density it is given).</summary>
    public class ReferenceResultsHolder
    {
        public virtual int RefIndex { get; set; }
        public virtual double RefPowerInDBm { get; set; }
        public virtual double RefPsd { get; set; }
    }

    /// <summary>
    /// An ACP offset's setup and results, lower and upper (plain stand-in: it keeps what it is given; no filter named,
    /// no reference carrier).
    /// </summary>
    public class OffsetResultsHolder : IOffsetResultsHolder
    {
        public virtual double OffsetFrequency { get; set; }
        public virtual double IntegBw { get; set; }
        public virtual string Filter { get; set; } = string.Empty;
        public virtual Keysight.XFramework.Presentation.OffsetPowerRefType PowerRefType { get; set; }
        public virtual double LowerAbsPsd { get; set; }
        public virtual double LowerDBc { get; set; }
        public virtual double LowerDBm { get; set; }
        public virtual IList<int> LowerReferenceCarrierIndices { get; set; } = new List<int>();
        public virtual double LowerRefPowerDBm { get; set; }
        public virtual double LowerRefPsdDBmPerHz { get; set; }
        public virtual double LowerRefPsdDBmPerMHz { get; set; }
        public virtual double LowerRelPsdInDB { get; set; }
        public virtual bool LowerTestPass { get; set; }
        public virtual double UpperAbsPsd { get; set; }
        public virtual double UpperDBc { get; set; }
        public virtual double UpperDBm { get; set; }
        public virtual IList<int> UpperReferenceCarrierIndices { get; set; } = new List<int>();
        public virtual double UpperRefPowerDBm { get; set; }
        public virtual double UpperRefPsdDBmPerHz { get; set; }
        public virtual double UpperRefPsdDBmPerMHz { get; set; }
        public virtual double UpperRelPsdInDB { get; set; }
        public virtual bool UpperTestPass { get; set; }
    }
}
