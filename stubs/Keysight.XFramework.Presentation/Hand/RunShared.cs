// Hand-written plain stand-in (part Shared, tests): what the host's view data does where the shared jobs' paths need
// its plain work, and what the engine puts in a measurement's data dictionary for them.
namespace Keysight.XFramework
{
    using System;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public partial class ViewData
    {
        /// <summary>
        /// Adds a plain value of the given kind for one element of a parameter array (keyed by the array's key), with
        /// its label, unless the build settings exclude the key: what the host's indexed Add*Value methods add.
        /// </summary>
        protected virtual void AddElementValue(string kind, object array, int index, Type enumType, object label)
        {
            var name = (array as Keysight.SA.Data.IParameterArray)?.Key ?? (array as Keysight.SA.Data.IParameter)?.Key;
            if (name == null || ValuesInfo.ExcludeKeys.Contains(name)) return;
            ParamValue value;
            switch (kind)
            {
                case "Numeric": value = new NumericParamValue(array, name, index); break;
                case "Enum": value = new EnumParamValue(array, name, index, enumType); break;
                default: value = new BooleanParamValue(array, name, index); break;
            }
            value.LabelFunc = label as Func<string> ?? (label == null ? null : new Func<string>(label.ToString));
            if (ValuesInfo.VisibleState.TryGetValue(name, out var visible)) value.IsVisible = visible;
            Values.Add(name, value);
        }

        /// <summary>Gives the plain value just added under the key (a name or a parameter) its label, when the label is a function.</summary>
        protected virtual void LabelPlainValue(object key, object label)
        {
            var name = key as string ?? (key as Keysight.SA.Data.IParameter)?.Key;
            if (label is Func<string> labelFunc && name != null && Values[name] is ParamValue value) value.LabelFunc = labelFunc;
        }
    }
}

namespace Keysight.XFramework.Presentation
{
    public static partial class StandInEngine
    {
        // The engine's selections are 1-based: the first trace is selected.
        private static readonly bool RunShared = Add(data =>
        {
            data["SelectedTrace"] = new IntParameter { Value = 1 };
            data["SelectedMarker"] = new IntParameter { Value = 1 };
            // Each marker's trace, an enum array stored 1-based (0: no trace): the markers stand on trace 1 and are off.
            var markerTraces = new EnumParameterArray { Size = 12 };
            foreach (var trace in markerTraces.Value) trace.Value = 1;
            data["MarkerTraceEnum"] = markerTraces;
            ((Keysight.SA.Data.IParameterArray)data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>("MarkerState")).Size = 12;
            // Each marker's X value (a time or a frequency) and Y value, read as double arrays.
            data["MarkerXValue"] = new TimeFreqParameterArray { Size = 12 };
            data["MarkerYValue"] = new Keysight.SA.Data.DoubleParameterArray { Size = 12 };
            // The digital demod markers stand on a window, stored 1-based: the markers stand on window 1.
            var markerWindows = new Keysight.SA.Data.IntParameterArray { Size = 12 };
            foreach (IntParameter window in markerWindows.Value) window.Value = 1;
            data["MarkerWindow"] = markerWindows;
            // The code domain markers' trace, an enum array (plain: the first member).
            data["MarkerTrace"] = new EnumParameterArray { Size = 12 };
            // The waveform (WAV_) and complex spectrum (SPEC_) markers: their own selected marker (1-based), each
            // marker's trace (an enum array, plain: the first member), X value and Y value, and 12 marker states.
            foreach (var prefix in new[] { "WAV_", "SPEC_" })
            {
                data[prefix + "SelectedMarker"] = new IntParameter { Value = 1 };
                data[prefix + "MarkerTrace"] = new EnumParameterArray { Size = 12 };
                data[prefix + "MarkerXValue"] = new TimeFreqParameterArray { Size = 12 };
                data[prefix + "MarkerYValue"] = new Keysight.SA.Data.DoubleParameterArray { Size = 12 };
                ((Keysight.SA.Data.IParameterArray)data.SafeGet<Keysight.SA.Data.IBooleanParameterArray>(prefix + "MarkerState")).Size = 12;
            }
            // The complex spectrum markers' X value and band function span, left and right edges as shown.
            foreach (var key in new[] { "SPEC_MarkerXValueDisplay", "SPEC_MarkerFunctionBandWidthDisplay", "SPEC_MarkerFunctionBandLeftDisplay", "SPEC_MarkerFunctionBandRightDisplay" })
            {
                data[key] = new TimeFreqParameterArray { Size = 12 };
            }
        });
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// The engine's data dictionaries are saved and recalled under their names, and are dictionaries of their
    /// objects by key (a missing key reads as null, as through the indexer).
    /// </summary>
    public partial class DataDictionary : Agilent.SA.Serialize.ISaveRecallable, System.Collections.IDictionary
    {
        dynamic Agilent.SA.Serialize.ISaveRecallable.Name => Name;

        object System.Collections.IDictionary.this[object key] { get => this[key as string]; set => this[key as string] = value; }
        System.Collections.ICollection System.Collections.IDictionary.Keys => _items.Keys;
        System.Collections.ICollection System.Collections.IDictionary.Values => _items.Values;
        bool System.Collections.IDictionary.IsReadOnly => false;
        bool System.Collections.IDictionary.IsFixedSize => false;
        int System.Collections.ICollection.Count => _items.Count;
        object System.Collections.ICollection.SyncRoot => ((System.Collections.ICollection)_items).SyncRoot;
        bool System.Collections.ICollection.IsSynchronized => false;
        void System.Collections.IDictionary.Add(object key, object value) => Add(key as string, value);
        void System.Collections.IDictionary.Clear() => _items.Clear();
        bool System.Collections.IDictionary.Contains(object key) => Contains(key as string);
        void System.Collections.IDictionary.Remove(object key) => _items.Remove(key as string);
        System.Collections.IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator() => ((System.Collections.IDictionary)_items).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((System.Collections.IDictionary)_items).GetEnumerator();
        void System.Collections.ICollection.CopyTo(System.Array array, int index) => ((System.Collections.ICollection)_items).CopyTo(array, index);
    }
}
