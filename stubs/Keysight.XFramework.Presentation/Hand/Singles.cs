// Hand-written plain stand-in (host framework and engine, helper "singles"): what the host's dialog view model base keeps,
// and what the engine puts in a measurement's data for single screens. Like ViewModelBase, the dialog base keeps the
// parent, locator and services it is made with (its constructor in the generated file) and the children it is given.
// The host's system settings (StandInSystemSettingsService, in every host's services) hold no setting: each reads as
// the default asked with it (so the hosting environment is the default one, no physical host).
// The engine names each trace's data (a string parameter under the trace's key, TraceStateFactory.KeyTrc: the name,
// the trace number and the suffix it is handed), plain: no name yet. The VSA active trace is 1-based (the first trace),
// and so is each VSA marker's trace number: the engine's twelve markers stand on trace 1.
namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;
    using Keysight.SA.Data;

    public partial class DialogViewModelBase
    {
        public virtual IViewModel Parent { get; set; }
        public virtual List<IViewModel> ChildViewModels { get; set; } = new List<IViewModel>();
    }

    public static partial class StandInEngine
    {
        private static readonly bool Singles = Add(data =>
        {
            for (int trace = 1; trace <= (int)VsaMeasurementSuper.MAX_NUM_TRACE_COUNT; trace++)
            {
                data[(string)TraceStateFactory.KeyTrc(NameStringTrace.DataName, trace, "")] = new StringParameter();
            }
            data[NameStringTraces.ActiveTrace] = new IntParameter { Value = 1 };
            // The LTE EVM (VSA) measurements keep their markers' trace numbers as ints (the analog demod ones as enums).
            if (data.Name == "LteFddEvm" || data.Name == "LteTddEvm")
            {
                var markerTraces = (IntParameterArray)data.SafeGet<IIntParameterArray>(Agilent.SA.Measurements.VSA.NameStringMarker.MarkerTraceNum);
                markerTraces.Size = 12;
                foreach (IntParameter trace in markerTraces.Value) trace.Value = 1;
            }
        });
    }
}
