// Some tests change the engine's shared platform table for a moment: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Xsa.Presentation.Tests
{
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Presentation;

    /// <summary>The engine's measurement as a test hands it to the project's code: a name and the stand-ins' data dictionary.</summary>
    internal sealed class StandInMeasurement : IMeasurementEx, IMeasurementInfo
    {
        public StandInMeasurement(string name = "Test")
        {
            Name = name;
            DataDictionary = new DataDictionary(name);
            ActiveViewInfo = new ViewInfo { Name = "Normal", Label = "Normal", IsSelectable = true };
            ViewInfos.Add(ActiveViewInfo);
        }

        public string Name { get; }
        public IDataDictionary DataDictionary { get; }
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get; set; }
        public List<IViewInfo> ViewInfos { get; } = new List<IViewInfo>();
        public T GetInterface<T>() => this is T self ? self : default(T);
    }
}
