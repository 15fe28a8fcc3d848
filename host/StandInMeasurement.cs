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
            var info = new StandInMeasurementInfo { Name = name };
            info.ViewInfos.Add(info.ActiveViewInfo);
            MeasurementInfo = info;
        }

        public IDataDictionary DataDictionary { get; }

        public Keysight.XFramework.Presentation.IMeasurementInfo MeasurementInfo { get; }

        public Keysight.XFramework.Presentation.IMeasurementApplication ParentApplication => null;

        public T GetInterface<T>() => this is T self ? self : default(T);
    }

    /// <summary>The measurement's name and views (plain stand-in: one view, "Normal", which is active).</summary>
    public class StandInMeasurementInfo : Keysight.XFramework.Presentation.IMeasurementInfo
    {
        public string Name { get; set; }
        public Keysight.XFramework.Presentation.IViewInfo ActiveViewInfo { get; set; } = new StandInViewInfo();
        public List<Keysight.XFramework.Presentation.IViewInfo> ViewInfos { get; } = new List<Keysight.XFramework.Presentation.IViewInfo>();
    }

    /// <summary>One view of a measurement (plain stand-in: named "Normal", not user-made).</summary>
    public class StandInViewInfo : Keysight.XFramework.Presentation.IViewInfo
    {
        public string Name { get; set; } = "Normal";
        public string Label { get; set; } = "Normal";
        public bool IsSelectable { get; set; } = true;
        public bool IsUserGen { get; set; }
        public bool IsClonedForEdit { get; set; }
    }
}
