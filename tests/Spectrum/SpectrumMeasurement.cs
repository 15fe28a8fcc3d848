namespace Xsa.Presentation.Tests.Spectrum
{
    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's measurement as the spectrum tests hand it over: the stand-ins' engine measurement, whose result
    /// interfaces (GetInterface) a test may give its own results for.
    /// </summary>
    internal sealed class SpectrumMeasurement : EngineMeasurement
    {
        private readonly Dictionary<Type, object> _interfaces = new Dictionary<Type, object>();

        public SpectrumMeasurement(string name = "Test") : base(name)
        {
        }

        public DataDictionary Data => (DataDictionary)DataDictionary;

        /// <summary>Gives the result interface the measurement answers for T.</summary>
        public SpectrumMeasurement With<T>(T results)
        {
            _interfaces[typeof(T)] = results;
            return this;
        }

        public override T GetInterface<T>() => _interfaces.TryGetValue(typeof(T), out var found) ? (T)found : base.GetInterface<T>();

        public static ServiceContext Context => new ServiceContext();

        public static Locator Locator(string name) => new Locator(null, name);
    }
}
