namespace Xsa.Presentation.Host
{
    using System;
    using System.Collections.Generic;

    using Agilent.SA.InstInterfaces;

    /// <summary>
    /// The instrument engine's measurement as the host hands it to a measurement view model (plain stand-in: its
    /// name, the stand-ins' plain data dictionary, and no engine interfaces but its own).
    /// </summary>
    public class StandInMeasurement : IMeasurementEx
    {
        public StandInMeasurement(string name)
        {
            DataDictionary = new Keysight.XFramework.Presentation.DataDictionary(name);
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
}
