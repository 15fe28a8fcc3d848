namespace Xsa.Presentation.Tests.ModAnalysis
{
    using System;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.LteAdvEvm;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The engine's LTE measurement as a test hands it over: the stand-in measurement of that name, which also gives
    /// the LTE engine's selection providers (the first carrier, trace and user, no allocation picked).
    /// </summary>
    internal sealed class LteStandInMeasurement : IMeasurementEx, ILteAdvUserDataProviders
    {
        private readonly StandInMeasurement _meas;

        public LteStandInMeasurement(string name)
        {
            _meas = new StandInMeasurement(name);
        }

        public IDataDictionary DataDictionary => _meas.DataDictionary;
        public IMeasurementInfo MeasurementInfo => _meas.MeasurementInfo;
        public IMeasurementApplication ParentApplication => null;
        public T GetInterface<T>() => this is T self ? self : _meas.GetInterface<T>();

        public IUiDataProvider<int> ActiveCcIndexProvider { get; } = new Index<int>(0);
        public IUiDataProvider<IDataDictionary> ActiveCcProvider => new Index<IDataDictionary>(DataDictionary);
        public IUiDataProvider<int> ActiveTraceIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> DlAutoUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> DlNBIoTAutoUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> DlNBIoTUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> DlUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<ITwoDimIndex> PuschNBIoTAllocProvider { get; } = new Index<ITwoDimIndex>(null, false);
        public IValidUiDataProvider<int> UlAutoUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> UlNBIoTAutoUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> UlNBIoTUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<int> UlUserIndexProvider { get; } = new Index<int>(0);
        public IValidUiDataProvider<ITwoDimIndex> PdschAllocProvider { get; } = new Index<ITwoDimIndex>(null, false);
        public IValidUiDataProvider<ITwoDimIndex> PdschNBIoTAllocProvider { get; } = new Index<ITwoDimIndex>(null, false);
        public IValidUiDataProvider<ITwoDimIndex> PucchAllocProvider { get; } = new Index<ITwoDimIndex>(null, false);
        public IValidUiDataProvider<ITwoDimIndex> PuschAllocProvider { get; } = new Index<ITwoDimIndex>(null, false);

        /// <summary>A provider of one fixed datum.</summary>
        private sealed class Index<T> : IValidUiDataProvider<T>
        {
            public Index(T data, bool valid = true)
            {
                Data = data;
                IsValid = valid;
            }

            public T Data { get; }
            public bool IsValid { get; }
            public dynamic CurrentCc => null;
            public void Attach(EventHandler handler, object context) { }
            public void Detach(EventHandler handler) { }
        }
    }
}
