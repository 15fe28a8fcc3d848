// Hand-written plain stand-in (engine, part ScreensSwept): the entries of a measurement's data dictionary that the
// swept SA, FSP, RLBC, RTSA, log plot, noise figure and EMI screens read at each refresh (their graph's settings: the Y
// scale type, the measure time and X scale, the limit lines' points, the markers' N dB value; and their results before
// any: the shape the screen reads, holding none), each of the kind the screen reads and within the range the screen
// offers, seeded by measurement; the host's layout of a result set; and the engine's holders the swept, waveform and EMI
// screens read their results from (empty until a caller puts a result there).
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Types;
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool ScreensSwept = Add(data =>
        {
            // The swept measurements keep their Y scale type, an enum parameter over the scale types: log (its first); the
            // markers' N dB value (a relative amplitude) and its result, a time or frequency at -100 (what the marker
            // reads as no result yet).
            if (new[] { "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement" }.Contains(data.Name))
            {
                data["Y Scale Type"] = new EnumParameter(typeof(ScaleType));
                data["NdBValue"] = new RelativeAmplitudeParameter();
                data["NdBResult"] = new TimeFreqParameter { Value = -100.0 };
            }
            // The frequency scan, IF monitor spectrum, swept, log plot and noise figure measurements keep their limit
            // lines' X, upper and lower values, one list per limit, each a list of numbers (none until a limit is edited):
            // their trace views read the selected one as an array of doubles.
            if (new[] { "FreqScan", "IfMonitorSpectrum", "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement", "LogPlot", "NoiseFigureMeas" }.Contains(data.Name))
            {
                foreach (var key in new[] { "LimitX", "LimitUpper", "LimitLower" }) data[key] = new NumberListParameterArray();
            }
            // The strip chart and the disturbance analyzer keep a measure time per point and an X (time) scale per
            // division, time parameters within their range (above 0: each trace view divides by the measure time), at
            // the values their trace views take as examples (strip chart: 0.1 s and 1 s; disturbance analyzer: 10 us and
            // 1 ms).
            if (data.Name == "StripChart" || data.Name == "DisturbanceAnalyzer")
            {
                var stripChart = data.Name == "StripChart";
                data["MeasTime"] = new TimeParameter { Value = stripChart ? 0.1 : 10e-6 };
                data["XScalePerDiv"] = new TimeParameter { Value = stripChart ? 1 : 1e-3 };
            }
            // The log plot's result traces, one list parameter per trace (3), each holding an empty log plot trace.
            if (data.Name == "LogPlot")
            {
                var results = new ListParameterArray { Size = 3 };
                foreach (var result in results.Value) result.Value = new LogPlotListValue();
                data["ResultTraceArray"] = results;
            }
            // The noise figure measurement keeps the frequencies it shows, a list of numbers never empty (its trace views
            // read the first and the last): one, at the plain 0 Hz; its upper and lower result traces, a value per
            // frequency shown, none measured yet (NaN); and its meter trace, the readings newest first up to a negative
            // infinity, which ends them (none yet: that one alone).
            if (data.Name == "NoiseFigureMeas")
            {
                data["DisplayFreqList"] = new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[1]) };
                var results = new SAListParameterArray<double> { Size = 2 };
                foreach (var result in results.Value) result.Value = new SAListValue<double>(new[] { float.NaN });
                data["ResultTraceArray"] = results;
                data["NfigMeterTrace"] = new SAListParameter<double> { Value = new SAListValue<double>(new[] { float.NegativeInfinity }) };
            }
            // The disturbance analyzer's data traces, one list of floats per trace, hold no list before the first data
            // (its trace view reads a missing list as no data yet).
            if (data.Name == "DisturbanceAnalyzer")
            {
                var traces = new SAListParameterArray<float> { Size = Agilent.SA.Measurements.DisturbanceAnalyzer.DanMeasurement.TRACE_NUM };
                foreach (var trace in traces.Value) trace.Value = null;
                data["DataTrace"] = traces;
            }
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class ResultSetViewModel
    {
        private ResultSetLayoutValue _layout;

        /// <summary>The host's layout of this result set (its value gives the results set into it, by ordinal).</summary>
        public virtual ResultSetLayoutValue Layout => _layout ?? (_layout = new ResultSetLayoutValue(this));
    }

    /// <summary>The host's layout value of a result set (plain stand-in: its value is the layout of the results set).</summary>
    public class ResultSetLayoutValue
    {
        public ResultSetLayoutValue(ResultSetViewModel resultSet) => Value = new ResultSetLayout(resultSet);

        public virtual ResultSetLayout Value { get; }
    }

    /// <summary>The host's layout of a result set (plain stand-in): the results set into it, at ordinals 1, 2, ... in order.</summary>
    public class ResultSetLayout
    {
        private readonly ResultSetViewModel _resultSet;

        public ResultSetLayout(ResultSetViewModel resultSet) => _resultSet = resultSet;

        /// <summary>The result at the ordinal (from 1), none past the results set.</summary>
        public virtual object GetContentByOrdinal(int ordinal) =>
            ordinal >= 1 && ordinal <= _resultSet.Results.Count ? _resultSet.Results[ordinal - 1] : null;
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A list parameter of single floats: it holds a native single list value (empty until it is given one).</summary>
    public partial class NativeSingleListParameter
    {
        public NativeSingleListParameter() : base(new float[0]) => Value = new Keysight.SA.Data.NativeSingleListValue();
    }
}

namespace Agilent.SA.Measurements.FrequencyScan
{
    /// <summary>
    /// The frequency scan's result trace holder (plain stand-in): the count of the scan's trace points and of those
    /// measured so far, none until the engine (or a caller) sets them.
    /// </summary>
    public class FreqScanResultTraceHolder
    {
        public virtual int TotalNumberOfPoints { get; set; }
        public virtual int ValidTotalNumberOfPoints { get; set; }
    }
}

namespace Agilent.SA.Measurements.IFMonitorSpectrum
{
    /// <summary>The IF monitor spectrum's limit handler (plain stand-in): it holds no limits, so a test finds none on.</summary>
    public class MonitorSpectrumLimitHandler
    {
        public virtual int NumLimits => 0;
        public virtual void Execute() { }
        public virtual int CLimit() => 0;
    }
}

namespace Agilent.SA.Measurements.StripChart
{
    /// <summary>The strip chart's limit handler (plain stand-in): it holds no limits, so none is on.</summary>
    public class StripChartLimitHandler
    {
        public virtual int CLimit() => 0;
    }
}

namespace Keysight.XFramework.Presentation
{
    using Keysight.SA.Data;

    /// <summary>
    /// An array of list parameters whose lists hold numbers (plain stand-in: each list is an empty list of doubles until
    /// it is given values), as the engine keeps its limit lines' points.
    /// </summary>
    public class NumberListParameterArray : ParameterArray<IListParameter>, IListParameterArray
    {
        public NumberListParameterArray() : base(() => new ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new double[0]) }) { }
    }
}

namespace Keysight.SA
{
    /// <summary>The N dB points of one marker of the swept engine (plain stand-in: inactive, no points yet).</summary>
    public class GpsaNdBPoint
    {
        public virtual bool Active { get; set; }
        public virtual bool Valid { get; set; }
        public virtual double LeftPointX { get; set; }
        public virtual double LeftPointY { get; set; }
        public virtual double RightPointX { get; set; }
        public virtual double RightPointY { get; set; }

        /// <summary>One for each of the engine's 12 markers.</summary>
        public static GpsaNdBPoint[] ForMarkers()
        {
            var points = new GpsaNdBPoint[12];
            for (var i = 0; i < points.Length; i++) points[i] = new GpsaNdBPoint();
            return points;
        }
    }

    /// <summary>The swept engine's limit lines (plain stand-in: none, so none is on).</summary>
    public class GpsaLimitHandler
    {
        public virtual int Length => 0;
        public virtual int CLimit() => 0;
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>A marker of a display (plain stand-in: nothing is drawn, so it stands at the display's origin).</summary>
    public class DisplayMarker
    {
        /// <summary>Where the marker is drawn in the coordinates given.</summary>
        public virtual System.Drawing.Point GetLocation(object coordinate) => default(System.Drawing.Point);

        /// <summary>One for each of a display's 12 markers.</summary>
        public static DisplayMarker[] ForMarkers()
        {
            var markers = new DisplayMarker[12];
            for (var i = 0; i < markers.Length; i++) markers[i] = new DisplayMarker();
            return markers;
        }
    }
}
