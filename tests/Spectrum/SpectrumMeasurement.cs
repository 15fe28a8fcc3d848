namespace Xsa.Presentation.Tests.Spectrum
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's measurement as the spectrum tests hand it over: the stand-in measurement's data dictionary, plus the
    /// result interfaces a result view asks the measurement for (GetInterface), given by the test.
    /// </summary>
    internal sealed class SpectrumMeasurement : IMeasurementEx, IMeasurementInfo
    {
        private readonly StandInMeasurement _inner;
        private readonly Dictionary<Type, object> _interfaces = new Dictionary<Type, object>();

        public SpectrumMeasurement(string name = "Test")
        {
            _inner = new StandInMeasurement(name);
        }

        public string Name => _inner.Name;
        public IDataDictionary DataDictionary => _inner.DataDictionary;
        public DataDictionary Data => (DataDictionary)_inner.DataDictionary;
        public IMeasurementInfo MeasurementInfo => this;
        public IMeasurementApplication ParentApplication => null;
        public IViewInfo ActiveViewInfo { get => _inner.ActiveViewInfo; set => _inner.ActiveViewInfo = value; }
        public List<IViewInfo> ViewInfos => _inner.ViewInfos;

        /// <summary>Gives the result interface the measurement answers for T.</summary>
        public SpectrumMeasurement With<T>(T results)
        {
            _interfaces[typeof(T)] = results;
            return this;
        }

        public T GetInterface<T>() => _interfaces.TryGetValue(typeof(T), out var found) ? (T)found : this is T self ? self : default(T);

        public static ServiceContext Context => new ServiceContext();

        public static Locator Locator(string name) => new Locator(null, name);
    }
}
