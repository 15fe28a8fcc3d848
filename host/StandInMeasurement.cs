namespace Xsa.Presentation.Host
{
    using System;
    using System.Collections.Generic;

    using Agilent.SA.InstInterfaces;

    /// <summary>
    /// The instrument engine's measurement as the host hands it to a measurement view model (plain stand-in: its
    /// name, an empty data dictionary, and no engine interfaces but its own).
    /// </summary>
    public class StandInMeasurement : IMeasurementEx
    {
        public StandInMeasurement(string name)
        {
            DataDictionary = new StandInDataDictionary(name);
            MeasurementInfo = new StandInMeasurementInfo { Name = name };
        }

        public IDataDictionary DataDictionary { get; }

        public dynamic MeasurementInfo { get; }

        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>The measurement's name and views (plain stand-in: an active view without a label, no view list).</summary>
    public class StandInMeasurementInfo
    {
        public string Name { get; set; }
        public object ActiveViewInfo { get; set; } = new StandInViewInfo();
        public List<object> ViewInfos { get; } = new List<object>();
    }

    /// <summary>One view of a measurement (plain stand-in: no name, no label, not user-made).</summary>
    public class StandInViewInfo
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool IsSelectable { get; set; } = true;
        public bool IsUserGen { get; set; }
    }

    /// <summary>
    /// The engine's data dictionary (plain stand-in): it stores objects by key and gives the default of the asked
    /// type for a key it does not hold.
    /// </summary>
    public class StandInDataDictionary : IDataDictionary
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public StandInDataDictionary(string name) => Name = name;

        public string Name { get; }
        public IDataDictionary Parent => null;

        public object this[string key]
        {
            get => key != null && _items.TryGetValue(key, out var item) ? item : null;
            set => _items[key] = value;
        }

        public bool Contains(string key) => key != null && _items.ContainsKey(key);
        public T SafeGet<T>(string key) => this[key] is T item ? item : default(T);
        public object SafeGet(string key) => this[key];
        public T SafeGetValue<T>(string key) => SafeGet<T>(key);
        public T SafeGetIfExists<T>(string key) => SafeGet<T>(key);
        public void AllChangesCommitted() { }
        public bool ExtTriggerPulseSetAvailable() => false;
        public bool ZeroSpanDelayCompAvailable() => false;
        public void ModifyList(dynamic list, Action<dynamic> modify) => modify?.Invoke((object)list);
    }
}
