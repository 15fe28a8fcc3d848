// Hand-written plain stand-in (engine): what the instrument engine puts in a measurement's data dictionary before the
// project's view data read it, where the project's code reads an entry as present (a plain indexer read that it
// throws on when missing, a 1-based selection, a list it indexes). Each part adds its entries in a file of its own
// with `private static readonly bool X = Add(data => ...);`.
namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;

    public static partial class StandInEngine
    {
        private static List<Action<DataDictionary>> _seeds;

        private static readonly bool Shared = Add(data =>
        {
            data["PlatformDatabase"] = new Agilent.SA.InstInterfaces.PlatformDatabase();
            data["MeasConfig"] = new MeasConfig();
            // The periodic sync source, and one amplitude correction (selected, on/off, description, comment).
            data["Periodic Timer Sync Source"] = new Keysight.SA.Data.EnumParameter();
            data["AmpcorSelected"] = new IntParameter { Value = 1 };
            ((Keysight.SA.Data.IParameterArray)data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>("AmpcorState")).Size = 1;
            data["AmpcorDescription"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "" }) };
            data["AmpcorComment"] = new Keysight.SA.Data.ListParameter { Value = new Keysight.Ccl.Api.UI.ListValue(new[] { "" }) };
        });

        /// <summary>Puts the engine's entries in a new data dictionary.</summary>
        public static void Seed(DataDictionary data)
        {
            foreach (var seed in _seeds)
            {
                seed(data);
            }
        }

        /// <summary>A trace type per trace (an enum array over the engine's trace types), each at the member given.</summary>
        private static EnumParameterArray<Agilent.SA.Measurements.TraceType> TraceTypes(int count, Agilent.SA.Measurements.TraceType each)
        {
            var traceTypes = new EnumParameterArray<Agilent.SA.Measurements.TraceType> { Size = count };
            foreach (var traceType in traceTypes.Value) traceType.Value = each;
            return traceTypes;
        }

        private static bool Add(Action<DataDictionary> seed)
        {
            (_seeds ?? (_seeds = new List<Action<DataDictionary>>())).Add(seed);
            return true;
        }
    }
}
