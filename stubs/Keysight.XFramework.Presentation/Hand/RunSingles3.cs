// Hand-written plain stand-ins (parts swept SA, RTSA, FSP, RLBC, log plot, PFER, frequency scan): what the instrument
// engine puts in a measurement's data dictionary before these screens read it as present; the host's hardkey panel's
// upper tabs; the engine's RTSA parameter names, trace names and SA list values as these screens use them.
namespace Keysight.XFramework.Presentation
{
    using System.Linq;
    using Agilent.SA.Measurements;

    public static partial class StandInEngine
    {
        private static readonly bool Singles3 = Add(data =>
        {
            // The swept measurements (by the names the host gives them) keep a trace type per trace, an enum array over
            // the trace types, each at clear/write (the trace panel labels each trace's restart by it); one per trace of the
            // measurement (the RTSA's 12, the others' 6).
            if (new[] { "SweptSA", "FspMeas", "RlbcMeas", "RtsaMeasurement" }.Contains(data.Name))
            {
                var traceTypes = new EnumParameterArray<TraceType> { Size = data.Name == "RtsaMeasurement" ? 12 : 6 };
                foreach (var traceType in traceTypes.Value) traceType.Value = TraceType.ClearWrite;
                data["Trace Type"] = traceTypes;
                // The source's state, an enum parameter over the source modes: off (the normalize panel reads it as present).
                data["SourceState"] = new Keysight.SA.Data.EnumParameter(typeof(SourceMode)) { Value = SourceMode.Off };
            }
            // The RTSA keeps its powergram's hue, a numeric parameter (its display panel offers the powergram's colour
            // adjust dialog only where the measurement holds it).
            if (data.Name == "RtsaMeasurement") data["PowergramHue"] = new Keysight.SA.Data.DoubleParameter();
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>The host's hardkey panel (plain stand-in): each child panel it is handed is also one of its upper tabs.</summary>
    public partial class HardkeyPanelViewModelEx
    {
        public override void AddChild(IViewModel child, bool option1 = false, bool option2 = false, bool allowDuplicates = false,
            bool isTab = false, bool addToDisplayTree = true, bool updateParent = true, bool ownsParentsRemember = false,
            bool isIncludedInSoftkeys = true, bool addToVisualTree = true, bool defaultLeaf = false, bool isVisible = true,
            bool dispose = true, bool showTabStrip = false, bool addToListView = true, bool addToResultView = true,
            bool addBare = false, bool isReadOnly = false)
        {
            var count = ChildViewModels.Count;
            base.AddChild(child, option1, option2, allowDuplicates, isTab, addToDisplayTree, updateParent, ownsParentsRemember,
                isIncludedInSoftkeys, addToVisualTree, defaultLeaf, isVisible, dispose, showTabStrip, addToListView, addToResultView,
                addBare, isReadOnly);
            if (ChildViewModels.Count > count) UpperTabs.Add(child);
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public partial class EnumGen
    {
        /// <summary>The engine's generated parameter names that the RTSA meas bar reads (each name holds its own key).</summary>
        public static class Parameter
        {
            public static string ActiveWindowName { get; } = "ActiveWindowName";
            public static string MinSignalDuration { get; } = "MinSignalDuration";
            public static string PvtDetector { get; } = "PvtDetector";
            public static string PvtDetectorAuto { get; } = "PvtDetectorAuto";
            public static string RtsDetector { get; } = "RtsDetector";
            public static string RtsDetectorAuto { get; } = "RtsDetectorAuto";
        }
    }
}

namespace Agilent.SA.Serialize
{
    /// <summary>The names of the RTSA's save and recall trace parameters (each name holds its own key).</summary>
    public partial class TraceNames
    {
        public static string RtsaRecallTrace { get; set; } = "RtsaRecallTrace";
        public static string RtsaSaveTrace { get; set; } = "RtsaSaveTrace";
    }
}

namespace Agilent.SA.Measurements.LogPlot
{
    /// <summary>The log plot's traces, numbered from 1 (its copy/exchange selectors list them as enum members).</summary>
    public enum TraceNames
    {
        Trace1 = 1,
        Trace2 = 2,
        Trace3 = 3,
    }
}

namespace Agilent.SA.Measurements.FrequencyScan
{
    /// <summary>The frequency scan's traces (plain stand-in: an enumeration read and written by number, from 1).</summary>
    public enum TraceNames
    {
    }
}

namespace Keysight.SA.Data
{
    public partial class SAListValue<T0>
    {
        /// <summary>The values as an array (plain stand-in: as many as its length, each the default its indexer reads).</summary>
        public virtual T0[] ToArray() => new T0[Length];
    }
}
