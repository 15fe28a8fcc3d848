namespace Xsa.Presentation.Tests.Setup
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Keysight.SA.Data;
    using Keysight.XFramework;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>The engine's data a setup test hands over, and reads of what the view data built from it.</summary>
    internal static class SetupData
    {
        /// <summary>A measurement whose data dictionary holds the given entries (besides the engine's own).</summary>
        public static EngineMeasurement Meas(params (string Key, object Value)[] entries)
        {
            var meas = new EngineMeasurement("Test");
            foreach (var entry in entries)
            {
                Data(meas)[entry.Key] = entry.Value;
            }
            return meas;
        }

        public static DataDictionary Data(EngineMeasurement meas) => (DataDictionary)meas.DataDictionary;

        /// <summary>The platform database of the measurement (hardware availability flags).</summary>
        public static Hashtable Pdb(EngineMeasurement meas) => (Hashtable)meas.DataDictionary["PlatformDatabase"];

        public static EnumParameter Enum(object value) => new EnumParameter(value.GetType()) { Value = value };

        public static BooleanParameter Bool(bool value) => new BooleanParameter { Value = value };

        public static ValuesInfo Info(params (string Key, string Parameter)[] keyMap)
        {
            var info = new ValuesInfo();
            foreach (var entry in keyMap)
            {
                info.KeyMap.Add(entry.Key, entry.Parameter);
            }
            return info;
        }

        /// <summary>The text of a label (a resource's label function).</summary>
        public static string Text(Func<string> label) => label();

        /// <summary>The value shown under the key.</summary>
        public static object ValueOf(ViewData viewData, string key) => ((dynamic)Get(viewData, key)).Value;

        public static ViewValueBase Get(ViewData viewData, string key)
        {
            var value = viewData.Values[key] as ViewValueBase;
            Assert(value != null, "no value under " + key + " (keys: " + string.Join(", ", viewData.Values.Keys) + ")");
            return value;
        }

        /// <summary>The choices an enumerated value offers.</summary>
        public static List<object> Choices(ViewData viewData, string key) =>
            ((IEnumViewValue)Get(viewData, key)).Values.Select(member => member.Value).ToList();

        /// <summary>Runs a value's modifier as the host does when the value is attached.</summary>
        public static void Attach<T>(T value, ValueModifier<T> modifier) => modifier.Attach(value);

        private static void Assert(bool condition, string message)
        {
            if (!condition) throw new InvalidOperationException(message);
        }
    }
}
